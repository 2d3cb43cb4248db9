using System;
using System.Windows.Forms;

namespace MelteVel
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmAddAnalyzer : Form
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
		private System.ComponentModel.Container components = null;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddAnalyzer));
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.Load += new System.EventHandler(this.frmAddAnalyzer_Load);
			this.lnkScan = new System.Windows.Forms.LinkLabel();
			this.lnkScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkScan_LinkClicked);
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.lblInstrumentName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.lblModel = new System.Windows.Forms.Label();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.txtSerialNumber = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lstModel = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			//
			//LanlaRo1
			//
			this.LanlaRo1.SetLanguageCategory(this.lnkScan, "SCAN");
			this.LanlaRo1.SetLanguagePhrase(this.lnkScan, "SCAN");
			//
			//lnkScan
			//
			this.lnkScan.Location = new System.Drawing.Point(147, 129);
			this.lnkScan.Name = "lnkScan";
			this.lnkScan.Size = new System.Drawing.Size(171, 18);
			this.lnkScan.TabIndex = 13;
			this.lnkScan.TabStop = true;
			this.lnkScan.Text = "SCAN_NETWORK";
			//
			//lblIPAddress
			//
			this.LanlaRo1.SetLanguageCategory(this.lblIPAddress, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblIPAddress, "INSTRUMENT_IP");
			this.LanlaRo1.SetLanguageProperty(this.lblIPAddress, "Text");
			this.lblIPAddress.Location = new System.Drawing.Point(12, 73);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(132, 20);
			this.lblIPAddress.TabIndex = 11;
			this.lblIPAddress.Text = "IP Address";
			this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblSerialNumber
			//
			this.LanlaRo1.SetLanguageCategory(this.lblSerialNumber, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblSerialNumber, "INSTRUMENT_SN");
			this.LanlaRo1.SetLanguageProperty(this.lblSerialNumber, "Text");
			this.lblSerialNumber.Location = new System.Drawing.Point(12, 46);
			this.lblSerialNumber.Name = "lblSerialNumber";
			this.lblSerialNumber.Size = new System.Drawing.Size(132, 20);
			this.lblSerialNumber.TabIndex = 9;
			this.lblSerialNumber.Text = "Serial Number";
			this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblInstrumentName
			//
			this.LanlaRo1.SetLanguageCategory(this.lblInstrumentName, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblInstrumentName, "INSTRUMENT_NAME");
			this.LanlaRo1.SetLanguageProperty(this.lblInstrumentName, "Text");
			this.lblInstrumentName.Location = new System.Drawing.Point(12, 22);
			this.lblInstrumentName.Name = "lblInstrumentName";
			this.lblInstrumentName.Size = new System.Drawing.Size(132, 20);
			this.lblInstrumentName.TabIndex = 7;
			this.lblInstrumentName.Text = "Instrument Name";
			this.lblInstrumentName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//btnOK
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnOK, "OK");
			this.btnOK.Location = new System.Drawing.Point(150, 150);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 15;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.LanlaRo1.SetLanguagePhrase(this.btnCancel, "CANCEL");
			this.LanlaRo1.SetLanguageProperty(this.btnCancel, "Text");
			this.btnCancel.Location = new System.Drawing.Point(241, 150);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//lblModel
			//
			this.LanlaRo1.SetLanguageCategory(this.lblModel, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblModel, "MODEL");
			this.LanlaRo1.SetLanguageProperty(this.lblModel, "Text");
			this.lblModel.Location = new System.Drawing.Point(12, 102);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(132, 17);
			this.lblModel.TabIndex = 16;
			this.lblModel.Text = "Model";
			this.lblModel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//txtIP
			//
			this.txtIP.Location = new System.Drawing.Point(150, 74);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(171, 20);
			this.txtIP.TabIndex = 12;
			//
			//txtSerialNumber
			//
			this.txtSerialNumber.Location = new System.Drawing.Point(150, 49);
			this.txtSerialNumber.Name = "txtSerialNumber";
			this.txtSerialNumber.Size = new System.Drawing.Size(171, 20);
			this.txtSerialNumber.TabIndex = 10;
			//
			//txtName
			//
			this.txtName.Location = new System.Drawing.Point(150, 23);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(171, 20);
			this.txtName.TabIndex = 8;
			//
			//lstModel
			//
			this.lstModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstModel.FormattingEnabled = true;
			this.lstModel.Items.AddRange(new object[] {
			"BELLATIX",
			"MGA"
		});
			this.lstModel.Location = new System.Drawing.Point(150, 100);
			this.lstModel.Name = "lstModel";
			this.lstModel.Size = new System.Drawing.Size(171, 21);
			this.lstModel.TabIndex = 17;
			//
			//frmAddAnalyzer
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(340, 189);
			this.Controls.Add(this.lstModel);
			this.Controls.Add(this.lblModel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lnkScan);
			this.Controls.Add(this.txtIP);
			this.Controls.Add(this.lblIPAddress);
			this.Controls.Add(this.txtSerialNumber);
			this.Controls.Add(this.lblSerialNumber);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblInstrumentName);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.LanlaRo1.SetLanguageCategory(this, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this, "ADD_NEW_INSTRUMENT");
			this.Name = "frmAddAnalyzer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add New Instrument";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal DraroNix.LanlaRo LanlaRo1;
		internal LinkLabel lnkScan;
		internal TextBox txtIP;
		internal Label lblIPAddress;
		internal TextBox txtSerialNumber;
		internal Label lblSerialNumber;
		internal TextBox txtName;
		internal Label lblInstrumentName;
		internal Button btnOK;
		internal Button btnCancel;
		internal Label lblModel;
		internal ComboBox lstModel;
	}
}
