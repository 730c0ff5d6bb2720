// Stands in for the ERP SDK: merchandise management (sales documents, stock bookings and their enums).
using System;
using System.Collections.Generic;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Wawi.BelegBasic;
using Sagede.OfficeLine.Wawi.Tools;

namespace Sagede.OfficeLine.Wawi.Tools
{
    /// <summary>
    /// Numbers as in the repo's EntryType/DocumentType (Verkauf 4000, Einkauf 4100, delivery stage 4003).
    /// </summary>
    public enum Erfassungsart
    {
        Verkauf = 4000,
        Lieferschein = 4003,
        Einkauf = 4100
    }
}

namespace Sagede.OfficeLine.Wawi.Tools.Services.Dokumente
{
    // Imported by the code without using a type of it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace Sagede.OfficeLine.Wawi.Datastructure
{
    // Imported by the code without using a type of it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace Sagede.OfficeLine.Wawi.BelegBasic
{
    public enum ArtikelMengenart
    {
        qMenge
    }
}

namespace Sagede.OfficeLine.Wawi.BelegEngine
{
    /// <summary>
    /// A document of the Mandant; the stand-in keeps what is set and loads, calculates and saves nothing.
    /// </summary>
    public class Beleg
    {
        public Beleg(Mandant mandant, Erfassungsart erfassungsart)
        {
            Mandant = mandant;
            Erfassungsart = erfassungsart;
        }

        internal Mandant Mandant { get; }
        public Erfassungsart Erfassungsart { get; }
        public int Handle { get; set; }
        public int VorgangsHandle { get; set; }
        public int Periode { get; set; }
        public int Steuerperiode { get; set; }
        public string BelegnummerFormatiert { get; set; }
        public Belegart Belegart { get; } = new Belegart();
        public string Bearbeiter { get; set; }
        public string Referenznummer { get; set; }
        public string Referenzzeichen { get; set; }
        public string Matchcode { get; set; }
        public string A0Anrede { get; set; }
        public string A0Land { get; set; }
        public string A0Name1 { get; set; }
        public string A0Name2 { get; set; }
        public string A0Ort { get; set; }
        public string A0Postleitzahl { get; set; }
        public string A0Strasse { get; set; }
        public string A0Zusatz { get; set; }
        public string A1Anrede { get; set; }
        public string A1Land { get; set; }
        public string A1Name1 { get; set; }
        public string A1Name2 { get; set; }
        public string A1Ort { get; set; }
        public string A1Postleitzahl { get; set; }
        public string A1Strasse { get; set; }
        public string A1Zusatz { get; set; }
        public string A2Anrede { get; set; }
        public string A2Land { get; set; }
        public string A2Name1 { get; set; }
        public string A2Name2 { get; set; }
        public string A2Ort { get; set; }
        public string A2Postleitzahl { get; set; }
        public string A2Strasse { get; set; }
        public string A2Zusatz { get; set; }
        public string Versand { get; set; }
        public string Lieferbedingung { get; set; }
        public string Memo { get; set; }
        public string Rabatttext1 { get; set; }
        public string Rabatttext2 { get; set; }
        public string Rabatttext3 { get; set; }
        public decimal Rabattbetrag1 { get; set; }
        public decimal Rabattbetrag2 { get; set; }
        public decimal Rabattbetrag3 { get; set; }
        public string Wkz { get; set; }
        public string Kopftext { get; set; }
        public string Fusstext { get; set; }
        public string Kostenstelle { get; set; }
        public string Kostentraeger { get; set; }
        public bool VKHatKommissionierungsfreigabe { get; set; }
        public List<UserProperty> UserProperties { get; } = new List<UserProperty>();
        public List<BelegVorgang> Vorgaenge { get; } = new List<BelegVorgang>();
        public List<BelegPosition> Positionen { get; } = new List<BelegPosition>();
        public List<BelegZuschlag> Zuschlaege { get; } = new List<BelegZuschlag>();
        public List<BelegStaffelrabatt> Staffelrabatte { get; } = new List<BelegStaffelrabatt>();
        public BelegZkdCollection ZKDs { get; set; } = new BelegZkdCollection();
        public List<BelegError> Errors { get; } = new List<BelegError>();

        public bool Load(int handle) => default;
        public void Initialize(string kennzeichen, DateTime datum, short jahr) { }
        public bool Transform(int handle, string kennzeichen, DateTime datum, short jahr, bool flag1, bool flag2) => default;
        public void SetKonto(string konto, bool flag) { }
        public void SetZkd(string zkd) { }
        public void AddBelegPositionenReferenz(int handle, bool flag) { }
        public void ReadObligatorischeZuschlaege() { }
        public void ReadStandardTexte(bool flag) { }
        public void RefreshSepaMandat(bool flag1, bool flag2) { }
        public void Renumber() { }
        public bool Calculate(bool flag) => default;
        public bool Validate() => default;
        public bool Save(bool flag) => default;
    }

    public class Belegart
    {
        public string Kennzeichen { get; set; }
        public string Bezeichnung { get; set; }
    }

    public class BelegVorgang
    {
        public string Matchcode { get; set; }
    }

    public class UserProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class BelegError
    {
        public string Description { get; set; }
    }

    public class BelegPosition
    {
        public BelegPosition(Beleg beleg)
        {
        }

        public string Artikelnummer { get; set; }
        public short Steuercode { get; set; }
        public decimal Menge { get; set; }
        public ArtikelMengenart Mengenart { get; set; }
        public string Mengeneinheit { get; set; }
        public string Bezeichnung1 { get; set; }
        public string Bezeichnung2 { get; set; }
        public decimal Einzelpreis { get; set; }
        public decimal Rabatt { get; set; }
        public string Langtext { get; set; }
        public DateTime Liefertermin { get; set; }
        public int Reihenfolge { get; set; }
        public string Kostenstelle { get; set; }
        public string Kostentraeger { get; set; }
        public List<UserProperty> UserProperties { get; } = new List<UserProperty>();

        /// <summary>
        /// Keeps the article number; the article's data are not loaded.
        /// </summary>
        public void SetArtikel(string artikelnummer, int positionsart)
        {
            Artikelnummer = artikelnummer;
        }

        public void RefreshArtikelpreis() { }
        public void RefreshStatusmengen() { }
        public void Calculate() { }
    }

    public class BelegZuschlag
    {
        public BelegZuschlag(Beleg beleg)
        {
        }

        public int Handle { get; set; }
        public string Zuschlagsart { get; set; }
        public decimal Zuschlagsbetrag { get; set; }
        public short Kontocode { get; set; }
        public string Sachkonto { get; set; }
        public short Steuerklasse { get; set; }
        public int SteuerPeriode { get; set; }
        public short Besteuerungsart { get; set; }
        public bool ReverseCharge { get; set; }
        public short Steuercode { get; set; }
        public short OriginalSteuercode { get; set; }
        public short SteuercodeOld { get; set; }
        public short Sortierung { get; set; }
        public bool IstSkontierfaehig { get; set; }

        public bool Refresh(ref bool flag) => default;
    }

    public class BelegStaffelrabatt
    {
        public BelegStaffelrabatt(Beleg beleg)
        {
        }

        public int Handle { get; set; }
        public short Rabattart { get; set; }
        public short Rabattbasis { get; set; }
        public decimal RabattProzent { get; set; }
        public decimal Rabattwert { get; set; }
        public short Sortierung { get; set; }
        public decimal StaffelWert { get; set; }
    }

    public class BelegZkd
    {
        public string Zkd { get; set; }
        public string Inkassoart { get; set; }
        public short Nettobedingung { get; set; }
        public short Skontobedingung1 { get; set; }
        public short Skontobedingung2 { get; set; }
        public decimal SkontoProzent1 { get; set; }
        public decimal SkontoProzent2 { get; set; }
        public DateTime Faelligkeit { get; set; }
    }

    public class BelegZkdCollection : List<BelegZkd>
    {
    }
}

namespace Sagede.OfficeLine.Wawi.LagerEngine
{
    /// <summary>
    /// A stock booking; the stand-in keeps what is set and validates and saves nothing.
    /// </summary>
    public class LagerplatzBuchung
    {
        public LagerplatzBuchung(Mandant mandant, DateTime datum, short jahr)
        {
        }

        public string Bewegungsart { get; set; }
        public Lagerbewegungsart Lagerbewegungsart { get; } = new Lagerbewegungsart();
        public bool ChargenPflichtigkeit { get; set; }
        public bool SerienNummernPflichtigkeit { get; set; }
        public string Artikelnummer { get; set; }
        public int AuspraegungsHandle { get; set; }
        public DateTime Bewegungsdatum { get; set; }
        public DateTime Eingangsdatum { get; set; }
        public decimal MengeBasis { get; set; }
        public decimal MengeLager { get; set; }
        public string Referenz { get; set; }
        public string Memo { get; set; }
        public decimal Einstandspreis { get; set; }
        public decimal Einzelpreis { get; set; }
        public SeriennummernEintragCollection SerienNummernCollection { get; set; } = new SeriennummernEintragCollection();
        public ChargenEintragCollection ChargenCollection { get; set; } = new ChargenEintragCollection();
        public LagerErrors Errors { get; } = new LagerErrors();

        public bool Validate(Lagerplatz quelle, Lagerplatz ziel, ref bool raiseEvents, bool flag1, bool flag2) => default;
        public bool Save(ref Lagerplatz quelle, ref Lagerplatz ziel, LagerJob job, bool flag1, bool flag2, bool flag3, bool flag4, bool flag5) => default;
    }

    public class Lagerbewegungsart
    {
        public string Bewegungsart { get; set; }
        public bool IstZugang { get; set; }
        public bool IstAbgang { get; set; }
        public string Bezeichnung { get; set; }
    }

    public class SeriennummernEintrag
    {
        public string Seriennummer { get; set; }
    }

    public class SeriennummernEintragCollection : List<SeriennummernEintrag>
    {
    }

    public class ChargenEintrag
    {
        public string Charge { get; set; }
        public decimal Menge { get; set; }
    }

    public class ChargenEintragCollection : List<ChargenEintrag>
    {
    }

    public class LagerJob
    {
        public LagerJob(Mandant mandant, DateTime datum, short jahr)
        {
        }

        public DateTime Erfassungsdatum { get; set; }
        public string Benutzer { get; set; }
        public int JobHandle { get; set; }
        public LagerErrors Errors { get; } = new LagerErrors();

        public bool SaveJob() => default;
    }

    public class Lagerplatz
    {
        public Lagerplatz(Mandant mandant, DateTime datum)
        {
        }

        public bool AutoLoadProperties { get; set; }
        public int PlatzHandle { get; set; }
        public string PlatzBezeichnung { get; set; }
    }

    public class LagerErrors
    {
        public List<LagerError> Errors { get; } = new List<LagerError>();
        public List<LagerError> Warnings { get; } = new List<LagerError>();
    }

    public class LagerError
    {
        public string Description { get; set; }
    }
}
