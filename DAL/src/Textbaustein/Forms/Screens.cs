/*
 * A screen that sets only the heading "Textbausteine".
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Textbaustein.Forms
{
	public class TextbausteinControl : ControlBaseFirmenDaten { public TextbausteinControl(FirmenDaten fd) : base(fd) { HeaderText="Textbausteine"; } }
}
