/*
 * Mirrors the AR hub's state into static fields. On the first frame, Start subscribes to the hub
 * that AREvents.GetInstance returns. After that, a track in sets tracking and stores the name, a
 * track out clears tracking, and an AR toggle sets checkTracking.
 */
using UnityEngine;
using MagicTV.globals;

namespace MagicTV.processes
{
    /// <summary>
    /// Keeps the tracking state from the AR hub. The constructor makes this the shared instance.
    /// </summary>
    public class PresentationController : MonoBehaviour
    {
        public static PresentationController Instance;

        public static bool tracking;
        public static bool checkTracking;

        public string _lastTrackName;

        /// <summary>
        /// Runs inside AddComponent, before any frame, so Instance always names the most recently
        /// created controller.
        /// </summary>
        public PresentationController()
        {
            Instance = this;
        }

        void Start()
        {
            AREvents ar = AREvents.GetInstance();
            ar.onTrackIn += OnTrackIn;
            ar.onTrackOut += OnTrackOut;
            ar.AddChangeARToggleHandler(OnARToggle);
        }

        void OnTrackIn(string trackName)
        {
            tracking = true;
            _lastTrackName = trackName;
        }

        void OnTrackOut(string trackName)
        {
            // _lastTrackName keeps the old name after a track out.
            tracking = false;
        }

        void OnARToggle(bool b)
        {
            checkTracking = b;
        }
    }
}
