using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using DraroNix;
using System.ComponentModel;
using XgaCSharp.TouchScreenScanning;

namespace MelteVel
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmScan : Form
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
				protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}



		//Required by the Windows Form Designer

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.ListBox deviceListBox;
		public DialogResult Result;
		internal System.Windows.Forms.Button btnScan;
		internal System.Windows.Forms.Button btnCancel;
		internal DraroNix.LanlaRo LanlaRo1;
		internal System.Windows.Forms.Button btnOK;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
				private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScan));
			this.deviceListBox = new System.Windows.Forms.ListBox();
			this.Load += new System.EventHandler(this.frmScan_Load);
			this.deviceListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RabbitListBox_MouseDoubleClick);
			this.deviceListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.RabbitListBox_DrawItem);
			this.btnScan = new System.Windows.Forms.Button();
			this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.SuspendLayout();
			//
			//RabbitListBox
			//
			this.deviceListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.deviceListBox.FormattingEnabled = true;
			this.deviceListBox.Location = new System.Drawing.Point(12, 13);
			this.deviceListBox.Name = "RabbitListBox";
			this.deviceListBox.Size = new System.Drawing.Size(486, 173);
			this.deviceListBox.TabIndex = 17;
			//
			//btnScan
			//
			this.LanlaRo1.SetLanguageCategory(this.btnScan, "SCAN");
			this.LanlaRo1.SetLanguagePhrase(this.btnScan, "SCAN");
			this.btnScan.Location = new System.Drawing.Point(12, 192);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new System.Drawing.Size(89, 21);
			this.btnScan.TabIndex = 18;
			this.btnScan.Text = "SCAN";
			this.btnScan.UseVisualStyleBackColor = true;
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.LanlaRo1.SetLanguagePhrase(this.btnCancel, "CANCEL");
			this.btnCancel.Location = new System.Drawing.Point(388, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 21);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//btnOK
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnOK, "OK");
			this.btnOK.Location = new System.Drawing.Point(272, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(110, 21);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//frmScan
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(504, 220);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnScan);
			this.Controls.Add(this.deviceListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.LanlaRo1.SetLanguageCategory(this, "SCAN");
			this.LanlaRo1.SetLanguagePhrase(this, "SCAN_NETWORK_FOR_INSTRUMENT");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SCAN_NETWORK_FOR_INSTRUMENT";
			this.ResumeLayout(false);
		}

	}
}
