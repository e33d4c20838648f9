/*
 * Gives each EventArgs type its own shared hub, created on first access to Instance; publishers
 * call Publish and the handlers on Event receive the source and payload synchronously.
 */
using System;

namespace LanleVel.Controls.Transforms.FrameWork
{
    public class EventAggregator<TEvent> where TEvent : EventArgs
    {
        /// <summary>
        /// Static in a generic class, so each TEvent gets a separate instance.
        /// </summary>
        private static EventAggregator<TEvent> s_eventAggregator;
        public static EventAggregator<TEvent> Instance
        {
            get
            {
                if (s_eventAggregator == null)
                {
                    s_eventAggregator = new EventAggregator<TEvent>();
                }
                return s_eventAggregator;
            }
            // Handlers subscribed on a replaced instance stop receiving publishes made through
            // Instance.
            set { s_eventAggregator = value; }
        }

        private EventAggregator() { }

        public event Action<object, TEvent> Event;

        public void Publish(object source, TEvent ev)
        {
            // With no subscribers, publishing does nothing.
            if (this.Event != null)
            {
                this.Event(source, ev);
            }
        }
    }
}
