/*
 * Holds the multicast delegates through which the app turns augmented reality on and off and
 * reports which track was found or lost. Toggle and turn-on/turn-off requests are protected lists
 * reached only through Add, Remove and Raise methods. Track-in and track-out carry a track name
 * and are public fields that callers subscribe to directly. Raise methods call every subscriber in
 * the order they were added.
 */
using System;
using UnityEngine;
using MagicTV.gui;

namespace MagicTV.globals
{
    public class AREvents : MonoBehaviour
    {
        public delegate void OnARToggleOnOff(bool b);
        public delegate void OnARWantToDoSomething();

        /* eventos gerais da aplicação que gerenciam a realidade aumentada */

        protected OnARToggleOnOff onARToggle = null;
        protected OnARWantToDoSomething onWantToTurnOn = null;
        protected OnARWantToDoSomething onWantToTurnOff = null;
        /// <summary>
        /// These two are public fields, unlike the protected lists: assigning with = replaces every
        /// existing subscriber, while += adds one.
        /// </summary>
        public OnStringEvent onTrackIn;
        public OnStringEvent onTrackOut;

        private static AREvents _instance;

        public delegate void OnStringEvent(string s);

        /// <summary>
        /// Each constructed instance overwrites the static _instance, so GetInstance returns the
        /// most recently created component and null before any exists.
        /// </summary>
        public AREvents()
        {
            _instance = this;
        }

        /* métodos de adicionar, remover e executar os eventos da lista acima */

        public void AddChangeARToggleHandler(OnARToggleOnOff action)
        {
            onARToggle += action;
        }
        public void RemoveChangeARToggleHandler(OnARToggleOnOff action)
        {
            onARToggle -= action;
        }
        public void RaiseARToggle(bool b)
        {
            // Invoking a null delegate throws NullReferenceException, so every Raise method checks
            // first; with no subscribers the call does nothing.
            if (onARToggle != null)
            {
                onARToggle(b);
            }
        }

        public void RaiseTrackIn(String trackName)
        {
            if (onTrackIn != null)
            {
                onTrackIn(trackName);
            }
        }
        public void RaiseTrackOut(String trackName)
        {
            if (onTrackOut != null)
            {
                onTrackOut(trackName);
            }
        }

        public void AddOnWantToTurnOnEventHandler(OnARWantToDoSomething action)
        {
            onWantToTurnOn += action;
        }
        public void RemoveOnWantToTurnOnEventHandler(OnARWantToDoSomething action)
        {
            onWantToTurnOn -= action;
        }
        public void RaiseWantToTurnOn()
        {
            if (onWantToTurnOn != null)
            {
                onWantToTurnOn();
            }
        }

        public void AddOnWantToTurnOffEventHandler(OnARWantToDoSomething action)
        {
            onWantToTurnOff += action;
        }
        public void RemoveOnWantToTurnOffEventHandler(OnARWantToDoSomething action)
        {
            onWantToTurnOff -= action;
        }
        public void RaiseWantToTurnOff()
        {
            if (onWantToTurnOff != null)
            {
                onWantToTurnOff();
            }
        }

        public static AREvents GetInstance()
        {
            return _instance;
        }

    }
}
