/*
 * Gives each screen of a company in the main window a key. The members have no explicit values, so
 * each one's number is its position: Kontakte is 0, Konstanten is 1 and Aktivitäten is 8.
 * Inserting, removing or reordering a member shifts the number of every later member.
 */
namespace GalleLin
{
	/// <summary>
	/// Die Schlüssel der Bildschirme einer Firma im Hauptfenster.
	/// </summary>
	public enum FirmaControl
	{
		Kontakte, Konstanten, Konstantenliste, ArtikelVerkaufspreisliste, ArtikelEtiketten, Berechtigungen, Textbausteine, Artikel, Aktivitäten,
		/// <summary>
		/// These follow Aktivitäten, so Einkaufskonditionen is 9 and Rechnungsanschriften is 12.
		/// </summary>
		Einkaufskonditionen, Verkaufskonditionen, Vertreterprovisionen, Rechnungsanschriften,
		Angebotsbearbeitung, RESchnellerfassung, Angebot_Schnellerfassung, Angebotkopieren, AngebotArchivieren, Angebotslisten, Auftragserstellung,
		Auftragsbearbeitung, Auftragkopieren, AuftragArchivieren, Fakturierungsfreigabe, Materialerfassung_Bearbeiten,
		Materialerfassung_PreiseAktualisieren, Materialerfassung_Auftragserstellung, Materialerfassung_Drucken,
		Bestellinformationen, Bestelllisten, Bestellvorschlag, Bestellbearbeitung,
		Rechnungsjournal, OffenePosten, Mahnungsdruck, Auftragslisten, Tagesabschluss, Fibu,
		/// <summary>
		/// There is one Wiederholungsdruck key, at position 44, and no key per Belegart.
		/// </summary>
		Export, ExportSerienbriefdatei, ExportAdressendatei, ExportScannerArtikeldatei, Import, Sicherung, Wiederholungsdruck, Stapeldruck, ZusammenfassendeRechnungDrucken,
		Lagerbewegungen, Stücklängen,
		/// <summary>
		/// Related screens share a name prefix, such as Inventur_ here or Materialerfassung_ and
		/// Übersicht elsewhere.
		/// </summary>
		Inventur_Artikelbestand, Inventur_Erfassung, Inventur_NegativBestandNull, Inventur_Artikelbestandliste, Inventur_Inventurliste, Inventur_Abwertung, Inventur_Löschen,
		BelegnummernEinstellungen, BelegdruckEinstellungen, AuftragsbearbeitungEinstellungen, FormulartexteEinstellungen, FremdsprachenFormulartexteEinstellungen, TagesabschlussEinstellungen,
		ÜbersichtRechnungsjournal, ÜbersichtKundenkonten, ÜbersichtOffenePosten, ÜbersichtProvisionen, ÜbersichtLagerbewegungen, ÜbersichtInventur,
		Provisionsabrechnung, Verwaltung_CheckDatabase, Statistik_Export, Kundenstatistik, Artikelstatistik, Lagerliste, Lagerbewegungsliste,
		Datenservice_PreisListenAenderung, Datenservice_ValdarelExcelVerarbeitung, Datenservice_BarcodeCS1504lesen, CocaColaStatistik
	}
}
