/*
 * Drives the constants screen on a shown form. The constructor builds a fresh sample database and
 * control, and helpers find fields by name, fire context menu entries by shortcut and select list
 * rows by their Bezeichnung column. The tests cover editing and deleting, the locks on control
 * constants, and printing to PDF and preview.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konstante.Forms;

namespace Tests
{
	public class KonstanteTest
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own database and
		/// screen.
		/// </summary>
		FirmenDaten fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());
		KonstanteControl kc;
		ListView Liste;

		public KonstanteTest()
		{
			kc=new KonstanteControl(fd);
			Form f=new Form();
			f.Controls.Add(kc);
			f.Show();
			Application.DoEvents();
			Liste=Feld<ListView>("ListViewConstants");
		}

		T Feld<T>(string Name) where T : Control
		{
			// Find searches all descendants, and [0] throws if no control has that name.
			return (T)kc.Controls.Find(Name,true)[0];
		}

		TextBox Bez { get { return Feld<TextBox>("TextBoxBezeichnung"); } }
		TextBox Wert { get { return Feld<TextBox>("TextBoxValue"); } }

		void Taste(Shortcut s)
		{
			// Pumps messages after the click so that the list and fields show its effect before
			// the next assertion.
			kc.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Shortcut==s).PerformClick();
			Application.DoEvents();
		}

		void Wähle(string Bezeichnung)
		{
			// Column 2 holds the Bezeichnung, and First throws if no row matches.
			Liste.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text==Bezeichnung).Selected=true;
			Application.DoEvents();
		}

		[Fact]
		public void Bearbeiten()
		{
			// The two saves after AltF2 and F2 raise the constants from 7 to 9. F7 then removes
			// one, leaving 8 rows.
			Assert.Equal(7,Liste.Items.Count);
			Wähle("Stück");
			Assert.Equal("3",Feld<TextBox>("TextBoxNummer").Text);
			Bez.Text="Karton";
			Feld<TextBox>("TextBoxNummer").Text="13";
			Taste(Shortcut.F6);
			Assert.Equal("MENGENEINH 13 Karton",string.Join(" ",Liste.SelectedItems[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text)));
			Taste(Shortcut.AltF2);
			Taste(Shortcut.F6);
			Taste(Shortcut.F2);
			Assert.Equal("",Bez.Text);
			Bez.Text="Neu";
			Taste(Shortcut.F6);
			Assert.Equal(9,fd.Konstanten.Alle.Count);
			// F7 als Taste im Feld: das Kontextmenü des Bildschirms nimmt sie.
			Bez.Focus();
			// 0x100 is the key-down message. PreProcessMessage returns true when the context menu
			// shortcut consumed the key before the text box saw it.
			Message m=Message.Create(Bez.Handle,0x100,(IntPtr)Keys.F7,IntPtr.Zero);
			Assert.True(Bez.PreProcessMessage(ref m));
			Assert.Equal(8,Liste.Items.Count);
		}

		[Fact]
		public void SteuerkonstanteUndIlam()
		{
			// Number 12 (Meter) becomes a control constant: its Bezeichnung locks and its value
			// stays editable. Auftragsnummer locks value and Kennung, and cannot be deleted until
			// Kundenanpassungen holds ILAM.
			fd.Database.ServerConnection.Ausführen("UPDATE M_Konstanten SET Steuerkonstante=1 WHERE Nummer=@p0",12);
			Wähle("Meter");
			Assert.False(Bez.Enabled);
			Assert.True(Wert.Enabled);
			Wähle("Auftragsnummer");
			Assert.True(Bez.Enabled);
			Assert.False(Wert.Enabled || Feld<TextBox>("TextBoxKennung").Enabled);
			Func<string> Titel=Hilfe.SchließeModal();
			Taste(Shortcut.F7);
			Assert.Equal("Konstante löschen",Titel());
			Assert.Equal(7,Liste.Items.Count);
			Wähle("Kundenanpassungen");
			Wert.Text="ILAM";
			Taste(Shortcut.F6);
			Wähle("Auftragsnummer");
			Assert.True(Wert.Enabled && Feld<TextBox>("TextBoxKennung").Enabled);
			Taste(Shortcut.F7);
			Assert.Equal(6,Liste.Items.Count);
		}

		[Fact]
		public void Drucken()
		{
			// The PDF printer writes into HOME/PDF. The loop checks up to 60 times, half a second
			// apart, for a PDF written since one second before the start.
			string Ordner=Path.Combine(Environment.GetEnvironmentVariable("HOME"),"PDF");
			DateTime Start=DateTime.Now.AddSeconds(-1);
			MLReport.Firmenbezeichnung=fd.Bezeichnung;
			kc.Print(null,null);
			string Pdf=null;
			for (int i=0; i<60 && Pdf==null; i++, Thread.Sleep(500))
				Pdf=Directory.Exists(Ordner) ? Directory.GetFiles(Ordner,"*.pdf").FirstOrDefault(d => File.GetLastWriteTime(d)>=Start) : null;
			// Waits once more so the file is complete before it is read.
			Thread.Sleep(500);
			// The "-" argument makes pdftotext write the text to standard output.
			var p=System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext",Pdf+" -") { RedirectStandardOutput=true, UseShellExecute=false });
			string Text=p.StandardOutput.ReadToEnd();
			Assert.Contains("Muster GmbH Demo",Text);
			Assert.Contains("BELEGNR 2 Auftragsnummer 1000",Text);
			Func<string> Titel=Hilfe.SchließeModal();
			kc.PrintPreview(null,null);
			Assert.NotNull(Titel());
		}
	}
}
