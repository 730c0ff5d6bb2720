/*
 * Holds the header of a VKBeleg document as a flat Newtonsoft.Json model, plus the child lists for
 * positions, surcharges, Staffelrabatte, taxes and ZKDs. The long constructor fills the header
 * from three sources: fixed literal values, caller arguments (some copied into more than one
 * property), and the local clock at construction time. The parameterless constructor sets nothing,
 * so an instance made that way or by deserialization has only what the caller or the JSON
 * supplies. Six properties are written under $-prefixed JSON names. All other properties use their
 * own names. Anything the constructor leaves unset keeps the language default (null, 0, false or
 * DateTime.MinValue) when serialized.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Desk.Sage.AppServer.Communication.Models.Belege
{
    public class VKBelegRequest
    {
        /// <summary>
        /// Sets nothing, so the child lists stay null until assigned; Newtonsoft uses this public
        /// parameterless constructor when deserializing, so none of the defaults below apply to
        /// deserialized instances.
        /// </summary>
        public VKBelegRequest() { }

        /// <summary>
        /// vkTour is accepted but never assigned, so that property stays null.
        /// </summary>
        public VKBelegRequest(
            string kennzeichen, 
            int a1AdressNr, int vkA0AdressNummer, int rechnungAnsprechpartnerHandle, 
            int lieferwoche, int besteuerung, bool hatBruttoPreise, bool vkIstInteressent, bool vkIstA0Einmalkunde, 
            DateTime liefertermin, 
            string bearbeiter, string a0Konto, string a0Matchcode, string vkRechnungsempfaenger, string vkVertreter, 
            string versand,string lieferbedingung, 
            string auswertungskennzeichen,
            string referenznummer, string referenzzeichen, string kostenstelle, string kostentraeger, 
            DateTime valutaDatum, string wkzKto, int besteuerungKto, bool hatBrutoPreiseKto, 
            int vkEinmalDebitorAdressNummer = 0, 
            string wkz = "EUR", 
            string vkTour = "", 
            decimal vkProvision = 0.0m, decimal vkProvisionssatz = 0.0m, decimal vkGewicht = 0.0m, 
            string rabatttext1 = "Rabatt 1", string rabatttext2 = "Rabatt 2", string rabatttext3 = "Rabatt 3")
        {
            // key, descriptor and etag receive fixed literals that are identical for every
            // instance built by this constructor; they serialize under $key, $descriptor and
            // $etag.
            key = "MA==";
            // Overwritten by the last statement of this constructor, so this value never survives
            // construction.
            uuid = default(Guid).ToString();
            descriptor = "strVKBeleg MA==";
            etag = "MA==";
            // ZKDAufteilung and IstGeparkt use the German text "nein" rather than a bool, so
            // consumers must compare strings.
            ZKDAufteilung = "nein";
            // Erfassungsart, Steuertyp and Speichermode are numeric codes stored as strings; the
            // constructor offers no parameter to change them.
            Erfassungsart = "4000";
            // Handle and VorgangsHandle always start at 0 here; only later assignment by the
            // caller can change them.
            Handle = 0;
            VorgangsHandle = 0;
            Gleichgewichtsstatistik = 1;
            IstSchlussrechnung = false;
            Steuertyp = "1";
            IstReverseChargeMoeglich = false;
            // Case-insensitive check: "vpa", "Vpa" and "VPA" all give true, and any other text
            // gives false; kennzeichen must not be null, because ToUpper would then throw
            // NullReferenceException before any later field is set.
            IstVorverkaufsbeleg = kennzeichen.ToUpper() == "VPA" ? true : false;
            // Builds a four-digit year followed by a zero-padded month and parses it as an int.
            // For example, month 7 gives "07", so the result equals year*100 + 7. The format
            // string guarantees digits only, so Parse cannot fail here.
            Periode = Int32.Parse($"{DateTime.Now.Year}{DateTime.Now.Month:00}");
            // Belegdatum and Belegjahr come from the local clock, not from the liefertermin or
            // valutaDatum arguments.
            Belegdatum = DateTime.Now;
            // Defaults to "EUR" unless the caller passes another currency code; WkzKto is set
            // separately from wkzKto.
            Wkz = wkz;
            Kennzeichen = kennzeichen;
            VKProvision = vkProvision;
            VKProvisionssatz = vkProvisionssatz;
            VKGewicht = vkGewicht;
            // The same address number goes into both A1AdressNummer and A1AdressNummerNew, so the
            // two start equal.
            A1AdressNummer = a1AdressNr;
            A1AdressNummerNew = a1AdressNr;
            VKA0AdressNummer = vkA0AdressNummer;
            // Defaults to 0 when the caller omits vkEinmalDebitorAdressNummer.
            VKEinmalDebitorAdressNummer = vkEinmalDebitorAdressNummer;
            RechnungAnsprechpartnerHandle = rechnungAnsprechpartnerHandle;
            Lieferwoche = lieferwoche;
            Speichermode = "2";
            Belegjahr = DateTime.Now.Year;
            Besteuerung = besteuerung;
            Journal = 1;
            Kontocode = 0;
            Zession = 0;
            // The bool is encoded as the string "-1" for true and "0" for false;
            // HatBruttopreiseKto below uses the same encoding.
            HatBruttopreise = hatBruttoPreise ? "-1" : "0";
            VKIstInteressent = vkIstInteressent;
            VKIstA0Einmalkunde = vkIstA0Einmalkunde;
            VKIstSchlussrechnungInErfassung = false;
            VKHatKommissionierungsfreigabe = "0";
            Liefertermin = liefertermin;
            Bearbeiter = bearbeiter;
            // a0Matchcode feeds three properties: A0Matchcode, A0MatchcodeEinmalkonto and
            // VKA0AdressMatchcode all receive the same value.
            A0Konto = a0Konto;
            A0Matchcode = a0Matchcode;
            A0MatchcodeEinmalkonto = a0Matchcode;
            VKA0AdressMatchcode = a0Matchcode;
            // A fixed literal; there is no constructor parameter for VKProvisionsgruppe.
            VKProvisionsgruppe = "AM";
            VKRechnungsempfaenger = vkRechnungsempfaenger;
            VKVertreter = vkVertreter;
            Versand = versand;
            Lieferbedingung = lieferbedingung;
            Auswertungskennzeichen = auswertungskennzeichen;
            Referenznummer = referenznummer;
            Referenzzeichen = referenzzeichen;
            Kostenstelle = kostenstelle;
            Kostentraeger = kostentraeger;
            // Unless overridden, the three discount texts are "Rabatt 1", "Rabatt 2" and "Rabatt
            // 3".
            Rabatttext1 = rabatttext1;
            Rabatttext2 = rabatttext2;
            Rabatttext3 = rabatttext3;
            TrotzWarnungenSpeichern = false;
            Valutadatum = valutaDatum;
            // Mirrors VKRechnungsempfaenger, so the two start equal.
            VKRechnungsempfaengerNew = vkRechnungsempfaenger;
            IstAbschlussEndgueltig = false;
            // A fixed numeric origin code with no matching parameter.
            BelegHerkunft = 3;
            IstGeparkt = "nein";
            IstBearbeitbar = true;
            WkzKto = wkzKto;
            BesteuerungKto = besteuerungKto;
            // Uses the same "-1"/"0" string encoding as HatBruttopreise, but is driven by the
            // separate hatBrutoPreiseKto argument.
            HatBruttopreiseKto = hatBrutoPreiseKto ? "-1" : "0";
            // A freshly built document starts flagged as changed and not temporarily saved.
            IsDirty = true;
            IsTemporarySaved = false;
            TrotzWarnungenSpeichern = false;
            ValidateWorkflowRules = false;
            ServiceIsValid = false;
            // Each child list starts empty rather than null, so callers can Add items immediately
            // without a null check.
            Zuschlaege = new List<ZuschlaegeItem>();
            Steuern = new List<Steuern>();
            Positionen = new List<Positionen>();
            Staffelrabatte = new List<StaffelrabatteItem>();
            ZKDs = new List<ZkdItem>();
            IsSelected = false;
			// This fixed text becomes the final $uuid, so every instance built by this constructor
			// serializes with the same $uuid.
			uuid = "8529bc97-5d4a-41da-97b2-6f7ed647033e";
		}

		/// <summary>
		/// JsonProperty makes Newtonsoft read and write this value under the name "$key" instead of
		/// "key"; the five properties below follow the same pattern.
		/// </summary>
		[JsonProperty("$key")]
		public string key { get; set; }

		/// <summary>
		/// Never assigned by either constructor, so url stays null unless the caller or incoming
		/// JSON sets it.
		/// </summary>
		[JsonProperty("$url")]
		public string url { get; set; }

		/// <summary>
		/// A non-nullable DateTime that neither constructor sets, so it serializes as
		/// DateTime.MinValue unless assigned.
		/// </summary>
		[JsonProperty("$updated")]
		public DateTime updated { get; set; }

		[JsonProperty("$descriptor")]
		public string descriptor { get; set; }

		[JsonProperty("$uuid")]
		public string uuid { get; set; }

		[JsonProperty("$etag")]
		public string etag { get; set; }

		public string ZKDAufteilung { get; set; }

		public int Handle { get; set; }

		public string Erfassungsart { get; set; }

		public int VorgangsHandle { get; set; }

		public int Gleichgewichtsstatistik { get; set; }

		public bool IstSchlussrechnung { get; set; }

		public string Steuertyp { get; set; }

		/// <summary>
		/// Not set by the constructor, so it stays null; the same holds for every property the
		/// constructor does not assign.
		/// </summary>
		public string VKProjektnummer { get; set; }

		public bool IstReverseChargeMoeglich { get; set; }

		public bool IstVorverkaufsbeleg { get; set; }

		/// <summary>
		/// Holds the year-and-month integer built in the constructor, for example year*100 + month.
		/// </summary>
		public int Periode { get; set; }

		public DateTime Belegdatum { get; set; }

		public bool VKIstLieferungAusKommissionierung { get; set; }

		public bool A1Besteuerung { get; set; }

		public string Wkz { get; set; }
		public string Kennzeichen { get; set; }

		public string HauptvorgangsMatchcode { get; set; }

		/// <summary>
		/// Not set by the constructor, so it serializes as 0 unless assigned.
		/// </summary>
		public float Fremdwaehrungskurs { get; set; }

		public float VKBruttobetragOhneAnzahlung { get; set; }

		public decimal VKProvision { get; set; }

		public decimal VKProvisionssatz { get; set; }

		public decimal VKGewicht { get; set; }

		public float VKWSNettobetrag { get; set; }

		public float VKWSBruttobetrag { get; set; }

		public string VKWSWebZahlungTransID { get; set; }

		public string VKWSWebZahlungTransID2 { get; set; }

		public string VKWSWebZahlungsanbieter { get; set; }

		public string VKWSBestellnummerProduktportal { get; set; }

		public string VKWSProduktportal { get; set; }

		/// <summary>
		/// Compare with A1AdressNummerNew: the constructor gives both the same value, and later
		/// changes to one do not update the other.
		/// </summary>
		public int A1AdressNummer { get; set; }

		public int VKA0AdressNummer { get; set; }

		public int VKEinmalDebitorAdressNummer { get; set; }

		public int A0AnsprechpartnerHandle { get; set; }


		public int A1AnsprechpartnerHandle { get; set; }

		public int RechnungAnsprechpartnerHandle { get; set; }

		public int Lieferwoche { get; set; }

		public int LagerplatzHandleWareneingangslager { get; set; }

		public int LagerplatzHandleWarenausgangslager { get; set; }

		public int VKAngebotsstatus { get; set; }

		public string Speicherstatus { get; set; }
		public string Speichermode { get; set; }

		public int VKKalkulationsHandle { get; set; }

		public int Belegjahr { get; set; }

		public int Besteuerung { get; set; }

		public bool BesteuerungReverseCharge { get; set; }

		public bool AutoReverseCharge { get; set; }

		public int Journal { get; set; }

		public int Kontocode { get; set; }

		public int Zession { get; set; }

		public string Lieferinfo { get; set; }
		/// <summary>
		/// Holds "-1" or "0" as text, not a bool.
		/// </summary>
		public string HatBruttopreise { get; set; }

		public bool VKIstInteressent { get; set; }

		public bool VKIstA0Einmalkunde { get; set; }

		public string VKHatSammelrechnungsSperre { get; set; }

		/// <summary>
		/// The three HatAbsolutrabatt flags are strings that the constructor never sets, so they
		/// stay null.
		/// </summary>
		public string HatAbsolutrabatt1 { get; set; }

		public string HatAbsolutrabatt2 { get; set; }

		public string HatAbsolutrabatt3 { get; set; }

		public string HatDrucksperre { get; set; }

		public bool VKIstSchlussrechnungInErfassung { get; set; }

		public string VKHatKommissionierungsfreigabe { get; set; }

		public DateTime Liefertermin { get; set; }

		/// <summary>
		/// ZessionDatum and VKGueltigkeitsdauer are never set by the constructor, so they hold
		/// DateTime.MinValue.
		/// </summary>
		public DateTime ZessionDatum { get; set; }

		public DateTime VKGueltigkeitsdauer { get; set; }

		/// <summary>
		/// Separate from A0Matchcode; the constructor leaves Matchcode null.
		/// </summary>
		public string Matchcode { get; set; }

		public string Sprache { get; set; }

		public string Kopftext { get; set; }

		public string KopftextRtf { get; set; }

		public string Fusstext { get; set; }

		public string FusstextRtf { get; set; }

		public string Bearbeiter { get; set; }

		public string Memo { get; set; }

		public string Formularvariante { get; set; }

		public string A0Konto { get; set; }

		public string A0Matchcode { get; set; }

		public string EULand { get; set; }

		public string EUUmsatzsteuerId { get; set; }

		public string Steuertext { get; set; }

		public string VKRechnungsempfaenger { get; set; }

		public string VKVertreter { get; set; }

		public string VKTour { get; set; }

		public string Versand { get; set; }

		public string Lieferbedingung { get; set; }

		public string Auswertungskennzeichen { get; set; }

		/// <summary>
		/// The constructor fills none of the A0, A1 or A2 name and address fields, so all of them
		/// stay null unless the caller assigns them.
		/// </summary>
		public string A0Anrede { get; set; }

		public string A0Name1 { get; set; }

		public string A0Name2 { get; set; }

		public string A0Zusatz { get; set; }

		public string A0Strasse { get; set; }

		public string A0Land { get; set; }

		public string A0Postleitzahl { get; set; }

		public string A0Ort { get; set; }

		public string A1Anrede { get; set; }

		public string A1Name1 { get; set; }

		public string A1Name2 { get; set; }

		public string A1Zusatz { get; set; }

		public string A1Strasse { get; set; }

		public string A1Land { get; set; }

		public string A1Postleitzahl { get; set; }

		public string A1Ort { get; set; }

		public string A2Anrede { get; set; }

		public string A2Name1 { get; set; }

		public string A2Name2 { get; set; }

		public string A2Zusatz { get; set; }

		public string A2Strasse { get; set; }

		public string A2Land { get; set; }

		public string A2Postleitzahl { get; set; }

		public string A2Ort { get; set; }

		public string VKProvisionsgruppe { get; set; }

		public string Referenznummer { get; set; }

		public string Referenzzeichen { get; set; }

		public string Kostenstelle { get; set; }

		public string Kostentraeger { get; set; }

		/// <summary>
		/// Filled from the rabatttext parameters, with defaults "Rabatt 1" to "Rabatt 3".
		/// </summary>
		public string Rabatttext1 { get; set; }

		public string Rabatttext2 { get; set; }

		public string Rabatttext3 { get; set; }

		public string Verkehrszweig { get; set; }

		public string Geschaeftsart { get; set; }

		public string VKProduktkonfiguratorHandle { get; set; }

		public string VKAbladestelle { get; set; }

		public string VKWerkschluessel { get; set; }

		public string VKBestellreferenz { get; set; }

		public string Zessionar { get; set; }

		public int VKVerkaufschanceID { get; set; }

		public string VKVerkaufschance { get; set; }

		public bool VKVerkaufschanceInSumme { get; set; }

		public int VKSepaLsMandatVersionId { get; set; }

		public string VKProjektMatchcode { get; set; }

		public string VertreterMatchcode { get; set; }

		public string VorgangsHandleFormatiert { get; set; }

		public bool IstBearbeitbar { get; set; }

		public string A0MatchcodeEinmalkonto { get; set; }

		public string VKProjektnummerLoad { get; set; }

		public bool VKHatProjektUpdate { get; set; }

        /// <summary>
        /// The constructor sets ValidateWorkflowRules and TrotzWarnungenSpeichern to false, and
        /// ServiceIsValid to false as well.
        /// </summary>
        public bool ValidateWorkflowRules { get; set; }
        public bool TrotzWarnungenSpeichern { get; set; }
        public string ZKDBezeichnung { get; set; }
        /// <summary>
        /// Taken from the valutaDatum argument, unlike Belegdatum, which comes from the clock.
        /// </summary>
        public DateTime Valutadatum { get; set; }
        public bool ServiceIsValid { get; set; }

        public float KreditlimitKonto { get; set; }
        public bool HatLiefersperreKonto { get; set; }
        public int HandleReferenzbeleg { get; set; }
        public int StatusStatistik { get; set; }
        public int FibuHandle { get; set; }
        public int VkFibuHandleWareneinsatz { get; set; }
        public int VkFibuHandleWarenbestand { get; set; }
        public int VkFibuHandleVerrechneteAnzahlung { get; set; }
        public int VkFibuHandleVerrechneteAnzahlungOhneLeistung { get; set; }
        public int BelegHerkunft { get; set; }
        public int VkDruckprozess { get; set; }
        public string DruckLieferinfoLieferadressen { get; set; }
        public bool VkIstProvisionsfaehig { get; set; }
        public bool VkIstProvisionUmsatzbezogen { get; set; }
        public bool HatStatistikLauf { get; set; }
        public DateTime StatusDatum { get; set; }
        public string VkRechnungskreis { get; set; }
        public string StatusBearbeiter { get; set; }
        public bool XmlExport { get; set; }
        public bool XmlIstExportiert { get; set; }
        /// <summary>
        /// Not set by the constructor, so it serializes as 0.
        /// </summary>
        public int Status { get; set; }
        public int VKProjektEKPreisfindung { get; set; }

        public bool VKIstStornoSchlussrechnung { get; set; }
        public bool VKIstStornoAnzahlungsrechnung { get; set; }
        public bool VKHatAdressUpdate { get; set; }
        public bool HatVorgangsUpdate { get; set; }
        public bool HatUngespeichertePositionen { get; set; }
        public string AnzeigeA0Matchcode { get; set; }
        public string AnzeigeBelegnummer { get; set; }
        public string AnzeigeVorgangsnummer { get; set; }
        /// <summary>
        /// Starts as a copy of VKRechnungsempfaenger.
        /// </summary>
        public string VKRechnungsempfaengerNew { get; set; }
        public int AnzahlBelegeVorgang { get; set; }
        public float RabattEingabe1 { get; set; }
        public float RabattEingabe2 { get; set; }
        public float RabattEingabe3 { get; set; }
        public int AnzahlBelegeProjekt { get; set; }
        public string VKProjektnummerErfassung { get; set; }
        public DateTime BelegdatumNew { get; set; }
        public bool HatMWStAenderung { get; set; }
        public bool IstAbschlussEndgueltig { get; set; }
        public string Archiviert { get; set; }
        /// <summary>
        /// Starts equal to A1AdressNummer.
        /// </summary>
        public int A1AdressNummerNew { get; set; }
        public string LieferterminUebernText { get; set; }
        public int LieferterminUebernCheck { get; set; }
        public string Tag { get; set; }
        public int ChangeWkzValide { get; set; }
        public string MemoAnzeige { get; set; }
        /// <summary>
        /// Uses the text "nein", like ZKDAufteilung.
        /// </summary>
        public string IstGeparkt { get; set; }
        public string WkzOld { get; set; }
        public string AnzeigeReferenzbeleg { get; set; }
        public string AktuellerBearbeiter { get; set; }
        public string EUUmsatzsteuerIdOld { get; set; }
        public int VKBelegHandleVorverkaufsbeleg { get; set; }
        public float FremdwaehrungskursIntern { get; set; }
        public string SpeicherstatusOld { get; set; }
        public string AnzeigeBelegnummerOld { get; set; }
        public bool ReweUebergabeErfolg { get; set; }
        public bool SetDocumentChangedFlag { get; set; }
        public string LieferwocheFormatiert { get; set; }
        /// <summary>
        /// PeriodeLoad and the other properties ending in Load are never set here, so they keep
        /// their defaults.
        /// </summary>
        public int PeriodeLoad { get; set; }
        public string VKVertreterLoad { get; set; }
        public string KontogruppeLoad { get; set; }
        public string EUUmsatzsteuerIdLoad { get; set; }
        public float BruttobetragLoad { get; set; }
        public bool HatFolgebeleg { get; set; }
        public bool HatSchlussRE { get; set; }
        public bool ProjektNoEditable { get; set; }
        public int VKAnzahlBelegeVorgangGG { get; set; }
        public int BelegartVKProjekt { get; set; }
        public int SpeichernAufruf { get; set; }
        public bool VKIstStornoSammelrechnung { get; set; }
        public bool IstBeleguebernahme { get; set; }

        public string A1BesteuerungNach { get; set; }
        public string IstSammelbeleg { get; set; }
        public bool HatSteuerAenderung { get; set; }
        public int EmpfaengerTyp { get; set; }
        public int AnzZubehoerLoeschen { get; set; }
        public string VKA0AdressMatchcode { get; set; }
        public bool HatZKDAusRahmenvertrag { get; set; }
        public bool HatVertrag { get; set; }
        public DateTime RAVVertragsbeginn { get; set; }
        public DateTime RAVVertragsende { get; set; }
        public string RAVVertragsnummerExtern { get; set; }
        public string RAVUeberbuchbar { get; set; }
        public int VKKundenAdressenSuchen { get; set; }
        /// <summary>
        /// WkzKto, BesteuerungKto and HatBruttopreiseKto come from their own parameters and are
        /// kept apart from Wkz, Besteuerung and HatBruttopreise.
        /// </summary>
        public string WkzKto { get; set; }
        public int BesteuerungKto { get; set; }
        public string HatBruttopreiseKto { get; set; }
        public int VKPreislisteHandle { get; set; }
        public string MemoAenderungsprotokoll { get; set; }
        public string KennzeichenOld { get; set; }
        public int BelegartwechselMode { get; set; }
        /// <summary>
        /// Lower-case property names have no JsonProperty attribute, so Newtonsoft uses them
        /// exactly as written.
        /// </summary>
        public int posUebernahmeFlag { get; set; }
        public string posUebernahmeIDList { get; set; }
        public bool IsFloatingFremdwaehrung { get; set; }
        public int VkFibuHandleVAROhneLeistungFremdwaehrung { get; set; }
        public bool IstArchiv { get; set; }
        public string WaehrungsParitaetsLabel { get; set; }
        public bool RestoreZkd { get; set; }

        /// <summary>
        /// The constructor sets IsSelected to false, IsDirty to true and IsTemporarySaved to false.
        /// </summary>
        public bool IsSelected { get; set; }
        public bool IsDirty { get; set; }
        public bool IsTemporarySaved { get; set; }

        /// <summary>
        /// The element types Positionen and Steuern share their names with these properties; inside
        /// a type argument, C# resolves the name to the type.
        /// </summary>
        public List<Positionen> Positionen { get; set; }
		public List<ZuschlaegeItem> Zuschlaege { get; set; }
		/// <summary>
		/// StaffelrabatteItem and ZuschlaegeItem declare no members, so Newtonsoft writes each list
		/// entry as {}.
		/// </summary>
		public List<StaffelrabatteItem> Staffelrabatte { get; set; }
		public List<Steuern> Steuern { get; set; }
		public List<ZkdItem> ZKDs { get; set; }

	}
}
