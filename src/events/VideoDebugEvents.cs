/*
 * A static hub of debug delegates for video tuning. It has four float channels raised by
 * RaiseDebugFloat1 to 4 and four float change channels raised by RaiseChangeDebugFloat1 to 4. It
 * also has a string channel used for shader changes and a save channel carrying a bundle id, a
 * material name and two floats. Each channel has Add, Remove and Raise methods, and its field is
 * also public.
 */
using UnityEngine;

namespace MagicTV.globals.events
{
    public static class VideoDebugEvents
    {
        public delegate void OnFloatEventHandler(float p);
        public delegate void OnStringEventHandler(string v);
        public delegate void OnMetaEventHandler(string bundleID, string materialName, float float1, float float2);
        /// <summary>
        /// Static public fields: handlers stay registered for the whole application run until
        /// removed, and assigning with = from outside replaces every subscriber of that channel.
        /// </summary>
        public static OnFloatEventHandler event1;
        public static OnStringEventHandler stringEvent;
        public static OnMetaEventHandler onSaveEvent;
        public static OnFloatEventHandler event2;
        public static OnFloatEventHandler event3;
        public static OnFloatEventHandler event4;
        public static OnFloatEventHandler change1;
        public static OnFloatEventHandler change2;
        public static OnFloatEventHandler change3;
        public static OnFloatEventHandler change4;

        /// <summary>
        /// Adding the same handler twice makes it run twice on each raise; Remove takes off the
        /// most recently added copy.
        /// </summary>
        public static void AddDebugFloat1EventHandler(OnFloatEventHandler action)
        {
            event1 += action;
        }
        public static void RemoveDebugFloat1EventHandler(OnFloatEventHandler action)
        {
            event1 -= action;
        }
        /// <summary>
        /// Subscribers run in the order added; an exception thrown by one stops the ones after it.
        /// </summary>
        public static void RaiseDebugFloat1(float result)
        {
            if (event1 != null)
            {
                event1(result);
            }
        }


        /// <summary>
        /// The shader channel is named stringEvent, while its Raise method is RaiseDebugShader.
        /// </summary>
        public static void AddChangeDebugShader(OnStringEventHandler action)
        {
            stringEvent += action;
        }
        public static void RemoveChangeDebugShader(OnStringEventHandler action)
        {
            stringEvent -= action;
        }
        public static void RaiseDebugShader(string result)
        {
            if (stringEvent != null)
            {
                stringEvent(result);
            }
        }

        public static void AddSaveEventHandler(OnMetaEventHandler action)
        {
            onSaveEvent += action;
        }
        public static void RemoveSaveEventHandler(OnMetaEventHandler action)
        {
            onSaveEvent -= action;
        }

        /// <summary>
        /// All four values go unchanged to every save subscriber in one call.
        /// </summary>
        public static void RaiseSave(string bundleID, string materialName, float float1, float float2)
        {
            if (onSaveEvent != null)
            {
                onSaveEvent(bundleID, materialName, float1, float2);
            }
        }

        /// <summary>
        /// Same pattern as channel 1, on its own event2 list.
        /// </summary>
        public static void AddDebugFloat2EventHandler(OnFloatEventHandler action)
        {
            event2 += action;
        }
        public static void RemoveDebugFloat2EventHandler(OnFloatEventHandler action)
        {
            event2 -= action;
        }
        public static void RaiseDebugFloat2(float result)
        {
            if (event2 != null)
            {
                event2(result);
            }
        }

        /// <summary>
        /// Same pattern, on the event3 list.
        /// </summary>
        public static void AddDebugFloat3EventHandler(OnFloatEventHandler action)
        {
            event3 += action;
        }
        public static void RemoveDebugFloat3EventHandler(OnFloatEventHandler action)
        {
            event3 -= action;
        }
        public static void RaiseDebugFloat3(float result)
        {
            if (event3 != null)
            {
                event3(result);
            }
        }

        /// <summary>
        /// Same pattern, on the event4 list.
        /// </summary>
        public static void AddDebugFloat4EventHandler(OnFloatEventHandler action)
        {
            event4 += action;
        }
        public static void RemoveDebugFloat4EventHandler(OnFloatEventHandler action)
        {
            event4 -= action;
        }
        public static void RaiseDebugFloat4(float result)
        {
            if (event4 != null)
            {
                event4(result);
            }
        }



        /// <summary>
        /// The change channels are separate lists from event1 to 4, so a handler on event1 is not
        /// called by RaiseChangeDebugFloat1.
        /// </summary>
        public static void AddChangeDebugFloat1EventHandler(OnFloatEventHandler action)
        {
            change1 += action;
        }
        public static void RemoveChangeDebugFloat1EventHandler(OnFloatEventHandler action)
        {
            change1 -= action;
        }
        public static void RaiseChangeDebugFloat1(float result)
        {
            if (change1 != null)
            {
                change1(result);
            }
        }

        public static void AddChangeDebugFloat2EventHandler(OnFloatEventHandler action)
        {
            change2 += action;
        }
        public static void RemoveChangeDebugFloat2EventHandler(OnFloatEventHandler action)
        {
            change2 -= action;
        }
        public static void RaiseChangeDebugFloat2(float result)
        {
            if (change2 != null)
            {
                change2(result);
            }
        }

        public static void AddChangeDebugFloat3EventHandler(OnFloatEventHandler action)
        {
            change3 += action;
        }
        public static void RemoveChangeDebugFloat3EventHandler(OnFloatEventHandler action)
        {
            change3 -= action;
        }
        public static void RaiseChangeDebugFloat3(float result)
        {
            if (change3 != null)
            {
                change3(result);
            }
        }

        public static void AddChangeDebugFloat4EventHandler(OnFloatEventHandler action)
        {
            change4 += action;
        }
        public static void RemoveChangeDebugFloat4EventHandler(OnFloatEventHandler action)
        {
            change4 -= action;
        }
        /// <summary>
        /// Does nothing when change4 has no subscribers.
        /// </summary>
        public static void RaiseChangeDebugFloat4(float result)
        {
            if (change4 != null)
            {
                change4(result);
            }
        }
    }
}
