/*
 * Tests the list and selection controls for constants, contacts and permissions. Each control is
 * shown on its own form before use. Every test gets a fresh sample database through the field
 * initializer, and Spalte turns a list column into one comparable string.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

using DAL.Berechtigung.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Kontakt;
using DAL.Kontakt.Forms;

namespace Tests
{
	public class ListenTest
	{
		FirmenDaten fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());

		/// <summary>
		/// Returns c so that a control can be built, shown and used in one expression.
		/// </summary>
		static T Zeige<T>(T c) where T : Control
		{
			Form f=new Form();
			f.Controls.Add(c);
			f.Show();
			Application.DoEvents();
			return c;
		}

		static string Spalte(ListView lv, int i)
		{
			// Joins column i of every row with commas, so an empty cell leaves an empty segment.
			return string.Join(",",lv.Items.Cast<ListViewItem>().Select(l => l.SubItems[i].Text));
		}

		[Fact]
		public void KonstanteListViewHaken()
		{
			// Reassigning the list keeps checked rows. Row 3 stays checked after a refill and
			// after the switch to Bezeichnung only, which cuts four columns to one.
			var klv=Zeige(new KonstanteListView { CheckBoxes=true });
			klv.KonstanteViewList=fd.Konstanten.Alle;
			Assert.Empty(klv.CheckedItems);
			Assert.Equal(4,klv.Columns.Count);
			klv.Items[3].Checked=true;
			Assert.Single(klv.CheckedItems);
			klv.KonstanteViewList=fd.Konstanten.Alle;
			klv.ShowBezeichnungOnly=true;
			Assert.Single(klv.Columns);
			Assert.Equal("Stück",klv.CheckedItems[0].ToString());
			Assert.True(klv.Items[3].Checked);
		}

		[Fact]
		public void KonstantenSelectControlText()
		{
			var ksc=Zeige(new KonstantenSelectControl());
			ksc.KonstanteViewList=fd.Konstanten.Alle;
			// The text is read as constant numbers. "3 x  12" comes back as "3 12 ": the x and the
			// extra space are dropped, and each number is followed by a space.
			ksc.CheckedItemsText="3 x  12";
			Assert.Equal("3 12 ",ksc.CheckedItemsText);
		}

		[Fact]
		public void ComboBoxKonstanteAuswahl()
		{
			var cbk=Zeige(new ComboBoxKonstante { Konstanten=fd.Konstanten.Alle });
			// Lookup works by value and by number, and an unknown value gives number -1.
			cbk.SelectedKonstanteWert="Stk";
			Assert.Equal("Stück",cbk.SelectedKonstante.Bezeichnung);
			cbk.SelectedKonstanteNummer=12;
			Assert.Equal("m",cbk.SelectedKonstanteWert);
			cbk.SelectedKonstanteWert="x";
			Assert.Equal(-1,cbk.SelectedKonstanteNummer);
		}

		[Fact]
		public void KontaktOrtSuche()
		{
			var Ort=new ComboBoxKontaktOrt { Postleitzahlen=fd.MasterDaten.Postleitzahlen, KontaktViewList=fd.Kontakte };
			var PLZ=new TextBox();
			// Wires the postcode box to the place box.
			PLZ.TextChanged+=delegate { Ort.UpdateComboBoxOrtItems(PLZ.Text); };
			Zeige(Ort).Parent.Controls.Add(PLZ);
			PLZ.Text="79189";
			// A postcode with two places fills two items.
			Assert.Equal(2,Ort.Items.Count);
			Assert.Equal("Bad Krozingen",Ort.Text);
			PLZ.Text="80331";
			Ort.Focus();
			Application.DoEvents();
			KontaktItemView Gewählt=null;
			Ort.KontaktChanged+=(s,e) => Gewählt=((KontaktChangedEventArgs)e).KontaktView;
			string Zeile=null;
			// F10 opens the contact dialog. The contact chosen there is both its
			// SelectedKontaktView and the one that KontaktChanged reports.
			Hilfe.SchließeModal(f => { Zeile=((KontaktSelectDialog)f).SelectedKontaktView.Name; f.DialogResult=DialogResult.OK; });
			Ort.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Shortcut==Shortcut.F10).PerformClick();
			Assert.Equal("Kunde AG",Zeile);
			Assert.Equal("Kunde AG",Gewählt.Name);
		}

		[Fact]
		public void BerechtigungenSortieren()
		{
			// Adds a third role, Z, whose contact column is NULL.
			fd.Database.ServerConnection.Ausführen("INSERT INTO M_Berechtigungen VALUES (@p0, @p1, NULL)","Buchhaltung","Z");
			var blv=Zeige(new BerechtigungListView { BerechtigungViewList=fd.Berechtigungen });
			Assert.Equal("Administrator,Buchhaltung,Verkauf",Spalte(blv,0));
			var Klick=typeof(ListView).GetMethod("OnColumnClick",System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
			// OnColumnClick is protected and is invoked through reflection, first sorting by
			// column 1 and then by column 2. The NULL contact shows as an empty cell and sorts
			// first.
			Klick.Invoke(blv,new object[] { new ColumnClickEventArgs(1) });
			Assert.Equal("A,V,Z",Spalte(blv,1));
			Klick.Invoke(blv,new object[] { new ColumnClickEventArgs(2) });
			Assert.Equal(",Anna Admin,Veit Verkauf",Spalte(blv,2));
		}

		[Fact]
		public void IndexOf()
		{
			KontaktViewList kvl=fd.Kontakte;
			// With false, a prefix is enough and case is ignored. With true, the whole text must
			// match, still ignoring case: "kunde" gives -1, while "KUNDE AG" gives 1.
			Assert.Equal(1,kvl.IndexOf(KontaktViewListSortColumns.Name,"kunde",false));
			Assert.Equal(-1,kvl.IndexOf(KontaktViewListSortColumns.Name,"kunde",true));
			Assert.Equal(1,kvl.IndexOf(KontaktViewListSortColumns.Name,"KUNDE AG",true));
		}
	}
}
