// Platzhalter (stand-in) der Teslab-Steuerelementbibliothek: ein Textfeld für Zahlen und ein
// Panel, das sich der Größe seines Elternelements anpasst.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Teslab.DoubleTextBox
{
	/// <summary>
	/// Textfeld, das nur Zahlen mit höchstens Decimal Nachkommastellen annimmt.
	/// </summary>
	public class DoubleTextBox : TextBox
	{
		public bool AllowNegativeNumbers=true;
		public int Decimal=2;

		public double Value
		{
			get
			{
				double d;
				return double.TryParse(Text,NumberStyles.Float,CultureInfo.CurrentCulture,out d) ? d : 0;
			}
			set { Text=value.ToString("F"+Decimal,CultureInfo.CurrentCulture); }
		}

		private bool Passt(string s)
		{
			if (s=="" || (s=="-" && AllowNegativeNumbers)) return true;
			double d;
			if (!double.TryParse(s,NumberStyles.Float,CultureInfo.CurrentCulture,out d)) return false;
			if (d<0 && !AllowNegativeNumbers) return false;
			int i=s.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			return i<0 || s.Length-i-1<=Decimal && Decimal>0;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (char.IsControl(e.KeyChar)) return;
			string Neu=Text.Substring(0,SelectionStart)+e.KeyChar+Text.Substring(SelectionStart+SelectionLength);
			e.Handled=!Passt(Neu);
		}
	}
}

namespace Teslab.AutoScalePanel
{
	public class AutoScalePanel : System.Windows.Forms.Panel
	{
	}
}
