using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Aktivität.Forms
{
	/// <summary>
	/// Die Aktivitäten der Firma nach dem Benutzerfilter; die Auswahl meldet AktivitätSelected.
	/// </summary>
	public class AktivitätenControl : ControlBaseFirmenDaten
	{
		private DALItemListView _Liste=new DALItemListView(new DALItemListViewColumn[] {
			new DALItemListViewColumn("Datum",80,null,typeof(AktivitätItemView),"Datum"),
			new DALItemListViewColumn("Adresse",180,null,typeof(AktivitätItemView),"Kontakt"),
			new DALItemListViewColumn("Betreff",300,null,typeof(AktivitätItemView),"Betreff")});

		public event EventHandler AktivitätSelected;

		public AktivitätenControl(FirmenDaten fd) : base(fd)
		{
			HeaderText="Aktivitäten";
			_Liste.Dock=DockStyle.Fill;
			_Liste.MultiSelect=false;
			_Liste.HideSelection=false;
			_Liste.SelectedIndexChanged+=delegate
			{
				if (SelectedAktivität!=null && AktivitätSelected!=null) AktivitätSelected(this,EventArgs.Empty);
			};
			Controls.Add(_Liste);
		}

		/// <summary>
		/// Liest die Aktivitäten neu, damit ein geänderter Benutzerfilter wirkt.
		/// </summary>
		public override void InitViewLists()
		{
			_Liste.DALItemViewList=_FirmenDaten.Aktivitäten;
		}

		public AktivitätItemView SelectedAktivität
		{
			get { return (AktivitätItemView)_Liste.SelectedDALItemView; }
		}

		/// <summary>
		/// Wählt die um Schritt entfernte Aktivität; an den Enden der Liste bleibt die Auswahl.
		/// </summary>
		private void Blättern(int Schritt)
		{
			int i=(_Liste.SelectedIndices.Count==0 ? -1 : _Liste.SelectedIndices[0])+Schritt;
			if (i<0 || i>=_Liste.Items.Count) return;
			_Liste.SelectedItems.Clear();
			_Liste.Items[i].Selected=true;
			_Liste.EnsureVisible(i);
		}

		public void ExternForwardActivity_Click(object sender, EventArgs e)
		{
			Blättern(1);
		}

		public void ExternBackwardActivity_Click(object sender, EventArgs e)
		{
			Blättern(-1);
		}
	}
}
