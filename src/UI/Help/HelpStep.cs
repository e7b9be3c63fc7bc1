/*
 * Describes one tutorial step for HelpController. It holds what to show (type and contentID) and
 * which HelpEvent, with optional data, triggers it. Optional modifiers set a delay, hiding the
 * assistant after the player passes the step, an action run after showing, a show condition and
 * forced priority. The core values come from the constructor; the modifiers are set afterwards and
 * default to zero, false or null.
 */
using System;

namespace UI.Help
{
    public class HelpStep
    {
        /// <summary>
        /// A null requiredData lets any data for the event match. Otherwise the event data must be
        /// Equals to it, including its boxed type.
        /// </summary>
        public HelpStep(HelpType _type, string _contentID, HelpEvent _eventType, string _name = "", object _requiredData = null)
        {
            type = _type;
            contentID = _contentID;
            name = _name;
            eventType = _eventType;

            requiredData = _requiredData;
        }

        public HelpType type
        {
            get;
            private set;
        }

        public string contentID
        {
            get;
            private set;
        }

        public HelpEvent eventType
        {
            get;
            private set;
        }

        // Optional, internal use
        public string name
        {
            get;
            private set;
        }

        // Defines delay of this step : default, 0.0f, forever, 0.2f, x amount of time
        public float delay
        {
            get;
            private set;
        }

        public object requiredData
        {
            get;
            private set;
        }

        public bool hideAssistant
        {
            get;
            private set;
        }

        /// <summary>
        /// Re-evaluates the condition on every read; a step with no condition is always showable.
        /// </summary>
        public bool canShow
        {
            get
            {
                if (condition==null)
                    return true;
                return condition();
            }
        }

        public bool forcedShow
        {
            get;
            private set;
        }

        public Action action
        {
            get;
            private set;
        }

        protected Func<bool> condition
        {
            get;
            private set;
        }

        // Modifier methods
        public void SetDelay(float _delay)
        {
            delay = _delay;
        }

        public void HideAssistantAfterPass(bool _hide = true)
        {
            hideAssistant = _hide;
        }

        public void SetActionAfterStep(Action _action)
        {
            action = _action;
        }

        public void SetShowCondition(Func<bool> _condition)
        {
            condition = _condition;
        }

        /// <summary>
        /// A forced step can be picked from anywhere in the queue when its event and data match,
        /// and the steps queued before it are discarded.
        /// </summary>
        public void SetForcedToShow(bool _forced)
        {
            forcedShow = _forced;
        }

        public override string ToString()
        {
            return name;
        }
    };
};
