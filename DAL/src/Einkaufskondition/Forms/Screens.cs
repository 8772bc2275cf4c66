/*
 * A screen class that hands the company data to its base and sets only its heading.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Einkaufskondition.Forms
{
	public class EinkaufskonditionControl : ControlBaseFirmenDaten { public EinkaufskonditionControl(FirmenDaten fd) : base(fd) { HeaderText="Einkaufskonditionen"; } }
}
