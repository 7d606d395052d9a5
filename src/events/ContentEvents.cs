/*
 * Holds two Action fields signalling that a content update started and completed, in a lazily
 * created singleton whose Raise methods call subscribers only when there are any.
 */
using UnityEngine;

namespace MagicTV.globals.events
{
    public class ContentEvents
    {

        public System.Action onUpdate;
        public System.Action onUpdateComplete;

        private static ContentEvents _instance;

        public ContentEvents()
        {

        }



        public void RaiseUpdate()
        {
            if (onUpdate != null)
            {
                onUpdate();
            }

        }

        public void RaiseUpdateComplete()
        {
            if (onUpdateComplete != null)
            {
                onUpdateComplete();
            }

        }


        /// <summary>
        /// The first call creates the instance; the public constructor still lets other code build
        /// separate objects that do not share these handlers.
        /// </summary>
        public static ContentEvents GetInstance()
        {
            if (_instance == null)
                _instance = new ContentEvents();

            return _instance;
        }


    }
}
