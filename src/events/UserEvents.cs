/*
 * Carries confirmation results, as ConfirmResultVO objects, through two separate delegate lists
 * for a confirm and for a confirm call. The singleton is created on first use, and each Raise
 * method calls subscribers only when the list is non-null.
 */
using UnityEngine;
using MagicTV.vo.result;

namespace MagicTV.globals.events
{
    public class UserEvents
    {

        public delegate void OnConfirmEventHandler(ConfirmResultVO p);
        /* eventos de verificação e envio de fluxo do usuário */

        protected OnConfirmEventHandler onConfirm = null;
        protected OnConfirmEventHandler onConfirmCalled = null;

        private static UserEvents _instance;

        public UserEvents()
        {

        }

        public void AddConfirmEventHandler(OnConfirmEventHandler action)
        {
            onConfirm += action;
        }

        public void RemoveConfirmEventHandler(OnConfirmEventHandler action)
        {
            onConfirm -= action;
        }

        public void RaiseConfirm(ConfirmResultVO result)
        {
            if (onConfirm != null)
                onConfirm(result);
        }

        public void AddConfirmCalledEventHandler(OnConfirmEventHandler action)
        {
            onConfirmCalled += action;
        }

        public void RemoveConfirmCalledEventHandler(OnConfirmEventHandler action)
        {
            onConfirmCalled -= action;
        }

        public void RaiseConfirmCalled(ConfirmResultVO result)
        {
            if (onConfirmCalled != null)
                onConfirmCalled(result);
        }




        /// <summary>
        /// The first call creates the instance; objects built with the public constructor are
        /// separate and do not share handlers with it.
        /// </summary>
        public static UserEvents GetInstance()
        {
            if (_instance == null)
                _instance = new UserEvents();

            return _instance;
        }

    }
}
