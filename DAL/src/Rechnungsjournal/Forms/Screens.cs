/*
 * Five invoice-journal screens; each passes the company data to its base and sets only HeaderText,
 * with the four overview screens headed "Übersicht ...".
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Rechnungsjournal.Forms
{
	public class RechnungsjournalControl : ControlBaseFirmenDaten { public RechnungsjournalControl(FirmenDaten fd) : base(fd) { HeaderText="Rechnungsjournal"; } }
	public class RechnungsjournalÜbersichtControl : ControlBaseFirmenDaten { public RechnungsjournalÜbersichtControl(FirmenDaten fd) : base(fd) { HeaderText="Übersicht Rechnungsjournal"; } }
	public class KundenkontenÜbersichtControl : ControlBaseFirmenDaten { public KundenkontenÜbersichtControl(FirmenDaten fd) : base(fd) { HeaderText="Übersicht Kundenkonten"; } }
	public class OffenePostenÜbersichtControl : ControlBaseFirmenDaten { public OffenePostenÜbersichtControl(FirmenDaten fd) : base(fd) { HeaderText="Übersicht offene Posten"; } }
	public class ProvisionenÜbersichtControl : ControlBaseFirmenDaten { public ProvisionenÜbersichtControl(FirmenDaten fd) : base(fd) { HeaderText="Übersicht Provisionen"; } }
}
