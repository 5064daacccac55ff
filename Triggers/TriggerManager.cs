using System.Collections.Generic;
using Meters;

namespace Triggers
{
    /// <summary>
    /// Holds the triggers and watches every meter of MeterManager, those added later too: after a
    /// meter update a trigger whose conditions all hold trips once, and resets when they stop
    /// holding.
    /// </summary>
    public static class TriggerManager
    {
        public delegate void TriggerEvent(object sender, Trigger trigger);

        public static event TriggerEvent OnTriggerTrip;
        public static event TriggerEvent OnTriggerReset;

        private static readonly List<Trigger> _triggers = new List<Trigger>();
        /// <summary>Meters update on their own threads; one evaluation at a time trips a trigger once.</summary>
        private static readonly object _evaluating = new object();

        static TriggerManager()
        {
            foreach (Meter m in MeterManager.List())
                m.OnUpdateEvent += Meter_OnUpdateEvent;
            MeterManager.OnMeterAddedEvent += (sender, m) => m.OnUpdateEvent += Meter_OnUpdateEvent;
            MeterManager.OnMeterDeletedEvent += (sender, m) => m.OnUpdateEvent -= Meter_OnUpdateEvent;
        }

        public static void Add(Trigger trigger)
        {
            lock (_triggers) _triggers.Add(trigger);
        }

        public static Trigger[] List()
        {
            lock (_triggers) return _triggers.ToArray();
        }

        private static void Meter_OnUpdateEvent(object sender)
        {
            lock (_evaluating)
                foreach (Trigger trigger in List())
                {
                    bool holds = trigger.ConditionsHold();
                    if (holds == trigger.IsTripped) continue;
                    trigger.IsTripped = holds;
                    var handler = holds ? OnTriggerTrip : OnTriggerReset;
                    if (handler != null) handler(null, trigger);
                }
        }
    }
}
