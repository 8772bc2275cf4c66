/*
 * A modal dialog that lists addresses in three columns and reports the chosen one. Setting
 * KontaktViewList fills the list and stores each KontaktItemView in its item's Tag. SelectedRow
 * and SelectedKontaktView read the single selection back from the list.
 */
using System;
using System.Windows.Forms;

namespace DAL.Kontakt.Forms
{
	public class KontaktChangedEventArgs : EventArgs
	{
		public readonly KontaktItemView KontaktView;

		public KontaktChangedEventArgs(KontaktItemView KontaktView)
		{
			this.KontaktView=KontaktView;
		}
	}

	/// <summary>
	/// Auswahl einer Adresse aus einer Liste; Doppelklick wählt wie OK.
	/// </summary>
	public class KontaktSelectDialog : Form
	{
		private ListView _Liste=new ListView();
		private KontaktViewList _KontaktViewList=null;

		public KontaktSelectDialog()
		{
			Text="Adresse suchen";
			_Liste.View=View.Details;
			_Liste.FullRowSelect=true;
			_Liste.HideSelection=false;
			_Liste.MultiSelect=false;
			_Liste.Dock=DockStyle.Fill;
			_Liste.Columns.Add("Name",200,HorizontalAlignment.Left);
			_Liste.Columns.Add("PLZ",60,HorizontalAlignment.Left);
			_Liste.Columns.Add("Ort",150,HorizontalAlignment.Left);
			// Setting DialogResult closes a modal dialog, so a double-click ends it the same way
			// OK does.
			_Liste.DoubleClick+=delegate { DialogResult=DialogResult.OK; };
			Button Ok=new Button();
			Ok.Text="OK";
			Ok.DialogResult=DialogResult.OK;
			Button Abbrechen=new Button();
			Abbrechen.Text="Abbrechen";
			Abbrechen.DialogResult=DialogResult.Cancel;
			FlowLayoutPanel Knöpfe=new FlowLayoutPanel();
			Knöpfe.Dock=DockStyle.Bottom;
			Knöpfe.Height=32;
			Knöpfe.Controls.Add(Ok);
			Knöpfe.Controls.Add(Abbrechen);
			Controls.Add(_Liste);
			Controls.Add(Knöpfe);
			AcceptButton=Ok;
			CancelButton=Abbrechen;
			Size=new System.Drawing.Size(460,400);
		}

		public KontaktViewList KontaktViewList
		{
			get { return _KontaktViewList; }
			set
			{
				_KontaktViewList=value;
				_Liste.Items.Clear();
				// Value must not be null, because the foreach would throw; the old rows are
				// cleared first so that rows are never doubled.
				foreach (KontaktItemView k in value)
				{
					ListViewItem lvi=new ListViewItem(new string[] {k.Name,k.PLZ,k.Ort});
					lvi.Tag=k;
					_Liste.Items.Add(lvi);
				}
			}
		}

		public int SelectedRow
		{
			// MultiSelect is off, so there is at most one selected index; -1 means that none is
			// selected.
			get { return _Liste.SelectedIndices.Count==0 ? -1 : _Liste.SelectedIndices[0]; }
			set
			{
				_Liste.SelectedItems.Clear();
				// The selection is cleared first, so an out-of-range value such as -1 leaves
				// nothing selected.
				if (value<0 || value>=_Liste.Items.Count) return;
				_Liste.Items[value].Selected=true;
				_Liste.EnsureVisible(value);
			}
		}

		public KontaktItemView SelectedKontaktView
		{
			// Null when nothing is selected; otherwise this is the object stored in the row's Tag.
			get { return SelectedRow==-1 ? null : (KontaktItemView)_Liste.Items[SelectedRow].Tag; }
		}
	}
}
