/*
 * Two ordering screens that only hold the company data and set the header text the main window
 * displays.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Forms
{
	public class BestellListenControl : ControlBaseFirmenDaten { public BestellListenControl(FirmenDaten fd) : base(fd) { HeaderText="Bestelllisten"; } }
	public class BestellvorschlagControl : ControlBaseFirmenDaten { public BestellvorschlagControl(FirmenDaten fd) : base(fd) { HeaderText="Bestellvorschlag"; } }
}
