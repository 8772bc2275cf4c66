/*
 * Eight inventory screens. Each one passes the company data to ControlBaseFirmenDaten and sets
 * HeaderText, and none has other behaviour or state of its own.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// ArtikelbestandControl and ArtikelbestandlisteControl differ only in their heading text:
	/// "Artikelbestand" versus "Artikelbestandsliste".
	/// </summary>
	public class ArtikelbestandControl : ControlBaseFirmenDaten { public ArtikelbestandControl(FirmenDaten fd) : base(fd) { HeaderText="Artikelbestand"; } }
	public class InventurControl : ControlBaseFirmenDaten { public InventurControl(FirmenDaten fd) : base(fd) { HeaderText="Inventurerfassung"; } }
	public class NegativBestandNullControl : ControlBaseFirmenDaten { public NegativBestandNullControl(FirmenDaten fd) : base(fd) { HeaderText="Negativbestand auf null"; } }
	public class ArtikelbestandlisteControl : ControlBaseFirmenDaten { public ArtikelbestandlisteControl(FirmenDaten fd) : base(fd) { HeaderText="Artikelbestandsliste"; } }
	public class InventurlisteControl : ControlBaseFirmenDaten { public InventurlisteControl(FirmenDaten fd) : base(fd) { HeaderText="Inventurliste"; } }
	public class InventurAbwertungControl : ControlBaseFirmenDaten { public InventurAbwertungControl(FirmenDaten fd) : base(fd) { HeaderText="Inventurabwertung"; } }
	public class InventurLöschenControl : ControlBaseFirmenDaten { public InventurLöschenControl(FirmenDaten fd) : base(fd) { HeaderText="Inventur löschen"; } }
	public class InventurÜbersichtControl : ControlBaseFirmenDaten { public InventurÜbersichtControl(FirmenDaten fd) : base(fd) { HeaderText="Übersicht Inventur"; } }
}
