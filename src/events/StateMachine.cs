namespace MagicTV.globals.events
{
    /// <summary>
    /// Application states raised through StateMagineEvents.
    /// </summary>
    public enum StateMachine
    {
        INIT,
        UPDATE,
        OPEN
    }
}
