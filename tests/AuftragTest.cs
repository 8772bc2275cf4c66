/*
 * Tests creating orders from offers, and the offer list's date, archive and contact filters,
 * against the sample database. The first test selects every offer and fires the F6 context menu
 * entry. It then reads the resulting message box text through a private field before closing the
 * box, and checks the stored rows.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Common;
using DAL.Kontakt;
using Xunit;

namespace Tests
{
	public class AuftragTest
	{
		[Fact]
		public void AuftragserstellungAusAngeboten()
		{
			var fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());
			// The lower date bound is set on the type rather than on an instance, so it applies to
			// every list. MinValue lets offers of any date through.
			Datenbegrenzung.Datum.Ab=DateTime.MinValue;
			var c=new AngebotAuftragserstellungControl(fd);
			new Form { Controls={ c } }.Show();
			var lv=(ListView)c.Controls[0];
			Assert.Equal(2,lv.Items.Count);
			foreach (ListViewItem i in lv.Items) i.Selected=true;
			string Text=null;
			// The closer must be armed before the click, because the message box blocks until the
			// timer finds and closes it.
			Hilfe.SchließeModal(m => { Text=(string)m.GetType().GetField("msgbox_text",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(m); m.Close(); });
			foreach (MenuItem mi in c.ContextMenu.MenuItems) if (mi.Shortcut==Shortcut.F6) mi.PerformClick();
			// Two selected offers give consecutive order numbers 1001 and 1002, and BELEGNR
			// afterwards holds the last one used.
			Assert.Equal("Erstellte Aufträge: 1001 1002",Text);
			Assert.Empty(lv.Items);
			var sc=fd.Database.ServerConnection;
			Assert.Equal("1002",sc.Abfrage("SELECT Wert FROM M_Konstanten WHERE Kennung='BELEGNR'").Rows[0][0]);
			// The Art=1 row numbered 1001 is the first order created. It must carry the asserted
			// contact ID and today's date in yyyy-MM-dd form.
			var r=sc.Abfrage("SELECT KontaktID, Datum FROM M_Kopfzeilen WHERE Art=1 AND Nummer=1001 AND Archiviert=0").Rows[0];
			Assert.Equal("a0000000-0000-0000-0000-000000000003",r[0]);
			Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"),r[1]);
		}

		[Fact]
		public void AngebotViewListFilter()
		{
			var fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());
			// With this bound only offer 501 passes. Archiving every row hides it unless the last
			// argument asks for archived ones. A single contact with no date bound yields offer
			// 500.
			Datenbegrenzung.Datum.Ab=new DateTime(2026,4,1);
			var l=fd.AngebotViewList(KontaktItemView.KeineAdresse,false);
			Assert.Equal(501,((KopfzeileItemView)Assert.Single(l)).Nummer);
			fd.Database.ServerConnection.Ausführen("UPDATE M_Kopfzeilen SET Archiviert=1");
			Assert.Empty(fd.AngebotViewList(KontaktItemView.KeineAdresse,false));
			Assert.Single(fd.AngebotViewList(KontaktItemView.KeineAdresse,true));
			Datenbegrenzung.Datum.Ab=DateTime.MinValue;
			var k=new KontaktItemView(new Guid("a0000000-0000-0000-0000-000000000003"),"","","");
			Assert.Equal(500,((KopfzeileItemView)Assert.Single(fd.AngebotViewList(k,true))).Nummer);
		}
	}
}
