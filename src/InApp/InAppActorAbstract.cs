namespace InApp
{
    /// <summary>
    /// Base of the in-apps.
    /// </summary>
    public abstract class InAppActorAbstract
    {
        /// <summary>
        /// Set by an in-app while its window lets the centre exit button be used.
        /// </summary>
        public static bool centerExit;
    }
}
