/*
 * Edits one analyzer instrument record (name, serial number, IP address and model) in a fixed-size
 * dialog. The constructor keeps the passed instrument, and Load translates the labels before
 * copying the instrument's values into the controls. OK runs Commit, which validates the fields
 * and writes them back into that same object. Scan network can swap the held instrument for the
 * scan dialog's result, so the caller should read the outcome from EditedXGA and the Result field
 * rather than from its own reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
 
namespace MelteVel
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmAnalyzerProperties : System.Windows.Forms.Form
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
		internal System.Windows.Forms.TabControl TabControl1;
		internal System.Windows.Forms.TabPage TabPage1;
		internal DraroNix.LanlaRo LanlaRo1;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;
		internal Label lblInstrumentName;
		internal TextBox txtName;
		internal TextBox txtSerialNumber;
		internal Label lblSerialNumber;
		internal TextBox txtIP;
		internal Label lblIPAddress;
		internal LinkLabel lnkScan;
		internal ComboBox lstModel;
		internal Label lblModel;

		public System.Windows.Forms.DialogResult Result;
		/// <summary>
		/// The instrument being edited. Commit writes to it, and a successful scan replaces it with
		/// a different object.
		/// </summary>
		private XGA _instrument;
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.Load += new System.EventHandler(this.frmAnalyzerProperties_Load);
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lstModel = new System.Windows.Forms.ComboBox();
			this.lblModel = new System.Windows.Forms.Label();
			this.lnkScan = new System.Windows.Forms.LinkLabel();
			this.lnkScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkScan_LinkClicked);
			this.txtIP = new System.Windows.Forms.TextBox();
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.txtSerialNumber = new System.Windows.Forms.TextBox();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblInstrumentName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.TabControl1.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			//
			//TabControl1
			//
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Location = new System.Drawing.Point(3, 7);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(356, 185);
			this.TabControl1.TabIndex = 0;
			//
			//TabPage1
			//
			this.TabPage1.Controls.Add(this.lstModel);
			this.TabPage1.Controls.Add(this.lblModel);
			this.TabPage1.Controls.Add(this.lnkScan);
			this.TabPage1.Controls.Add(this.txtIP);
			this.TabPage1.Controls.Add(this.lblIPAddress);
			this.TabPage1.Controls.Add(this.txtSerialNumber);
			this.TabPage1.Controls.Add(this.lblSerialNumber);
			this.TabPage1.Controls.Add(this.txtName);
			this.TabPage1.Controls.Add(this.lblInstrumentName);
			this.LanlaRo1.SetLanguagePhrase(this.TabPage1, "GENERAL");
			this.LanlaRo1.SetLanguageProperty(this.TabPage1, "Text");
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage1.Size = new System.Drawing.Size(348, 159);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "GENERAL";
			this.TabPage1.UseVisualStyleBackColor = true;
			//
			//lstModel
			//
			this.lstModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstModel.FormattingEnabled = true;
			this.lstModel.Items.AddRange(new object[] {
				"BELLATIX",
				"MGA"
			});
			this.lstModel.Location = new System.Drawing.Point(144, 96);
			this.lstModel.Name = "lstModel";
			this.lstModel.Size = new System.Drawing.Size(171, 21);
			this.lstModel.TabIndex = 19;
			//
			//lblModel
			//
			this.LanlaRo1.SetLanguageCategory(this.lblModel, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblModel, "MODEL");
			this.LanlaRo1.SetLanguageProperty(this.lblModel, "Text");
			this.lblModel.Location = new System.Drawing.Point(6, 98);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(132, 17);
			this.lblModel.TabIndex = 18;
			this.lblModel.Text = "Model";
			this.lblModel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lnkScan
			//
			this.LanlaRo1.SetLanguageCategory(this.lnkScan, "SCAN");
			this.LanlaRo1.SetLanguagePhrase(this.lnkScan, "SCAN_NETWORK");
			this.lnkScan.Location = new System.Drawing.Point(141, 138);
			this.lnkScan.Name = "lnkScan";
			this.lnkScan.Size = new System.Drawing.Size(171, 18);
			this.lnkScan.TabIndex = 6;
			this.lnkScan.TabStop = true;
			this.lnkScan.Text = "SCAN_NETWORK";
			//
			//txtIP
			//
			this.txtIP.Location = new System.Drawing.Point(144, 70);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(171, 20);
			this.txtIP.TabIndex = 5;
			//
			//lblIPAddress
			//
			this.LanlaRo1.SetLanguageCategory(this.lblIPAddress, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblIPAddress, "INSTRUMENT_IP");
			this.LanlaRo1.SetLanguageProperty(this.lblIPAddress, "Text");
			this.lblIPAddress.Location = new System.Drawing.Point(6, 68);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(132, 20);
			this.lblIPAddress.TabIndex = 4;
			this.lblIPAddress.Text = "IP Address";
			this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//txtSerialNumber
			//
			this.txtSerialNumber.Location = new System.Drawing.Point(144, 44);
			this.txtSerialNumber.Name = "txtSerialNumber";
			this.txtSerialNumber.Size = new System.Drawing.Size(171, 20);
			this.txtSerialNumber.TabIndex = 3;
			//
			//lblSerialNumber
			//
			this.LanlaRo1.SetLanguageCategory(this.lblSerialNumber, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblSerialNumber, "INSTRUMENT_SN");
			this.LanlaRo1.SetLanguageProperty(this.lblSerialNumber, "Text");
			this.lblSerialNumber.Location = new System.Drawing.Point(6, 43);
			this.lblSerialNumber.Name = "lblSerialNumber";
			this.lblSerialNumber.Size = new System.Drawing.Size(132, 20);
			this.lblSerialNumber.TabIndex = 2;
			this.lblSerialNumber.Text = "Serial Number";
			this.lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//txtName
			//
			this.txtName.Location = new System.Drawing.Point(144, 18);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(171, 20);
			this.txtName.TabIndex = 1;
			//
			//lblInstrumentName
			//
			this.LanlaRo1.SetLanguageCategory(this.lblInstrumentName, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.lblInstrumentName, "INSTRUMENT_NAME");
			this.LanlaRo1.SetLanguageProperty(this.lblInstrumentName, "Text");
			this.lblInstrumentName.Location = new System.Drawing.Point(6, 18);
			this.lblInstrumentName.Name = "lblInstrumentName";
			this.lblInstrumentName.Size = new System.Drawing.Size(132, 20);
			this.lblInstrumentName.TabIndex = 0;
			this.lblInstrumentName.Text = "Instrument Name";
			this.lblInstrumentName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//btnOK
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnOK, "SAVE");
			this.LanlaRo1.SetLanguageProperty(this.btnOK, "Text");
			this.btnOK.Location = new System.Drawing.Point(182, 198);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.LanlaRo1.SetLanguagePhrase(this.btnCancel, "CANCEL");
			this.LanlaRo1.SetLanguageProperty(this.btnCancel, "Text");
			this.btnCancel.Location = new System.Drawing.Point(275, 198);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//frmAnalyzerProperties
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(361, 228);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.TabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.LanlaRo1.SetLanguagePhrase(this, "PROPERTIES");
			this.LanlaRo1.SetLanguageProperty(this, "Text");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAnalyzerProperties";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Properties";
			this.TabControl1.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.ResumeLayout(false);

		}

		public frmAnalyzerProperties(XGA Instrument)
		{
			_instrument = Instrument;
			InitializeComponent();
		}
		
		public void frmAnalyzerProperties_Load(object sender, System.EventArgs e)
		{
			LanlaRo1.PerformTranslations();
			Initialize();
		}
		
		private void Initialize()
		{
			txtName.Text = _instrument.Name;
			txtSerialNumber.Text = _instrument.SerialNumber;
			txtIP.Text = _instrument.IPAddress;
			// Relies on the combo items (BELLATIX, MGA) being in the same order as the numeric
			// values of the model enum; Commit casts the index back the same way.
			lstModel.SelectedIndex = (int)_instrument.Model;
		}
		
		public void btnCancel_Click(object sender, System.EventArgs e)
		{
			Result = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		
		public void btnOK_Click(object sender, System.EventArgs e)
		{
			if (Commit()) {
				Result = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		private bool Commit()
		{
			// Each check stops at the first empty field, shows its message and returns false,
			// leaving the instrument untouched so the dialog stays open.
			string ERROR_STR = DraroNix.Language.Phrase("", "ERROR");
			if (txtName.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_INSTRUMENT_NAME"), ERROR_STR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (txtSerialNumber.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_SERIAL_NUMBER"), ERROR_STR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (txtIP.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_IP"), ERROR_STR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Reached only after all three fields are non-empty, so a failed save never changes
			// the instrument partially.
			_instrument.Name = txtName.Text;
			_instrument.IPAddress = txtIP.Text;
			_instrument.SerialNumber = txtSerialNumber.Text;
			_instrument.Model = (XGA.XGAModelType)lstModel.SelectedIndex;
			return true;
		}
		
		public void lnkScan_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			frmScan dlgScan = new frmScan();
			dlgScan.ShowDialog();

			if (dlgScan.Result == System.Windows.Forms.DialogResult.OK) {
				// The scan result replaces the held object, and Initialize refills every field
				// from it, discarding any typing not yet committed.
				_instrument = dlgScan.scnResult;
				Initialize();
			}
			dlgScan.Dispose();
		}
		
		public XGA EditedXGA()
		{
			return _instrument;
		}
	} // class
} // namespace
