/*
 * Three stock-accounting screens, each of which only sets its heading.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Lagerbuchhaltung.Forms
{
	public class LagerbewegungsControl : ControlBaseFirmenDaten { public LagerbewegungsControl(FirmenDaten fd) : base(fd) { HeaderText="Lagerbewegungen"; } }
	public class StücklängenControl : ControlBaseFirmenDaten { public StücklängenControl(FirmenDaten fd) : base(fd) { HeaderText="Stücklängen"; } }
	public class LagerbewegungenÜbersichtControl : ControlBaseFirmenDaten { public LagerbewegungenÜbersichtControl(FirmenDaten fd) : base(fd) { HeaderText="Übersicht Lagerbewegungen"; } }
}
