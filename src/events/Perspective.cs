namespace MagicTV.globals.events
{
    /// <summary>
    /// Screen perspectives named by ScreenEvents.
    /// </summary>
    public enum Perspective
    {
        ASK_DOWNLOAD,
        BLANK,
        PROGRESS_WITHOUT_CANCEL,
        PROGRESS_WITH_CANCEL,
        PROGRESS_BAR_WITHOUT_CANCEL
    }
}
