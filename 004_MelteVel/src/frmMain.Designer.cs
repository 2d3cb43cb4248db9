using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MelteVel
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmMain : System.Windows.Forms.Form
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
		internal DraroNix.LanlaRo LanlaRo1;
		internal System.Windows.Forms.SplitContainer SplitContainer1;
		internal System.Windows.Forms.SplitContainer SplitContainer2;
		internal System.Windows.Forms.Label lblShowSessions;
		internal System.Windows.Forms.Label lblHideSessions;
		internal System.Windows.Forms.DataGridView gridSurveys;
		internal System.Windows.Forms.ToolStrip ToolStrip1;
		internal System.Windows.Forms.ToolStripComboBox cmbInstruments;
		internal System.Windows.Forms.ToolStripButton btnDownload;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
		internal System.Windows.Forms.ToolStripButton btnGrid;
		internal BririRia.BrasaTecZed SSiZed1;
		internal System.Windows.Forms.ComboBox cmbRange;
		internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
		internal System.Windows.Forms.Button btnRealTime;
		internal System.Windows.Forms.Button btnForward;
		internal System.Windows.Forms.Button btnBack;
		internal System.Windows.Forms.Label lblCursorDate;
		internal System.Windows.Forms.ToolStripButton btnInstrument;
		internal System.Windows.Forms.ToolStripButton menuFile;
		internal System.Windows.Forms.ContextMenuStrip contextFileMenu;
		internal System.Windows.Forms.ToolStripMenuItem CheckForSoftwareUpdatesToolStripMenuItem;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2;
		internal System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
		internal System.Windows.Forms.ContextMenuStrip contextInstrumentMenu;
		internal System.Windows.Forms.ToolStripMenuItem EditTemplateToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem BELLATIXSetupMenu;
		internal System.Windows.Forms.ToolStripButton btnPrint;
		internal System.Windows.Forms.ContextMenuStrip contextPrintMenu;
		internal System.Windows.Forms.ToolStripMenuItem PrintChartToolStripMenuItem1;
		internal System.Windows.Forms.ToolStripMenuItem PrintPreviewChartToolStripMenuItem1;
		internal System.Windows.Forms.ToolStripButton btnOptions;
		internal System.Windows.Forms.ContextMenuStrip contextOptionsMenu;
		internal System.Windows.Forms.ToolStripMenuItem InstrumentSetupToolStripMenuItem;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colStart;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colEnd;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colSite;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colEquipmentType;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colEquipmentName;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colTestNumber;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colOperator;
		internal System.Windows.Forms.ToolStripMenuItem DataBackupToolStripMenuItem;
		internal System.Windows.Forms.CheckBox chkShowNotes;
		internal System.Windows.Forms.ToolStripButton btnRealTme;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
		internal System.Windows.Forms.CheckBox chkCursor;
		internal System.Windows.Forms.CheckBox chkPan;
		internal System.Windows.Forms.CheckBox chkZoom;
		internal System.Windows.Forms.Button btnRestore;
		internal System.Windows.Forms.ImageList chartButtonsImageList;
		internal System.Windows.Forms.ToolTip ToolTip1;
		internal System.Windows.Forms.ToolStripMenuItem SaveGraphImageAsToolStripMenuItem;
		internal System.Windows.Forms.DateTimePicker DateTimePicker1;
		internal System.Windows.Forms.DataGridView gridVisibleTrends;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colTrend;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		internal System.Windows.Forms.ToolStripMenuItem LANGUAGEToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
		private System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.chkShowNotes = new System.Windows.Forms.CheckBox();
			this.lblHideSessions = new System.Windows.Forms.Label();
			this.lblShowSessions = new System.Windows.Forms.Label();
			this.SplitContainer1 = new System.Windows.Forms.SplitContainer();
			this.DateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.lblCursorDate = new System.Windows.Forms.Label();
			this.gridVisibleTrends = new System.Windows.Forms.DataGridView();
			this.colTrend = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SplitContainer2 = new System.Windows.Forms.SplitContainer();
			this.gridSurveys = new System.Windows.Forms.DataGridView();
			this.colStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEquipmentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEquipmentName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTestNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colOperator = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnRestore = new System.Windows.Forms.Button();
			this.chkPan = new System.Windows.Forms.CheckBox();
			this.chartButtonsImageList = new System.Windows.Forms.ImageList(this.components);
			this.chkZoom = new System.Windows.Forms.CheckBox();
			this.chkCursor = new System.Windows.Forms.CheckBox();
			this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnRealTime = new System.Windows.Forms.Button();
			this.btnForward = new System.Windows.Forms.Button();
			this.cmbRange = new System.Windows.Forms.ComboBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.SSiZed1 = new BririRia.BrasaTecZed();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.menuFile = new System.Windows.Forms.ToolStripButton();
			this.btnDownload = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmbInstruments = new System.Windows.Forms.ToolStripComboBox();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.btnOptions = new System.Windows.Forms.ToolStripButton();
			this.btnGrid = new System.Windows.Forms.ToolStripButton();
			this.btnInstrument = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnRealTme = new System.Windows.Forms.ToolStripButton();
			this.contextFileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.SaveGraphImageAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CheckForSoftwareUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextInstrumentMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.EditTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BELLATIXSetupMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.contextPrintMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.PrintChartToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.PrintPreviewChartToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.contextOptionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.InstrumentSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DataBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LANGUAGEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.LanlaRo1 = new DraroNix.LanlaRo();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SplitContainer1.Panel1.SuspendLayout();
			this.SplitContainer1.Panel2.SuspendLayout();
			this.SplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridVisibleTrends).BeginInit();
			this.SplitContainer2.Panel1.SuspendLayout();
			this.SplitContainer2.Panel2.SuspendLayout();
			this.SplitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridSurveys).BeginInit();
			this.TableLayoutPanel1.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			this.contextFileMenu.SuspendLayout();
			this.contextInstrumentMenu.SuspendLayout();
			this.contextPrintMenu.SuspendLayout();
			this.contextOptionsMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			this.SuspendLayout();
			//
			//chkShowNotes
			//
			this.chkShowNotes.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkShowNotes.AutoSize = true;
			this.chkShowNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.LanlaRo1.SetLanguageCategory((Control)this.chkShowNotes, "MAIN");
			this.LanlaRo1.SetLanguagePhrase((Control)this.chkShowNotes, "SHOW_NOTES");
			this.chkShowNotes.Location = new System.Drawing.Point(578, 0);
			this.chkShowNotes.Name = "chkShowNotes";
			this.chkShowNotes.Size = new System.Drawing.Size(103, 17);
			this.chkShowNotes.TabIndex = 6;
			this.chkShowNotes.Text = "SHOW_NOTES";
			this.chkShowNotes.UseVisualStyleBackColor = true;
			this.chkShowNotes.CheckedChanged += new System.EventHandler(chkShowNotes_CheckedChanged);
			//
			//lblHideSessions
			//
			this.lblHideSessions.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblHideSessions.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblHideSessions.ForeColor = System.Drawing.Color.White;
			this.lblHideSessions.Image = (System.Drawing.Image)resources.GetObject("lblHideSessions.Image");
			this.LanlaRo1.SetLanguageCategory((Control)this.lblHideSessions, "MAIN");
			this.LanlaRo1.SetLanguagePhrase((Control)this.lblHideSessions, "HIDE_SESSIONS");
			this.lblHideSessions.Location = new System.Drawing.Point(185, 137);
			this.lblHideSessions.Name = "lblHideSessions";
			this.lblHideSessions.Size = new System.Drawing.Size(205, 20);
			this.lblHideSessions.TabIndex = 2;
			this.lblHideSessions.Text = "HIDE_SESSIONS";
			this.lblHideSessions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblHideSessions.Click += new System.EventHandler(lblHideSessions_Click);
			//
			//lblShowSessions
			//
			this.lblShowSessions.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblShowSessions.ForeColor = System.Drawing.Color.White;
			this.lblShowSessions.Image = (System.Drawing.Image)resources.GetObject("lblShowSessions.Image");
			this.LanlaRo1.SetLanguageCategory((Control)this.lblShowSessions, "MAIN");
			this.LanlaRo1.SetLanguagePhrase((Control)this.lblShowSessions, "TEST_SESSIONS");
			this.lblShowSessions.Location = new System.Drawing.Point(185, 0);
			this.lblShowSessions.Name = "lblShowSessions";
			this.lblShowSessions.Size = new System.Drawing.Size(202, 21);
			this.lblShowSessions.TabIndex = 1;
			this.lblShowSessions.Text = "TEST_SESSIONS";
			this.lblShowSessions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblShowSessions.Click += new System.EventHandler(lblShowSessions_Click);
			//
			//SplitContainer1
			//
			this.SplitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.SplitContainer1.Location = new System.Drawing.Point(0, 28);
			this.SplitContainer1.Name = "SplitContainer1";
			//
			//SplitContainer1.Panel1
			//
			this.SplitContainer1.Panel1.Controls.Add(this.DateTimePicker1);
			this.SplitContainer1.Panel1.Controls.Add(this.lblCursorDate);
			this.SplitContainer1.Panel1.Controls.Add(this.gridVisibleTrends);
			//
			//SplitContainer1.Panel2
			//
			this.SplitContainer1.Panel2.Controls.Add(this.SplitContainer2);
			this.SplitContainer1.Size = new System.Drawing.Size(887, 536);
			this.SplitContainer1.SplitterDistance = 201;
			this.SplitContainer1.SplitterWidth = 1;
			this.SplitContainer1.TabIndex = 0;
			//
			//DateTimePicker1
			//
			this.DateTimePicker1.Location = new System.Drawing.Point(-1, 22);
			this.DateTimePicker1.Name = "DateTimePicker1";
			this.DateTimePicker1.Size = new System.Drawing.Size(200, 20);
			this.DateTimePicker1.TabIndex = 11;
			this.DateTimePicker1.ValueChanged += new System.EventHandler(DateTimePicker1_ValueChanged);
			//
			//lblCursorDate
			//
			this.lblCursorDate.AutoSize = true;
			this.lblCursorDate.Location = new System.Drawing.Point(3, 6);
			this.lblCursorDate.Name = "lblCursorDate";
			this.lblCursorDate.Size = new System.Drawing.Size(0, 13);
			this.lblCursorDate.TabIndex = 6;
			//
			//gridVisibleTrends
			//
			this.gridVisibleTrends.AllowUserToAddRows = false;
			this.gridVisibleTrends.AllowUserToDeleteRows = false;
			this.gridVisibleTrends.AllowUserToResizeRows = false;
			this.gridVisibleTrends.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridVisibleTrends.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridVisibleTrends.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridVisibleTrends.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colTrend,
				this.colValue
			});
			this.gridVisibleTrends.Location = new System.Drawing.Point(3, 45);
			this.gridVisibleTrends.MultiSelect = false;
			this.gridVisibleTrends.Name = "gridVisibleTrends";
			this.gridVisibleTrends.ReadOnly = true;
			this.gridVisibleTrends.RowHeadersVisible = false;
			this.gridVisibleTrends.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridVisibleTrends.Size = new System.Drawing.Size(196, 493);
			this.gridVisibleTrends.TabIndex = 0;
			this.gridVisibleTrends.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(gridVisibleTrends_CellMouseClick);
			this.gridVisibleTrends.SelectionChanged += new System.EventHandler(gridVisibleTrends_SelectionChanged);
			//
			//colTrend
			//
			DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colTrend.DefaultCellStyle = DataGridViewCellStyle1;
			this.colTrend.FillWeight = 40f;
			this.colTrend.HeaderText = "Trend";
			this.colTrend.Name = "colTrend";
			this.colTrend.ReadOnly = true;
			//
			//colValue
			//
			DataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.colValue.DefaultCellStyle = DataGridViewCellStyle2;
			this.colValue.FillWeight = 60f;
			this.colValue.HeaderText = "Value";
			this.colValue.Name = "colValue";
			this.colValue.ReadOnly = true;
			//
			//SplitContainer2
			//
			this.SplitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.SplitContainer2.Location = new System.Drawing.Point(0, 0);
			this.SplitContainer2.Name = "SplitContainer2";
			this.SplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			//
			//SplitContainer2.Panel1
			//
			this.SplitContainer2.Panel1.BackColor = System.Drawing.Color.White;
			this.SplitContainer2.Panel1.Controls.Add(this.gridSurveys);
			this.SplitContainer2.Panel1.Controls.Add(this.lblHideSessions);
			//
			//SplitContainer2.Panel2
			//
			this.SplitContainer2.Panel2.BackColor = System.Drawing.Color.White;
			this.SplitContainer2.Panel2.Controls.Add(this.btnRestore);
			this.SplitContainer2.Panel2.Controls.Add(this.chkPan);
			this.SplitContainer2.Panel2.Controls.Add(this.chkZoom);
			this.SplitContainer2.Panel2.Controls.Add(this.chkCursor);
			this.SplitContainer2.Panel2.Controls.Add(this.chkShowNotes);
			this.SplitContainer2.Panel2.Controls.Add(this.TableLayoutPanel1);
			this.SplitContainer2.Panel2.Controls.Add(this.lblShowSessions);
			this.SplitContainer2.Panel2.Controls.Add(this.SSiZed1);
			this.SplitContainer2.Panel2.Resize += new System.EventHandler(SplitContainer2_Panel2_Resize);
			this.SplitContainer2.Size = new System.Drawing.Size(685, 536);
			this.SplitContainer2.SplitterDistance = 159;
			this.SplitContainer2.SplitterWidth = 1;
			this.SplitContainer2.TabIndex = 0;
			//
			//gridSurveys
			//
			this.gridSurveys.AllowUserToAddRows = false;
			this.gridSurveys.AllowUserToResizeRows = false;
			this.gridSurveys.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridSurveys.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridSurveys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridSurveys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colStart,
				this.colEnd,
				this.colSite,
				this.colEquipmentType,
				this.colEquipmentName,
				this.colTestNumber,
				this.colOperator
			});
			this.gridSurveys.Location = new System.Drawing.Point(3, 3);
			this.gridSurveys.MultiSelect = false;
			this.gridSurveys.Name = "gridSurveys";
			this.gridSurveys.ReadOnly = true;
			this.gridSurveys.RowHeadersVisible = false;
			this.gridSurveys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridSurveys.Size = new System.Drawing.Size(678, 134);
			this.gridSurveys.TabIndex = 3;
			this.gridSurveys.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(gridSurveys_CellMouseDoubleClick);
			//
			//colStart
			//
			this.colStart.HeaderText = "SESSIONS_START";
			this.colStart.Name = "colStart";
			this.colStart.ReadOnly = true;
			//
			//colEnd
			//
			this.colEnd.HeaderText = "SESSIONS_END";
			this.colEnd.Name = "colEnd";
			this.colEnd.ReadOnly = true;
			//
			//colSite
			//
			this.colSite.HeaderText = "SESSIONS_SITE";
			this.colSite.Name = "colSite";
			this.colSite.ReadOnly = true;
			//
			//colEquipmentType
			//
			this.colEquipmentType.HeaderText = "SESSIONS_EQUIPMENT_TYPE";
			this.colEquipmentType.Name = "colEquipmentType";
			this.colEquipmentType.ReadOnly = true;
			//
			//colEquipmentName
			//
			this.colEquipmentName.HeaderText = "SESSIONS_EQUIPMENT_NAME";
			this.colEquipmentName.Name = "colEquipmentName";
			this.colEquipmentName.ReadOnly = true;
			//
			//colTestNumber
			//
			this.colTestNumber.HeaderText = "SESSIONS_TEST_NUMBER";
			this.colTestNumber.Name = "colTestNumber";
			this.colTestNumber.ReadOnly = true;
			//
			//colOperator
			//
			this.colOperator.HeaderText = "SESSIONS_OPERATOR";
			this.colOperator.Name = "colOperator";
			this.colOperator.ReadOnly = true;
			//
			//btnRestore
			//
			this.btnRestore.Image = My.Resources.Resources.Edit_UndoHS;
			this.btnRestore.Location = new System.Drawing.Point(88, 0);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(29, 24);
			this.btnRestore.TabIndex = 10;
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(btnRestore_Click);
			//
			//chkPan
			//
			this.chkPan.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkPan.ImageKey = "Webcontrol_ConnectionsZone.bmp";
			this.chkPan.ImageList = this.chartButtonsImageList;
			this.chkPan.Location = new System.Drawing.Point(59, 0);
			this.chkPan.Name = "chkPan";
			this.chkPan.Size = new System.Drawing.Size(29, 24);
			this.chkPan.TabIndex = 9;
			this.chkPan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkPan.UseVisualStyleBackColor = true;
			this.chkPan.Click += new System.EventHandler(chkPan_Click);
			//
			//chartButtonsImageList
			//
			this.chartButtonsImageList.Images.AddStrip((System.Drawing.Image)resources.GetObject("chartButtonsImageList.ImageStrip"));
			this.chartButtonsImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			this.chartButtonsImageList.Images.SetKeyName(0, "Webcontrol_ConnectionsZone.bmp");
			//
			//chkZoom
			//
			this.chkZoom.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkZoom.Image = My.Resources.Resources.ZoomHS;
			this.chkZoom.Location = new System.Drawing.Point(30, 0);
			this.chkZoom.Name = "chkZoom";
			this.chkZoom.Size = new System.Drawing.Size(29, 24);
			this.chkZoom.TabIndex = 8;
			this.chkZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkZoom.UseVisualStyleBackColor = true;
			this.chkZoom.Click += new System.EventHandler(chkZoom_Click);
			//
			//chkCursor
			//
			this.chkCursor.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkCursor.Checked = true;
			this.chkCursor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCursor.Image = My.Resources.Resources.PointerHS;
			this.chkCursor.Location = new System.Drawing.Point(1, 0);
			this.chkCursor.Name = "chkCursor";
			this.chkCursor.Size = new System.Drawing.Size(29, 24);
			this.chkCursor.TabIndex = 7;
			this.chkCursor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkCursor.UseVisualStyleBackColor = true;
			this.chkCursor.Click += new System.EventHandler(chkCursor_Click);
			//
			//TableLayoutPanel1
			//
			this.TableLayoutPanel1.ColumnCount = 4;
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15f));
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55f));
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15f));
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15f));
			this.TableLayoutPanel1.Controls.Add(this.btnRealTime, 3, 0);
			this.TableLayoutPanel1.Controls.Add(this.btnForward, 2, 0);
			this.TableLayoutPanel1.Controls.Add(this.cmbRange, 1, 0);
			this.TableLayoutPanel1.Controls.Add(this.btnBack, 0, 0);
			this.TableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TableLayoutPanel1.Location = new System.Drawing.Point(0, 342);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			this.TableLayoutPanel1.RowCount = 1;
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.TableLayoutPanel1.Size = new System.Drawing.Size(683, 32);
			this.TableLayoutPanel1.TabIndex = 5;
			//
			//btnRealTime
			//
			this.btnRealTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnRealTime.Image = My.Resources.Resources.DataContainer_MoveLastHS;
			this.btnRealTime.Location = new System.Drawing.Point(582, 3);
			this.btnRealTime.Name = "btnRealTime";
			this.btnRealTime.Size = new System.Drawing.Size(98, 26);
			this.btnRealTime.TabIndex = 7;
			this.btnRealTime.UseVisualStyleBackColor = true;
			this.btnRealTime.Click += new System.EventHandler(btnRealTime_Click);
			//
			//btnForward
			//
			this.btnForward.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnForward.Image = My.Resources.Resources.DataContainer_MoveNextHS;
			this.btnForward.Location = new System.Drawing.Point(480, 3);
			this.btnForward.Name = "btnForward";
			this.btnForward.Size = new System.Drawing.Size(96, 26);
			this.btnForward.TabIndex = 6;
			this.btnForward.UseVisualStyleBackColor = true;
			this.btnForward.Click += new System.EventHandler(btnForward_Click);
			//
			//cmbRange
			//
			this.cmbRange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbRange.FormattingEnabled = true;
			this.cmbRange.ItemHeight = 18;
			this.cmbRange.Location = new System.Drawing.Point(105, 3);
			this.cmbRange.Name = "cmbRange";
			this.cmbRange.Size = new System.Drawing.Size(369, 26);
			this.cmbRange.TabIndex = 4;
			this.cmbRange.SelectedIndexChanged += new System.EventHandler(cmbRange_SelectedIndexChanged);
			//
			//btnBack
			//
			this.btnBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnBack.Image = My.Resources.Resources.DataContainer_MovePreviousHS;
			this.btnBack.Location = new System.Drawing.Point(3, 3);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(96, 26);
			this.btnBack.TabIndex = 5;
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(btnBack_Click);
			//
			//SSiZed1
			//
			this.SSiZed1.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.SSiZed1.Location = new System.Drawing.Point(0, 22);
			this.SSiZed1.Name = "SSiZed1";
			this.SSiZed1.Size = new System.Drawing.Size(683, 322);
			this.SSiZed1.TabIndex = 3;
			this.SSiZed1.CursorMoved += new BririRia.BrasaTecZed.CursorMovedEventHandler(this.SSiZed1_CursorMoved);
			this.SSiZed1.GraphZoomPan += new BririRia.BrasaTecZed.GraphZoomPanEventHandler(this.SSiZed1_GraphZoomPan);
			//
			//ToolStrip1
			//
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuFile,
				this.btnDownload,
				this.ToolStripSeparator1,
				this.cmbInstruments,
				this.btnPrint,
				this.btnOptions,
				this.btnGrid,
				this.btnInstrument,
				this.ToolStripSeparator2,
				this.btnRealTme
			});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(899, 25);
			this.ToolStrip1.TabIndex = 0;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			//menuFile
			//
			this.menuFile.Image = (System.Drawing.Image)resources.GetObject("menuFile.Image");
			this.menuFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(48, 22);
			this.menuFile.Text = "FILE";
			this.menuFile.Click += new System.EventHandler(menuFile_Click);
			//
			//btnDownload
			//
			this.btnDownload.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnDownload.Image = (System.Drawing.Image)resources.GetObject("btnDownload.Image");
			this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(119, 22);
			this.btnDownload.Text = "DOWNLOAD_DATA";
			this.btnDownload.Click += new System.EventHandler(btnDownload_Click);
			//
			//ToolStripSeparator1
			//
			this.ToolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			//cmbInstruments
			//
			this.cmbInstruments.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmbInstruments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInstruments.Name = "cmbInstruments";
			this.cmbInstruments.Size = new System.Drawing.Size(150, 25);
			this.cmbInstruments.SelectedIndexChanged += new System.EventHandler(cmbInstruments_Changed);
			this.cmbInstruments.Click += new System.EventHandler(cmbInstruments_Click);
			//
			//btnPrint
			//
			this.btnPrint.Image = (System.Drawing.Image)resources.GetObject("btnPrint.Image");
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(57, 22);
			this.btnPrint.Text = "PRINT";
			this.btnPrint.Click += new System.EventHandler(btnPrint_Click);
			//
			//btnOptions
			//
			this.btnOptions.Image = (System.Drawing.Image)resources.GetObject("btnOptions.Image");
			this.btnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Size = new System.Drawing.Size(72, 22);
			this.btnOptions.Text = "OPTIONS";
			this.btnOptions.Click += new System.EventHandler(btnOptions_Click);
			//
			//btnGrid
			//
			this.btnGrid.Image = (System.Drawing.Image)resources.GetObject("btnGrid.Image");
			this.btnGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGrid.Name = "btnGrid";
			this.btnGrid.Size = new System.Drawing.Size(117, 22);
			this.btnGrid.Text = "VIEW_GRID_DATA";
			this.btnGrid.Click += new System.EventHandler(btnGrid_Click);
			//
			//btnInstrument
			//
			this.btnInstrument.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnInstrument.Image = (System.Drawing.Image)resources.GetObject("btnInstrument.Image");
			this.btnInstrument.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnInstrument.Name = "btnInstrument";
			this.btnInstrument.Size = new System.Drawing.Size(91, 22);
			this.btnInstrument.Text = "INSTRUMENT";
			this.btnInstrument.Click += new System.EventHandler(btnInstrument_Click);
			//
			//ToolStripSeparator2
			//
			this.ToolStripSeparator2.Name = "ToolStripSeparator2";
			this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			//
			//btnRealTme
			//
			this.btnRealTme.CheckOnClick = true;
			this.btnRealTme.Image = (System.Drawing.Image)resources.GetObject("btnRealTme.Image");
			this.btnRealTme.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRealTme.Name = "btnRealTme";
			this.btnRealTme.Size = new System.Drawing.Size(82, 22);
			this.btnRealTme.Text = "REAL_TIME";
			this.btnRealTme.Click += new System.EventHandler(btnRealTme_Click);
			//
			//contextFileMenu
			//
			this.contextFileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.SaveGraphImageAsToolStripMenuItem,
				this.CheckForSoftwareUpdatesToolStripMenuItem,
				this.AboutToolStripMenuItem,
				this.ToolStripMenuItem2,
				this.ExitToolStripMenuItem
			});
			this.contextFileMenu.Name = "contextFileMenu";
			this.contextFileMenu.Size = new System.Drawing.Size(213, 98);
			//
			//SaveGraphImageAsToolStripMenuItem
			//
			this.SaveGraphImageAsToolStripMenuItem.Image = My.Resources.Resources.SaveAsWebPageHS;
			this.SaveGraphImageAsToolStripMenuItem.Name = "SaveGraphImageAsToolStripMenuItem";
			this.SaveGraphImageAsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.SaveGraphImageAsToolStripMenuItem.Text = "Save Graph Image As...";
			this.SaveGraphImageAsToolStripMenuItem.Click += new System.EventHandler(SaveGraphImageAsToolStripMenuItem_Click);
			//
			//CheckForSoftwareUpdatesToolStripMenuItem
			//
			this.CheckForSoftwareUpdatesToolStripMenuItem.Image = My.Resources.Resources.Web;
			this.CheckForSoftwareUpdatesToolStripMenuItem.Name = "CheckForSoftwareUpdatesToolStripMenuItem";
			this.CheckForSoftwareUpdatesToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.CheckForSoftwareUpdatesToolStripMenuItem.Text = "Check For Software Updates";
			this.CheckForSoftwareUpdatesToolStripMenuItem.Click += new System.EventHandler(CheckForSoftwareUpdatesToolStripMenuItem_Click);
			//
			//AboutToolStripMenuItem
			//
			this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
			this.AboutToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.AboutToolStripMenuItem.Text = "About";
			this.AboutToolStripMenuItem.Visible = false;
			this.AboutToolStripMenuItem.Click += new System.EventHandler(AboutToolStripMenuItem_Click);
			//
			//ToolStripMenuItem2
			//
			this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
			this.ToolStripMenuItem2.Size = new System.Drawing.Size(209, 6);
			//
			//ExitToolStripMenuItem
			//
			this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
			this.ExitToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
			this.ExitToolStripMenuItem.Text = "E&xit";
			this.ExitToolStripMenuItem.Click += new System.EventHandler(ExitToolStripMenuItem_Click);
			//
			//contextInstrumentMenu
			//
			this.contextInstrumentMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditTemplateToolStripMenuItem,
				this.BELLATIXSetupMenu
			});
			this.contextInstrumentMenu.Name = "contextInstrumentMenu";
			this.contextInstrumentMenu.Size = new System.Drawing.Size(154, 48);
			//
			//EditTemplateToolStripMenuItem
			//
			this.EditTemplateToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("EditTemplateToolStripMenuItem.Image");
			this.EditTemplateToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
			this.EditTemplateToolStripMenuItem.Name = "EditTemplateToolStripMenuItem";
			this.EditTemplateToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			this.EditTemplateToolStripMenuItem.Text = "EDIT_TEMPLATE";
			this.EditTemplateToolStripMenuItem.Click += new System.EventHandler(EditTemplateToolStripMenuItem_Click);
			//
			//BELLATIXSetupMenu
			//
			this.BELLATIXSetupMenu.Image = (System.Drawing.Image)resources.GetObject("BELLATIXSetupMenu.Image");
			this.BELLATIXSetupMenu.Name = "BELLATIXSetupMenu";
			this.BELLATIXSetupMenu.Size = new System.Drawing.Size(153, 22);
			this.BELLATIXSetupMenu.Text = "BELLATIX_SETUP";
			this.BELLATIXSetupMenu.Click += new System.EventHandler(EditTestSessionOptionsToolStripMenuItem_Click);
			//
			//contextPrintMenu
			//
			this.contextPrintMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.PrintChartToolStripMenuItem1,
				this.PrintPreviewChartToolStripMenuItem1
			});
			this.contextPrintMenu.Name = "contextPrintMenu";
			this.contextPrintMenu.Size = new System.Drawing.Size(168, 48);
			//
			//PrintChartToolStripMenuItem1
			//
			this.PrintChartToolStripMenuItem1.Image = My.Resources.Resources.performance;
			this.PrintChartToolStripMenuItem1.Name = "PrintChartToolStripMenuItem1";
			this.PrintChartToolStripMenuItem1.Size = new System.Drawing.Size(167, 22);
			this.PrintChartToolStripMenuItem1.Text = "Print Chart";
			this.PrintChartToolStripMenuItem1.Click += new System.EventHandler(PrintChartToolStripMenuItem1_Click);
			//
			//PrintPreviewChartToolStripMenuItem1
			//
			this.PrintPreviewChartToolStripMenuItem1.Image = My.Resources.Resources.PrintPreviewHS;
			this.PrintPreviewChartToolStripMenuItem1.Name = "PrintPreviewChartToolStripMenuItem1";
			this.PrintPreviewChartToolStripMenuItem1.Size = new System.Drawing.Size(167, 22);
			this.PrintPreviewChartToolStripMenuItem1.Text = "Print Preview Chart";
			this.PrintPreviewChartToolStripMenuItem1.Click += new System.EventHandler(PrintPreviewChartToolStripMenuItem1_Click);
			//
			//contextOptionsMenu
			//
			this.contextOptionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.InstrumentSetupToolStripMenuItem,
				this.DataBackupToolStripMenuItem,
				this.LANGUAGEToolStripMenuItem
			});
			this.contextOptionsMenu.Name = "contextOptionsMenu";
			this.contextOptionsMenu.Size = new System.Drawing.Size(179, 70);
			//
			//InstrumentSetupToolStripMenuItem
			//
			this.InstrumentSetupToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("InstrumentSetupToolStripMenuItem.Image");
			this.InstrumentSetupToolStripMenuItem.Name = "InstrumentSetupToolStripMenuItem";
			this.InstrumentSetupToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.InstrumentSetupToolStripMenuItem.Text = "INSTRUMENTS SETUP";
			this.InstrumentSetupToolStripMenuItem.Click += new System.EventHandler(InstrumentSetupToolStripMenuItem_Click);
			//
			//DataBackupToolStripMenuItem
			//
			this.DataBackupToolStripMenuItem.Image = My.Resources.Resources.cab;
			this.DataBackupToolStripMenuItem.Name = "DataBackupToolStripMenuItem";
			this.DataBackupToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.DataBackupToolStripMenuItem.Text = "DATA_BACKUP";
			this.DataBackupToolStripMenuItem.Click += new System.EventHandler(DataBackupToolStripMenuItem_Click);
			//
			//LANGUAGEToolStripMenuItem
			//
			this.LANGUAGEToolStripMenuItem.Name = "LANGUAGEToolStripMenuItem";
			this.LANGUAGEToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.LANGUAGEToolStripMenuItem.Text = "LANGUAGE";
			this.LANGUAGEToolStripMenuItem.MouseEnter += new System.EventHandler(LANGUAGEToolStripMenuItem_MouseEnter);
			//
			//pictureBox1
			//
			this.pictureBox1.Location = new System.Drawing.Point(412, -2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(100, 50);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			//
			//frmMain
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(899, 587);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.SplitContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LanlaRo1.SetLanguageCategory((Control)this, "MAIN");
			this.LanlaRo1.SetLanguagePhrase((Control)this, "TITLE");
			this.Name = "frmMain";
			this.Text = "TITLE";
			this.Load += new System.EventHandler(frmMain_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmMain_FormClosing);
			this.Resize += new System.EventHandler(frmMain_Resize);
			this.SplitContainer1.Panel1.ResumeLayout(false);
			this.SplitContainer1.Panel1.PerformLayout();
			this.SplitContainer1.Panel2.ResumeLayout(false);
			this.SplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.gridVisibleTrends).EndInit();
			this.SplitContainer2.Panel1.ResumeLayout(false);
			this.SplitContainer2.Panel2.ResumeLayout(false);
			this.SplitContainer2.Panel2.PerformLayout();
			this.SplitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.gridSurveys).EndInit();
			this.TableLayoutPanel1.ResumeLayout(false);
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.contextFileMenu.ResumeLayout(false);
			this.contextInstrumentMenu.ResumeLayout(false);
			this.contextPrintMenu.ResumeLayout(false);
			this.contextOptionsMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private static frmMain defaultInstance;

		public static frmMain Default {
			get {
				if (defaultInstance == null) {
					defaultInstance = new frmMain();
					defaultInstance.FormClosed += defaultInstance_FormClosed;
				}
				
				return defaultInstance;
			}
		}

		static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e)
		{
			defaultInstance = null;
		}

		private XgaCSharp.TouchScreenScanning.ActiveSyncScan asScan;
		private System.ComponentModel.BackgroundWorker showConnectedWorker;
		private ContextMenuStrip trendMenu;
		private System.Windows.Forms.Timer CursorUpdateTimer;
		private bool AwaitingGridUpdate;
		private DateTime lastStart;
		private DateTime lastEnd;
		private BELLATIXSurveyRecord CurrentSurvey;
		private System.Windows.Forms.Timer rtTimer;
		private DateTime lastupdate;
		private PictureBox pictureBox1;
		
		public frmMain()
		{
			asScan = new XgaCSharp.TouchScreenScanning.ActiveSyncScan();
			showConnectedWorker = new System.ComponentModel.BackgroundWorker();
			CursorUpdateTimer = new System.Windows.Forms.Timer();
			rtTimer = new System.Windows.Forms.Timer();

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			if (defaultInstance == null) {
				defaultInstance = this;
			}

			showConnectedWorker.DoWork += ShowConnectedWorker_DoWork;
			showConnectedWorker.RunWorkerCompleted += ShowConnectedWorker_RunWorkerCompleted;
			
			CursorUpdateTimer.Tick += CursorUpdateTimer_Tick;
			rtTimer.Tick += realtimetick;
		}
		public void frmMain_Load(object sender, EventArgs e)
		{
			LoadStuff();
		}
		
		
		private void LoadStuff()
		{
			Phrases.ResetPhrases();
			Globalization();
			XGAConfiguration.XGAConfig = XGAConfiguration.GetConfig();
			LoadInstruments();
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			InitChart();
			SplitContainer2.Panel1Collapsed = true;
			CursorUpdateTimer.Interval = 10;
			CursorUpdateTimer.Enabled = true;
			
			chkShowNotes.Checked = My.Settings.Default.ShowNotes;
			
			rtTimer.Interval = 1000;
			
			ToolTip1.SetToolTip(chkPan, DraroNix.Language.Phrase("MAIN", "PAN"));
			ToolTip1.SetToolTip(chkZoom, DraroNix.Language.Phrase("MAIN", "ZOOM"));
			ToolTip1.SetToolTip(chkCursor, DraroNix.Language.Phrase("MAIN", "CURSOR"));
			ToolTip1.SetToolTip(btnRestore, DraroNix.Language.Phrase("MAIN", "RESTORE"));
			cmbInstruments.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cmbInstruments.ComboBox.DrawItem += CmbInstruments_DrawItem;
		}
		
		private void ShowConnectedWorker_DoWork(object Sender, System.ComponentModel.DoWorkEventArgs e)
		{
			CheckActiveSyncConnected((System.Collections.IList)e.Argument);
			CheckRpcConnected((System.Collections.IList)e.Argument);
		}
		
		private void ShowConnectedWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			cmbInstruments.Invalidate();
		}
		private void RunShowConnected()
		{
			if (!showConnectedWorker.IsBusy) {
				showConnectedWorker.RunWorkerAsync(new System.Collections.ArrayList(cmbInstruments.Items));
			}
		}


		public void cmbInstruments_Click(object sender, EventArgs e)
		{
			RunShowConnected();
		}
		
		
		
		
		private void CheckActiveSyncConnected(System.Collections.IList items)
		{
			System.Collections.Generic.List<XgaCSharp.TouchScreenScanning.TouchscreenInfo> tinfo = asScan.ScanDevices();
			foreach (XGA xga in items) {
				xga.ActiveSyncConnected = false;
				foreach (XgaCSharp.TouchScreenScanning.TouchscreenInfo ti in tinfo) {
					if (ti.SerialNumber == xga.SerialNumber) {
						xga.ActiveSyncConnected = true;
						xga.TouchScreenInfo = ti;
					}
				}
			}
		}
		
		private void CheckRpcConnected(System.Collections.IList items)
		{
			XgaCSharp.TouchScreenScanning.TSScan scan = new XgaCSharp.TouchScreenScanning.TSScan();
			System.Collections.Generic.List<XgaCSharp.TouchScreenScanning.TouchscreenInfo> tinfo = scan.ScanDevices();
			
			foreach (XGA xga in items) {
				xga.RpcConnected = false;
				foreach (XgaCSharp.TouchScreenScanning.TouchscreenInfo ti in tinfo) {
					if (ti.SerialNumber == xga.SerialNumber) {
						xga.RpcConnected = true;
						xga.IPAddress = ti.IPAddress;
						xga.TouchScreenInfo = ti;
					}
				}
			}
		}
		
		private void CmbInstruments_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index >= 0) {
				System.Windows.Forms.ComboBox cb = (System.Windows.Forms.ComboBox)sender;
				XGA x = (XGA)cb.Items[e.Index];
				
				e.DrawBackground();
				// Get the Graphics object.
				Graphics g = e.Graphics;
				
				g.FillRectangle(Brushes.White, e.Bounds);
				
				int offset = 0;
				
				Rectangle r = new Rectangle(e.Bounds.X, e.Bounds.Y, 16, e.Bounds.Height);
				
				if (x.ActiveSyncConnected) {
					g.FillRectangle(Brushes.White, r);
					g.DrawImage(My.Resources.Resources.activesync_small, new Rectangle(e.Bounds.X, e.Bounds.Y, 16, 16));
					offset += 16;
				}
				if (x.RpcConnected) {
					r.X += offset;
					g.FillRectangle(Brushes.White, r);
					g.DrawImage(My.Resources.Resources.arrow_down, new Rectangle(e.Bounds.X + offset, e.Bounds.Y, 16, 16));
					offset += 16;
				}
				
				string text = x.ToString();
				Brush brush;
				if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected) {
					brush = Brushes.DarkBlue;
				} else {
					brush = Brushes.Black;
				}
				
				g.DrawString(text, e.Font, brush, e.Bounds.X + offset, e.Bounds.Y);
				
				e.DrawFocusRectangle();
			}
		}
		
		private void LoadInstruments()
		{
			cmbInstruments.Items.Clear();
			foreach (XGA x in XGAConfiguration.XGAConfig.Instruments) {
				cmbInstruments.Items.Add(x);
			}
			
			if (!EnsureInstrumentsPresent()) {
				Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
			}
			cmbInstruments.SelectedIndex = 0;
			RunShowConnected();
		}
		
		private bool EnsureInstrumentsPresent()
		{
			if (cmbInstruments.Items.Count == 0) {
				Visible = false;
				frmConfigureInstruments r = new frmConfigureInstruments();
				r.ShowDialog();
				if (r.result == System.Windows.Forms.DialogResult.OK) {
					LoadInstruments();
				}
			}
			if (cmbInstruments.Items.Count == 0) {
				if (Microsoft.VisualBasic.Interaction.MsgBox("You cannot run the program without configuring one or more instruments.", Microsoft.VisualBasic.MsgBoxStyle.RetryCancel, "No instruments configured") == Microsoft.VisualBasic.MsgBoxResult.Retry) {
					frmConfigureInstruments r = new frmConfigureInstruments();
					r.ShowDialog();
					LoadInstruments();
				}
			}
			if (cmbInstruments.Items.Count == 0) {
				return false;
			} else {
				Visible = true;
				return true;
			}
		}
		private void InitChart()
		{
			SSiZed1.GraphControl.GraphPane.Chart.Fill = new ZedGraph.Fill(Color.White, Color.LightGray, 45f);
			SSiZed1.GraphControl.GraphPane.XAxis.Title.Text = DraroNix.Language.Phrase("MAIN", "GRAPH_TIME");
			
			cmbRange.ValueMember = "Minutes";
			cmbRange.DisplayMember = "Text";

			cmbRange.Items.Clear();
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_1"), 60));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_2"), 120));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_4"), 240));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_8"), 480));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_12"), 720));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_24"), 1440));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_48"), 2880));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_96"), 5760));
			cmbRange.Items.Add(new DataRange(DraroNix.Language.Phrase("MAIN", "HOURS_168"), 10080));

			cmbRange.SelectedIndex = 0;
			
		}
		private void Globalization()
		{
			if (!DraroNix.Language.LanguageIsLoaded()) {
				MelteVelModule.LoadLanguageFile();
			}
			LanlaRo1.PerformTranslations();

			btnInstrument.Text = DraroNix.Language.Phrase("MAIN", "INSTRUMENT_LABEL");
			colTrend.HeaderText = DraroNix.Language.Phrase("MAIN", "TREND");
			colValue.HeaderText = DraroNix.Language.Phrase("MAIN", "VALUE");
			colStart.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_START");
			colEnd.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_END");
			colSite.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_SITE");
			colEquipmentType.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_EQUIPMENT_TYPE");
			colEquipmentName.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_EQUIPMENT_NAME");
			colTestNumber.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_TEST_NUMBER");
			colOperator.HeaderText = DraroNix.Language.Phrase("MAIN", "SESSIONS_OPERATOR");
			
			btnOptions.Text = DraroNix.Language.Phrase("MAIN", "OPTIONS");
			btnPrint.Text = DraroNix.Language.Phrase("", "PRINT");
			btnDownload.Text = DraroNix.Language.Phrase("MAIN", "DOWNLOAD_DATA");
			btnGrid.Text = DraroNix.Language.Phrase("MAIN", "VIEW_GRID_DATA");
			CheckForSoftwareUpdatesToolStripMenuItem.Text = DraroNix.Language.Phrase("MAIN", "CHECK_FOR_UPDATES");
			ExitToolStripMenuItem.Text = DraroNix.Language.Phrase("MAIN", "EXIT");
			
			EditTemplateToolStripMenuItem.Text = DraroNix.Language.Phrase("EDIT_TEMPLATE", "EDIT_TEMPLATE");
			BELLATIXSetupMenu.Text = DraroNix.Language.Phrase("BELLATIX_SETUP", "BELLATIX_SETUP");
			
			PrintChartToolStripMenuItem1.Text = DraroNix.Language.Phrase("MAIN", "PRINT_CHART");
			PrintPreviewChartToolStripMenuItem1.Text = DraroNix.Language.Phrase("MAIN", "PRINT_PREVIEW_CHART");
			
			InstrumentSetupToolStripMenuItem.Text = DraroNix.Language.Phrase("MAIN", "INSTRUMENTS_SETUP");
			
			DataBackupToolStripMenuItem.Text = DraroNix.Language.Phrase("DATA_BACKUP", "DATA_BACKUP");
			
			menuFile.Text = DraroNix.Language.Phrase("MAIN", "FILE");
			btnRealTme.Text = DraroNix.Language.Phrase("MAIN", "REAL_TIME");
			SaveGraphImageAsToolStripMenuItem.Text = DraroNix.Language.Phrase("MAIN", "SAVE_GRAPH_IMAGE_AS");
			LANGUAGEToolStripMenuItem.Text = Phrases.Instance.LanguageString;

			MakeAboutItemVisible(DraroNix.Language.LanguageString == "en" || string.IsNullOrEmpty(DraroNix.Language.LanguageString));
		}



		
		public void SplitContainer2_Panel2_Resize(object sender, EventArgs e)
		{
			lblShowSessions.Left = (SplitContainer2.Panel2.Width / 2) - (lblShowSessions.Width / 2);
			lblHideSessions.Left = (SplitContainer2.Panel2.Width / 2) - (lblShowSessions.Width / 2);
			lblHideSessions.Top = SplitContainer2.Panel1.Height - lblHideSessions.Height;
		}
		public void frmMain_Resize(object sender, EventArgs e)
		{
			SplitContainer1.Top = ToolStrip1.Bottom;
			SplitContainer1.Left = 0;
			SplitContainer1.Width = ClientSize.Width;
			SplitContainer1.Height = ClientSize.Height - SplitContainer1.Top;
		}

		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			CursorUpdateTimer.Enabled = false;
			My.Settings.Default.Save();
		}
		
		private void RequestGridUpdate()
		{
			AwaitingGridUpdate = true;
		}
		
		public void SSiZed1_CursorMoved()
		{
			RequestGridUpdate();
		}
		
		private void CursorUpdateTimer_Tick(object sender, EventArgs e)
		{
			if (AwaitingGridUpdate) {
				if (DataRepository.Channel1Data.Count == 0) {
					return;
				}
				//We need to get the time at the cursor.
				System.Drawing.Point p = new System.Drawing.Point(SSiZed1.Graph_Cursor.Left, 0);
				
				double x, y;
				SSiZed1.GraphControl.GraphPane.ReverseTransform(p, false, false, 0, out x, out y);
				DateTime dt = DateTime.FromOADate(x);
				
				lblCursorDate.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();
				
				//Now, we need to update the value column which displays data at the cursor.
				int dataindex = (int)DateAndTime.DateDiff(DateInterval.Minute, DataRepository._startTime, dt, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
				
				
				foreach (System.Windows.Forms.DataGridViewRow r in gridVisibleTrends.Rows) {
					XGATrend t = (XGATrend)r.Tag;
					r.Cells[1].Value = t.GetValue(dataindex);
					r.Cells[0].Value = t.Name;
				}
				if (AwaitingGridUpdate)
					AwaitingGridUpdate = false;
			}
		}
		
			
		
		public void gridVisibleTrends_SelectionChanged(object sender, EventArgs e)
		{
			
			UpdateY();
			
		}
		
		private void UpdateTrends(DateTime startDate, DateTime endDate)
		{
			CurrentSurvey = null;
			SSiZed1.GraphControl.GraphPane.GraphObjList.Clear();
			if (startDate > endDate) {
				System.Windows.Forms.MessageBox.Show("err start > end");
				return;
			}
			
			lastStart = startDate;
			lastEnd = endDate;
			
			XGA inst = (XGA)cmbInstruments.SelectedItem;
			XGATemplate template = inst.Template;
			
			DataRepository.SetInstrument(inst);
			DataRepository.PopulateData(template.GetDataRequirements(), startDate, endDate);
			
			gridVisibleTrends.Rows.Clear();
			SSiZed1.GraphControl.GraphPane.CurveList.Clear();

			SSiZed1.ClearYAxis();

			foreach (XGATrend trend in template.Trends) {
				if (trend.Enabled) {
					if (trend.IsGraphable && trend.VisibleOnGraph) {
						SSiZed1.AddCurveAndYAxis(trend.Name, Color.FromArgb(trend.ColorINT), trend.ChartMin, trend.ChartMax, trend);
						SSiZed1.GraphControl.GraphPane.CurveList[SSiZed1.GraphControl.GraphPane.CurveList.Count - 1].Points = trend.GetChartDataList();
					}
					object[] values = new object[] {
							trend.Name,
							"-----"
						};
					int index = gridVisibleTrends.Rows.Add(values);
					gridVisibleTrends.Rows[index].Tag = trend;
					//and change color
					gridVisibleTrends.Rows[index].Cells[0].Style.ForeColor = System.Drawing.Color.FromArgb(trend.ColorINT);
					gridVisibleTrends.Rows[index].Cells[1].Style.ForeColor = System.Drawing.Color.FromArgb(trend.ColorINT);

					gridVisibleTrends.Rows[index].Cells[0].ToolTipText = trend.Description;

				}
			}

			SSiZed1.GraphControl.GraphPane.XAxis.Scale.Min = startDate.ToOADate();
			SSiZed1.GraphControl.GraphPane.XAxis.Scale.Max = endDate.ToOADate();

			SSiZed1.GraphControl.AxisChange();
			UpdateY();
			SSiZed1.GraphControl.Invalidate();
			SSiZed1.Graph_Cursor.CheckBounds();
			
			RequestGridUpdate();

		}
		
		private void UpdateY()
		{
			
			if (gridVisibleTrends.SelectedRows.Count != 1)
				return;
			
			DataGridViewRow r = gridVisibleTrends.SelectedRows[0];
			
			XGATrend t = (XGATrend)r.Tag;
			if (t == null)
				return;
			
			if (t.IsGraphable && t.VisibleOnGraph) {
				//we want y to show the y axis for trend t and hide all
				//other y axis'
				foreach (ZedGraph.YAxis y in SSiZed1.GraphControl.GraphPane.YAxisList) {
					if (y.Tag == t) {
						y.IsVisible = true;
					} else {
						y.IsVisible = false;
					}
				}
				
				
				SSiZed1.GraphControl.Invalidate();
				SSiZed1.Graph_Cursor.CheckBounds();
			}

		}
		

		public void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			MoveCurrent();
		}
		
		public void btnBack_Click(object sender, EventArgs e)
		{
			MoveBack();
		}
		
		public void btnForward_Click(object sender, EventArgs e)
		{
			MoveForwards();
		}

		public void btnRealTime_Click(object sender, EventArgs e)
		{
			CurrentSurvey = null;
			SSiZed1.GraphControl.GraphPane.GraphObjList.Clear();
			gridSurveys.ClearSelection();
			MoveCurrent();
		}

		private void MoveBack()
		{
			int diff = (int)DateAndTime.DateDiff(DateInterval.Minute, lastStart, lastEnd, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);

			int minmove = (int)(diff * 0.66);

			UpdateTrends(lastStart.AddMinutes(minmove * -1), lastEnd.AddMinutes(minmove * -1));
			
		}
		
		private void MoveForwards()
		{
			int diff = (int)DateAndTime.DateDiff(DateInterval.Minute, lastStart, lastEnd, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);

			int minmove = (int)(diff * 0.66);
			DateTime newEnd = lastEnd.AddMinutes(minmove);
			if (newEnd >= DateTime.Now) {
				MoveCurrent();
				return;
			}

			UpdateTrends(lastStart.AddMinutes(minmove), lastEnd.AddMinutes(minmove));
		}
		
		private void MoveCurrent()
		{
			MoveDate(DateTime.Now);
		}
		
		
		private void MoveDate(DateTime time)
		{
			if (cmbRange.SelectedIndex == -1)
				return;
			
			DataRange range = (DataRange)cmbRange.SelectedItem;
			DateTime st = time.AddMinutes(Convert.ToDouble(range.Minutes) * -1);
			UpdateTrends(st, time);
		}
		

		public void DateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			DateTimePicker dtp = (DateTimePicker)sender;
			MoveDate(dtp.Value);
		}

		private XGA GetCurrentInstrument()
		{
			return (XGA)cmbInstruments.SelectedItem;

		}

		private XGATemplate GetCurrentTemplate()
		{
			return GetCurrentInstrument().Template;
		}

		
		
		public void gridVisibleTrends_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                gridVisibleTrends.Rows[e.RowIndex].Selected = true;
                if (gridVisibleTrends.SelectedRows.Count != 1)
                    return;

                XGATemplate t = GetCurrentTemplate();

                XGATrend trend = (XGATrend)gridVisibleTrends.SelectedRows[0].Tag;
                DateTime dt = t.LastChange;

                ContextMenuStrip s = GetTrendMenu(trend);
                if (trendMenu != null)
                    trendMenu.Dispose();
                trendMenu = s;
                s.Show(Control.MousePosition);
                if (t.LastChange > dt)
                {
                    UpdateTrends(lastStart, lastEnd);
                }
            }
        }

		public System.Windows.Forms.ContextMenuStrip GetTrendMenu(XGATrend trend)
		{
			System.Windows.Forms.ContextMenuStrip s = new System.Windows.Forms.ContextMenuStrip();

			if (trend.IsGraphable) {
				System.Windows.Forms.ToolStripMenuItem m = s.Items.Add(DraroNix.Language.Phrase("MAIN", "VIEW_STATISTICS")) as System.Windows.Forms.ToolStripMenuItem;
				m.Tag = trend;
				m.Click += ShowStatisticsMenu_Click;

				System.Windows.Forms.ToolStripMenuItem chartmenu = s.Items.Add(DraroNix.Language.Phrase("MAIN", "SHOW_ON_GRAPH")) as System.Windows.Forms.ToolStripMenuItem;

				chartmenu.Tag = trend;
				chartmenu.Click += ShowTrendOnGraph;
				if (trend.VisibleOnGraph)
					chartmenu.Checked = true;
			}
			
			if (s.Items.Count > 0)
				s.Items.Add("-");
			
			System.Windows.Forms.ToolStripItem properties = s.Items.Add(DraroNix.Language.Phrase("", "PROPERTIES"));
			properties.Click += ShowTrendProperties;
			properties.Tag = trend;
			return s;
		}

		public void ShowTrendOnGraph(object sender, System.EventArgs e)
		{
			XGATrend trend = (XGATrend)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;
			trend.VisibleOnGraph = !trend.VisibleOnGraph;
			TemplateChanged();
		}
		
		public void ShowTrendProperties(object sender, System.EventArgs e)
		{
			XGATrend trend = (XGATrend)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;
			frmEditXGATrend frm = new frmEditXGATrend(trend);
			frm.ShowDialog();
			if (frm.Result == System.Windows.Forms.DialogResult.OK) {
				TemplateChanged();
			}
		}
		
		
		
		
		public void ShowStatisticsMenu_Click(object sender, EventArgs e)
		{
			ShowStatistics((XGATrend)((System.Windows.Forms.ToolStripMenuItem)sender).Tag);
		}
		
		private void ShowStatistics(XGATrend trend)
		{
			int n = 0;
			double sum = 0.0;
			double avg = 0.0;
			double min = double.MaxValue;
			double max = double.MinValue;
			double stdv = 0;
			double sumsq = 0.0;
			double Y;
			foreach (ZedGraph.CurveItem curve in SSiZed1.GraphControl.GraphPane.CurveList) {
				if (curve.Tag == trend) {
					int nopts = curve.NPts;
					n = 0;
					int i;
					for (i = 0; i <= nopts - 1; i++) {
						Y = curve.Points[i].Y;
						//only consider if the data is visible on the graph (between variable.scale.min and max
						if ((curve.Points[i].X >= SSiZed1.GraphControl.GraphPane.XAxis.Scale.Min) & (curve.Points[i].X <= SSiZed1.GraphControl.GraphPane.XAxis.Scale.Max)) {
							if (Y < min) {
								min = Y;
							}
							if (Y > max) {
								max = Y;
							}
							
							sum = (sum) + Y;
							sumsq = sumsq + Y*Y;
							n = n + 1;
						}
					}
					if (n > 0) {
						avg = sum / n;
						if (sumsq/n >= ((avg * avg))) {
							stdv = Math.Pow(sumsq / n - ((avg * avg)), 0.5);
						}
					}
					
					frmAnalysis a = new frmAnalysis();
					a.SetStats(n.ToString(), min.ToString(), max.ToString(), avg.ToString("#0.000"), stdv.ToString("#0.000"));
					a.ShowDialog();
				}
			}
		}
		
		
		public void lblShowSessions_Click(object sender, System.EventArgs e)
		{
			lblShowSessions.Hide();
			SplitContainer2.Panel1Collapsed = false;
			SSiZed1.Top = 0;
		}
		
		public void lblHideSessions_Click(object sender, System.EventArgs e)
		{
			lblShowSessions.Show();
			SplitContainer2.Panel1Collapsed = true;
			SSiZed1.Top = lblShowSessions.Bottom;
		}
		
		private void HideSessions()
		{
			lblShowSessions.Visible = false;
			SplitContainer2.Panel1Collapsed = true;
		}
		
		private void LoadSessions()
		{
			gridSurveys.Rows.Clear();
			string xmlpath = System.IO.Path.Combine(GetCurrentInstrument().Folder, "surveys.xml");
			if (!System.IO.File.Exists(xmlpath)) {
				HideSessions();
				return;
			}
			
			System.IO.FileStream f = null;
			try {
				f = new System.IO.FileStream(xmlpath, System.IO.FileMode.Open);
				System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<BELLATIXSurveyRecord>));
				System.Collections.Generic.List<BELLATIXSurveyRecord> sessions = (System.Collections.Generic.List<BELLATIXSurveyRecord>)x.Deserialize(f);
				foreach (BELLATIXSurveyRecord r in sessions) {
					int index = gridSurveys.Rows.Add();
					gridSurveys.Rows[index].Cells[colStart.Index].Value = r.SurveyStart;
					if (r.SurveyEnd != DateTime.MinValue && r.SurveyEnd != XgaCSharp.BELLATIXClasses.Test.DefaultEndTime) {
						gridSurveys.Rows[index].Cells[colEnd.Index].Value = r.SurveyEnd;
					}
					gridSurveys.Rows[index].Cells[colSite.Index].Value = r.SiteName;
					gridSurveys.Rows[index].Cells[colEquipmentType.Index].Value = r.EquipmentType;
					gridSurveys.Rows[index].Cells[colEquipmentName.Index].Value = r.EquipmentName;
					gridSurveys.Rows[index].Cells[colTestNumber.Index].Value = r.TestNumber;
					gridSurveys.Rows[index].Cells[colOperator.Index].Value = r.strOperator;
					gridSurveys.Rows[index].Tag = r;
				}
				if (sessions.Count == 0) {
					HideSessions();
				} else { 
					if (SplitContainer2.Panel1Collapsed) {
						lblShowSessions.Visible = true;
					}
				}
				f.Close();
				
			} catch (Exception) {
				HideSessions();
				if (f != null) {
					f.Close();
				}

				//dont care
			}
		}
		
		
		public void gridSurveys_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex > (gridSurveys.Rows.Count - 1)) {
				return;
			}
			
			CurrentSurvey = (BELLATIXSurveyRecord)gridSurveys.Rows[e.RowIndex].Tag;
			
			DateTime dtstart = CurrentSurvey.SurveyStart;
			DateTime dtend;
			
			if (CurrentSurvey.SurveyEnd == DateTime.MinValue || CurrentSurvey.SurveyEnd <= CurrentSurvey.SurveyStart) {
				dtend = dtstart.AddDays(1);
				if (dtend > DateTime.Now && dtstart < DateTime.Now) {
					dtend = DateTime.Now;
				}
			} else {
				if (CurrentSurvey.SurveyEnd > (dtstart.AddDays(7))) {
					dtend = dtstart.AddDays(7);
				} else {
					dtend = CurrentSurvey.SurveyEnd;
				}
			}
			
			
			UpdateTrends(dtstart, dtend);
			
			CurrentSurvey = (BELLATIXSurveyRecord)gridSurveys.Rows[e.RowIndex].Tag;
			
			PutSurveyNotes();
		}
		
		private void PutSurveyNotes()
		{
			SSiZed1.GraphControl.GraphPane.GraphObjList.Clear();
			if (CurrentSurvey == null) {
				return;
			}
			
			if (!My.Settings.Default.ShowNotes) {
				return;
			}

			AddNote(0, DraroNix.Language.Phrase("MAIN", "START"), CurrentSurvey.SurveyStart, false);
			
			int i = 1;
			foreach (BELLATIXSurveyRecord.BELLATIXSurveyRecordNote r in CurrentSurvey.Notes) {
				AddNote(i, r.Note, r.NoteDate, false);
				i = i + 1;
			}
			AddNote(i, DraroNix.Language.Phrase("MAIN", "STOP"), CurrentSurvey.SurveyEnd, true);
		}
		
		private void AddNote(int noteNumber, string note, DateTime dt, bool labelonleft)
		{
			double min = SSiZed1.GraphControl.GraphPane.YAxisList[0].Scale.Min;
			double max = SSiZed1.GraphControl.GraphPane.YAxisList[0].Scale.Max;
			double setback = max * .1;
			double y = max - (noteNumber * setback);
			
			ZedGraph.TextObj t = new ZedGraph.TextObj();
			t.Text = note;
			t.FontSpec.FontColor = Color.Black;
			t.Location.X = dt.ToOADate();
			t.Location.Y = y;
			if (labelonleft) {
				t.Location.AlignH = ZedGraph.AlignH.Right;
			} else {
				t.Location.AlignH = ZedGraph.AlignH.Left;
			}
			t.Location.AlignV = ZedGraph.AlignV.Top;
			
			SSiZed1.GraphControl.GraphPane.GraphObjList.Add(t);
			
			ZedGraph.LineObj ln = new ZedGraph.LineObj(Color.Brown, dt.ToOADate(), min, dt.ToOADate(), y);
			ln.Line.Color = Color.Brown;
			ln.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
			SSiZed1.GraphControl.GraphPane.GraphObjList.Add(ln);
		}
		
		
		public void btnRealTme_Click(object sender, EventArgs e)
		{
			if (btnRealTme.Checked) {
				CurrentSurvey = null;
				gridSurveys.ClearSelection();
				MoveCurrent();
				SplitContainer2.Panel1Collapsed = true;
				TableLayoutPanel1.Enabled = false;
				btnDownload.Enabled = false;
				lastupdate = DateTime.Now;
				rtTimer.Enabled = true;
			} else {
				TableLayoutPanel1.Enabled = true;
				btnDownload.Enabled = true;
				btnRealTme.Text = DraroNix.Language.Phrase("MAIN", "REAL_TIME");
				rtTimer.Enabled = false;
			}
		}
		
		private void realtimetick(object sender, EventArgs e)
		{
			rtTimer.Enabled = false;
			long updateIn = 60 - DateAndTime.DateDiff(DateInterval.Second, lastupdate, DateTime.Now, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
			if (updateIn < 0)
				updateIn = 0;
			
			btnRealTme.Text = DraroNix.Language.Phrase("MAIN", "REAL_TIME") + " (" + updateIn + ")";
			
			if (updateIn == 0) {
				lastupdate = DateTime.Now;
				btnRealTme.Text = DraroNix.Language.Phrase("MAIN", "REAL_TIME") + " (...)";
				XGA x = (XGA)cmbInstruments.SelectedItem;
				if (x.IsTouchscreen) {
					MelteVel.Download.frmTouchScreenDownload t = new MelteVel.Download.frmTouchScreenDownload(x);
					t.TryDownload();
					t._dataTransfer.TransferFinishedEvent += backgroundRealtimeComplete;
				} else {
					MelteVel.Download.frmDownload f = new MelteVel.Download.frmDownload(x);
					f.StartDownload();
					f.downloader.DataDownloadWorker.RunWorkerCompleted += backgroundRealtimeComplete ;
				}
			} else {
				rtTimer.Enabled = true;
			}
		}
		
		private void backgroundRealtimeComplete(object sender, System.EventArgs e)
		{
			MoveCurrent();
			RequestGridUpdate();
			LoadSessions();
			lastupdate = DateTime.Now;
			if (btnRealTme.Checked) {
				rtTimer.Enabled = true;
			}
		}

		public void menuFile_Click(object sender, EventArgs e)
		{
			contextFileMenu.Show(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y + 10));
		}

		public void SaveGraphImageAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SSiZed1.GraphControl.SaveAs();
		}

		public void CheckForSoftwareUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{

			devX.AutoUpgrade upgrade = devX.AutoUpgrade.Create(System.Configuration.ConfigurationManager.AppSettings["UpdateManifestUrl"] ?? "https://updates.example/SoftwareUpdates/XGAUpdates/manifest.xml");
			if (upgrade.IsUpgradeAvailable(false)) {
				if (System.Windows.Forms.MessageBox.Show(DraroNix.Language.Phrase("MAIN", "UPDATE_AVAILABLE"), DraroNix.Language.Phrase("MAIN", "TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
					upgrade.IsUpgradeAvailable(true);
					Application.Exit();
				}
			} else {
				Microsoft.VisualBasic.Interaction.MsgBox(DraroNix.Language.Phrase("MAIN", "UPDATE_NOT_AVAILABLE"), MsgBoxStyle.Information, DraroNix.Language.Phrase("MAIN", "TITLE"));
			}
		}

		public void ExitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		public void btnPrint_Click(object sender, EventArgs e)
		{
			contextPrintMenu.Show(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y + 10));
		}

		public void PrintChartToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			PrepareForPrint();
			SSiZed1.GraphControl.DoPrint();
			UpdateTrends(lastStart, lastEnd);
		}

		public void PrintPreviewChartToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			PrepareForPrint();
			MyPrintPreviewDialog dlg = new MyPrintPreviewDialog();
			dlg.Document = SSiZed1.GraphControl.PrintDocument;
			dlg.ShowDialog();
			UpdateTrends(lastStart, lastEnd);
		}

		private void PrepareForPrint()
		{
			SSiZed1.GraphControl.PrintDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
			SSiZed1.GraphControl.PrintDocument.DefaultPageSettings.Landscape = true;
			SSiZed1.GraphControl.PrintDocument.DefaultPageSettings.Margins.Top = 20;
			SSiZed1.GraphControl.PrintDocument.DefaultPageSettings.Margins.Bottom = 20;
			SSiZed1.GraphControl.PrintDocument.DefaultPageSettings.Margins.Left = 35;
			SSiZed1.GraphControl.PrintDocument.DefaultPageSettings.Margins.Right = 35;
			
			SSiZed1.ClearYAxis();
			
			XGATemplate template = GetCurrentTemplate();
			foreach (XGATrend trend in template.Trends) {
				if (trend.Enabled && trend.IsGraphable && trend.VisibleOnGraph) {
					ZedGraph.YAxis ax = (ZedGraph.YAxis)SSiZed1.GetYAxisWithMinMax(trend.ChartMin, trend.ChartMax);
					if (ax == null) {
						int index = SSiZed1.AddYAxis(trend.Name, Color.FromArgb(trend.ColorINT), trend.ChartMin, trend.ChartMax, trend, true);
						AssignCurveToAxis(trend, index);
					} else {
						ax.Title.Text += " / " + trend.Name;
						AssignCurveToAxis(trend, SSiZed1.GraphControl.GraphPane.YAxisList.IndexOf(ax));
					}
				}
			}
			SSiZed1.GraphControl.AxisChange();
			SSiZed1.Invalidate();
			
		}
		
		private void AssignCurveToAxis(XGATrend trend, int idx)
		{
			foreach (ZedGraph.CurveItem curve in SSiZed1.GraphControl.GraphPane.CurveList) {
				if (curve.Tag.Equals(trend)) {
					curve.YAxisIndex = idx;
				}
			}
		}

		public void btnOptions_Click(object sender, EventArgs e)
		{
			contextOptionsMenu.Show(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y + 10));
		}

		public void InstrumentSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmConfigureInstruments frm = new frmConfigureInstruments();
			frm.ShowDialog();
			LoadInstruments();
		}

		public void DataBackupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmDataBackup f = new frmDataBackup();
			f.ShowDialog();
		}

		public void btnInstrument_Click(object sender, EventArgs e)
		{
			if (GetCurrentInstrument().Model == XGA.XGAModelType.BELLATIX) {
				BELLATIXSetupMenu.Visible = true;
			} else if (GetCurrentInstrument().IsTouchscreen) {
				BELLATIXSetupMenu.Visible = true;
			} else {
				BELLATIXSetupMenu.Visible = false;
			}
			contextInstrumentMenu.Show(new System.Drawing.Point(Control.MousePosition.X, Control.MousePosition.Y + 10));
		}

		public void EditTemplateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LaunchTemplateEditor();
			UpdateTrends(lastStart, lastEnd);
			RequestGridUpdate();
		}

		public void LaunchTemplateEditor()
		{
			frmEditXGATemplate frm = new frmEditXGATemplate(GetCurrentTemplate(), GetCurrentInstrument());
			frm.ShowDialog();
			if (frm.Result == System.Windows.Forms.DialogResult.OK) {
				GetCurrentInstrument().Template = frm.ModifiedTemplate;
				GetCurrentInstrument().SaveTemplate();
			}
		}

		public void EditTestSessionOptionsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			XGA inst = GetCurrentInstrument();
			if (inst.IsTouchscreen) {
				if (inst.DatabaseAvailable()) {
					MelteVel.TouchScreenBELLATIXSetup.WindowViewLoader loader = new MelteVel.TouchScreenBELLATIXSetup.WindowViewLoader(inst);
					loader.LoadTouchScreenSetupView();
				} else {
					System.Windows.Forms.MessageBox.Show("Cannot open this screen until database is downloaded");
				}
			} else {
				frmBELLATIXSetup frm = new frmBELLATIXSetup(inst);
				frm.ShowDialog();
			}
		}

		public void btnDownload_Click(object sender, EventArgs e)
		{
			MelteVel.Download.DownloadForm frm;
			XGA x = (XGA)cmbInstruments.SelectedItem;
			if (x.IsTouchscreen) {
				frm = new MelteVel.Download.frmTouchScreenDownload(x);
			} else { 
				frm = new MelteVel.Download.frmDownload(x);
			}
			frm.ShowDialog();
			
			if (My.Settings.Default.AutomaticBackup && System.IO.Directory.Exists(My.Settings.Default.AutomaticBackupPath)) {
				string xcopyArguments = "\"" + System.Windows.Forms.Application.StartupPath + "\\Instruments\" \"" + My.Settings.Default.AutomaticBackupPath + "\" /s /y /q /d";
				System.Diagnostics.Process.Start("xcopy", xcopyArguments);
			}
			
			//attempt to parse surveys here if instrument is BELLATIX
			if (GetCurrentInstrument().Model == XGA.XGAModelType.BELLATIX && frm.DownloadFinished) {
				BELLATIXSurveyParser p = new BELLATIXSurveyParser();
				if (!p.ParseAndSaveNewSurveys(GetCurrentInstrument())) {
					System.Windows.Forms.MessageBox.Show("Error parsing new surveys");
				}
			}
			
			UpdateTrends(lastStart, lastEnd);
			RequestGridUpdate();
			LoadSessions();
		}

		public void btnGrid_Click(object sender, EventArgs e)
		{
			XGA inst = GetCurrentInstrument();
			XGATemplate template = inst.Template;
			frmViewData d = new frmViewData();
			d.Template = template;
			d.InstrumentName = inst.Name;
			d.Show();
		}

		public void cmbInstruments_Changed(System.Object sender, System.EventArgs e)
		{
			SSiZed1.GraphControl.GraphPane.Title.Text = GetCurrentInstrument().Name;
			MoveCurrent();
			LoadSessions();
		}
		
		private void TemplateChanged()
		{
			GetCurrentInstrument().SaveTemplate();
			UpdateTrends(lastStart, lastEnd);
			RequestGridUpdate();
		}

		public void chkShowNotes_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			My.Settings.Default.ShowNotes = chkShowNotes.Checked;
			PutSurveyNotes();
			SSiZed1.GraphControl.Refresh();
		}

		public void SSiZed1_GraphZoomPan(ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
		{
			switch (newState.Type) {
				case ZedGraph.ZoomState.StateType.Zoom:
					SwitchToCursor();
					break;
				case ZedGraph.ZoomState.StateType.WheelZoom:
					break;
				case ZedGraph.ZoomState.StateType.Pan:
					break;
				case ZedGraph.ZoomState.StateType.Scroll:
					break;
			}
			PutSurveyNotes();
			SSiZed1.Graph_Cursor.CheckBounds();
			RequestGridUpdate();
		}

		public void chkCursor_Click(object sender, EventArgs e)
		{
			SwitchToCursor();
		}

		public void chkZoom_Click(object sender, EventArgs e)
		{
			if (chkZoom.Checked) {
				SwitchToZoom();
			} else {
				SwitchToCursor();
			}
		}

		public void chkPan_Click(object sender, EventArgs e)
		{
			chkCursor.Checked = false;
			chkZoom.Checked = false;
			if (chkPan.Checked) {
				SwitchToPan();
			} else {
				SwitchToCursor();
			}
		}

		private void SwitchToCursor()
		{
			chkCursor.Checked = true;
			chkPan.Checked = false;
			chkZoom.Checked = false;
			SSiZed1.GraphControl.ZoomButtons = MouseButtons.None;
			SSiZed1.GraphControl.PanButtons = MouseButtons.None;
			SSiZed1.GraphControl.IsEnableHPan = false;
			SSiZed1.GraphControl.IsEnableVPan = false;
			SSiZed1.GraphControl.IsEnableVZoom = false;
			SSiZed1.GraphControl.IsEnableHZoom = false;
			SSiZed1.GraphControl.Cursor = Cursors.Default;
		}

		private void SwitchToZoom()
		{
			chkCursor.Checked = false;
			chkPan.Checked = false;
			chkZoom.Checked = true;
			SSiZed1.GraphControl.ZoomButtons = MouseButtons.Left;
			SSiZed1.GraphControl.PanButtons = MouseButtons.None;
			SSiZed1.GraphControl.IsEnableHPan = false;
			SSiZed1.GraphControl.IsEnableVPan = false;
			SSiZed1.GraphControl.IsEnableVZoom = true;
			SSiZed1.GraphControl.IsEnableHZoom = true;
			SSiZed1.GraphControl.Cursor = Cursors.Cross;
		}

		private void SwitchToPan()
		{
			chkCursor.Checked = false;
			chkPan.Checked = true;
			chkZoom.Checked = false;
			SSiZed1.GraphControl.ZoomButtons = MouseButtons.None;
			SSiZed1.GraphControl.PanButtons = MouseButtons.Left;

			SSiZed1.GraphControl.IsEnableHPan = true;
			SSiZed1.GraphControl.IsEnableVPan = true;
			SSiZed1.GraphControl.IsEnableVZoom = false;
			SSiZed1.GraphControl.IsEnableHZoom = false;
			SSiZed1.GraphControl.Cursor = Cursors.Hand;
		}

		public void btnRestore_Click(object sender, EventArgs e)
		{
			chkPan.Checked = false;
			chkZoom.Checked = false;
			SSiZed1.GraphControl.ZoomOutAll(SSiZed1.GraphControl.GraphPane);
			SwitchToCursor();
		}

		public void LANGUAGEToolStripMenuItem_MouseEnter(System.Object sender, System.EventArgs e)
		{
			LANGUAGEToolStripMenuItem.DropDownItems.Clear();

			foreach (string s in DraroNix.Language.LanguageList) {
				System.Windows.Forms.ToolStripDropDownItem t = new System.Windows.Forms.ToolStripMenuItem();
				t.Text = s;
				LANGUAGEToolStripMenuItem.DropDownItems.Add(t);
				t.Click += HandleLanguageClick;
				t.MouseEnter += HandleLanguageMouseEnter;
				t.MouseLeave += HandleLanguageMouseLeave;
			}
		}

		private System.Drawing.Bitmap GetImage(string langCode)
		{
			return DraroNix.FlagList.Instance.getFlagImage(langCode);
		}

		private void HandleLanguageClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolStripDropDownItem t = (System.Windows.Forms.ToolStripDropDownItem)sender;
			DraroNix.Language.LanguageString = t.Text;
			LoadStuff();
			Refresh();
			My.Settings.Default.LanguageCode = t.Text;
		}

		private void MakeAboutItemVisible(bool visible)
		{
			foreach (object oItem in contextFileMenu.Items) {
				if (oItem is ToolStripMenuItem) {
					ToolStripMenuItem oToolStripMenuItem = (ToolStripMenuItem)oItem;
					if (oToolStripMenuItem.Name == "AboutToolStripMenuItem") {
						oToolStripMenuItem.Visible = visible;
					}
				}
			}
		}

		private void HandleLanguageMouseLeave(object sender, System.EventArgs e)
		{
			pictureBox1.Visible = false;
		}

		private void HandleLanguageMouseEnter(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolStripMenuItem t = (System.Windows.Forms.ToolStripMenuItem)sender;
			t.DropDownItems.Clear();
			PictureBox p = pictureBox1;
			Bitmap i = GetImage(t.Text);
			if (i != null) {
				p.Visible = true;
				p.Image = i;
				p.Location = GetToolStripItemLocation(t);
				p.Size = i.Size;
			}
		}

		private Point GetToolStripItemLocation(System.Windows.Forms.ToolStripItem item)
		{
			return new Point(item.Owner.Location.X + item.Bounds.Width, item.Owner.Location.Y + item.Bounds.Location.Y - item.Bounds.Height);
		}

		public void AboutToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			frmAbout f = new frmAbout();
			f.ShowDialog();
		}
	}
	
}
