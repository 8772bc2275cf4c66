/*
 * Setup screens that derive from ControlBase rather than ControlBaseFirmenDaten. They take the
 * database or MasterDaten instead of one company's data, and each constructor sets only
 * HeaderText.
 */
using DBAL;
using DAL.Common.Forms;

namespace DAL.Masterdaten.Forms
{
	/// <summary>
	/// Die Bildschirme des Setup-Programms; hier nur mit Konstruktor und Überschrift.
	/// </summary>
	public class UebersichtControl : ControlBase
	{
		/// <summary>
		/// This constructor does nothing with its Database or MasterDaten arguments.
		/// </summary>
		public UebersichtControl(Database Database, MasterDaten MasterDaten) { HeaderText="Übersicht"; }
	}

	public class TabellenControl : ControlBase
	{
		public TabellenControl(Database Database, MasterDaten MasterDaten) { HeaderText="Tabellen"; }
	}

	public class SicherungControl : ControlBase
	{
		public SicherungControl(Database Database, MasterDaten MasterDaten) { HeaderText="Sicherung"; }
	}

	public class FirmaControl : ControlBase
	{
		public FirmaControl(MasterDaten MasterDaten, BenutzerItemView BenutzerItemView) { HeaderText="Firmen"; }
	}

	public class LizensierungControl : ControlBase
	{
		public LizensierungControl(MasterDaten MasterDaten) { HeaderText="Lizensierung"; }
	}

	public class BenutzerControl : ControlBase
	{
		public BenutzerControl(MasterDaten MasterDaten) { HeaderText="Benutzer"; }
	}
}
