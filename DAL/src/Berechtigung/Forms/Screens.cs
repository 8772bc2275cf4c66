/*
 * One permissions screen that only holds the company data and header text.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Berechtigung.Forms
{
	public class BerechtigungenControl : ControlBaseFirmenDaten { public BerechtigungenControl(FirmenDaten fd) : base(fd) { HeaderText="Berechtigungen"; } }
}
