/*
 * Seven statistics and list screens. Each one passes the company data to its base and sets
 * HeaderText, and none has other state or behaviour.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Statistik.Forms
{
	public class ProvisionsabrechnungControl : ControlBaseFirmenDaten { public ProvisionsabrechnungControl(FirmenDaten fd) : base(fd) { HeaderText="Provisionsabrechnung"; } }
	public class CSVExportControl : ControlBaseFirmenDaten { public CSVExportControl(FirmenDaten fd) : base(fd) { HeaderText="Statistikexport"; } }
	public class Kundenstatistik : ControlBaseFirmenDaten { public Kundenstatistik(FirmenDaten fd) : base(fd) { HeaderText="Kundenstatistik"; } }
	public class Artikelstatistik : ControlBaseFirmenDaten { public Artikelstatistik(FirmenDaten fd) : base(fd) { HeaderText="Artikelstatistik"; } }
	public class LagerlisteControl : ControlBaseFirmenDaten { public LagerlisteControl(FirmenDaten fd) : base(fd) { HeaderText="Lagerliste"; } }
	/// <summary>
	/// This class sets the heading "Lagerbewegungsliste"; the stock-accounting screens have their
	/// own "Übersicht Lagerbewegungen".
	/// </summary>
	public class Lagerbewegungsliste : ControlBaseFirmenDaten { public Lagerbewegungsliste(FirmenDaten fd) : base(fd) { HeaderText="Lagerbewegungsliste"; } }
	public class CocaColaStatistik : ControlBaseFirmenDaten { public CocaColaStatistik(FirmenDaten fd) : base(fd) { HeaderText="Coca-Cola-Export"; } }
}
