/*
 * Starts the application: Main runs the login startup and returns its result as the process exit
 * code, and MainFunction shows the main window modally.
 */
using System;
using ApplicationBase;
using DAL;
using DAL.Stammdaten;
using DAL.Bestellwesen;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Masterdaten;
using DAL.Masterdaten.Forms;
using DAL.Verwaltung;
using DAL.Inventur;
using DAL.Inventur.Forms;
using DAL.Statistik;
using DAL.Statistik.Forms;
using DAL.Verwaltung.Forms;
using DAL.Bestellwesen.Forms;
namespace GalleLin
{
	public class GalleLin : ApplicationBase.ApplicationBase
	{
		[STAThread]
		static int Main() 
		{
			
			GalleLin appl = new GalleLin();
			int ret = appl.StartUpLogin();
			appl.Dispose();

			return(ret);
		}
		public override int MainFunction(MasterDaten md,BenutzerItemView Benutzer)
		{
			// Returns 1 only when the modal window closes with Retry; any other dialog result
			// yields 0.
			if (new MainWindow(_Server.CurrentDatabase,md,Benutzer).ShowDialog() 
				== System.Windows.Forms.DialogResult.Retry)
			{
				return (1);
			}
			else
			{
				return (0);
			}
		}
	}
	public class FirmaControls : ApplicationControls
	{
		public FirmenDaten FirmenDaten = null;
	}
}
