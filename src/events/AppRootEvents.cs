/*
 * Acts as the root event hub for the app. It keeps two void delegates, for download-all and
 * stop-presentation, and offers accessors that return the AR, screen, device and state-machine
 * event singletons. A name-keyed dictionary of InAppEventsChannel objects is filled on demand.
 * prepare connects the device app state machine's resume, pause and awake notifications to the
 * matching DeviceEvents Raise methods.
 */
using UnityEngine;
using System.Collections.Generic;
using MagicTV.in_apps;
using MagicTV.processes;

namespace MagicTV.globals.events
{
    public class AppRootEvents : MonoBehaviour
    {
        public delegate void OnVoidEventHandler();

        public OnVoidEventHandler onDownloadAllCalled;

        public OnVoidEventHandler onRaiseStopPresentation;

        private static AppRootEvents _instance;

        protected Dictionary<string, InAppEventsChannel> _channels = new Dictionary<string, InAppEventsChannel>();

        /// <summary>
        /// Each constructed component replaces the static instance that GetInstance returns.
        /// </summary>
        public AppRootEvents()
        {
            _instance = this;
        }

        public void RaiseDownloadAll()
        {
            if (onDownloadAllCalled == null) return;
            onDownloadAllCalled();
        }
        public static void LogError(string context, string message)
        {
            Debug.LogError(context + "  " + message);
        }


        public void RaiseStopPresentation()
        {
            if (onRaiseStopPresentation != null)
            {
                onRaiseStopPresentation();
            }
        }
        public static AppRootEvents GetInstance()
        {
            return _instance;
        }

        #region EVENTS

        public AREvents GetAR()
        {
            return AREvents.GetInstance();
        }

        public ScreenEvents GetScreen()
        {
            return ScreenEvents.GetInstance();
        }

        public DeviceEvents GetDevice()
        {
            return DeviceEvents.GetInstance();
        }

        /// <summary>
        /// Creates the channel on first request; every later call with the same name returns that
        /// same object, so producers and consumers share a channel just by agreeing on its name.
        /// </summary>
        public InAppEventsChannel GetEventChannel(string channelName)
        {
            if (!_channels.ContainsKey(channelName))
            {
                _channels.Add(channelName, new InAppEventsChannel());
            }
            return _channels[channelName];
        }

        /// <summary>
        /// After removal, a later GetEventChannel with the same name creates a fresh channel, while
        /// code still holding the old reference keeps the old object and its handlers.
        /// </summary>
        public void RemoveEventChannel(string channelName)
        {
            if (_channels.ContainsKey(channelName))
            {
                _channels[channelName] = null;
                _channels.Remove(channelName);
            }
        }

        public StateMagineEvents GetStateMachine()
        {
            return StateMagineEvents.GetInstance();
        }

        #endregion
        #region PRECOMPILED
        /// <summary>
        /// The DeviceEvents instance must already exist here, because its Raise methods are bound
        /// to that instance when these handlers are added.
        /// </summary>
        public static void prepare(MagicTVProcess main)
        {
            GARMETRA.device.DeviceAppStateMachineEvents.AddResumeEventHandler(DeviceEvents.GetInstance().RaiseResume);
            GARMETRA.device.DeviceAppStateMachineEvents.AddPauseEventHandler(DeviceEvents.GetInstance().RaisePause);
            GARMETRA.device.DeviceAppStateMachineEvents.AddAwakeEventHandler(DeviceEvents.GetInstance().RaiseAwake);
        }
        #endregion
    }
}
