/*
 * Holds the Buchung table name that MovementPlugin exposes as its only table, further table names,
 * and the fixed Guid returned as the plugin Id.
 */
using System;

namespace desk.importer.plugins.Lagerbewegungen
{
    internal class Constanten
    {
        public static readonly string BUCHUNG = "Buchung";
        public static readonly string KHKLAGERBEWEGUNGSARTEN = "KHKLagerbewegungsarten";
        public static readonly string KHKLAGERPLATZBUCHUNGENJOBS = "KHKLagerplatzbuchungenJobs";
        public static readonly string KHKLAGERPLATZBUCHUNGEN = "KHKLagerplatzbuchungen";
        public static readonly Guid IDMOVEMENT = Guid.Parse("{190A4906-4F0E-0001-DE58-4F10D96676D7}");
    }
}
