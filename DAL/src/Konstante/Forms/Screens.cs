/*
 * A screen that sets only the heading "Konstantenliste".
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Konstante.Forms
{
	public class KonstanteDruckControl : ControlBaseFirmenDaten { public KonstanteDruckControl(FirmenDaten fd) : base(fd) { HeaderText="Konstantenliste"; } }
}
