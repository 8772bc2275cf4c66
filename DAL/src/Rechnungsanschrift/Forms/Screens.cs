/*
 * A screen that sets only the heading "Rechnungsanschriften".
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Rechnungsanschrift.Forms
{
	public class RechnungsanschriftControl : ControlBaseFirmenDaten { public RechnungsanschriftControl(FirmenDaten fd) : base(fd) { HeaderText="Rechnungsanschriften"; } }
}
