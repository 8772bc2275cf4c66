/*
 * Four article screens that only pass the company data to ControlBaseFirmenDaten and set their
 * header text, which MainWindowFrame by default shows as window title and in the status line.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Artikel.Forms
{
	public class ArtikelControl : ControlBaseFirmenDaten { public ArtikelControl(FirmenDaten fd) : base(fd) { HeaderText="Artikel"; } }
	public class ArtikelinfoControl : ControlBaseFirmenDaten { public ArtikelinfoControl(FirmenDaten fd) : base(fd) { HeaderText="Artikelinformationen"; } }
	public class Verkaufspreisliste : ControlBaseFirmenDaten { public Verkaufspreisliste(FirmenDaten fd) : base(fd) { HeaderText="Verkaufspreisliste"; } }
	public class Etikettendrucken : ControlBaseFirmenDaten { public Etikettendrucken(FirmenDaten fd) : base(fd) { HeaderText="Artikeletiketten"; } }
}
