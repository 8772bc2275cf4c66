/*
 * Order-handling screens. Each passes the company data to its base and sets HeaderText, and three
 * of them build the heading from a Kopfzeilenart. The rest use a fixed heading.
 */
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// The heading is picked by the integer value of Art: 0 gives "Angebotsbearbeitung" and 3 gives
	/// "Bestellbearbeitung"; any value outside 0 to 3 throws IndexOutOfRangeException.
	/// </summary>
	public class AuftragControl : ControlBaseFirmenDaten { public AuftragControl(FirmenDaten fd, Kopfzeilenart Art) : base(fd) { HeaderText=new string[] { "Angebotsbearbeitung", "Auftragsbearbeitung", "Materialerfassung", "Bestellbearbeitung" }[(int)Art]; } }
	public class RESchnellerfassungControl : ControlBaseFirmenDaten { public RESchnellerfassungControl(FirmenDaten fd) : base(fd) { HeaderText="Rechnung Schnellerfassung"; } }
	public class AngebotSchnellerfassungControl : ControlBaseFirmenDaten { public AngebotSchnellerfassungControl(FirmenDaten fd) : base(fd) { HeaderText="Angebot Schnellerfassung"; } }
	/// <summary>
	/// Art is turned into text through the enum's ToString, so the heading is the enum member's
	/// name followed by " kopieren".
	/// </summary>
	public class KopfzeileKopierenControl : ControlBaseFirmenDaten { public KopfzeileKopierenControl(FirmenDaten fd, Kopfzeilenart Art) : base(fd) { HeaderText=Art+" kopieren"; } }
	public class KopfzeileArchivierenControl : ControlBaseFirmenDaten { public KopfzeileArchivierenControl(FirmenDaten fd, Kopfzeilenart Art) : base(fd) { HeaderText=Art+" archivieren"; } }
	public class AngebotsListenControl : ControlBaseFirmenDaten { public AngebotsListenControl(FirmenDaten fd) : base(fd) { HeaderText="Angebotslisten"; } }
	public class FakturierungsfreigabeControl : ControlBaseFirmenDaten { public FakturierungsfreigabeControl(FirmenDaten fd) : base(fd) { HeaderText="Fakturierungsfreigabe"; } }
	public class MaterialPreiseAktualisierenControl : ControlBaseFirmenDaten { public MaterialPreiseAktualisierenControl(FirmenDaten fd) : base(fd) { HeaderText="Materialpreise aktualisieren"; } }
	public class MaterialscheinAuftragserstellungControl : ControlBaseFirmenDaten { public MaterialscheinAuftragserstellungControl(FirmenDaten fd) : base(fd) { HeaderText="Auftragserstellung aus Materialscheinen"; } }
	public class MaterialListenControl : ControlBaseFirmenDaten { public MaterialListenControl(FirmenDaten fd) : base(fd) { HeaderText="Materiallisten"; } }
	public class AuftragsListenControl : ControlBaseFirmenDaten { public AuftragsListenControl(FirmenDaten fd) : base(fd) { HeaderText="Auftragslisten"; } }
	/// <summary>
	/// The same class name and heading also exist in DAL.Konfiguration.Forms, so code that imports
	/// both namespaces must qualify the name.
	/// </summary>
	public class TagesabschlussControl : ControlBaseFirmenDaten { public TagesabschlussControl(FirmenDaten fd) : base(fd) { HeaderText="Tagesabschluss"; } }
	public class FibuControl : ControlBaseFirmenDaten { public FibuControl(FirmenDaten fd) : base(fd) { HeaderText="Fibu"; } }
	public class StapeldruckControl : ControlBaseFirmenDaten { public StapeldruckControl(FirmenDaten fd) : base(fd) { HeaderText="Stapeldruck"; } }
}
