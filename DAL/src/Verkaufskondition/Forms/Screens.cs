/*
 * A screen that sets only the heading "Verkaufskonditionen".
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Verkaufskondition.Forms
{
	public class VerkaufskonditionControl : ControlBaseFirmenDaten { public VerkaufskonditionControl(FirmenDaten fd) : base(fd) { HeaderText="Verkaufskonditionen"; } }
}
