/*
 * Keeps three static multicast delegates for the device's resume, pause and awake. Each Add method
 * appends a handler with +=, and each Raise method calls every added handler in the order they
 * were added. A handler added twice runs twice, and no method here removes a handler.
 */
namespace GARMETRA.device
{
    /// <summary>
    /// The device's application-state events. The device layer raises them.
    /// </summary>
    public static class DeviceAppStateMachineEvents
    {
        public delegate void OnStateEventHandler();

        private static OnStateEventHandler onResume;
        private static OnStateEventHandler onPause;
        private static OnStateEventHandler onAwake;

        public static void AddResumeEventHandler(OnStateEventHandler action)
        {
            onResume += action;
        }

        public static void RaiseResume()
        {
            // The null check makes a raise with no handlers do nothing, since calling a null
            // delegate would throw.
            if (onResume != null)
            {
                onResume();
            }
        }

        public static void AddPauseEventHandler(OnStateEventHandler action)
        {
            onPause += action;
        }

        public static void RaisePause()
        {
            if (onPause != null)
            {
                onPause();
            }
        }

        public static void AddAwakeEventHandler(OnStateEventHandler action)
        {
            onAwake += action;
        }

        public static void RaiseAwake()
        {
            if (onAwake != null)
            {
                onAwake();
            }
        }
    }
}
