/*
 * Edits a template's list of trends in a dialog without changing the template passed in. The
 * constructor builds a separate copy, ModifiedTemplate, and keeps the instrument so that a reset
 * can fetch the default template for its model. Add, Remove, Properties and Reset change
 * ModifiedTemplate and then rebuild the list view with LoadConfig, with each row's Tag holding its
 * trend. OK only sets Result to OK and closes; the caller then reads ModifiedTemplate.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;


namespace MelteVel
{
	
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmEditXGATemplate : Form
	{
		
		/// <summary>
		/// The working copy built by CopyTemplate; a reset replaces it with a whole new template.
		/// </summary>
		public XGATemplate ModifiedTemplate;
		public DialogResult Result;
		private XGA _instrument;
				
		
		#region  Windows Form Designer generated code 
		
		
		public frmEditXGATemplate(XGATemplate Template, XGA Instrument) : base()
		{
			
			//This call is required by the Windows Form Designer.
			 InitializeComponent();
			
			//Add any initialization after the InitializeComponent() call
			CopyTemplate(Template);
			_instrument = Instrument;
		}
		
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
		internal System.Windows.Forms.TabControl TabControl1;
		internal System.Windows.Forms.TabPage tabTemplates;
		internal System.Windows.Forms.Button btnProperties;
		internal System.Windows.Forms.Button btnRemove;
		internal System.Windows.Forms.Button btnAdd;
		internal System.Windows.Forms.ListView listTrends;
		internal System.Windows.Forms.ColumnHeader colName;
		internal System.Windows.Forms.ColumnHeader colDescription;
		internal System.Windows.Forms.LinkLabel lnkReset;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.Load += new System.EventHandler(this.frmEditBELLATIXTemplate_Load);
			this.tabTemplates = new System.Windows.Forms.TabPage();
			this.listTrends = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.btnProperties = new System.Windows.Forms.Button();
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.lnkReset = new System.Windows.Forms.LinkLabel();
			this.lnkReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReset_LinkClicked);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.tabTemplates.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.SuspendLayout();
			//
			//tabTemplates
			//
			this.tabTemplates.Controls.Add(this.listTrends);
			this.tabTemplates.Controls.Add(this.btnProperties);
			this.tabTemplates.Controls.Add(this.btnRemove);
			this.tabTemplates.Controls.Add(this.btnAdd);
			this.LanlaRo1.SetLanguageCategory(this.tabTemplates, "EDIT_TEMPLATE");
			this.LanlaRo1.SetLanguagePhrase(this.tabTemplates, "TRENDS");
			this.LanlaRo1.SetLanguageProperty(this.tabTemplates, "Text");
			this.tabTemplates.Location = new System.Drawing.Point(4, 22);
			this.tabTemplates.Name = "tabTemplates";
			this.tabTemplates.Padding = new System.Windows.Forms.Padding(3);
			this.tabTemplates.Size = new System.Drawing.Size(392, 239);
			this.tabTemplates.TabIndex = 0;
			this.tabTemplates.Text = "TRENDS";
			this.tabTemplates.UseVisualStyleBackColor = true;
			//
			//listTrends
			//
			this.listTrends.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName, this.colDescription });
			this.listTrends.FullRowSelect = true;
			this.listTrends.HideSelection = false;
			this.listTrends.Location = new System.Drawing.Point(9, 6);
			this.listTrends.MultiSelect = false;
			this.listTrends.Name = "listTrends";
			this.listTrends.Size = new System.Drawing.Size(377, 196);
			this.listTrends.TabIndex = 10;
			this.listTrends.UseCompatibleStateImageBehavior = false;
			this.listTrends.View = System.Windows.Forms.View.Details;
			//
			//colName
			//
			this.colName.Text = "Name";
			this.colName.Width = 97;
			//
			//colDescription
			//
			this.colDescription.Text = "Description";
			this.colDescription.Width = 269;
			//
			//btnProperties
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnProperties, "PROPERTIES");
			this.LanlaRo1.SetLanguageProperty(this.btnProperties, "Text");
			this.btnProperties.Location = new System.Drawing.Point(296, 208);
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Size = new System.Drawing.Size(90, 24);
			this.btnProperties.TabIndex = 6;
			this.btnProperties.Text = "PROPERTIES";
			this.btnProperties.UseVisualStyleBackColor = true;
			//
			//btnRemove
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnRemove, "REMOVE");
			this.LanlaRo1.SetLanguageProperty(this.btnRemove, "Text");
			this.btnRemove.Location = new System.Drawing.Point(211, 208);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(79, 24);
			this.btnRemove.TabIndex = 5;
			this.btnRemove.Text = "REMOVE";
			this.btnRemove.UseVisualStyleBackColor = true;
			//
			//btnAdd
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnAdd, "ADD");
			this.LanlaRo1.SetLanguageProperty(this.btnAdd, "Text");
			this.btnAdd.Location = new System.Drawing.Point(126, 208);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(79, 24);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "ADD";
			this.btnAdd.UseVisualStyleBackColor = true;
			//
			//lnkReset
			//
			this.LanlaRo1.SetLanguageCategory(this.lnkReset, "EDIT_TEMPLATE");
			this.LanlaRo1.SetLanguagePhrase(this.lnkReset, "RESET_TEMPLATE");
			this.lnkReset.Location = new System.Drawing.Point(13, 280);
			this.lnkReset.Name = "lnkReset";
			this.lnkReset.Size = new System.Drawing.Size(209, 23);
			this.lnkReset.TabIndex = 10;
			this.lnkReset.TabStop = true;
			this.lnkReset.Text = "RESET_TEMPLATE";
			//
			//btnOK
			//
			this.LanlaRo1.SetLanguagePhrase(this.btnOK, "SAVE");
			this.LanlaRo1.SetLanguageProperty(this.btnOK, "Text");
			this.btnOK.Location = new System.Drawing.Point(228, 279);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "SAVE";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			//btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.LanlaRo1.SetLanguagePhrase(this.btnCancel, "CANCEL");
			this.LanlaRo1.SetLanguageProperty(this.btnCancel, "Text");
			this.btnCancel.Location = new System.Drawing.Point(322, 279);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//TabControl1
			//
			this.TabControl1.Controls.Add(this.tabTemplates);
			this.TabControl1.Location = new System.Drawing.Point(12, 12);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(400, 265);
			this.TabControl1.TabIndex = 9;
			//
			//frmEditXGATemplate
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(417, 309);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lnkReset);
			this.Controls.Add(this.TabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.LanlaRo1.SetLanguageCategory(this, "EDIT_TEMPLATE");
			this.LanlaRo1.SetLanguagePhrase(this, "EDIT_TEMPLATE");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditBELLATIXTemplate";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EDIT TEMPLATE";
			this.tabTemplates.ResumeLayout(false);
			this.TabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
		
		/// <summary>
		/// Serializes the template to an in-memory XML string and reads it back, which gives new
		/// objects, so edits here do not reach the caller's template. Only what XmlSerializer
		/// writes is carried into the copy.
		/// </summary>
		private void CopyTemplate(XGATemplate Template)
		{			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.IO.StringWriter sw = new System.IO.StringWriter(sb);
			System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(XGATemplate));
			xs.Serialize(sw, Template);
			System.IO.StringReader sr = new System.IO.StringReader(sb.ToString());
			this.ModifiedTemplate = (XGATemplate)xs.Deserialize(sr);
		}
		
		public void frmEditBELLATIXTemplate_Load(System.Object sender, System.EventArgs e)
		{
			this.LanlaRo1.PerformTranslations();
			ExtraGlobalization();
			LoadConfig();
		}
		
		private void ExtraGlobalization()
		{
			this.colName.Text = DraroNix.Language.Phrase("", "NAME");
			this.colDescription.Text = DraroNix.Language.Phrase("", "DESCRIPTION");
		}
		
		private void LoadConfig()
		{
			this.listTrends.Items.Clear();
			foreach (XGATrend trend in this.ModifiedTemplate.Trends) {
				System.Windows.Forms.ListViewItem LVI = new System.Windows.Forms.ListViewItem();
				LVI.Text = trend.Name;
				LVI.SubItems.Add(trend.Description);
				LVI.Tag = trend;
				this.listTrends.Items.Add(LVI);
			}
		}

		
		public void lnkReset_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Only Yes resets; No and Cancel both keep the current edits.
			if (MessageBox.Show(DraroNix.Language.Phrase("EDIT_TEMPLATE", "CONFIRM_RESET_DEFAULT"), DraroNix.Language.Phrase("", "ARE_YOU_SURE"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes) {
				this.ModifiedTemplate = TemplateModule.GetDefaultTemplate(_instrument.Model);
				this.LoadConfig();
			}
		}

		
		public void btnAdd_Click(System.Object sender, System.EventArgs e)
		{
			XGATrend trend = XGATrend.GetBlankTrend();
			this.ModifiedTemplate.Trends.Add(trend);
			this.LoadConfig();
			// The blank trend was appended to Trends, and LoadConfig adds rows in Trends order, so
			// it is the last row after the rebuild.
			this.listTrends.Items[this.listTrends.Items.Count - 1].Selected = true;
		}

		
		public void btnRemove_Click(System.Object sender, System.EventArgs e)
		{
			if (this.listTrends.SelectedItems.Count != 1) {
				return;
			}
			System.Windows.Forms.ListViewItem LVI = this.listTrends.SelectedItems[0];
			XGATrend trend = (XGATrend)LVI.Tag;
			this.ModifiedTemplate.Trends.Remove(trend);
			this.LoadConfig();
		}

		
		public void btnProperties_Click(System.Object sender, System.EventArgs e)
		{
			if (this.listTrends.SelectedItems.Count != 1) {
				return;
			}
			System.Windows.Forms.ListViewItem LVI = this.listTrends.SelectedItems[0];
			XGATrend trend = (XGATrend)LVI.Tag;
			// The trend object itself is passed to the dialog. The list is rebuilt whatever the
			// dialog's outcome, so the rows show the trend's name and description as they stand
			// afterwards.
			using (frmEditXGATrend frm = new frmEditXGATrend(trend)) {
				frm.ShowDialog();
			}
			this.LoadConfig();
		}

		
		public void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			this.Result = DialogResult.OK;
			this.Close();
		}

		
		public void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Result keeps its default of None, which lets the caller tell a cancel from a save.
			this.Close();
		}
	}
	
}
