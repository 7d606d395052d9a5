using UnityEngine;

namespace MagicTV.globals.events
{
    /// <summary>
    /// Hub for device and application lifecycle events. The constructor makes this the shared
    /// instance, so the last one constructed is the one GetInstance returns.
    /// </summary>
    public class DeviceEvents : MonoBehaviour
    {
        public delegate void OnSomething();

        public delegate void OnString(string value);

        /* eventos gerais do dispositivo envolvendo o dispositivo (celular / tablet) e a aplicação em si */

        protected OnSomething doVibrate = null;

        /// <summary>
        /// Public fields, unlike the other events here: assigning with = replaces every existing
        /// subscriber.
        /// </summary>
        public OnString _onSendTokenToServer = null;

        public OnString _onTokenSavedIntoServer = null;

        protected OnString onPinRecieved = null;

        protected OnSomething onReset = null;

        protected OnSomething onClearCacheCompleteNothingToDelete = null;
        protected OnSomething onClearCacheComplete = null;
        protected OnSomething onClearCache = null;
        protected OnSomething onWantToClearCache = null;
        protected OnSomething onResetClicked = null;
        protected OnSomething onResume = null;
        protected OnSomething onPause = null;
        /// <summary>
        /// Resume, pause and awake are fed from the device state machine once AppRootEvents.prepare
        /// has run.
        /// </summary>
        protected OnSomething onAwake = null;

        private static DeviceEvents _instance;

        public DeviceEvents()
        {
            _instance = this;
        }

        /// <summary>
        /// Add Vibrate Event method.
        /// </summary>
        /// <param name="action"> has no parameters</param>
        public void AddVibrateEventHandler(OnSomething action)
        {
            // Adding the same handler twice makes it run twice per raise. Only the two
            // clear-cache-complete events guard against that.
            doVibrate += action;
        }

        /// <summary>
        /// Remove Vibrate event method.
        /// </summary>
        /// <param name="action"> has no parameters</param>		
        public void RemoveVibrateEventHandler(OnSomething action)
        {
            // Removing a handler that was never added leaves the list unchanged.
            doVibrate -= action;
        }

        /// <summary>
        /// Perform the DoVibrate event
        /// </summary>
        public void RaiseDoVibrate()
        {
            if (doVibrate != null)
            {
                // Handlers run in the order they were added. If one throws, the rest are skipped
                // and the exception reaches the caller of the Raise method.
                doVibrate();
            }
        }

        public void RaiseSendTokenToServer(string token)
        {
            if (_onSendTokenToServer != null)
            {
                _onSendTokenToServer(token);
            }
        }

        public void RaiseTokenSavedIntoServer(string token)
        {
            if (_onTokenSavedIntoServer != null)
            {
                _onTokenSavedIntoServer(token);
            }
        }

        public void AddOnPinRecieved(OnString method)
        {
            onPinRecieved += method;
        }

        public void RemoveOnPinRecieved(OnString method)
        {
            onPinRecieved -= method;
        }

        public void RaiseDoPinRecived(string pin)
        {
            if (onPinRecieved != null)
            {
                onPinRecieved(pin);
            }
        }

        /// <summary>
        /// Add Reset Event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void AddResetEventHandler(OnSomething method)
        {
            onReset += method;
        }


        /// <summary>
        /// Remove Reset event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void RemoveResetEventHandler(OnSomething method)
        {
            onReset -= method;
        }

        /// <summary>
        /// Perform the OnReset event
        /// </summary>
        public void RaiseReset()
        {
            if (onReset != null)
            {
                onReset();
            }
        }
        /// <summary>
        /// Add ClearCacheNothingToDelete Event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void AddClearCacheNothingToDeleteEventHandler(OnSomething method)
        {
            // Removing first makes the add idempotent: registering the same handler twice still
            // gives a single call per raise.
            RemoveClearCacheNothingToDeleteEventHandler(method);
            onClearCacheCompleteNothingToDelete += method;
        }


        /// <summary>
        /// Remove ClearCacheNothingToDelete event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void RemoveClearCacheNothingToDeleteEventHandler(OnSomething method)
        {
            onClearCacheCompleteNothingToDelete -= method;
        }

        /// <summary>
        /// Perform the ClearCacheNothingToDelete event
        /// </summary>
        public void RaiseClearCacheNothingToDeleteEventHandler()
        {
            if (onClearCacheCompleteNothingToDelete != null)
            {
                onClearCacheCompleteNothingToDelete();
            }
        }

        /// <summary>
        /// Add Clear Cache Completed Event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void AddClearCacheCompletedEventHandler(OnSomething method)
        {
            // Same remove-then-add pattern, so a handler registered on every entry is still called
            // once.
            RemoveClearCacheCompletedEventHandler(method);
            onClearCacheComplete += method;
        }


        /// <summary>
        /// Remove ClearCacheCompleted event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void RemoveClearCacheCompletedEventHandler(OnSomething method)
        {
            onClearCacheComplete -= method;
        }

        /// <summary>
        /// Perform the ClearCacheCompleted event
        /// </summary>
        public void RaiseClearCacheCompleted()
        {
            if (onClearCacheComplete != null)
            {
                onClearCacheComplete();
            }
        }

        /// <summary>
        /// Add ClearCache event method.
        /// </summary>
        /// <param name="method">has no parameters</param>
        public void AddClearCacheEventHandler(OnSomething method)
        {
            // No duplicate guard here, unlike the completed events, so each add needs a matching
            // remove.
            onClearCache += method;
        }


        /// <summary>
        /// Remove ClearCache event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void RemoveClearCacheEventHandler(OnSomething method)
        {
            onClearCache -= method;
        }

        /// <summary>
        /// Perform the ClearCache event
        /// </summary>
        public void RaiseClearCache()
        {
            if (onClearCache != null)
            {
                onClearCache();
            }
        }



        /// <summary>
        /// Add WantToClearCache Event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void AddWantToClearCacheEventHandler(OnSomething method)
        {
            onWantToClearCache += method;
        }


        /// <summary>
        /// Remove WantToClearCache event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void RemoveWantToClearCacheEventHandler(OnSomething method)
        {
            onWantToClearCache -= method;
        }

        /// <summary>
        /// Perform the WantToClearCache event
        /// </summary>
        public void RaiseWantToClearCache()
        {
            if (onWantToClearCache != null)
            {
                onWantToClearCache();
            }
        }

        /// <summary>
        /// Add ResetClicked event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void AddResetClickedEventHandler(OnSomething method)
        {
            onResetClicked += method;
        }


        /// <summary>
        /// Remove ResetClicked event method.
        /// </summary>
        /// <param name="method"> has no parameters</param>
        public void RemoveResetClickedEventHandler(OnSomething method)
        {
            onResetClicked -= method;
        }

        /// <summary>
        /// Perform the ResetClicked event
        /// </summary>
        public void RaiseResetClicked()
        {
            if (onResetClicked != null)
            {
                onResetClicked();
            }
        }

        public void RemoveResumeEventHandler(OnSomething action)
        {
            onResume -= action;
        }

        public void AddResumeEventHandler(OnSomething action)
        {
            onResume += action;
        }

        public void RaiseResume()
        {
            if (onResume != null)
            {
                onResume();
            }
        }

        public void RemovePauseEventHandler(OnSomething action)
        {
            onPause -= action;
        }

        public void AddPauseEventHandler(OnSomething action)
        {
            onPause += action;
        }

        public void RaisePause()
        {
            if (onPause != null)
            {
                onPause();
            }
        }

        public void RemoveAwakeEventHandler(OnSomething action)
        {
            onAwake -= action;
        }

        public void AddAwakeEventHandler(OnSomething action)
        {
            onAwake += action;
        }

        public void RaiseAwake()
        {
            if (onAwake != null)
            {
                onAwake();
            }
        }

        public static DeviceEvents GetInstance()
        {
            return _instance;
        }

    }
}
