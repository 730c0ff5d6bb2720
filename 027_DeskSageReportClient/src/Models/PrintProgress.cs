/*
 * Holds print progress read through data contract member names, with phase, detail and a nullable
 * progress value nested under tracking, and both types format themselves as text.
 */
using System.Runtime.Serialization;

namespace Desk.SageReportClient.Models
{
    [DataContract]
    public class PrintProgress
    {
        [DataMember(Name = "tracking")]
        public Tracking Tracking { get; set; }

        public override string ToString()
        {
            if (Tracking == null)
            {
                return "null";
            }

            return $"PrintProgress={Tracking}";
        }
    }

    public class Tracking
    {
        [DataMember(Name = "phase")]
        public object Phase { get; set; }

        [DataMember(Name = "phaseDetail")]
        public object PhaseDetail { get; set; }

        [DataMember(Name = "progress")]
        public float? Progress { get; set; }

        public override string ToString()
        {
            // A null phase or detail prints as unknown and a missing progress as 0, so absent
            // progress reads like zero.
            return $"Phase={Phase ?? (object)"unknown"}, Detail={PhaseDetail ?? (object)"unknown"}, " +
                $"Progress={Progress ?? 0}";
        }
    }
}
