/*
 * Sends analytics events for one app through an Analytics component that it creates on its own new
 * GameObject. A static dictionary keyed by app name caches one wrapper per name, built on the
 * first GetAnalytics(appName, trackingID) call. init attaches two of the handler methods to window
 * events and stop detaches them. The remaining methods forward fixed category and label pairs to
 * sendEvent, with the app name as the first argument in most cases and -1 as the last.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MagicTV.processes;

namespace MagicTV.globals
{
    public class InAppAnalytics
    {

        private string _appName;
        Analytics _Analytics;
        private string _lastTrackNameAnalytics;

        /// <summary>
        /// Order matters: trackingID and appName are set on the component before Init runs, and the
        /// first screen change, "init", is sent only after Init.
        /// </summary>
        public InAppAnalytics(string appName, string trackingID)
        {
            _appName = appName;
            // Every construction adds a new GameObject; GetNewInstance builds one without caching
            // it, so only GetAnalytics(appName, trackingID) keeps a single instance per app name.
            _Analytics = new GameObject("InAppAnalytics_" + appName + "_" + trackingID).AddComponent<Analytics>();
            _Analytics.trackingID = trackingID;
            _Analytics.appName = appName;
            _Analytics.Init();

            _Analytics.changeScreen("init");
        }
        private static Dictionary<string, InAppAnalytics> instances = new Dictionary<string, InAppAnalytics>();

        public static InAppAnalytics GetNewInstance(string appName, string trackingID)
        {
            return new InAppAnalytics(appName, trackingID);
        }

        public static InAppAnalytics GetAnalytics(string appName, string trackingID)
        {
            // The trackingID is used only on first creation: GetAnalytics("a", "X") followed by
            // GetAnalytics("a", "Y") returns the instance built with X.
            if (!AnalyticsExists(appName))
            {
                instances.Add(appName, GetNewInstance(appName, trackingID));
            }
            return instances[appName];
        }

        /// <summary>
        /// Lookup only: returns null instead of creating when no instance exists for the name.
        /// </summary>
        public static InAppAnalytics GetAnalytics(string appName)
        {
            if (AnalyticsExists(appName))
            {
                return instances[appName];
            }
            return null;
        }

        public static bool AnalyticsExists(string appName)
        {
            return instances.ContainsKey(appName);
        }


        /// <summary>
        /// Each call adds the handlers again, so calling init twice makes every camera click and
        /// instructions show send two events until stop has been called twice.
        /// </summary>
        public void init()
        {
            if (WindowControlListScript.Instance != null)
            {
                WindowControlListScript.Instance.WindowInAppGUI.onClickCamera += WindowInAppGUIonClickCamera;
            }
            if (WindowControlListScript.Instance != null && WindowControlListScript.Instance.WindowInstructions != null)
            {
                WindowControlListScript.Instance.WindowInstructions.onShow += WindowInstructionsOnShow;
            }
        }

        public void stop()
        {
            // Removing works because delegates compare equal by target and method. Both handlers
            // that init attached are detached here.
            if (WindowControlListScript.Instance == null || WindowControlListScript.Instance.WindowInAppGUI == null) return;
            WindowControlListScript.Instance.WindowInAppGUI.onClickCamera -= WindowInAppGUIonClickCamera;
            if (WindowControlListScript.Instance.WindowInstructions != null) WindowControlListScript.Instance.WindowInstructions.onShow -= WindowInstructionsOnShow;
        }

        /* lista de ações no analytics */

        public void CustomEvent(string category, string eventName)
        {
            _Analytics.sendEvent(_appName, category, eventName, -1);
        }

        public void Open()
        {

            // Reports the track once per change of PresentationController._lastTrackName: opening
            // twice on the same track sends the track event once but the Open event twice.
            if (PresentationController.Instance != null && _lastTrackNameAnalytics != PresentationController.Instance._lastTrackName)
            {
                _lastTrackNameAnalytics = PresentationController.Instance._lastTrackName;
                _Analytics.sendEvent(PresentationController.Instance._lastTrackName, "TrackFinded", "trackEncontrado", -1);
            }
            _Analytics.sendEvent(_appName, "Open", "app aberto", -1);
        }
        public void SendEvent(string action, string label)
        {
            _Analytics.sendEvent(_appName, action, label, -1);
        }

        public void Close()
        {
            _Analytics.sendEvent(_appName, "Close", "app fechado", -1);
        }

        public void WindowInAppGUIonClickCamera()
        {
            _Analytics.sendEvent(_appName, "ScreenShot", "Foto", -1);
        }

        public void WindowInstructionsOnShow()
        {
            _Analytics.sendEvent(_appName, "Menu", "Instruções", -1);
        }
        /// <summary>
        /// These help and about handlers are not attached by init; they send events only when other
        /// code subscribes them or calls them.
        /// </summary>
        public void WindowHelpOnShow()
        {
            _Analytics.sendEvent(_appName, "Menu", "Ajuda", -1);
        }
        public void WindowHelpOnClickPrint()
        {
            _Analytics.sendEvent(_appName, "Menu", "Ajuda Impressão", -1);
        }
        public void WindowHelpOnClickYouTubeVideo()
        {
            _Analytics.sendEvent(_appName, "Menu", "Ajuda You Tube", -1);
        }
        public void WindowAboutOnShow()
        {
            _Analytics.sendEvent(_appName, "Menu", "Sobre", -1);
        }
        public void WindowAboutOnClickEmail()
        {
            _Analytics.sendEvent(_appName, "Menu", "Sobre E-mail", -1);
        }
        public void WindowAboutOnClickFacebook()
        {
            _Analytics.sendEvent(_appName, "Menu", "Sobre Facebook", -1);
        }
        public void WindowAboutOnClickSite()
        {
            _Analytics.sendEvent(_appName, "Menu", "Sobre Site", -1);
        }
        public void WindowAboutOnClickTwitter()
        {
            _Analytics.sendEvent(_appName, "Menu", "Sobre Twitter", -1);
        }
        public void WindowAboutOnClickYouTubeChannel()
        {
            _Analytics.sendEvent(_appName, "Menu", "Sobre You Tube", -1);
        }
    }
}
