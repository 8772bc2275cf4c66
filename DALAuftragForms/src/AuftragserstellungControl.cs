/*
 * Lists document header lines and creates an order from each selected one. InitViewLists binds the
 * public Kopfzeilen field to the list. The F6 handler asks GetKopfzeile for each selected row's
 * Kopfzeile, calls AuftragErstellen on it, shows the returned numbers and rebinds the list.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Liste von Belegen; F6 erstellt aus jedem markierten Beleg einen Auftrag.
	/// </summary>
	public class AuftragserstellungControl : ControlBaseFirmenDaten
	{
		private DALItemListView _Liste;

		/// <summary>
		/// This must be set before InitViewLists runs, because that method binds whatever this
		/// field holds.
		/// </summary>
		public KopfzeileViewList Kopfzeilen;

		public AuftragserstellungControl(FirmenDaten fd)
			: base(fd)
		{
			HeaderText="Auftragserstellung";
			_Liste=new DALItemListView(new DALItemListViewColumn[] {
				new DALItemListViewColumn("Nummer",80,null,typeof(KopfzeileItemView),"Nummer"),
				new DALItemListViewColumn("Datum",150,null,typeof(KopfzeileItemView),"Datum"),
				new DALItemListViewColumn("Adresse",250,null,typeof(KopfzeileItemView),"Kontakt") });
			_Liste.Dock=DockStyle.Fill;
			_Liste.MultiSelect=true;
			Controls.Add(_Liste);
			AddMenuItem("Auftrag erstellen",new EventHandler(AuftragErstellen_Click),Shortcut.F6);
		}

		public override void InitViewLists()
		{
			_Liste.DALItemViewList=Kopfzeilen;
		}

		/// <summary>
		/// Der Beleg zur Zeile; die abgeleitete Klasse kennt seine Art.
		/// </summary>
		protected virtual Kopfzeile GetKopfzeile(KopfzeileItemView kziv)
		{
			// The click handler calls AuftragErstellen on whatever this returns.
			return null;
		}

		private void AuftragErstellen_Click(object sender, EventArgs e)
		{
			string Nummern="";
			foreach (ListViewItem lvi in _Liste.SelectedItems)
				Nummern+=" "+GetKopfzeile((KopfzeileItemView)lvi.Tag).AuftragErstellen();
			MessageBox.Show("Erstellte Aufträge:"+Nummern,HeaderText);
			InitViewLists();
		}
	}
}
