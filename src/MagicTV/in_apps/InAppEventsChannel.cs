namespace MagicTV.in_apps
{
    /// <summary>
    /// Event channel of one in-app, kept by name in AppRootEvents.
    /// </summary>
    public class InAppEventsChannel
    {
    }
}
