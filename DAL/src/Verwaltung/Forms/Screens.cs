/*
 * Four administration screens; each constructor passes the company data to the base and then sets
 * only HeaderText.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Verwaltung.Forms
{
	public class CheckDatabaseControl : ControlBaseFirmenDaten { public CheckDatabaseControl(FirmenDaten fd) : base(fd) { HeaderText="Datenbankprüfung"; } }
	public class PreisListenAenderung : ControlBaseFirmenDaten { public PreisListenAenderung(FirmenDaten fd) : base(fd) { HeaderText="Preislistenänderung"; } }
	public class ValdarelExcelVerarbeitung : ControlBaseFirmenDaten { public ValdarelExcelVerarbeitung(FirmenDaten fd) : base(fd) { HeaderText="Valdarel-Excel"; } }
	public class BarcodeCS1504Einlesen : ControlBaseFirmenDaten { public BarcodeCS1504Einlesen(FirmenDaten fd) : base(fd) { HeaderText="Barcodeleser CS1504"; } }
}
