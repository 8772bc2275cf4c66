/*
 * Six configuration screens that only set HeaderText after passing the company data to the base.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Konfiguration.Forms
{
	public class Belegnummern : ControlBaseFirmenDaten { public Belegnummern(FirmenDaten fd) : base(fd) { HeaderText="Belegnummern"; } }
	public class Belegdruck : ControlBaseFirmenDaten { public Belegdruck(FirmenDaten fd) : base(fd) { HeaderText="Belegdruck"; } }
	public class Auftragsbearbeitung : ControlBaseFirmenDaten { public Auftragsbearbeitung(FirmenDaten fd) : base(fd) { HeaderText="Auftragsbearbeitung"; } }
	public class FormulartexteControl : ControlBaseFirmenDaten { public FormulartexteControl(FirmenDaten fd) : base(fd) { HeaderText="Formulartexte"; } }
	public class FremdSprachenFormularTexteControl : ControlBaseFirmenDaten { public FremdSprachenFormularTexteControl(FirmenDaten fd) : base(fd) { HeaderText="Fremdsprachige Formulartexte"; } }
	/// <summary>
	/// A class with the same name and heading exists in DAL.Auftrag.Forms, so the namespace tells
	/// the two apart.
	/// </summary>
	public class TagesabschlussControl : ControlBaseFirmenDaten { public TagesabschlussControl(FirmenDaten fd) : base(fd) { HeaderText="Tagesabschluss"; } }
}
