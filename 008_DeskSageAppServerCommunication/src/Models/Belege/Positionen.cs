/*
 * Positionen is a Json.NET data model made of many auto-properties and one computed member, the
 * fixed get-only $uuid. Unlike Lagerplatz, Steuern and ZkdItem, it has no $url or $key. It nests a
 * typed Lagerplatz array, while its other collections are object arrays with no element type. No
 * member here computes anything from another, so nothing in the class keeps a value consistent
 * with its Load or Old counterpart.
 */
using Newtonsoft.Json;
using System;

namespace Desk.Sage.AppServer.Communication.Models.Belege
{
    public class Positionen
    {
        /// <summary>
        /// The value is computed on every read and is identical for all instances. With no setter,
        /// it is serialized but never assigned from incoming JSON.
        /// </summary>
        [JsonProperty("$uuid")]
        public string uuid { get { return Guid.Empty.ToString(); } }
        public string Erfassungsart { get; set; }
        public bool HatVarianten { get; set; }
        public string Artikeltyp { get; set; }
        public int Handle { get; set; }
        public int VorgangspositionsHandle { get; set; }
        /// <summary>
        /// The prices, discounts, quantities, conversion factors and weights in this run are
        /// single-precision floats, so a value such as 0.1 is held as roughly 0.100000001, and
        /// totals built from many positions can differ in the last digits.
        /// </summary>
        public float Einzelpreis { get; set; }
        public float VKMittlererEKPreis { get; set; }
        public float Rabatt { get; set; }
        public float Menge { get; set; }
        public float MengeBasis { get; set; }
        public float UmrechnungsfaktorLagerME { get; set; }
        public float UmrechnungsfaktorHandelME { get; set; }
        public float VKUmrechnungsfaktorVerpackungsME { get; set; }
        public float VKEinzelgewicht { get; set; }
        public float VKGesamtgewicht { get; set; }
        public float Einzeleigenmasse { get; set; }
        public float Gesamteigenmasse { get; set; }
        public float GleichgewichtsstatistikBestellt { get; set; }
        public float GleichgewichtsstatistikGeliefert { get; set; }
        public float GleichgewichtsstatistikBerechnet { get; set; }
        /// <summary>
        /// AuspraegungsHandle is a string, while most other handles are ints and
        /// AuspraegungsHandleOld further down is an int, so copying between the two needs an
        /// explicit conversion.
        /// </summary>
        public string AuspraegungsHandle { get; set; }
        public string Artikelart { get; set; }
        public int Reihenfolge { get; set; }
        public int Positionstyp { get; set; }
        public string Stuecklistentyp { get; set; }
        public int BildHandle { get; set; }
        public int LfdNummer { get; set; }
        public string Mengenart { get; set; }
        public int VKKalkulationsHandle { get; set; }
        public int Speicherstatus { get; set; }
        public int RahmenvertragsHandle { get; set; }
        public int RahmenvertragPositionsHandle { get; set; }
        /// <summary>
        /// Steuercode, SteuercodeOld and SteuercodeErfassung are separate ints, and nothing in this
        /// class copies one into another.
        /// </summary>
        public int Steuercode { get; set; }
        public int Steuerklasse { get; set; }
        public int VKWareneinsatzcode { get; set; }
        public int VKWarenbestandcode { get; set; }
        /// <summary>
        /// The Nks members are plain ints serialized as numbers, and the class does not apply them
        /// to any of the float values.
        /// </summary>
        public int EinzelpreisNks { get; set; }
        public int Preiseinheit { get; set; }
        public int MengeLagerNks { get; set; }
        public int ArtikelpreiseNks { get; set; }
        public int MengeHandelNks { get; set; }
        public int VKMengeVerpackungNks { get; set; }
        public int MengeBasisNks { get; set; }
        public int VKRoherloesberechnung { get; set; }
        public int ChargenPflicht { get; set; }
        public int SeriennummernPflicht { get; set; }
        public int Variantendruck { get; set; }
        public int VKZubehoerZuordnung { get; set; }
        public bool VKHatStuecklistenAndruck { get; set; }
        public bool IstEinzelpreisManuell { get; set; }
        /// <summary>
        /// These five members are strings rather than bools, so they keep whatever text the JSON
        /// carries and are compared as text, not as true or false. Compare bool members such as
        /// IstEinmalartikel.
        /// </summary>
        public string VKIstRabattfaehig { get; set; }
        public string VKIstGewaehrleistung { get; set; }
        public string IstErledigt { get; set; }
        public string HatSeitenumbruch { get; set; }
        public string VKIstReserviert { get; set; }
        public bool IstEinmalartikel { get; set; }
        public bool HatLagerplatzzuordnung { get; set; }
        public bool HatArtikelLagerplatzzuordnung { get; set; }
        public bool HatLagerfuehrung { get; set; }
        public int SteuercodeKennzeichen { get; set; }
        public string Positionsnummer { get; set; }
        public string Artikelnummer { get; set; }
        public string Artikelgruppe { get; set; }
        public string Hauptartikelgruppe { get; set; }
        public string Vaterartikelgruppe { get; set; }
        public string Bezeichnung1 { get; set; }
        public string Bezeichnung2 { get; set; }
        public string Dimensionstext { get; set; }
        public string DimensionstextRtf { get; set; }
        public string Langtext { get; set; }
        public string LangtextRtf { get; set; }
        public string VKVerpackungsMengeneinheit { get; set; }
        public string Sachkonto { get; set; }
        public string VKSachkontoWareneinsatz { get; set; }
        public string VKSachkontoWarenbestand { get; set; }
        public string Mengeneinheit { get; set; }
        public string BasisMengeneinheit { get; set; }
        public string HandelMengeneinheit { get; set; }
        public string HandelsmengeBerechnung { get; set; }
        public string HandelsmengeDimensionen { get; set; }
        public string Matchcode { get; set; }
        public string Variante { get; set; }
        public string RessourcenReferenz { get; set; }
        public string VKKalkulation { get; set; }
        public string VKProduktkonfiguratorHandle { get; set; }
        /// <summary>
        /// VKProduktkonfiguratorHandle above is a string, but this position handle is an int.
        /// </summary>
        public int VKProduktkonfiguratorPositionHandle { get; set; }
        public string Entnahmeverfahren { get; set; }
        public string VKZubehoertext { get; set; }
        public string VKZubehoertextRtf { get; set; }
        public string Warennummer { get; set; }
        public bool VKIstMittlererEKManuell { get; set; }
        public int WaehrungNks { get; set; }
        public int MengeVKNks { get; set; }
        public float MengeBasisLoad { get; set; }
        public bool HatMehrereVorgangsposReferenzenErfassung { get; set; }
        public float VkUmrechnungsfaktorGrundpreisME { get; set; }
        public float VkMengeBasisGrundpreis { get; set; }
        public int VkFibuAnzahlungsHandle { get; set; }
        public int VkProjektEKPreisPositionsHandle { get; set; }
        public int VkUrsprungsHandle { get; set; }
        public int VkZubehoerHandle { get; set; }
        public int VkStatus { get; set; }
        public bool VkIstRabattfaehigerArtikel { get; set; }
        public bool VkIstProvisionsfaehig { get; set; }
        public string VkGrundpreisMengeneinheit { get; set; }
        public int VkZubehoerKennung { get; set; }
        public float MengeAlt { get; set; }
        public int SteuercodeOld { get; set; }
        public bool VKIstGewichtAusStamm { get; set; }
        public bool HatBedarfsdecker { get; set; }
        /// <summary>
        /// Lagerplaetze is a single string and is separate from the typed Lagerplatz array further
        /// down.
        /// </summary>
        public string Lagerplaetze { get; set; }
        public string PosMemo { get; set; }
        public float VKPosProvisionssatz { get; set; }
        public int PosKontocode { get; set; }
        public string PosKostenstelle { get; set; }
        public string PosKostentraeger { get; set; }
        public bool HatErsatzArtikel { get; set; }
        public string ErsatzArtikel { get; set; }
        public bool NachweispflichtAbfragen { get; set; }
        public string PosKstBezeichnung { get; set; }
        public string PosKTRBezeichnung { get; set; }
        public bool CheckErsatzArtikel { get; set; }
        public string ErsatzArtikelMatchcode { get; set; }
        public string PosSachkontoBezeichnung { get; set; }
        public float MengeHandel { get; set; }
        public float MengeVerpackung { get; set; }
        public string UmrechnungstextVKVP { get; set; }
        public string UmrechnungstextBasisVK { get; set; }
        public string PosMemoText { get; set; }
        public int EigenwaehrungNks { get; set; }
        public int PosLieferwoche { get; set; }
        /// <summary>
        /// A non-nullable DateTime keeps default(DateTime) when the JSON omits it and cannot
        /// represent null. PosLieferterminLoad below is declared as object instead.
        /// </summary>
        public DateTime PosLiefertermin { get; set; }
        public string PosWareneisatzkontoBezeichnung { get; set; }
        public string PosWarenbestandskontoBezeichnung { get; set; }
        public string PosLieferwocheFormatiert { get; set; }
        /// <summary>
        /// HatMengenformel is an int even though most neighbouring Hat members are bools, so it
        /// serializes as a number.
        /// </summary>
        public int HatMengenformel { get; set; }
        public int PosBesteuerungsart { get; set; }
        public bool PosReverseCharge { get; set; }
        public float PosRCGrenze { get; set; }
        public bool PosVKIstSchlussREGGErfuellt { get; set; }
        public string BildHandleTitel { get; set; }
        /// <summary>
        /// Declared as object, it accepts whatever JSON value arrives, null included, so readers
        /// must check its runtime type before using it as a date.
        /// </summary>
        public object PosLieferterminLoad { get; set; }
        public int PosLieferwocheLoad { get; set; }
        /// <summary>
        /// The Load members mirror fields above under separate names. Each is an independent
        /// auto-property, so setting one never changes its counterpart.
        /// </summary>
        public float GesamtpreisInternEWLoad { get; set; }
        public float VKMittlererEKPreisLoad { get; set; }
        public bool IstErledigtLoad { get; set; }
        public int VKUrsprungsHandleLoad { get; set; }
        public string ArtikelgruppeLoad { get; set; }
        public string HauptartikelgruppeLoad { get; set; }
        public string VaterartikelgruppeLoad { get; set; }
        public string MitarbeiterReferenz { get; set; }
        public string MitarbeiterBezeichnung { get; set; }
        public string RessourcenBezeichnung { get; set; }
        public string ZusatzInfos { get; set; }
        public bool HatFolgeVorgangspos { get; set; }
        public int PositionstypOriginal { get; set; }
        public string VKFestpreiseinstellung { get; set; }
        public float VKPJBerechnetBeleg { get; set; }
        public int SteuercodeErfassung { get; set; }
        public int SteuercodeKennzeichenErfassung { get; set; }
        public int TemplateTyp { get; set; }
        public bool VKProjekEKManuellSetzen { get; set; }
        public string IstSkontierfaehig { get; set; }
        /// <summary>
        /// ZubehoerAktualisieren is an int, while the related ZubehoerLoeschen is a bool.
        /// </summary>
        public int ZubehoerAktualisieren { get; set; }
        public bool ZubehoerLoeschen { get; set; }
        public int RahmenvertragPosHandleLoad { get; set; }
        public bool RahmenvertragMoeglich { get; set; }
        public bool ZeigeRAVAuswahl { get; set; }
        public string VKIstZubehoerArtikel { get; set; }
        public string VKZubehoerartikelZu { get; set; }
        public int BezugPosition { get; set; }
        public bool RAVStammHatZuordnung { get; set; }
        public bool TextposLoeschen { get; set; }
        public string AuspraegungText { get; set; }
        public string ArtikelnummerOld { get; set; }
        public int AuspraegungsHandleOld { get; set; }
        public bool IstDirtyStueckliste { get; set; }
        public bool IstFertigungsartikel { get; set; }
        public int BelPosVorgangZuordnen { get; set; }
        public string BelposHandlesMoeglich { get; set; }
        /// <summary>
        /// This is the only collection typed to a model class, so each element deserializes as a
        /// Lagerplatz with its own $url and fixed $key and $uuid. A missing or null JSON value
        /// leaves the array null.
        /// </summary>
        public Lagerplatz[] Lagerplatz { get; set; }
        /// <summary>
        /// These object arrays have no element type, so Json.NET fills them with JObject instances
        /// for JSON objects and plain values for primitives, not model classes. Callers must
        /// inspect each element's shape.
        /// </summary>
        public object[] Stueckliste { get; set; }
        public object[] VorgangspositionsReferenzen { get; set; }
        public object[] LieferInfo { get; set; }
        public object[] DispoHandles { get; set; }
        public object[] SeriennummernGebucht { get; set; }
        public object[] ChargenGebucht { get; set; }
        /// <summary>
        /// IsSelected, IsDirty and IsTemporarySaved are plain settable flags serialized like any
        /// other property, and nothing in this class sets or resets them.
        /// </summary>
        public bool IsSelected { get; set; }
        public bool IsDirty { get; set; }
        public bool IsTemporarySaved { get; set; }

        /// <summary>
        /// LagerplatzLoad is untyped while Lagerplatz is an array of Lagerplatz, so the two are not
        /// interchangeable without converting each element.
        /// </summary>
        public object[] LagerplatzLoad { get; set; }
        public object[] StuecklisteLoad { get; set; }

    }
}
