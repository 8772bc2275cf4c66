/*
 * Specializes the order-creation control for offers: it loads the header list from the company
 * data's offer list and turns each header item view into a freshly refreshed offer header.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Firmendaten;


namespace DAL.Auftrag.Forms
{
	public class AngebotAuftragserstellungControl : AuftragserstellungControl
	{
		#region Construction and Finalization

		public AngebotAuftragserstellungControl()
			: this(null)
		{
		}

		public AngebotAuftragserstellungControl(FirmenDaten fd)
			: base(fd)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Overrided Functions

        public override void InitViewLists()
        {

            // In the designer no company data is queried, and base initialization is skipped as
            // well.
            if (DesignMode)
                return;

            // Set before the base call so the base runs with the offer list already in place.
            this.Kopfzeilen = _FirmenDaten.AngebotViewList(Kontakt.KontaktItemView.KeineAdresse, false);

            base.InitViewLists();
        }
		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
		}


		#endregion


		#region virtuelle Funktionen

		protected override Kopfzeile GetKopfzeile(KopfzeileItemView kziv)
		{
			// A new offer header is built per call and filled from the view item and company
			// constants.
			AngebotKopfzeile ank = new AngebotKopfzeile(this._FirmenDaten, false);
			ank.Refresh(kziv, this._FirmenDaten.Konstanten);
			return ank;
		}

		#endregion

	}
}
