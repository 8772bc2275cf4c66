/*
 * Runs a setup program behind the shared application base's login, which then calls MainFunction
 * with the master data and signed-in user. Only the user named "Administrator" gets the main
 * window, whose dialog result becomes the exit code. The window loads its menu from an embedded
 * XML resource, builds one control per MLSetupControl value and switches among them on menu
 * clicks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DBAL;
using DAL.Common.Forms;
using DAL.Masterdaten;

namespace ML_Setup
{
	public enum MLSetupControl { Übersicht, Tabellen, Firma, Lizensierung, Benutzer, Sicherung,  }

	public class ML_SetupApp : ApplicationBase.ApplicationBase
	{  

		[STAThread]
		static int Main() 
		{
			ML_SetupApp _App = new ML_SetupApp();
			return _App.StartUpLogin(true);
		}

		public override int MainFunction(MasterDaten md, BenutzerItemView Benutzer)
		{
            // The comparison is exact and case-sensitive; any other user ends with 0 and no
            // window.
            if (Benutzer.Benutzername != "Administrator")
                return 0;

			MLSetupMainWindow _MainWindow = new MLSetupMainWindow(_Server.CurrentDatabase, md, Benutzer);
 
			// Only Retry yields 1; every other result, Cancel included, yields 0.
			if(_MainWindow.ShowDialog() == System.Windows.Forms.DialogResult.Retry)
				return 1; //Application Restart
			else
				return 0; //Normal Close
		}
	}

	public class MLSetupMainWindow : ApplicationBase.MainWindowFrame
	{
		public MLSetupMainWindow()
		{

		}

		public MLSetupMainWindow(Database Database, MasterDaten MasterDaten, BenutzerItemView BenutzerItemView)
            : base(Database, MasterDaten, BenutzerItemView)
		{
            // GetManifestResourceStream returns null unless this matches the embedded resource's
            // full name.
            string ResourceName = "ML_Setup.MainMenu.xml";
            MenuXML.Load(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName));
		}

        protected override string GetSecurity(ApplicationBase.ApplicationControls ac)
        {
            // Every control gets the same security string "A", whichever control is asked about.
            return "A";
        }

		protected override void InitializeCommonApplicationControls()
		{
			_AktuelleControls = new ApplicationBase.ApplicationControls();
            _AktuelleControls[MLSetupControl.Übersicht] = new DAL.Masterdaten.Forms.UebersichtControl(_Database, _MasterDaten);
            _AktuelleControls[MLSetupControl.Tabellen] = new DAL.Masterdaten.Forms.TabellenControl(_Database, _MasterDaten);
            _AktuelleControls[MLSetupControl.Firma] = new DAL.Masterdaten.Forms.FirmaControl(_MasterDaten, _BenutzerItemView);
            _AktuelleControls[MLSetupControl.Lizensierung] = new DAL.Masterdaten.Forms.LizensierungControl(_MasterDaten);
            _AktuelleControls[MLSetupControl.Benutzer] = new DAL.Masterdaten.Forms.BenutzerControl(_MasterDaten);
            _AktuelleControls[MLSetupControl.Sicherung] = new DAL.Masterdaten.Forms.SicherungControl(_Database, _MasterDaten);

			// Übersicht is the start page, matching the "MainWindow.Load" case below.
			_AktuelleControls.CurrentActiveControlKey = MLSetupControl.Übersicht;

			// SetupControl runs once per control, after all six are registered.
			foreach (DAL.Common.Forms.ControlBase cb in _AktuelleControls.AllControls)
				SetupControl(cb);
		}

		protected override void MenuItem_Click(string ID, EventArgs e)
		{
            try
            {
                switch (ID)
                {
                    case "Tabellen": SwitchTo(_AktuelleControls, MLSetupControl.Tabellen, e); break;
                    case "Benutzer": SwitchTo(_AktuelleControls, MLSetupControl.Benutzer, e); break;
                    case "Firmen": SwitchTo(_AktuelleControls, MLSetupControl.Firma, e); break;
                    case "Backup": SwitchTo(_AktuelleControls, MLSetupControl.Sicherung, e); break;
                    // The load event passes null instead of e to the overview control.
                    case "MainWindow.Load": SwitchTo(_AktuelleControls, MLSetupControl.Übersicht, null); break;
                    case "Uebersicht": SwitchTo(_AktuelleControls, MLSetupControl.Übersicht, e); break;
                    case "Lizensierung": SwitchTo(_AktuelleControls, MLSetupControl.Lizensierung, e); break;
                    // Any ID not listed here goes to the base handler.
                    default: base.MenuItem_Click(ID, e); break;
                }
            }
            catch (Exception ex)
            {
                // Errors from switching or the base handler are shown and swallowed, so the window
                // stays open.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Exception in MenuItemClick");
            }
		}
	}
}
