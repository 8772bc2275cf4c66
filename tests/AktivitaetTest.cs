/*
 * Tests the activity screen and the contact screen together. The first test wires selection and
 * stepping events between the two in both directions on one shown form. The second test checks
 * that the activity list follows the company's user filter each time the screen is activated.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DAL.Aktivität.Forms;
using DAL.Common.Forms;
using DAL.Kontakt;
using DAL.Kontakt.Forms;
using Xunit;

namespace Tests
{
	public class AktivitaetTest
	{
		/// <summary>
		/// Returns the first direct child of type T. First throws if there is none, so a changed
		/// control layout fails here.
		/// </summary>
		static T Kind<T>(Control c) { return c.Controls.OfType<T>().First(); }

		[Fact]
		public void AktivitätWähltAdresseUndBlättert()
		{
			var fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());
			var AC=new AktivitätenControl(fd);
			var KC=new KontakteControl(fd);
			// Choosing an activity selects its contact in the contact screen, and that screen's <
			// and > buttons step through the activity list.
			AC.AktivitätSelected += new EventHandler(KC.AktivitätSelected);
			KC.AktivitätenControl.ForwardActivity += new EventHandler(AC.ExternForwardActivity_Click);
			KC.AktivitätenControl.BackwardActivity += new EventHandler(AC.ExternBackwardActivity_Click);
			var f=new Form();
			f.Controls.Add(AC);
			f.Controls.Add(KC);
			f.Show();
			// Lets pending creation and layout messages run before the lists are read.
			Application.DoEvents();
			var kl=Kind<DALItemListView>(KC);
			Action<string,string> Zeigt=(Name,Betreff) => {
				Assert.Equal(Name,((KontaktItemView)kl.SelectedDALItemView).Name);
				Assert.Contains(Betreff,Kind<Label>(KC.AktivitätenControl).Text);
			};
			Func<string,Button> Knopf=t => KC.AktivitätenControl.Controls.OfType<Button>().First(b => b.Text==t);
			Kind<DALItemListView>(AC).Items[0].Selected=true;
			Zeigt("Kunde AG","Angebot besprochen");
			Knopf(">").PerformClick();
			Zeigt("Veit Verkauf","Rückruf");
			Knopf(">").PerformClick();
			Knopf(">").PerformClick();
			Zeigt("Anna Admin","Besuch geplant");
			Knopf("<").PerformClick();
			Zeigt("Veit Verkauf","Rückruf");
			f.Close();
		}

		[Fact]
		public void BenutzerfilterAlleOderEigene()
		{
			var fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());
			var AC=new AktivitätenControl(fd);
			AC.CreateControl();
			// The sample data holds three activities, two of which belong to fd.Benutzer.
			Assert.Equal(3,Kind<DALItemListView>(AC).Items.Count);
			// The filter is applied through ActivateControl, which the test calls after each
			// change.
			fd.Benutzerfilter=fd.Benutzer;
			AC.ActivateControl(EventArgs.Empty);
			Assert.Equal(2,Kind<DALItemListView>(AC).Items.Count);
			// Ein Benutzer ohne eigene Adresse (fd.Benutzer null) hat keine eigenen Aktivitäten.
			fd.Benutzerfilter=null;
			AC.ActivateControl(EventArgs.Empty);
			Assert.Empty(Kind<DALItemListView>(AC).Items);
		}
	}
}
