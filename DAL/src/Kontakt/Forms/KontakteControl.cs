/*
 * Shows the company's addresses above a strip for a single activity. KontakteControl fills its
 * list from FirmenDaten.Kontakte and keeps the selected address across reloads by matching its ID.
 * AktivitätSelected receives the activities screen's selection changes, shows that activity in the
 * strip and selects its address. AktivitätPanel only displays text and forwards its two buttons as
 * events.
 */
using System;
using System.Windows.Forms;

using DAL.Aktivität;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Kontakt.Forms
{
	/// <summary>
	/// Zeigt eine Aktivität; "&lt;" und "&gt;" melden BackwardActivity und ForwardActivity.
	/// </summary>
	public class AktivitätPanel : Panel
	{
		private Label _Text=new Label();

		/// <summary>
		/// Nothing in this panel moves between activities; subscribers decide what the events do.
		/// </summary>
		public event EventHandler ForwardActivity, BackwardActivity;

		public AktivitätPanel()
		{
			Height=28;
			_Text.Dock=DockStyle.Fill;
			_Text.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			Button Zurück=new Button(), Vor=new Button();
			Zurück.Text="<";
			Vor.Text=">";
			Zurück.Width=Vor.Width=30;
			Zurück.Dock=DockStyle.Left;
			Vor.Dock=DockStyle.Right;
			// Each event is raised only when it has subscribers.
			Zurück.Click+=delegate { if (BackwardActivity!=null) BackwardActivity(this,EventArgs.Empty); };
			Vor.Click+=delegate { if (ForwardActivity!=null) ForwardActivity(this,EventArgs.Empty); };
			Controls.Add(_Text);
			Controls.Add(Zurück);
			Controls.Add(Vor);
		}

		public void Anzeigen(AktivitätItemView a)
		{
			_Text.Text=a.Datum+"  "+a.Kontakt+": "+a.Betreff;
		}
	}

	/// <summary>
	/// Die Adressen der Firma, darunter die in den Aktivitäten gewählte Aktivität.
	/// </summary>
	public class KontakteControl : ControlBaseFirmenDaten
	{
		/// <summary>
		/// PLZ and Ort share the sort key KontaktID_Ort.
		/// </summary>
		private DALItemListView _Liste=new DALItemListView(new DALItemListViewColumn[] {
			new DALItemListViewColumn("Name",200,KontaktViewListSortColumns.Name,typeof(KontaktItemView),"Name"),
			new DALItemListViewColumn("PLZ",60,KontaktViewListSortColumns.KontaktID_Ort,typeof(KontaktItemView),"PLZ"),
			new DALItemListViewColumn("Ort",150,KontaktViewListSortColumns.KontaktID_Ort,typeof(KontaktItemView),"Ort")});

		private AktivitätPanel _AktivitätenControl=new AktivitätPanel();

		public AktivitätPanel AktivitätenControl { get { return _AktivitätenControl; } }

		public KontakteControl(FirmenDaten fd) : base(fd)
		{
			HeaderText="Adressen";
			_Liste.Dock=DockStyle.Fill;
			_Liste.MultiSelect=false;
			_Liste.HideSelection=false;
			AktivitätenControl.Dock=DockStyle.Bottom;
			Controls.Add(_Liste);
			Controls.Add(AktivitätenControl);
		}

		/// <summary>
		/// Liest die Adressen neu; die gewählte bleibt gewählt.
		/// </summary>
		public override void InitViewLists()
		{
			// The selection is taken before the list is replaced, because Kontakte returns new
			// objects; reselection then has to go by ID.
			KontaktItemView k=(KontaktItemView)_Liste.SelectedDALItemView;
			_Liste.DALItemViewList=_FirmenDaten.Kontakte;
			if (k!=null) Auswählen(k.ID);
		}

		private void Auswählen(Guid ID)
		{
			foreach (ListViewItem lvi in _Liste.Items)
			{
				// Every item is set, so only the matching ID ends up selected; if no item matches,
				// nothing is selected.
				lvi.Selected=((KontaktItemView)lvi.Tag).ID==ID;
				if (lvi.Selected) lvi.EnsureVisible();
			}
		}

		/// <summary>
		/// sender ist der AktivitätenControl: zeigt seine gewählte Aktivität und wählt ihre Adresse.
		/// </summary>
		public void AktivitätSelected(object sender, EventArgs e)
		{
			// Sender must be a DAL.Aktivität.Forms.AktivitätenControl, or the cast throws; a null
			// SelectedAktivität makes Anzeigen throw.
			AktivitätItemView a=((DAL.Aktivität.Forms.AktivitätenControl)sender).SelectedAktivität;
			AktivitätenControl.Anzeigen(a);
			Auswählen(a.KontaktID);
		}
	}
}
