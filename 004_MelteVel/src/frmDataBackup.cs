/*
 * Lets the user back up the instruments data folder on demand and choose whether and where
 * automatic backups go, storing those choices in the application settings. Load copies the saved
 * automatic-backup flag and path into the controls before translating them. The folder button only
 * fills the text box, OK writes the flag and path to settings and saves them, and Cancel just
 * closes. Backup now asks for a destination and starts xcopy on the Instruments folder under the
 * startup path.
 */
using System;
using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MelteVel
{	
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmDataBackup : System.Windows.Forms.Form
	{
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		internal DraroNix.LanlaRo LanlaRo1;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataBackup));
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.Load += new System.EventHandler(this.frmDataBackup_Load);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnDone = new System.Windows.Forms.Button();
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnChooseAutomaticBackup = new System.Windows.Forms.Button();
			this.btnChooseAutomaticBackup.Click += new System.EventHandler(this.btnChooseAutomaticBackup_Click);
			this.txtAutomaticBackupLocation = new System.Windows.Forms.TextBox();
			this.chkAutomaticBackup = new System.Windows.Forms.CheckBox();
			this.btnBackup = new System.Windows.Forms.Button();
			this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnCancel, "CANCEL");
			this.btnCancel.Location = new System.Drawing.Point(355, 146);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//btnDone
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnDone, "OK");
			this.btnDone.Location = new System.Drawing.Point(490, 146);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(110, 23);
			this.btnDone.TabIndex = 8;
			this.btnDone.Text = "OK";
			this.btnDone.UseVisualStyleBackColor = true;
			//
			//groupBox1
			//
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnChooseAutomaticBackup);
			this.groupBox1.Controls.Add(this.txtAutomaticBackupLocation);
			this.groupBox1.Controls.Add(this.chkAutomaticBackup);
			this.LanlaRo1.SetLanguageCategory(this.groupBox1, "DATA_BACKUP");
			this.LanlaRo1.SetLanguagePhrase(this.groupBox1, "AUTOMATIC_BACKUP");
			this.groupBox1.Location = new System.Drawing.Point(12, 60);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(588, 80);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Automatic Backup (AUTOMATIC_BACKUP)";
			//
			//label1
			//
			this.LanlaRo1.SetLanguageCategory(this.label1, "DATA_BACKUP");
			this.LanlaRo1.SetLanguagePhrase(this.label1, "LOCATION");
			this.label1.Location = new System.Drawing.Point(6, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 15);
			this.label1.TabIndex = 3;
			this.label1.Text = "LOCATION";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//btnChooseAutomaticBackup
			//
			this.btnChooseAutomaticBackup.Location = new System.Drawing.Point(545, 34);
			this.btnChooseAutomaticBackup.Name = "btnChooseAutomaticBackup";
			this.btnChooseAutomaticBackup.Size = new System.Drawing.Size(28, 23);
			this.btnChooseAutomaticBackup.TabIndex = 2;
			this.btnChooseAutomaticBackup.Text = "...";
			this.btnChooseAutomaticBackup.UseVisualStyleBackColor = true;
			//
			//txtAutomaticBackupLocation
			//
			this.txtAutomaticBackupLocation.Location = new System.Drawing.Point(84, 34);
			this.txtAutomaticBackupLocation.Name = "txtAutomaticBackupLocation";
			this.txtAutomaticBackupLocation.Size = new System.Drawing.Size(455, 20);
			this.txtAutomaticBackupLocation.TabIndex = 1;
			//
			//chkAutomaticBackup
			//
			this.chkAutomaticBackup.AutoSize = true;
			this.LanlaRo1.SetLanguageCategory(this.chkAutomaticBackup, "DATA_BACKUP");
			this.LanlaRo1.SetLanguagePhrase(this.chkAutomaticBackup, "AUTOMATIC_BACKUP_DESCRIPTION");
			this.chkAutomaticBackup.Location = new System.Drawing.Point(16, 19);
			this.chkAutomaticBackup.Name = "chkAutomaticBackup";
			this.chkAutomaticBackup.Size = new System.Drawing.Size(477, 17);
			this.chkAutomaticBackup.TabIndex = 0;
			this.chkAutomaticBackup.Text = "Automatically Backup My Data After Every Download (AUTOMATIC_BACKUP_DESCRIPTION)";
			this.chkAutomaticBackup.UseVisualStyleBackColor = true;
			//
			//btnBackup
			//
			this.LanlaRo1.SetLanguageCategory(this.btnBackup, "DATA_BACKUP");
			this.LanlaRo1.SetLanguagePhrase(this.btnBackup, "BACKUP_NOW");
			this.btnBackup.Location = new System.Drawing.Point(12, 12);
			this.btnBackup.Name = "btnBackup";
			this.btnBackup.Size = new System.Drawing.Size(588, 28);
			this.btnBackup.TabIndex = 6;
			this.btnBackup.Text = "Backup Data Now (BACKUP_NOW)";
			this.btnBackup.UseVisualStyleBackColor = true;
			//
			//frmDataBackup
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(612, 177);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnBackup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.LanlaRo1.SetLanguageCategory(this, "DATA_BACKUP");
			this.LanlaRo1.SetLanguagePhrase(this, "DATA_BACKUP");
			this.MaximizeBox = false;
			this.Name = "frmDataBackup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DATA_BACKUP";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		public frmDataBackup()
		{
			InitializeComponent();
		}
		
		public void frmDataBackup_Load(object sender, System.EventArgs e)
		{
			this.chkAutomaticBackup.Checked = My.Settings.Default.AutomaticBackup;
			this.txtAutomaticBackupLocation.Text = My.Settings.Default.AutomaticBackupPath;

			this.LanlaRo1.PerformTranslations();
		}
		
		public void btnChooseAutomaticBackup_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			// Starts browsing at the typed folder if it exists, otherwise at the Desktop; the
			// Backup now handler does the same with the last manual path.
			if (this.txtAutomaticBackupLocation.Text.Length > 0 && Directory.Exists(this.txtAutomaticBackupLocation.Text))
				dlg.SelectedPath = this.txtAutomaticBackupLocation.Text;
			else
				dlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			if (dlg.ShowDialog() == DialogResult.OK) {
				this.txtAutomaticBackupLocation.Text = dlg.SelectedPath;
			}
		}
		
		public void btnBackup_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();

			if (My.Settings.Default.LastManualBackupPath.Length > 0 && Directory.Exists(My.Settings.Default.LastManualBackupPath))
				dlg.SelectedPath = My.Settings.Default.LastManualBackupPath;
			else
				dlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			if (dlg.ShowDialog() == DialogResult.OK) {
				// The new path is held in memory here and is persisted only if OK later calls
				// Save.
				My.Settings.Default.LastManualBackupPath = dlg.SelectedPath;
				
				// xcopy copies subfolders (/s) with no overwrite prompts (/y) and no per-file
				// listing (/q), and /d copies only files newer than those at the destination, so
				// repeat backups to one folder add just the changes. Process.Start returns without
				// waiting for the copy to finish.
				Process.Start("xcopy", "\"" + Application.StartupPath + "\\Instruments\" \"" + dlg.SelectedPath + "\" /s /y /q /d");
			}
		}
		
		public void btnDone_Click(object sender, EventArgs e)
		{
			My.Settings.Default.AutomaticBackup = this.chkAutomaticBackup.Checked;
			My.Settings.Default.AutomaticBackupPath = this.txtAutomaticBackupLocation.Text;
			My.Settings.Default.Save();
			Close();
		}
		
		public void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnChooseAutomaticBackup;
		private System.Windows.Forms.TextBox txtAutomaticBackupLocation;
		private System.Windows.Forms.CheckBox chkAutomaticBackup;
		private System.Windows.Forms.Button btnBackup;
	} // class
} // namespace
