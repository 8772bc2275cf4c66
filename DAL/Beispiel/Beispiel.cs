/*
 * Opens the database, creating it when missing, then takes the first company of the master data
 * and shows a window with the library's list controls filled from that company's constants,
 * contacts and permissions. Main builds the table names from the company entry before FirmenDaten
 * is created, so every control in the constructor reads from the same company.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DBAL;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Kontakt.Forms;
using DAL.Berechtigung.Forms;
using DAL.Firmendaten;
using DAL.Masterdaten;

namespace Beispiel
{
	/// <summary>
	/// Beispiel der Listen-Steuerelemente der Bibliothek, auf der ersten Firma der Datenbank aus
	/// der Einstellung "Datenbank"; es zeigt und füllt sie nur.
	/// </summary>
	public class Beispiel : Form
	{
		public Beispiel(FirmenDaten fd)
		{
			Text="DAL-Beispiel - "+fd.Bezeichnung;
			ClientSize=new Size(720,560);
			KonstanteListView klv=new KonstanteListView();
			klv.View=View.Details;
			klv.CheckBoxes=true;
			klv.KonstanteViewList=fd.Konstanten.Alle;
			Hinzu(klv,0,0,720,200);
			KonstantenSelectControl ksc=new KonstantenSelectControl();
			ksc.KonstanteViewList=fd.Konstanten.Alle;
			Hinzu(ksc,0,204,720,110);
			ComboBoxKonstante cbk=new ComboBoxKonstante();
			cbk.Konstanten=fd.Konstanten.Alle;
			Hinzu(cbk,0,320,200,24);
			TextBox PLZ=new TextBox();
			Hinzu(PLZ,210,320,80,24);
			ComboBoxKontaktOrt Ort=new ComboBoxKontaktOrt();
			Ort.Postleitzahlen=fd.MasterDaten.Postleitzahlen;
			Ort.KontaktViewList=fd.Kontakte;
			// Ort gets its postcode and contact sources just above, so each edit in PLZ can refill
			// its place entries from them.
			PLZ.TextChanged+=delegate { Ort.UpdateComboBoxOrtItems(PLZ.Text); };
			Hinzu(Ort,300,320,200,24);
			BerechtigungListView blv=new BerechtigungListView();
			blv.BerechtigungViewList=fd.Berechtigungen;
			Hinzu(blv,0,350,720,210);
		}

		/// <summary>
		/// Places a control at x,y with width b and height h; the constructor stacks the controls
		/// in a 720-pixel-wide client area.
		/// </summary>
		private void Hinzu(Control c, int x, int y, int b, int h)
		{
			c.Bounds=new Rectangle(x,y,b,h);
			Controls.Add(c);
		}

		[STAThread]
		static void Main()
		{
			Database db=new Server(true).CurrentDatabase;
			MasterDaten md=new MasterDaten(db);
			// Firmen[0] requires at least one company in the master data.
			FirmaItemView f=md.Firmen[0];
			Tabellennamen tn=new Tabellennamen(f.TabellenPräfix,f.Adresstabelle,f.Artikeltabelle,f.Konstantentabelle,f.Textbausteintabelle);
			Application.Run(new Beispiel(new FirmenDaten(db,f,tn,md,"Administrator")));
		}
	}
}
