/*
 * Screen-level event hub for the app, as a component that registers itself as the static instance
 * when constructed. It forwards caption text and caption settings to subscribers, and it shows
 * native alerts that run a close handler. It also carries delegate lists for the help page,
 * print-screen start and completion, show/hide of the close button, PIN entry and going back.
 * Protected lists are reached through Add, Remove and Raise methods, and public fields are
 * subscribed to directly.
 */
using UnityEngine;
using System.Collections.Generic;
using MagicTV.vo.result;

namespace MagicTV.globals.events
{
    public class ScreenEvents : MonoBehaviour
    {
        public delegate void OnStringEventHandler(string path);
        public delegate void OnIntBoolEventHandler(int i, bool b);
        public delegate void OnVoidEventHandler();
        public delegate void OnChangeToPerspectiveEventHandler(Perspective p);
        public delegate void OnChangeAnToPerspectiveEventHandler();


        /* eventos gerais da tela que gerenciam as perspectivas */

        protected OnVoidEventHandler onAlertMessageClose;

        public string captionText;

        /// <summary>
        /// Public fields: assigning with = replaces all subscribers, and SetCaption and
        /// ConfigCaption do nothing while these are null.
        /// </summary>
        public OnStringEventHandler OnSetCaption = null;
        public OnIntBoolEventHandler OnConfigCaption = null;

        protected OnVoidEventHandler onShowHelpPage;

        protected OnChangeToPerspectiveEventHandler onChangeToPerspective;

        protected OnChangeAnToPerspectiveEventHandler onChangeToPerspectiveAskDownload;
        protected OnChangeAnToPerspectiveEventHandler onChangeToPerspectiveBlank;
        protected OnChangeAnToPerspectiveEventHandler onChangeToPerspectiveProgressWithoutCancel;
        protected OnChangeAnToPerspectiveEventHandler onChangeToPerspectiveProgressWithCancel;
        protected OnChangeAnToPerspectiveEventHandler onChangeToPerspectiveProgressBarWithouCancel;

        protected Dictionary<Perspective, OnChangeAnToPerspectiveEventHandler> eventsList;

        protected OnStringEventHandler onPrintScreenCompleted;
        public OnVoidEventHandler onRaiseShowCloseButton;
        public OnVoidEventHandler onRaiseHideCloseButton;
        protected OnVoidEventHandler onPrintScreenCalled;
        protected OnStringEventHandler onSetPINEventHandler;
        protected OnVoidEventHandler onGoBackEventHandler;

        private static ScreenEvents _instance;

        public ScreenEvents()
        {
            _instance = this;
        }

        /// <summary>
        /// When no close handler is given, nothing listens for the alert closing; when one is
        /// given, it is both recorded in onAlertMessageClose and tied to this alert's OnComplete.
        /// </summary>
        public void SendAlert(string message, string title = "Alert", string buttonLabel = "OK", OnVoidEventHandler onCloseEventHandler = null)
        {
            MobileNativeMessage alert = new MobileNativeMessage(title, message, buttonLabel);

            if (onCloseEventHandler != null)
            {
                // Each alert notifies only its own handler when it closes.
                alert.OnComplete += () => OnAlertClose(onCloseEventHandler);
                // The same handler passed to two alerts is recorded twice, and each close removes
                // and runs one copy.
                onAlertMessageClose += onCloseEventHandler;
            }
        }

        /// <summary>
        /// Runs the handler only while some close handler is recorded. Example: alerts with
        /// handlers A and B are open; when the first closes, the recorded list goes from A,B to B
        /// and then A runs, leaving B for the second alert.
        /// </summary>
        void OnAlertClose(OnVoidEventHandler onCloseEventHandler)
        {
            if (onAlertMessageClose != null)
            {
                // Taken out of the pending handlers before it runs.
                onAlertMessageClose -= onCloseEventHandler;
                onCloseEventHandler();
            }
        }

        public void showCurrentCaption()
        {
            Debug.LogError("Caption SHOW CURRENT: " + captionText);
            SetCaption(captionText);
        }
        /// <summary>
        /// The text is stored only when there is a subscriber and it is not empty. Example:
        /// SetCaption("Hi") then SetCaption("") shows an empty caption but keeps captionText as
        /// "Hi", so showCurrentCaption sends "Hi" again.
        /// </summary>
        public void SetCaption(string text)
        {
            if (OnSetCaption != null)
            {
                OnSetCaption(text);
                if (text != string.Empty) captionText = text;
            }
        }

        /// <summary>
        /// Clears captionText explicitly because SetCaption(string.Empty) leaves it unchanged;
        /// subscribers first get the empty text and then the default settings.
        /// </summary>
        public void ResetCaption()
        {
            SetCaption(string.Empty);
            ResetConfigCaption();
            captionText = string.Empty;
        }

        public void ConfigCaption(int size, bool autoSize)
        {
            if (OnConfigCaption != null)
            {
                OnConfigCaption(size, autoSize);
            }
        }

        public void ResetConfigCaption()
        {
            // The defaults sent are size 50 with autoSize off.
            ConfigCaption(50, false);
        }

        public void RaiseShowHelpPage()
        {
            if (onShowHelpPage != null)
            {
                onShowHelpPage();
            }
        }

        public void AddShowPageCalledEventHandler(OnVoidEventHandler action)
        {
            onShowHelpPage += action;
        }

        public void RemoveShowPageCalledEventHandler(OnVoidEventHandler action)
        {
            onShowHelpPage -= action;
        }

        void Awake()
        {
        }

        /// <summary>
        /// Adding the same handler twice makes it run twice per raise; each Remove takes off one
        /// copy.
        /// </summary>
        public void AddPrintScreenCompletedEventHandler(OnStringEventHandler action)
        {
            onPrintScreenCompleted += action;
        }

        public void RemovePrintScreenCompletedEventHandler(OnStringEventHandler action)
        {
            onPrintScreenCompleted -= action;
        }

        public void RaisePrintScreenCompleted(string path)
        {
            if (onPrintScreenCompleted != null)
            {
                onPrintScreenCompleted(path);
            }
        }

        public void RaiseShowCloseButton()
        {
            if (onRaiseShowCloseButton != null)
            {
                onRaiseShowCloseButton();
            }
        }

        public void RaiseHideCloseButton()
        {
            if (onRaiseHideCloseButton != null)
            {
                onRaiseHideCloseButton();
            }
        }

        public void AddPrintScreenCalledEventHandler(OnVoidEventHandler action)
        {
            onPrintScreenCalled += action;
        }

        public void RemovePrintScreenCalledEventHandler(OnVoidEventHandler action)
        {
            onPrintScreenCalled -= action;
        }

        public void RaisePrintScreenCalled()
        {
            if (onPrintScreenCalled != null)
            {
                onPrintScreenCalled();
            }
        }

        public void AddSetPINEventHandler(OnStringEventHandler action)
        {
            onSetPINEventHandler += action;
        }

        public void RemoveSetPINEventHandler(OnStringEventHandler action)
        {
            onSetPINEventHandler -= action;
        }

        /// <summary>
        /// Passes the PIN string unchanged to every subscriber, or does nothing when there are
        /// none.
        /// </summary>
        public void RaiseSetPINEventHandler(string pin)
        {
            if (onSetPINEventHandler != null)
            {
                onSetPINEventHandler(pin);
            }
        }

        public void AddGoBackEventHandler(OnVoidEventHandler action)
        {
            onGoBackEventHandler += action;
        }

        public void RemoveGoBackEventHandler(OnVoidEventHandler action)
        {
            onGoBackEventHandler -= action;
        }

        public void RaiseGoBackCalled()
        {
            if (onGoBackEventHandler != null)
            {
                onGoBackEventHandler();
            }
        }

        /// <summary>
        /// Returns null until a ScreenEvents component has been constructed.
        /// </summary>
        public static ScreenEvents GetInstance()
        {
            return _instance;
        }
    }
}
