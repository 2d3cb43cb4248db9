/*
 * Lets the user edit five lists of short text entries kept in a fixed-layout options.txt file in
 * the instrument's folder, then writes the file back and uploads it to the instrument. On Load,
 * LoadSetup reads the file and checks that it is exactly 2560 characters long. loadContents then
 * slices it into five blocks starting at 0, 512, 1024, 1536 and 2048, each holding up to 16
 * null-padded 25-character slots. The five tabs share AddItem, RemoveItems and
 * setRemoveButtonStatus. btnSave_Click rebuilds the same layout from the lists' current order
 * before uploading it through XgaDownloader.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using MelteVel.Download;
using DraroNix;
using Microsoft.VisualBasic;


namespace MelteVel
{
	
	public class frmBELLATIXSetup : System.Windows.Forms.Form
	{

		/// <summary>
		/// Expected length of options.txt in characters. The read check and the buffer built on
		/// save both use it, and it covers the last block start, 2048, plus its 16 × 25 = 400 slot
		/// characters.
		/// </summary>
		private int CorrectFileSize = 2560;


        /// <summary>
        /// File name under _instrument.Folder, used both for reading and as the local copy written
        /// before upload; the remote name in btnSave_Click is spelled out separately.
        /// </summary>
        private string filename = "options.txt";

        /// <summary>
        /// Instrument given by the caller. Its Folder locates the local file, and it is passed to
        /// XgaDownloader for the upload.
        /// </summary>
        private XGA _instrument;

        /// <summary>
        /// InitializeComponent wires the Load handler, which reads _instrument.Folder, so the
        /// instrument must be non-null by the time the form is shown.
        /// </summary>
        public frmBELLATIXSetup(XGA Instrument)
        {
            InitializeComponent();
            _instrument = Instrument;
        }


		#region " Windows Form Designer generated code "

		/// <summary>
		/// Disposes the component container when it exists, then lets the base form release its
		/// controls.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds five tabs with the same layout: a text box capped at 24 characters, an Add
		/// button, a ListViewEx with one headerless column and row reordering, and a Remove button
		/// that starts disabled until setRemoveButtonStatus sees a selection. Control texts are
		/// phrase keys that LanlaRo1 replaces when PerformTranslations runs in the Load handler.
		/// Operators is added to TabControl1 first, so it is the tab shown at start.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBELLATIXSetup));
            this.LanlaRo1 = new DraroNix.LanlaRo();
            this.Load += new System.EventHandler(this.frmBELLATIXSetup_Load);
            this.tabSiteNames = new System.Windows.Forms.TabPage();
            this.btnRemoveSiteName = new System.Windows.Forms.Button();
            this.btnRemoveSiteName.Click += new System.EventHandler(this.btnRemoveSiteName_Click);
            this.btnAddSiteName = new System.Windows.Forms.Button();
            this.btnAddSiteName.Click += new System.EventHandler(this.btnAddSiteName_Click);
            this.txtAddSiteName = new System.Windows.Forms.TextBox();
            this.lstSiteNames = new MelteVel.ListViewEx();
            this.lstSiteNames.SelectedIndexChanged += new System.EventHandler(this.lstSiteNames_SelectedIndexChanged);
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tabEquipmentNames = new System.Windows.Forms.TabPage();
            this.btnRemoveEquipmentName = new System.Windows.Forms.Button();
            this.btnRemoveEquipmentName.Click += new System.EventHandler(this.btnRemoveEquipmentName_Click);
            this.btnAddEquipmentName = new System.Windows.Forms.Button();
            this.btnAddEquipmentName.Click += new System.EventHandler(this.btnAddEquipmentName_Click);
            this.txtAddEquipmentName = new System.Windows.Forms.TextBox();
            this.lstEquipmentNames = new MelteVel.ListViewEx();
            this.lstEquipmentNames.SelectedIndexChanged += new System.EventHandler(this.lstEquipmentNames_SelectedIndexChanged);
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.tabEquipmentTypes = new System.Windows.Forms.TabPage();
            this.btnRemoveEquipmentType = new System.Windows.Forms.Button();
            this.btnRemoveEquipmentType.Click += new System.EventHandler(this.btnRemoveEquipmentType_Click);
            this.btnAddEquipmentType = new System.Windows.Forms.Button();
            this.btnAddEquipmentType.Click += new System.EventHandler(this.btnAddEquipmentType_Click);
            this.txtAddEquipmentType = new System.Windows.Forms.TextBox();
            this.lstEquipmentTypes = new MelteVel.ListViewEx();
            this.lstEquipmentTypes.SelectedIndexChanged += new System.EventHandler(this.lstEquipmentTypes_SelectedIndexChanged);
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabOperators = new System.Windows.Forms.TabPage();
            this.btnRemoveOperators = new System.Windows.Forms.Button();
            this.btnRemoveOperators.Click += new System.EventHandler(this.btnRemoveOperators_Click);
            this.btnAddOperator = new System.Windows.Forms.Button();
            this.btnAddOperator.Click += new System.EventHandler(this.btnAddOperator_Click);
            this.txtAddOperator = new System.Windows.Forms.TextBox();
            this.lstOperators = new MelteVel.ListViewEx();
            this.lstOperators.SelectedIndexChanged += new System.EventHandler(this.lstOperators_SelectedIndexChanged);
            this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabNotes = new System.Windows.Forms.TabPage();
            this.btnRemoveNote = new System.Windows.Forms.Button();
            this.btnRemoveNote.Click += new System.EventHandler(this.btnRemoveNote_Click);
            this.btnAddNote = new System.Windows.Forms.Button();
            this.btnAddNote.Click += new System.EventHandler(this.btnAddNote_Click);
            this.txtAddNote = new System.Windows.Forms.TextBox();
            this.lstNotes = new MelteVel.ListViewEx();
            this.lstNotes.SelectedIndexChanged += new System.EventHandler(this.lstNotes_SelectedIndexChanged);
            this.ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.tabSiteNames.SuspendLayout();
            this.tabEquipmentNames.SuspendLayout();
            this.tabEquipmentTypes.SuspendLayout();
            this.tabOperators.SuspendLayout();
            this.tabNotes.SuspendLayout();
            this.TabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSiteNames
            // 
            this.tabSiteNames.Controls.Add(this.btnRemoveSiteName);
            this.tabSiteNames.Controls.Add(this.btnAddSiteName);
            this.tabSiteNames.Controls.Add(this.txtAddSiteName);
            this.tabSiteNames.Controls.Add(this.lstSiteNames);
            this.LanlaRo1.SetLanguageCategory(this.tabSiteNames, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this.tabSiteNames, "SITE_NAMES");
            this.tabSiteNames.Location = new System.Drawing.Point(4, 22);
            this.tabSiteNames.Name = "tabSiteNames";
            this.tabSiteNames.Padding = new System.Windows.Forms.Padding(3);
            this.tabSiteNames.Size = new System.Drawing.Size(555, 331);
            this.tabSiteNames.TabIndex = 0;
            this.tabSiteNames.Text = "SITE_NAMES";
            this.tabSiteNames.UseVisualStyleBackColor = true;
            // 
            // btnRemoveSiteName
            // 
            this.btnRemoveSiteName.Enabled = false;
            this.LanlaRo1.SetLanguagePhrase(this.btnRemoveSiteName, "REMOVE");
            this.btnRemoveSiteName.Location = new System.Drawing.Point(137, 297);
            this.btnRemoveSiteName.Name = "btnRemoveSiteName";
            this.btnRemoveSiteName.Size = new System.Drawing.Size(280, 21);
            this.btnRemoveSiteName.TabIndex = 4;
            this.btnRemoveSiteName.Text = "REMOVE";
            this.btnRemoveSiteName.UseVisualStyleBackColor = true;
            // 
            // btnAddSiteName
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnAddSiteName, "ADD");
            this.btnAddSiteName.Location = new System.Drawing.Point(340, 18);
            this.btnAddSiteName.Name = "btnAddSiteName";
            this.btnAddSiteName.Size = new System.Drawing.Size(77, 21);
            this.btnAddSiteName.TabIndex = 3;
            this.btnAddSiteName.Text = "ADD";
            this.btnAddSiteName.UseVisualStyleBackColor = true;
            // 
            // txtAddSiteName
            // 
            this.txtAddSiteName.Location = new System.Drawing.Point(137, 18);
            this.txtAddSiteName.MaxLength = 24;
            this.txtAddSiteName.Name = "txtAddSiteName";
            this.txtAddSiteName.Size = new System.Drawing.Size(197, 20);
            this.txtAddSiteName.TabIndex = 2;
            // 
            // lstSiteNames
            // 
            this.lstSiteNames.AllowColumnReorder = true;
            this.lstSiteNames.AllowDrop = true;
            this.lstSiteNames.AllowRowReorder = true;
            this.lstSiteNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.ColumnHeader1});
            this.lstSiteNames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstSiteNames.Location = new System.Drawing.Point(137, 44);
            this.lstSiteNames.Name = "lstSiteNames";
            this.lstSiteNames.Size = new System.Drawing.Size(280, 247);
            this.lstSiteNames.TabIndex = 1;
            this.lstSiteNames.UseCompatibleStateImageBehavior = false;
            this.lstSiteNames.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Width = 200;
            // 
            // tabEquipmentNames
            // 
            this.tabEquipmentNames.Controls.Add(this.btnRemoveEquipmentName);
            this.tabEquipmentNames.Controls.Add(this.btnAddEquipmentName);
            this.tabEquipmentNames.Controls.Add(this.txtAddEquipmentName);
            this.tabEquipmentNames.Controls.Add(this.lstEquipmentNames);
            this.LanlaRo1.SetLanguageCategory(this.tabEquipmentNames, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this.tabEquipmentNames, "EQUIPMENT_NAMES");
            this.tabEquipmentNames.Location = new System.Drawing.Point(4, 22);
            this.tabEquipmentNames.Name = "tabEquipmentNames";
            this.tabEquipmentNames.Padding = new System.Windows.Forms.Padding(3);
            this.tabEquipmentNames.Size = new System.Drawing.Size(555, 331);
            this.tabEquipmentNames.TabIndex = 1;
            this.tabEquipmentNames.Text = "EQUIPMENT_NAMES";
            this.tabEquipmentNames.UseVisualStyleBackColor = true;
            // 
            // btnRemoveEquipmentName
            // 
            this.btnRemoveEquipmentName.Enabled = false;
            this.LanlaRo1.SetLanguagePhrase(this.btnRemoveEquipmentName, "REMOVE");
            this.btnRemoveEquipmentName.Location = new System.Drawing.Point(137, 297);
            this.btnRemoveEquipmentName.Name = "btnRemoveEquipmentName";
            this.btnRemoveEquipmentName.Size = new System.Drawing.Size(280, 21);
            this.btnRemoveEquipmentName.TabIndex = 16;
            this.btnRemoveEquipmentName.Text = "REMOVE";
            this.btnRemoveEquipmentName.UseVisualStyleBackColor = true;
            // 
            // btnAddEquipmentName
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnAddEquipmentName, "ADD");
            this.btnAddEquipmentName.Location = new System.Drawing.Point(340, 18);
            this.btnAddEquipmentName.Name = "btnAddEquipmentName";
            this.btnAddEquipmentName.Size = new System.Drawing.Size(77, 21);
            this.btnAddEquipmentName.TabIndex = 15;
            this.btnAddEquipmentName.Text = "ADD";
            this.btnAddEquipmentName.UseVisualStyleBackColor = true;
            // 
            // txtAddEquipmentName
            // 
            this.txtAddEquipmentName.Location = new System.Drawing.Point(137, 18);
            this.txtAddEquipmentName.MaxLength = 24;
            this.txtAddEquipmentName.Name = "txtAddEquipmentName";
            this.txtAddEquipmentName.Size = new System.Drawing.Size(197, 20);
            this.txtAddEquipmentName.TabIndex = 14;
            // 
            // lstEquipmentNames
            // 
            this.lstEquipmentNames.AllowColumnReorder = true;
            this.lstEquipmentNames.AllowDrop = true;
            this.lstEquipmentNames.AllowRowReorder = true;
            this.lstEquipmentNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.ColumnHeader3});
            this.lstEquipmentNames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstEquipmentNames.Location = new System.Drawing.Point(137, 44);
            this.lstEquipmentNames.Name = "lstEquipmentNames";
            this.lstEquipmentNames.Size = new System.Drawing.Size(280, 247);
            this.lstEquipmentNames.TabIndex = 13;
            this.lstEquipmentNames.UseCompatibleStateImageBehavior = false;
            this.lstEquipmentNames.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader3
            // 
            this.ColumnHeader3.Width = 200;
            // 
            // btnSave
            // 
            this.LanlaRo1.SetLanguageCategory(this.btnSave, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this.btnSave, "SAVE_AND_UPLOAD");
            this.btnSave.Location = new System.Drawing.Point(211, 375);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(253, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "SAVE_AND_UPLOAD";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnClose, "CANCEL");
            this.btnClose.Location = new System.Drawing.Point(470, 375);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(101, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "CANCEL";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // tabEquipmentTypes
            // 
            this.tabEquipmentTypes.Controls.Add(this.btnRemoveEquipmentType);
            this.tabEquipmentTypes.Controls.Add(this.btnAddEquipmentType);
            this.tabEquipmentTypes.Controls.Add(this.txtAddEquipmentType);
            this.tabEquipmentTypes.Controls.Add(this.lstEquipmentTypes);
            this.LanlaRo1.SetLanguageCategory(this.tabEquipmentTypes, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this.tabEquipmentTypes, "EQUIPMENT_TYPES");
            this.tabEquipmentTypes.Location = new System.Drawing.Point(4, 22);
            this.tabEquipmentTypes.Name = "tabEquipmentTypes";
            this.tabEquipmentTypes.Padding = new System.Windows.Forms.Padding(3);
            this.tabEquipmentTypes.Size = new System.Drawing.Size(555, 331);
            this.tabEquipmentTypes.TabIndex = 2;
            this.tabEquipmentTypes.Text = "EQUIPMENT_TYPES";
            this.tabEquipmentTypes.UseVisualStyleBackColor = true;
            // 
            // btnRemoveEquipmentType
            // 
            this.btnRemoveEquipmentType.Enabled = false;
            this.LanlaRo1.SetLanguagePhrase(this.btnRemoveEquipmentType, "REMOVE");
            this.btnRemoveEquipmentType.Location = new System.Drawing.Point(137, 297);
            this.btnRemoveEquipmentType.Name = "btnRemoveEquipmentType";
            this.btnRemoveEquipmentType.Size = new System.Drawing.Size(280, 21);
            this.btnRemoveEquipmentType.TabIndex = 12;
            this.btnRemoveEquipmentType.Text = "REMOVE";
            this.btnRemoveEquipmentType.UseVisualStyleBackColor = true;
            // 
            // btnAddEquipmentType
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnAddEquipmentType, "ADD");
            this.btnAddEquipmentType.Location = new System.Drawing.Point(340, 18);
            this.btnAddEquipmentType.Name = "btnAddEquipmentType";
            this.btnAddEquipmentType.Size = new System.Drawing.Size(77, 21);
            this.btnAddEquipmentType.TabIndex = 11;
            this.btnAddEquipmentType.Text = "ADD";
            this.btnAddEquipmentType.UseVisualStyleBackColor = true;
            // 
            // txtAddEquipmentType
            // 
            this.txtAddEquipmentType.Location = new System.Drawing.Point(137, 18);
            this.txtAddEquipmentType.MaxLength = 24;
            this.txtAddEquipmentType.Name = "txtAddEquipmentType";
            this.txtAddEquipmentType.Size = new System.Drawing.Size(197, 20);
            this.txtAddEquipmentType.TabIndex = 10;
            // 
            // lstEquipmentTypes
            // 
            this.lstEquipmentTypes.AllowColumnReorder = true;
            this.lstEquipmentTypes.AllowDrop = true;
            this.lstEquipmentTypes.AllowRowReorder = true;
            this.lstEquipmentTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.ColumnHeader2});
            this.lstEquipmentTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstEquipmentTypes.Location = new System.Drawing.Point(137, 44);
            this.lstEquipmentTypes.Name = "lstEquipmentTypes";
            this.lstEquipmentTypes.Size = new System.Drawing.Size(280, 247);
            this.lstEquipmentTypes.TabIndex = 9;
            this.lstEquipmentTypes.UseCompatibleStateImageBehavior = false;
            this.lstEquipmentTypes.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Width = 200;
            // 
            // tabOperators
            // 
            this.tabOperators.Controls.Add(this.btnRemoveOperators);
            this.tabOperators.Controls.Add(this.btnAddOperator);
            this.tabOperators.Controls.Add(this.txtAddOperator);
            this.tabOperators.Controls.Add(this.lstOperators);
            this.LanlaRo1.SetLanguageCategory(this.tabOperators, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this.tabOperators, "OPERATORS");
            this.tabOperators.Location = new System.Drawing.Point(4, 22);
            this.tabOperators.Name = "tabOperators";
            this.tabOperators.Padding = new System.Windows.Forms.Padding(3);
            this.tabOperators.Size = new System.Drawing.Size(555, 331);
            this.tabOperators.TabIndex = 3;
            this.tabOperators.Text = "OPERATORS";
            this.tabOperators.UseVisualStyleBackColor = true;
            // 
            // btnRemoveOperators
            // 
            this.btnRemoveOperators.Enabled = false;
            this.LanlaRo1.SetLanguagePhrase(this.btnRemoveOperators, "REMOVE");
            this.btnRemoveOperators.Location = new System.Drawing.Point(137, 297);
            this.btnRemoveOperators.Name = "btnRemoveOperators";
            this.btnRemoveOperators.Size = new System.Drawing.Size(280, 21);
            this.btnRemoveOperators.TabIndex = 20;
            this.btnRemoveOperators.Text = "REMOVE";
            this.btnRemoveOperators.UseVisualStyleBackColor = true;
            // 
            // btnAddOperator
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnAddOperator, "ADD");
            this.btnAddOperator.Location = new System.Drawing.Point(340, 18);
            this.btnAddOperator.Name = "btnAddOperator";
            this.btnAddOperator.Size = new System.Drawing.Size(77, 21);
            this.btnAddOperator.TabIndex = 19;
            this.btnAddOperator.Text = "ADD";
            this.btnAddOperator.UseVisualStyleBackColor = true;
            // 
            // txtAddOperator
            // 
            this.txtAddOperator.Location = new System.Drawing.Point(137, 18);
            this.txtAddOperator.MaxLength = 24;
            this.txtAddOperator.Name = "txtAddOperator";
            this.txtAddOperator.Size = new System.Drawing.Size(197, 20);
            this.txtAddOperator.TabIndex = 18;
            // 
            // lstOperators
            // 
            this.lstOperators.AllowColumnReorder = true;
            this.lstOperators.AllowDrop = true;
            this.lstOperators.AllowRowReorder = true;
            this.lstOperators.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.ColumnHeader4});
            this.lstOperators.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstOperators.Location = new System.Drawing.Point(137, 44);
            this.lstOperators.Name = "lstOperators";
            this.lstOperators.Size = new System.Drawing.Size(280, 247);
            this.lstOperators.TabIndex = 17;
            this.lstOperators.UseCompatibleStateImageBehavior = false;
            this.lstOperators.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader4
            // 
            this.ColumnHeader4.Width = 200;
            // 
            // tabNotes
            // 
            this.tabNotes.Controls.Add(this.btnRemoveNote);
            this.tabNotes.Controls.Add(this.btnAddNote);
            this.tabNotes.Controls.Add(this.txtAddNote);
            this.tabNotes.Controls.Add(this.lstNotes);
            this.LanlaRo1.SetLanguageCategory(this.tabNotes, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this.tabNotes, "NOTES");
            this.tabNotes.Location = new System.Drawing.Point(4, 22);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotes.Size = new System.Drawing.Size(555, 331);
            this.tabNotes.TabIndex = 4;
            this.tabNotes.Text = "NOTES";
            this.tabNotes.UseVisualStyleBackColor = true;
            // 
            // btnRemoveNote
            // 
            this.btnRemoveNote.Enabled = false;
            this.LanlaRo1.SetLanguagePhrase(this.btnRemoveNote, "REMOVE");
            this.btnRemoveNote.Location = new System.Drawing.Point(137, 297);
            this.btnRemoveNote.Name = "btnRemoveNote";
            this.btnRemoveNote.Size = new System.Drawing.Size(280, 21);
            this.btnRemoveNote.TabIndex = 24;
            this.btnRemoveNote.Text = "REMOVE";
            this.btnRemoveNote.UseVisualStyleBackColor = true;
            // 
            // btnAddNote
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnAddNote, "ADD");
            this.btnAddNote.Location = new System.Drawing.Point(340, 18);
            this.btnAddNote.Name = "btnAddNote";
            this.btnAddNote.Size = new System.Drawing.Size(77, 21);
            this.btnAddNote.TabIndex = 23;
            this.btnAddNote.Text = "ADD";
            this.btnAddNote.UseVisualStyleBackColor = true;
            // 
            // txtAddNote
            // 
            this.txtAddNote.Location = new System.Drawing.Point(137, 18);
            this.txtAddNote.MaxLength = 24;
            this.txtAddNote.Name = "txtAddNote";
            this.txtAddNote.Size = new System.Drawing.Size(197, 20);
            this.txtAddNote.TabIndex = 22;
            // 
            // lstNotes
            // 
            this.lstNotes.AllowColumnReorder = true;
            this.lstNotes.AllowDrop = true;
            this.lstNotes.AllowRowReorder = true;
            this.lstNotes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.ColumnHeader5});
            this.lstNotes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstNotes.Location = new System.Drawing.Point(137, 44);
            this.lstNotes.Name = "lstNotes";
            this.lstNotes.Size = new System.Drawing.Size(280, 247);
            this.lstNotes.TabIndex = 21;
            this.lstNotes.UseCompatibleStateImageBehavior = false;
            this.lstNotes.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader5
            // 
            this.ColumnHeader5.Width = 200;
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.tabOperators);
            this.TabControl1.Controls.Add(this.tabEquipmentNames);
            this.TabControl1.Controls.Add(this.tabEquipmentTypes);
            this.TabControl1.Controls.Add(this.tabSiteNames);
            this.TabControl1.Controls.Add(this.tabNotes);
            this.TabControl1.Location = new System.Drawing.Point(12, 12);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(563, 357);
            this.TabControl1.TabIndex = 0;
            // 
            // frmBELLATIXSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 410);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.TabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LanlaRo1.SetLanguageCategory(this, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this, "BELLATIX_SETUP");
            this.Name = "frmBELLATIXSetup";
            this.Text = "BELLATIX_SETUP";
            this.tabSiteNames.ResumeLayout(false);
            this.tabSiteNames.PerformLayout();
            this.tabEquipmentNames.ResumeLayout(false);
            this.tabEquipmentNames.PerformLayout();
            this.tabEquipmentTypes.ResumeLayout(false);
            this.tabEquipmentTypes.PerformLayout();
            this.tabOperators.ResumeLayout(false);
            this.tabOperators.PerformLayout();
            this.tabNotes.ResumeLayout(false);
            this.tabNotes.PerformLayout();
            this.TabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.Container components;
        internal DraroNix.LanlaRo LanlaRo1;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage tabSiteNames;
		internal System.Windows.Forms.TabPage tabEquipmentNames;
		internal System.Windows.Forms.Button btnSave;
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.TabPage tabEquipmentTypes;
		internal System.Windows.Forms.TabPage tabNotes;
		
		

        /// <summary>
        /// Translations run first, then LoadSetup, which may close the form straight away if the
        /// file is missing or the wrong size.
        /// </summary>
        public void frmBELLATIXSetup_Load(object sender, System.EventArgs e)
        {
            LanlaRo1.PerformTranslations();
            LoadSetup();
        }

        private void LoadSetup()
        {
            // A missing file is not treated as empty: the user is told, and the form closes.
            if ((File.Exists(System.IO.Path.Combine(_instrument.Folder, filename))))
            {
                string optionsFileContents;
                StreamReader reader = new StreamReader(System.IO.Path.Combine(_instrument.Folder, filename));
                optionsFileContents = reader.ReadToEnd();
                reader.Close();

                // The check counts decoded characters, not bytes. Any other length means the fixed
                // block offsets cannot be relied on, so the file is not parsed.
                if ((optionsFileContents.Length != CorrectFileSize))
                {
                    // Any answer other than No keeps the form open with all five lists empty, so a
                    // later save writes a fresh all-null layout plus whatever the user adds; No
                    // closes the form.
                    if (MessageBox.Show(Language.Phrase("BELLATIX_SETUP", "INCORRECT_FILE_SIZE"), Language.Phrase("MAIN", "TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
                    {
                        return;
                    }

                    this.Close();
                    return;
                }

                loadContents(optionsFileContents);
            }
            else
            {
                Interaction.MsgBox(Language.Phrase("BELLATIX_SETUP", "ERROR_SETUP_FILE_MISSING"), MsgBoxStyle.Exclamation, Language.Phrase("MAIN", "TITLE"));
                this.Close();
            }
        }

        /// <summary>
        /// Slot i of the block at offset o spans characters o + 25*i through o + 25*i + 24; for
        /// example, slot 3 of the equipment type block covers 587 to 611. The last slot ends at o +
        /// 399, so the final 112 characters of each block are never read. The file order (site
        /// names, equipment types, equipment names, operators, notes) differs from the tab order.
        /// </summary>
        private void loadContents(string optionsFileContents)
        {
            int offset = 0;
            int endpoint;

            for (int i = 0; i <= 15; i++)
            {
                endpoint = offset + (i * 25);
                string s = optionsFileContents.Substring(endpoint, 25);
                // Nulls and then whitespace are trimmed, so both kinds of padding go. Slots that
                // end up empty are skipped, so gaps in the file close up and the list holds only
                // the filled slots, in file order.
                s = s.Trim('\0').Trim();
                if ((s.Length > 0))
                {
                    lstSiteNames.Items.Add(s);
                }
            }

            // Same slot reading as above, repeated for each of the remaining four blocks, each
            // starting 512 characters after the previous one.
            offset = 512;
            for (int i = 0; i <= 15; i++)
            {
                endpoint = offset + (i * 25);
                string str = optionsFileContents.Substring(endpoint, 25);
                str = str.Trim('\0').Trim();
                if ((str.Length > 0))
                {
                    lstEquipmentTypes.Items.Add(str);
                }
            }

            offset = 1024;
            for (int i = 0; i <= 15; i++)
            {
                endpoint = offset + (i * 25);
                string name = optionsFileContents.Substring(endpoint, 25);
                name = name.Trim('\0').Trim();
                if ((name.Length > 0))
                {
                    lstEquipmentNames.Items.Add(name);
                }
            }

            offset = 1536;
            for (int i = 0; i <= 15; i++)
            {
                endpoint = offset + (i * 25);
                string opName = optionsFileContents.Substring(endpoint, 25);
                opName = opName.Trim('\0').Trim();
                if ((opName.Length > 0))
                {
                    lstOperators.Items.Add(opName);
                }
            }

            offset = 2048;
            for (int i = 0; i <= 15; i++)
            {
                endpoint = offset + (i * 25);
                string note = optionsFileContents.Substring(endpoint, 25);
                note = note.Trim('\0').Trim();
                if ((note.Length > 0))
                {
                    lstNotes.Items.Add(note);
                }
            }
        }

        
        #region SO2
        
        
        private System.Windows.Forms.TabPage tabOperators;
        internal System.Windows.Forms.Button btnRemoveEquipmentName;
        internal System.Windows.Forms.Button btnAddEquipmentName;
        internal System.Windows.Forms.TextBox txtAddEquipmentName;
        internal ListViewEx lstEquipmentNames;
        internal System.Windows.Forms.ColumnHeader ColumnHeader3;
        internal System.Windows.Forms.Button btnRemoveEquipmentType;
        internal System.Windows.Forms.Button btnAddEquipmentType;
        internal System.Windows.Forms.TextBox txtAddEquipmentType;
        internal ListViewEx lstEquipmentTypes;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        internal System.Windows.Forms.Button btnRemoveOperators;
        internal System.Windows.Forms.Button btnAddOperator;
        internal System.Windows.Forms.TextBox txtAddOperator;
        internal ListViewEx lstOperators;
        internal System.Windows.Forms.ColumnHeader ColumnHeader4;
        internal System.Windows.Forms.Button btnRemoveNote;
        internal System.Windows.Forms.Button btnAddNote;
        internal System.Windows.Forms.TextBox txtAddNote;
        internal ListViewEx lstNotes;
        internal System.Windows.Forms.ColumnHeader ColumnHeader5;
        internal System.Windows.Forms.Button btnRemoveSiteName;
        internal System.Windows.Forms.Button btnAddSiteName;
        internal System.Windows.Forms.TextBox txtAddSiteName;
        internal ListViewEx lstSiteNames;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;

        public void btnAddSiteName_Click(Object sender, EventArgs e)
        {
            AddItem(lstSiteNames, txtAddSiteName);
        }

        public void lstSiteNames_SelectedIndexChanged(Object sender, EventArgs e)
        {
            setRemoveButtonStatus(lstSiteNames, btnRemoveSiteName);
        }

        public void btnRemoveSiteName_Click(Object sender, EventArgs e)
        {
            RemoveItems(lstSiteNames);
        }

        public void btnAddEquipmentType_Click(Object sender, EventArgs e)
        {
            AddItem(lstEquipmentTypes, txtAddEquipmentType);
        }

        public void lstEquipmentTypes_SelectedIndexChanged(Object sender, EventArgs e)
        {
            setRemoveButtonStatus(lstEquipmentTypes, btnRemoveEquipmentType);
        }

        public void btnRemoveEquipmentType_Click(Object sender, EventArgs e)
        {
            RemoveItems(lstEquipmentTypes);
        }

        public void btnAddEquipmentName_Click(Object sender, EventArgs e)
        {
            AddItem(lstEquipmentNames, txtAddEquipmentName);
        }

        public void lstEquipmentNames_SelectedIndexChanged(Object sender, EventArgs e)
        {
            setRemoveButtonStatus(lstEquipmentNames, btnRemoveEquipmentName);
        }

        public void btnRemoveEquipmentName_Click(Object sender, EventArgs e)
        {
            RemoveItems(lstEquipmentNames);
        }

        public void btnAddOperator_Click(Object sender, EventArgs e)
        {
            AddItem(lstOperators, txtAddOperator);
        }

        public void lstOperators_SelectedIndexChanged(Object sender, EventArgs e)
        {
            setRemoveButtonStatus(lstOperators, btnRemoveOperators);
        }

        public void btnRemoveOperators_Click(Object sender, EventArgs e)
        {
            RemoveItems(lstOperators);
        }

        public void btnAddNote_Click(Object sender, EventArgs e)
        {
            AddItem(lstNotes, txtAddNote);
        }

        public void lstNotes_SelectedIndexChanged(Object sender, EventArgs e)
        {
            setRemoveButtonStatus(lstNotes, btnRemoveNote);
        }

        public void btnRemoveNote_Click(Object sender, EventArgs e)
        {
            RemoveItems(lstNotes);
        }

        /// <summary>
        /// Entries only enter a list through here. A blank text box adds nothing, but text made
        /// only of spaces is added, and on save it is trimmed to an empty slot. Duplicates are
        /// accepted. The cap of 16 matches the slots loadContents reads, and 16 × 25 = 400 keeps
        /// every entry inside its 512-character block.
        /// </summary>
        private void AddItem(ListView list, TextBox tbox)
        {
            if (tbox.Text == "")
                return;

            if (list.Items.Count == 16)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(Language.Phrase("BELLATIX_SETUP", "ERROR_MAX_16"), MsgBoxStyle.Critical, Language.Phrase("MAIN", "TITLE"));
                return;

            }

            list.Items.Add(tbox.Text);
            tbox.Text = "";
        }

        /// <summary>
        /// Remove is enabled only while at least one row is selected; every list's
        /// SelectedIndexChanged handler calls this.
        /// </summary>
        private void setRemoveButtonStatus(ListView list, Button btn)
        {
            btn.Enabled = list.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Always removes the first selected index and then re-reads the selection, because
        /// removing a row shifts later indices and drops it from SelectedIndices. The loop ends
        /// when nothing is selected.
        /// </summary>
        private void RemoveItems(ListView list)
        {
            while ((list.SelectedIndices.Count > 0))
            {
                list.Items.RemoveAt(list.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Starts from 2560 null characters and overwrites one 25-character slot per list entry in
        /// list order. Unused slots stay null, and a reordered list is saved in its new order.
        /// </summary>
        public void btnSave_Click(Object sender, EventArgs e)
        {
            string sPath = System.IO.Path.Combine(_instrument.Folder, filename);

            //' fill the entire 2.5kb file with nulls
            string newContents = new string('\0', CorrectFileSize);

            //' if there is no data, just insert a null.
            int offset = 0;

            foreach (ListViewItem lvi in lstSiteNames.Items)
            {
                // After trimming, an entry is at most 25 characters, since typed ones are capped
                // at 24 and loaded ones come from 25-character slices. So the padded slot is
                // exactly 25 characters, and the splice keeps the total at 2560. Example: "Pump"
                // becomes "Pump" plus 21 nulls, and the second entry of the block at 512 replaces
                // characters 537 to 561.
                string s = lvi.Text.Trim().PadRight(25, '\0');
                // Rebuilds the string from the text before the slot, the new slot, and everything
                // after it.
                newContents = newContents.Substring(0, offset) + s + newContents.Substring(offset + 25, newContents.Length - (offset + 25));
                offset = offset + 25;
            }

            offset = 512;
            foreach (ListViewItem lvi in lstEquipmentTypes.Items)
            {
                string s = lvi.Text.Trim().PadRight(25, '\0');
                newContents = newContents.Substring(0, offset) + s + newContents.Substring(offset + 25, newContents.Length - (offset + 25));
                offset = offset + 25;
            }


            offset = 1024;
            foreach (ListViewItem lvi in lstEquipmentNames.Items)
            {
                string s = lvi.Text.Trim().PadRight(25, '\0');
                newContents = newContents.Substring(0, offset) + s + newContents.Substring(offset + 25, newContents.Length - (offset + 25));
                offset = offset + 25;
            }

            offset = 1536;
            foreach (ListViewItem lvi in lstOperators.Items)
            {
                string s = lvi.Text.Trim().PadRight(25, '\0');
                newContents = newContents.Substring(0, offset) + s + newContents.Substring(offset + 25, newContents.Length - (offset + 25));
                offset = offset + 25;
            }

            offset = 2048;
            foreach (ListViewItem lvi in lstNotes.Items)
            {
                string s = lvi.Text.Trim().PadRight(25, '\0');
                newContents = newContents.Substring(0, offset) + s + newContents.Substring(offset + 25, newContents.Length - (offset + 25));
                offset = offset + 25;
            }

            // If the local write fails, nothing is uploaded and the form stays open with the edits
            // intact.
            try
            {
                StreamWriter writer = new StreamWriter(sPath, false);
                writer.Write(newContents);
                writer.Close();
            }
            catch (Exception)
            {
                Interaction.MsgBox(Language.Phrase("BELLATIX_SETUP", "ERROR_WRITING_FILE"), MsgBoxStyle.Critical, Language.Phrase("MAIN", "TITLE"));
                return;
            }

            // The form is disabled during the upload so that no further edits or clicks reach it.
            Enabled = false;
            XgaDownloader dl = new XgaDownloader(_instrument);
            // Uploads the local file under dl.ADriveDirectory with the same name. On success the
            // form closes; on failure it stays open so the user can try again.
            if (dl.UploadFile(dl.ADriveDirectory + "options.txt", sPath))
            {
                Interaction.MsgBox(Language.Phrase("BELLATIX_SETUP", "UPLOAD_SUCCESS"), MsgBoxStyle.Information, Language.Phrase("MAIN", "TITLE"));
                Enabled = true;
                this.Close();
            }
            else
            {
                Interaction.MsgBox(Language.Phrase("BELLATIX_SETUP", "UPLOAD_FAILED"), MsgBoxStyle.Critical, Language.Phrase("MAIN", "TITLE"));
            }
            // Runs on both outcomes, re-enabling the form after a failed upload.
            Enabled = true;

        }

        /// <summary>
        /// Closes without writing anything, so edits made since loading are discarded.
        /// </summary>
        public void btnClose_Click(Object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
	
}
