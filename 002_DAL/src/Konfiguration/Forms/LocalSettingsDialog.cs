using System;
using System.Windows.Forms;

using DAL.Firmendaten;

namespace DAL.Konfiguration.Forms
{
	/// <summary>
	/// Lokale Einstellungen der Firma: ab welchem Datum Belege angezeigt werden; OK speichert.
	/// </summary>
	public class LocalSettingsDialog : Form
	{
		private DateTimePicker _Ab=new DateTimePicker { Format=DateTimePickerFormat.Short };

		public LocalSettingsDialog(FirmenDaten fd)
		{
			Text="Lokale Einstellungen";
			_Ab.Value=fd.DatenAnzeigenAb==DateTime.MinValue ? DateTime.Today : fd.DatenAnzeigenAb;
			Button Ok=new Button { Text="OK", DialogResult=DialogResult.OK };
			Button Abbrechen=new Button { Text="Abbrechen", DialogResult=DialogResult.Cancel };
			FlowLayoutPanel p=new FlowLayoutPanel { Dock=DockStyle.Fill };
			p.Controls.AddRange(new Control[] {new Label { Text="Daten anzeigen ab", AutoSize=true },_Ab,Ok,Abbrechen});
			p.SetFlowBreak(_Ab,true);
			Controls.Add(p);
			AcceptButton=Ok;
			CancelButton=Abbrechen;
			Size=new System.Drawing.Size(340,110);
			FormClosed+=delegate { if (DialogResult==DialogResult.OK) fd.DatenAnzeigenAb=_Ab.Value.Date; };
		}
	}
}
