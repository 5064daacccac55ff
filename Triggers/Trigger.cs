using System.Collections.Generic;
using System.Linq;

namespace Triggers
{
    /// <summary>
    /// A named set of conditions on meter values and the alerts raised when all of them hold.
    /// </summary>
    public class Trigger
    {
        private readonly List<TriggerCondition> _conditions = new List<TriggerCondition>();
        private readonly List<TriggerAlert> _alerts = new List<TriggerAlert>();

        public string Name { get; set; }

        public bool Enabled { get; set; }

        /// <summary>Set by TriggerManager while the trigger is tripped.</summary>
        public bool IsTripped { get; internal set; }

        /// <summary>
        /// A fresh array on each get, so a list bound to it again shows every change.
        /// </summary>
        public TriggerCondition[] Conditions
        {
            get { lock (_conditions) return _conditions.ToArray(); }
        }

        public TriggerAlert[] Alerts
        {
            get { lock (_alerts) return _alerts.ToArray(); }
        }

        public void AddCondition(TriggerCondition condition)
        {
            lock (_conditions) _conditions.Add(condition);
        }

        public void DeleteCondition(TriggerCondition condition)
        {
            lock (_conditions) _conditions.Remove(condition);
        }

        public void AddAlert(TriggerAlert alert)
        {
            lock (_alerts) _alerts.Add(alert);
        }

        public void DeleteAlert(TriggerAlert alert)
        {
            lock (_alerts) _alerts.Remove(alert);
        }

        /// <summary>True when the trigger is enabled, has conditions and every one of them holds.</summary>
        internal bool ConditionsHold()
        {
            var conditions = Conditions;
            return Enabled && conditions.Length > 0 && conditions.All(c => c.Holds());
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
