/*
 * Three screens for order processing that only hold the company data and set the header text shown
 * by the main window.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Auftragsbearbeitung
{
	public class OffenePostenControl : ControlBaseFirmenDaten { public OffenePostenControl(FirmenDaten fd) : base(fd) { HeaderText="Offene Posten"; } }
	public class MahnungDruckControl : ControlBaseFirmenDaten { public MahnungDruckControl(FirmenDaten fd) : base(fd) { HeaderText="Mahnungsdruck"; } }
	public class ZusammenfassendeRechnungDruckControl : ControlBaseFirmenDaten { public ZusammenfassendeRechnungDruckControl(FirmenDaten fd) : base(fd) { HeaderText="Zusammenfassende Rechnung"; } }
}
