/*
 * Raises application state changes in a lazily created singleton. Handlers either listen to every
 * state and receive the new StateMachine value, or listen to one state through the per-state
 * dictionary built in the constructor. Only INIT, UPDATE and OPEN have entries.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MagicTV.globals.events
{
    public class StateMagineEvents
    {

        public delegate void OnChangeToStateEventHandler(StateMachine p);
        public delegate void OnChangeToAnStateEventHandler();

        /* eventos gerais que gerenciam os estados da aplicação */

        protected OnChangeToStateEventHandler onChangeToState;
        protected OnChangeToAnStateEventHandler onChangeToStateInit;
        protected OnChangeToAnStateEventHandler onChangeToStateUpdate;
        protected OnChangeToAnStateEventHandler onChangeToStateOpen;
        protected Dictionary<StateMachine, OnChangeToAnStateEventHandler> eventsList;

        private static StateMagineEvents _instance;

        public StateMagineEvents()
        {
            // Delegates are immutable, so the dictionary holds its own copy of each field's
            // initial value; handlers added per state live only in these entries, and the
            // onChangeToStateInit, Update and Open fields keep their initial value.
            eventsList = new Dictionary<StateMachine, OnChangeToAnStateEventHandler>();

            eventsList.Add(StateMachine.INIT, onChangeToStateInit);
            eventsList.Add(StateMachine.UPDATE, onChangeToStateUpdate);
            eventsList.Add(StateMachine.OPEN, onChangeToStateOpen);
        }

        public void AddChangeToStateEventHandler(OnChangeToStateEventHandler action)
        {
            onChangeToState += action;
        }

        public void RemoveChangeToStateEventHandler(OnChangeToStateEventHandler action)
        {
            onChangeToState -= action;
        }

        /// <summary>
        /// A state without a dictionary entry is silently ignored, so its handler is never stored.
        /// </summary>
        public void AddChangeToStateEventHandler(OnChangeToAnStateEventHandler action, StateMachine state)
        {
            if (eventsList.ContainsKey(state))
            {
                eventsList[state] += action;
            }
        }

        public void RemoveChangeToStateEventHandler(OnChangeToAnStateEventHandler action, StateMachine state)
        {
            if (eventsList.ContainsKey(state))
            {
                eventsList[state] -= action;
            }
        }

        /// <summary>
        /// Handlers for all states run first, then those for the given state; a state outside the
        /// dictionary reaches only the first group.
        /// </summary>
        public void RaiseChangeToState(StateMachine state)
        {
            if (onChangeToState != null)
            {
                onChangeToState(state);
            }

            if (eventsList.ContainsKey(state) && eventsList[state] != null)
            {
                eventsList[state]();
            }
        }
        public static StateMagineEvents GetInstance()
        {
            if (_instance == null)
                _instance = new StateMagineEvents();

            return _instance;
        }
    }
}
