using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using DAL.Common;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Basis aller Berichte: jede Seite zeigt die Firma und, ohne Lizenz, "Demo"; darunter die
	/// Zeilen des Berichts.
	/// </summary>
	public class MLReport : PrintDocument
	{
		public static string Firmenbezeichnung="";
		public static string Lizenznehmer="";
		public static bool Lizensiert=false;

		private Font _Schrift=new Font(FontFamily.GenericSansSerif,10);
		private int _Zeile;

		/// <summary>
		/// Die Zeilen, die der Bericht druckt.
		/// </summary>
		protected virtual string[] Zeilen
		{
			get { return new string[0]; }
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			_Zeile=0;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			float h=_Schrift.GetHeight(e.Graphics);
			float y=e.MarginBounds.Top;
			e.Graphics.DrawString(Firmenbezeichnung+(Lizensiert ? "" : " Demo"),_Schrift,Brushes.Black,e.MarginBounds.Left,y);
			y+=2*h;
			string[] z=Zeilen;
			while (_Zeile<z.Length && y+h<=e.MarginBounds.Bottom)
			{
				e.Graphics.DrawString(z[_Zeile++],_Schrift,Brushes.Black,e.MarginBounds.Left,y);
				y+=h;
			}
			e.HasMorePages=_Zeile<z.Length;
		}

		/// <summary>
		/// Druckt auf dem für die Firma gewählten Drucker, sonst auf dem Standarddrucker.
		/// </summary>
		public void PrintToPrinter(int Kopien)
		{
			string Drucker=LokaleEinstellungen.Wert(Firmenbezeichnung,"Drucker");
			if (Drucker!=null) PrinterSettings.PrinterName=Drucker;
			PrinterSettings.Copies=(short)Kopien;
			Print();
		}
	}
}

namespace DAL.Common.Forms
{
	public class MLReportPreview
	{
		public static void Show(DAL.Common.Reports.MLReport Report)
		{
			using (PrintPreviewDialog dlg=new PrintPreviewDialog())
			{
				dlg.Document=Report;
				dlg.ShowDialog();
			}
		}
	}
}
