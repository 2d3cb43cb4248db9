using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;


namespace My
{
	
	public class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
	{

		[STAThread]
		private static void Main()
		{
			new MyApplication().Run(new string[0]);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public MyApplication() : base(Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows)
		{
			this.IsSingleInstance = false;
			this.EnableVisualStyles = true;
			this.SaveMySettingsOnExit = true;
			this.ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
		}

		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnCreateMainForm()
		{
			this.MainForm = MelteVel.frmMain.Default;
		}
	}

}
