/*
 * Shows the configured analyzer instruments in a list and lets the user add, remove and edit them.
 * The constructor takes the configuration from XGAConfiguration.GetConfig into WorkingXGAConfig.
 * Each add, remove or edit changes that object's Instruments list and then calls LoadConfig to
 * rebuild the list view, with each row's Tag holding its instrument. Only OK hands the working
 * configuration to XGAConfiguration.XGAConfig and saves it; Cancel just closes.
 */
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;


namespace MelteVel
{
	
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmConfigureInstruments : Form
	{
		
		/// <summary>
		/// The configuration being edited; every handler reads or changes this object.
		/// </summary>
		private XGAConfiguration WorkingXGAConfig;
		/// <summary>
		/// Stays at DialogResult.None unless the save in btnOK_Click succeeds, so closing with
		/// Cancel or the window frame leaves it None for the caller.
		/// </summary>
		public DialogResult result;
				
		
		public frmConfigureInstruments() : base()
		{
			
			WorkingXGAConfig = XGAConfiguration.GetConfig();
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			
			//Add any initialization after the InitializeComponent() call
		}

        /// <summary>
        /// Loads the language file first, then translates the tagged controls and the column
        /// headers, and fills the list last.
        /// </summary>
        public void frmConfigureInstruments_Load(Object sender, EventArgs e)
        {
            MelteVelModule.LoadLanguageFile();
            LanlaRo1.PerformTranslations();
            ExtraGlobalization();
            LoadConfig();
        }

        private void ExtraGlobalization()
        {
            this.colName.Text = DraroNix.Language.Phrase("", "NAME");
            this.colSerialNumber.Text = DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "INSTRUMENT_SN");
            this.colIP.Text = DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "INSTRUMENT_IP");
        }

		
		private void LoadConfig()
		{
			// Rows are rebuilt in Instruments order, so row N always matches Instruments[N];
			// EditSelectedProperties depends on that.
			this.listInstruments.Items.Clear();
			foreach (XGA Instrument in this.WorkingXGAConfig.Instruments)
			{
				ListViewItem LVI = new ListViewItem();
				LVI.Text = Instrument.Name;
				LVI.SubItems.Add(Instrument.SerialNumber);
				LVI.SubItems.Add(Instrument.IPAddress);
				LVI.Tag = Instrument;
				this.listInstruments.Items.Add(LVI);
			}
		}

		
		public void btnCancel_Click(Object sender, EventArgs e)
		{
			this.Close();
		}

		
		public void btnOK_Click(Object sender, EventArgs e)
		{
            // An empty instrument list is refused with an error box, and the dialog stays open.
            if (WorkingXGAConfig.Instruments.Count == 0) {
                Interaction.MsgBox(DraroNix.Language.Phrase("CONFIGURE_ANALYZERS", "CANNOT_SAVE_WITHOUT_INSTRUMENT"), MsgBoxStyle.Critical, DraroNix.Language.Phrase("MAIN", "TITLE"));
                return;
            }
            XGAConfiguration.XGAConfig = WorkingXGAConfig;
			// If the save returns false, the dialog stays open and result is not set, although
			// XGAConfig already points at the working configuration.
			if (XGAConfiguration.SaveXGAConfig()) {
				this.result = DialogResult.OK;
				this.Close();
			}
		}

		
		public void btnRemove_Click(Object sender, EventArgs e)
		{
			// Acts only when exactly one row is selected; no selection or several rows do nothing.
			if (this.listInstruments.SelectedItems.Count != 1) {
				return;
			}
			ListViewItem LVI = this.listInstruments.SelectedItems[0];
			XGA Instrument = (XGA)LVI.Tag;
			this.WorkingXGAConfig.Instruments.Remove(Instrument);
			LoadConfig();
		}

		
		public void btnProperties_Click(Object sender, EventArgs e)
		{
			EditSelectedProperties();
		}
		
		private void EditSelectedProperties()
		{
			if (this.listInstruments.SelectedItems.Count != 1) {
				return;
			}
			ListViewItem LVI = this.listInstruments.SelectedItems[0];
			XGA Instrument = (XGA)LVI.Tag;
			frmAnalyzerProperties frm = new frmAnalyzerProperties(Instrument);
			frm.ShowDialog();
			// The edited instrument replaces the entry at the selected row's index. For example,
			// selecting the third row gives index 2, so Instruments[2] gets the EditedXGA result.
			// The extra checks skip the replacement if no row is still selected or the index lies
			// beyond the list.
			if (frm.Result == DialogResult.OK && this.listInstruments.SelectedIndices.Count > 0 && this.listInstruments.SelectedIndices[0] < this.WorkingXGAConfig.Instruments.Count) {
				this.WorkingXGAConfig.Instruments[this.listInstruments.SelectedIndices[0]] = frm.EditedXGA();
				this.LoadConfig();
			}
		}
		
		public void btnAdd_Click(Object sender, EventArgs e)
		{
			frmAddAnalyzer frm = new frmAddAnalyzer();
			frm.ShowDialog();
			if (frm.Result == DialogResult.OK) {
				this.WorkingXGAConfig.Instruments.Add(frm.ResultInstrument);
				LoadConfig();
			}
		}

		
		public void listInstruments_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			EditSelectedProperties();
		}
		
		#region  Windows Form Designer generated code 
		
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
		internal DraroNix.LanlaRo LanlaRo1;
		internal System.Windows.Forms.Button btnAdd;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnRemove;
		internal System.Windows.Forms.Button btnProperties;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TabControl TabControl1;
		internal System.Windows.Forms.TabPage tabAnalyzers;
		internal System.Windows.Forms.ListView listInstruments;
		internal System.Windows.Forms.ColumnHeader colName;
		internal System.Windows.Forms.ColumnHeader colIP;
		internal System.Windows.Forms.ColumnHeader colSerialNumber;
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnAdd = new System.Windows.Forms.Button();
			this.Load += new System.EventHandler(this.frmConfigureInstruments_Load);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.btnProperties = new System.Windows.Forms.Button();
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			this.Label1 = new System.Windows.Forms.Label();
			this.tabAnalyzers = new System.Windows.Forms.TabPage();
			this.listInstruments = new System.Windows.Forms.ListView();
			this.listInstruments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listInstruments_MouseDoubleClick);
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colSerialNumber = new System.Windows.Forms.ColumnHeader();
			this.colIP = new System.Windows.Forms.ColumnHeader();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.tabAnalyzers.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.SuspendLayout();
			//
			//btnAdd
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnAdd, "ADD");
			this.LanlaRo1.SetLanguageProperty(this.btnAdd, "Text");
			this.btnAdd.Location = new System.Drawing.Point(119, 255);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(79, 24);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "ADD";
			this.btnAdd.UseVisualStyleBackColor = true;
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.LanlaRo1.SetLanguagePhrase(this.btnCancel, "CANCEL");
			this.LanlaRo1.SetLanguageProperty(this.btnCancel, "Text");
			this.btnCancel.Location = new System.Drawing.Point(322, 324);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//btnOK
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnOK, "SAVE");
			this.LanlaRo1.SetLanguageProperty(this.btnOK, "Text");
			this.btnOK.Location = new System.Drawing.Point(228, 324);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//btnRemove
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnRemove, "REMOVE");
			this.LanlaRo1.SetLanguageProperty(this.btnRemove, "Text");
			this.btnRemove.Location = new System.Drawing.Point(204, 255);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(79, 24);
			this.btnRemove.TabIndex = 5;
			this.btnRemove.Text = "REMOVE";
			this.btnRemove.UseVisualStyleBackColor = true;
			//
			//btnProperties
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnProperties, "PROPERTIES");
			this.LanlaRo1.SetLanguageProperty(this.btnProperties, "Text");
			this.btnProperties.Location = new System.Drawing.Point(289, 255);
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Size = new System.Drawing.Size(90, 24);
			this.btnProperties.TabIndex = 6;
			this.btnProperties.Text = "PROPERTIES";
			this.btnProperties.UseVisualStyleBackColor = true;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.LanlaRo1.SetLanguageCategory(this.Label1, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.Label1, "CONFIGURED_ANALYZERS");
			this.LanlaRo1.SetLanguageProperty(this.Label1, "Text");
			this.Label1.Location = new System.Drawing.Point(3, 37);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(109, 13);
			this.Label1.TabIndex = 7;
			this.Label1.Text = "Configured Analyzers:";
			//
			//tabAnalyzers
			//
			this.tabAnalyzers.Controls.Add(this.listInstruments);
			this.tabAnalyzers.Controls.Add(this.btnProperties);
			this.tabAnalyzers.Controls.Add(this.btnRemove);
			this.tabAnalyzers.Controls.Add(this.Label1);
			this.tabAnalyzers.Controls.Add(this.btnAdd);
			this.LanlaRo1.SetLanguageCategory(this.tabAnalyzers, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this.tabAnalyzers, "ANALYZERS");
			this.LanlaRo1.SetLanguageProperty(this.tabAnalyzers, "Text");
			this.tabAnalyzers.Location = new System.Drawing.Point(4, 22);
			this.tabAnalyzers.Name = "tabAnalyzers";
			this.tabAnalyzers.Padding = new System.Windows.Forms.Padding(3);
			this.tabAnalyzers.Size = new System.Drawing.Size(392, 285);
			this.tabAnalyzers.TabIndex = 0;
			this.tabAnalyzers.Text = "ANALYZERS";
			this.tabAnalyzers.UseVisualStyleBackColor = true;
			//
			//listInstruments
			//
			this.listInstruments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName, this.colSerialNumber, this.colIP });
			this.listInstruments.FullRowSelect = true;
			this.listInstruments.HideSelection = false;
			this.listInstruments.Location = new System.Drawing.Point(9, 53);
			this.listInstruments.Name = "listInstruments";
			this.listInstruments.Size = new System.Drawing.Size(377, 196);
			this.listInstruments.TabIndex = 8;
			this.listInstruments.UseCompatibleStateImageBehavior = false;
			this.listInstruments.View = System.Windows.Forms.View.Details;
			//
			//colName
			//
			this.colName.Text = "Name";
			this.colName.Width = 97;
			//
			//colSerialNumber
			//
			this.colSerialNumber.Text = "Serial Number";
			this.colSerialNumber.Width = 108;
			//
			//colIP
			//
			this.colIP.Text = "IP Address";
			this.colIP.Width = 158;
			//
			//TabControl1
			//
			this.TabControl1.Controls.Add(this.tabAnalyzers);
			this.TabControl1.Location = new System.Drawing.Point(6, 7);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(400, 311);
			this.TabControl1.TabIndex = 8;
			//
			//frmConfigureInstruments
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(409, 350);
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.LanlaRo1.SetLanguageCategory(this, "CONFIGURE_ANALYZERS");
			this.LanlaRo1.SetLanguagePhrase(this, "TITLE");
			this.LanlaRo1.SetLanguageProperty(this, "Text");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigureInstruments";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configure Analyzers";
			this.tabAnalyzers.ResumeLayout(false);
			this.tabAnalyzers.PerformLayout();
			this.TabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
		
	}
	
}
