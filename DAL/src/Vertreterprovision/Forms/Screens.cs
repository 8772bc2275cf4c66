/*
 * A screen that sets only the heading "Vertreterprovisionen".
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Vertreterprovision.Forms
{
	public class VertreterprovisionControl : ControlBaseFirmenDaten { public VertreterprovisionControl(FirmenDaten fd) : base(fd) { HeaderText="Vertreterprovisionen"; } }
}
