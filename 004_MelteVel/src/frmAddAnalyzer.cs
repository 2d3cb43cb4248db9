/*
 * Dialog that gathers an instrument's name, serial number, IP address and model into an XGA
 * object. Load copies the caller-preset ResultInstrument into the controls. The scan link can
 * replace it with an instrument picked from frmScan. OK checks that the fields are filled, writes
 * them back, sets Result and closes, so callers read Result and ResultInstrument after the form
 * closes.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MelteVel
{
	public partial class frmAddAnalyzer : Form
	{
		/// <summary>
		/// Only btnOK_Click sets this to OK, so callers check it before trusting ResultInstrument.
		/// </summary>
		public DialogResult Result;
		/// <summary>
		/// A caller may fill this before showing the form to prefill the fields, and a scan
		/// replaces it.
		/// </summary>
		public XGA ResultInstrument = new XGA();
		public string BasePath = "";

		public frmAddAnalyzer()
		{
			InitializeComponent();
		}

		public void btnOK_Click(object sender, EventArgs e)
		{
			// Checks run in field order and stop at the first empty field, so each click shows at
			// most one message.
			string strError = DraroNix.Language.Phrase("", "ERROR");
			if (txtName.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_INSTRUMENT_NAME"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (txtSerialNumber.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_SERIAL_NUMBER"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (txtIP.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_IP"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ResultInstrument.Name = txtName.Text;
			ResultInstrument.SerialNumber = txtSerialNumber.Text;
			ResultInstrument.IPAddress = txtIP.Text;
			// The list holds BELLATIX then MGA, so the selected index is cast straight to the enum;
			// list order must match enum order.
			ResultInstrument.Model = (XGA.XGAModelType)(this.lstModel.SelectedIndex);
			this.Result = DialogResult.OK;
			this.Close();
		}

		public void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		public void lnkScan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MelteVel.frmScan scan = new MelteVel.frmScan();
			scan.ShowDialog();

			if (scan.Result == DialogResult.OK) {
				ResultInstrument = scan.scnResult;
				txtIP.Text = ResultInstrument.IPAddress;
				txtSerialNumber.Text = ResultInstrument.SerialNumber;
				// A name the user already typed is kept over the scanned one.
				if (txtName.Text == "") {
					txtName.Text = ResultInstrument.Name;
				}

				lstModel.SelectedIndex = (int)(ResultInstrument.Model);
			}
			scan.Dispose();
		}

		public void frmAddAnalyzer_Load(object sender, EventArgs e)
		{
			lstModel.SelectedIndex = 0;
			txtName.Text = ResultInstrument.Name;
			txtSerialNumber.Text = ResultInstrument.SerialNumber;
			txtIP.Text = ResultInstrument.IPAddress;
			lstModel.SelectedIndex = (int)(ResultInstrument.Model);

			//Apply translations
			LanlaRo1.PerformTranslations();
		}
	}
}
