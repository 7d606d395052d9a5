namespace MagicTV.vo.result
{
    /// <summary>
    /// Result of a user confirmation, passed through UserEvents.
    /// </summary>
    public class ConfirmResultVO
    {
    }
}
