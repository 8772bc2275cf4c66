using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DBAL;
using DAL.Masterdaten;

namespace ApplicationBase
{
	/// <summary>
	/// Start eines Programms: Datenbank öffnen, Anmeldung, dann das eigentliche Programm
	/// (MainFunction); dessen Ergebnis ist der Exitcode (1 = Neustart).
	/// </summary>
	public abstract class ApplicationBase : IDisposable
	{
		protected Server _Server;

		public abstract int MainFunction(MasterDaten md, BenutzerItemView Benutzer);

		public int StartUpLogin()
		{
			return StartUpLogin(false);
		}

		/// <summary>
		/// Öffnet die Datenbank (mit DatenbankAnlegen wird eine fehlende aus dem Schema erzeugt) und
		/// zeigt die Anmeldung, bis sie gelingt (Ergebnis von MainFunction) oder abgebrochen wird (0).
		/// Eine fehlende Datenbank ohne DatenbankAnlegen gibt 2.
		/// </summary>
		public int StartUpLogin(bool DatenbankAnlegen)
		{
			try
			{
				_Server=new Server(DatenbankAnlegen);
			}
			catch (FileNotFoundException ex)
			{
				MessageBox.Show(ex.Message,"Anmeldung",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return 2;
			}
			MasterDaten md=new MasterDaten(_Server.CurrentDatabase);
			BenutzerItemView Benutzer=null;
			using (Form f=new Form())
			{
				TextBox tbName=new TextBox(), tbPasswort=new TextBox();
				Button bOK=new Button(), bAbbrechen=new Button();
				Label lName=new Label(), lPasswort=new Label();
				lName.Text="Benutzername";
				lName.SetBounds(10,15,95,20);
				tbName.SetBounds(110,12,160,20);
				lPasswort.Text="Passwort";
				lPasswort.SetBounds(10,45,95,20);
				tbPasswort.SetBounds(110,42,160,20);
				tbPasswort.PasswordChar='*';
				bOK.Text="OK";
				bOK.DialogResult=DialogResult.OK;
				bOK.SetBounds(110,80,75,25);
				bAbbrechen.Text="Abbrechen";
				bAbbrechen.DialogResult=DialogResult.Cancel;
				bAbbrechen.SetBounds(195,80,75,25);
				f.Controls.AddRange(new Control[] {lName,tbName,lPasswort,tbPasswort,bOK,bAbbrechen});
				f.Text="Anmeldung";
				f.ClientSize=new Size(285,115);
				f.FormBorderStyle=FormBorderStyle.FixedDialog;
				f.StartPosition=FormStartPosition.CenterScreen;
				f.AcceptButton=bOK;
				f.CancelButton=bAbbrechen;
				// Ein falsches Passwort wird gemeldet, der Dialog bleibt offen.
				f.FormClosing+=delegate(object s, FormClosingEventArgs e)
				{
					if (f.DialogResult!=DialogResult.OK) return;
					Benutzer=md.Anmelden(tbName.Text,tbPasswort.Text);
					if (Benutzer!=null) return;
					MessageBox.Show("Benutzername oder Passwort ist falsch.","Anmeldung fehlgeschlagen",MessageBoxButtons.OK,MessageBoxIcon.Error);
					e.Cancel=true;
				};
				if (f.ShowDialog()!=DialogResult.OK) return 0;
			}
			return MainFunction(md,Benutzer);
		}

		/// <summary>
		/// Nichts freizugeben: die Verbindung lebt so lange wie das Programm.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
