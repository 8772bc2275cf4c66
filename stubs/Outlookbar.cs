// Platzhalter (stand-in) der Teslab-Steuerelementbibliothek: die Navigationsleiste mit einem Knopf
// je Band; das Steuerelement des aktuellen Bandes füllt den Rest.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Teslab.Outlookbar
{
	public class OutlookBarBand
	{
		public readonly string Name;
		public readonly Control ChildControl;
		internal Button Knopf;

		public OutlookBarBand(string Name, string Tag, Control ChildControl)
		{
			this.Name=Name;
			this.ChildControl=ChildControl;
		}
	}

	public class OutlookBarBandCollection
	{
		private OutlookBar _Bar;
		private List<OutlookBarBand> _Bands=new List<OutlookBarBand>();

		internal OutlookBarBandCollection(OutlookBar Bar)
		{
			_Bar=Bar;
		}

		public void Add(OutlookBarBand Band)
		{
			int i=_Bands.Count;
			Band.Knopf=new Button();
			Band.Knopf.Text=Band.Name;
			Band.Knopf.Dock=DockStyle.Top;
			Band.Knopf.Click+=delegate { _Bar.BandGeklickt(i); };
			_Bands.Add(Band);
			_Bar.Anordnen();
		}

		public int Count { get { return _Bands.Count; } }
		public OutlookBarBand this[int i] { get { return _Bands[i]; } }
	}

	public class OutlookBar : Panel
	{
		public readonly OutlookBarBandCollection Bands;
		private int _CurrentBand=0;

		/// <summary>
		/// Der Benutzer hat ein anderes Band gewählt (nicht bei SetCurrentBand).
		/// </summary>
		public event EventHandler BandChanged;

		public OutlookBar()
		{
			Bands=new OutlookBarBandCollection(this);
		}

		public int CurrentBand { get { return _CurrentBand; } }

		public int GetCurrentBand()
		{
			return _CurrentBand;
		}

		public void SetCurrentBand(int i)
		{
			_CurrentBand=i;
			Anordnen();
		}

		internal void BandGeklickt(int i)
		{
			SetCurrentBand(i);
			if (BandChanged!=null) BandChanged(this,EventArgs.Empty);
		}

		/// <summary>
		/// Die Knöpfe aller Bänder oben, darunter das Steuerelement des aktuellen Bandes.
		/// </summary>
		internal void Anordnen()
		{
			SuspendLayout();
			Controls.Clear();
			Control c=Bands[_CurrentBand].ChildControl;
			c.Dock=DockStyle.Fill;
			Controls.Add(c);
			for (int i=Bands.Count-1; i>=0; i--) Controls.Add(Bands[i].Knopf);
			ResumeLayout();
		}
	}
}
