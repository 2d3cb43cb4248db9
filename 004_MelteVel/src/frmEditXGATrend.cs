/*
 * Shows a tabbed dialog that edits one XGATrend. The constructor stores the trend, the Load
 * handler translates the labels and copies the trend's values into the controls, and OK runs
 * Commit. Commit calls ValidateData first and writes into the trend only if every check passes.
 * The grid's new-entry row is switched off while rows are read and switched back on afterward, in
 * both validation and commit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelteVel
{
	/// <summary>
	/// Edits one XGATrend in place; nothing is written back to it until OK passes validation.
	/// </summary>
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public class frmEditXGATrend : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Each control gets a category and phrase key in InitializeComponent, and Load calls
		/// PerformTranslations on this object to apply them.
		/// </summary>
		internal DraroNix.LanlaRo LanlaRo1;
		internal System.Windows.Forms.TabControl tabControl1;
		internal System.Windows.Forms.TabPage tabGeneral;
		internal System.Windows.Forms.TextBox txtName;
		internal System.Windows.Forms.Label lblInstrumentName;
		internal System.Windows.Forms.TextBox txtDescription;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.CheckBox chkViewableOnChart;
		internal System.Windows.Forms.CheckBox chkEnabled;
		internal System.Windows.Forms.TabPage tabFormatting;
		internal System.Windows.Forms.TabPage tabData;
		internal System.Windows.Forms.TabPage tabAdvanced;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.TextBox txtUnits;
		internal System.Windows.Forms.Label lblUnitsDescription;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblColor;
		internal System.Windows.Forms.Button btnColor;
		internal System.Windows.Forms.Label lblMax;
		internal System.Windows.Forms.Label lblMin;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.NumericUpDown numSlot;
		internal System.Windows.Forms.NumericUpDown numChannel;
		internal System.Windows.Forms.NumericUpDown numDecimalsSource;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label lblExpressionDesc;
		internal System.Windows.Forms.Label lblExpression;
		internal System.Windows.Forms.TextBox txtExpression;
		internal System.Windows.Forms.Label lblSpecialValsDesc;
		internal System.Windows.Forms.Label lblSpecialValues;
		internal System.Windows.Forms.DataGridView gridSpecial;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colData;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.NumericUpDown numMax;
		internal System.Windows.Forms.NumericUpDown numMin;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.NumericUpDown numDecimalsDisplay;
		internal System.Windows.Forms.Label Label7;

		/// <summary>
		/// Set to OK only after a successful commit; the form's own DialogResult is never set on
		/// OK, so callers read this field to tell a saved edit from a cancel.
		/// </summary>
		public DialogResult Result;

		//THE TREND TO EDIT
		XGATrend _trend;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			// disposing is false on the finalizer path, where other managed objects must not be
			// touched, so the container is released only on explicit disposal.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Attaches the Load, color, OK and Cancel handlers. Each control's Text starts as its
		/// phrase key, which the translation in Load replaces.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			LanlaRo1 = new DraroNix.LanlaRo();
			Load += new System.EventHandler(frmEditBELLATIXTrend_Load);
			tabGeneral = new System.Windows.Forms.TabPage();
			chkViewableOnChart = new System.Windows.Forms.CheckBox();
			chkEnabled = new System.Windows.Forms.CheckBox();
			txtDescription = new System.Windows.Forms.TextBox();
			Label1 = new System.Windows.Forms.Label();
			txtName = new System.Windows.Forms.TextBox();
			lblInstrumentName = new System.Windows.Forms.Label();
			tabFormatting = new System.Windows.Forms.TabPage();
			Label8 = new System.Windows.Forms.Label();
			numDecimalsDisplay = new System.Windows.Forms.NumericUpDown();
			Label7 = new System.Windows.Forms.Label();
			GroupBox1 = new System.Windows.Forms.GroupBox();
			numMax = new System.Windows.Forms.NumericUpDown();
			numMin = new System.Windows.Forms.NumericUpDown();
			lblMax = new System.Windows.Forms.Label();
			lblMin = new System.Windows.Forms.Label();
			btnColor = new System.Windows.Forms.Button();
			btnColor.Click += new System.EventHandler(btnColor_Click);
			lblColor = new System.Windows.Forms.Label();
			lblUnitsDescription = new System.Windows.Forms.Label();
			txtUnits = new System.Windows.Forms.TextBox();
			Label2 = new System.Windows.Forms.Label();
			tabData = new System.Windows.Forms.TabPage();
			Label6 = new System.Windows.Forms.Label();
			numDecimalsSource = new System.Windows.Forms.NumericUpDown();
			Label5 = new System.Windows.Forms.Label();
			numSlot = new System.Windows.Forms.NumericUpDown();
			numChannel = new System.Windows.Forms.NumericUpDown();
			Label4 = new System.Windows.Forms.Label();
			Label3 = new System.Windows.Forms.Label();
			tabAdvanced = new System.Windows.Forms.TabPage();
			gridSpecial = new System.Windows.Forms.DataGridView();
			colData = new System.Windows.Forms.DataGridViewTextBoxColumn();
			colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			lblSpecialValues = new System.Windows.Forms.Label();
			lblSpecialValsDesc = new System.Windows.Forms.Label();
			lblExpressionDesc = new System.Windows.Forms.Label();
			lblExpression = new System.Windows.Forms.Label();
			txtExpression = new System.Windows.Forms.TextBox();
			btnOK = new System.Windows.Forms.Button();
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel = new System.Windows.Forms.Button();
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			tabControl1 = new System.Windows.Forms.TabControl();
			tabGeneral.SuspendLayout();
			tabFormatting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numDecimalsDisplay).BeginInit();
			GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numMax).BeginInit();
			((System.ComponentModel.ISupportInitialize)numMin).BeginInit();
			tabData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numDecimalsSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)numSlot).BeginInit();
			((System.ComponentModel.ISupportInitialize)numChannel).BeginInit();
			tabAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridSpecial).BeginInit();
			tabControl1.SuspendLayout();
			SuspendLayout();
			//
			//tabGeneral
			//
			tabGeneral.Controls.Add(chkViewableOnChart);
			tabGeneral.Controls.Add(chkEnabled);
			tabGeneral.Controls.Add(txtDescription);
			tabGeneral.Controls.Add(Label1);
			tabGeneral.Controls.Add(txtName);
			tabGeneral.Controls.Add(lblInstrumentName);
			LanlaRo1.SetLanguagePhrase(tabGeneral, "GENERAL");
			LanlaRo1.SetLanguageProperty(tabGeneral, "Text");
			tabGeneral.Location = new System.Drawing.Point(4, 22);
			tabGeneral.Name = "tabGeneral";
			tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			tabGeneral.Size = new System.Drawing.Size(372, 254);
			tabGeneral.TabIndex = 0;
			tabGeneral.Text = "GENERAL";
			tabGeneral.UseVisualStyleBackColor = true;
			//
			//chkViewableOnChart
			//
			chkViewableOnChart.AutoSize = true;
			LanlaRo1.SetLanguageCategory(chkViewableOnChart, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(chkViewableOnChart, "VIEWABLE_ON_CHART");
			chkViewableOnChart.Location = new System.Drawing.Point(148, 95);
			chkViewableOnChart.Name = "chkViewableOnChart";
			chkViewableOnChart.Size = new System.Drawing.Size(146, 17);
			chkViewableOnChart.TabIndex = 5;
			chkViewableOnChart.Text = "VIEWABLE_ON_CHART";
			chkViewableOnChart.UseVisualStyleBackColor = true;
			//
			//chkEnabled
			//
			chkEnabled.AutoSize = true;
			LanlaRo1.SetLanguageCategory(chkEnabled, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(chkEnabled, "ENABLE_TREND");
			chkEnabled.Location = new System.Drawing.Point(148, 72);
			chkEnabled.Name = "chkEnabled";
			chkEnabled.Size = new System.Drawing.Size(112, 17);
			chkEnabled.TabIndex = 4;
			chkEnabled.Text = "ENABLE_TREND";
			chkEnabled.UseVisualStyleBackColor = true;
			//
			//txtDescription
			//
			txtDescription.Location = new System.Drawing.Point(148, 46);
			txtDescription.Name = "txtDescription";
			txtDescription.Size = new System.Drawing.Size(171, 20);
			txtDescription.TabIndex = 3;
			//
			//Label1
			//
			LanlaRo1.SetLanguageCategory(Label1, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label1, "TREND_DESCRIPTION");
			LanlaRo1.SetLanguageProperty(Label1, "Text");
			Label1.Location = new System.Drawing.Point(10, 46);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(132, 20);
			Label1.TabIndex = 2;
			Label1.Text = "TREND_DESCRIPTION";
			Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//txtName
			//
			txtName.Location = new System.Drawing.Point(148, 20);
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(171, 20);
			txtName.TabIndex = 1;
			//
			//lblInstrumentName
			//
			LanlaRo1.SetLanguageCategory(lblInstrumentName, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblInstrumentName, "TREND_NAME");
			LanlaRo1.SetLanguageProperty(lblInstrumentName, "Text");
			lblInstrumentName.Location = new System.Drawing.Point(10, 20);
			lblInstrumentName.Name = "lblInstrumentName";
			lblInstrumentName.Size = new System.Drawing.Size(132, 20);
			lblInstrumentName.TabIndex = 0;
			lblInstrumentName.Text = "TREND_NAME";
			lblInstrumentName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//tabFormatting
			//
			tabFormatting.Controls.Add(Label8);
			tabFormatting.Controls.Add(numDecimalsDisplay);
			tabFormatting.Controls.Add(Label7);
			tabFormatting.Controls.Add(GroupBox1);
			tabFormatting.Controls.Add(lblUnitsDescription);
			tabFormatting.Controls.Add(txtUnits);
			tabFormatting.Controls.Add(Label2);
			LanlaRo1.SetLanguagePhrase(tabFormatting, "FORMATTING");
			tabFormatting.Location = new System.Drawing.Point(4, 22);
			tabFormatting.Name = "tabFormatting";
			tabFormatting.Size = new System.Drawing.Size(372, 254);
			tabFormatting.TabIndex = 1;
			tabFormatting.Text = "FORMATTING";
			tabFormatting.UseVisualStyleBackColor = true;
			//
			//Label8
			//
			Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
			LanlaRo1.SetLanguageCategory(Label8, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label8, "DECIMALS_TO_DISPLAY");
			Label8.Location = new System.Drawing.Point(157, 106);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(190, 16);
			Label8.TabIndex = 18;
			Label8.Text = "Decimal Places To Display";
			//
			//numDecimalsDisplay
			//
			numDecimalsDisplay.Location = new System.Drawing.Point(160, 83);
			numDecimalsDisplay.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			numDecimalsDisplay.Name = "numDecimalsDisplay";
			numDecimalsDisplay.Size = new System.Drawing.Size(120, 20);
			numDecimalsDisplay.TabIndex = 17;
			//
			//Label7
			//
			LanlaRo1.SetLanguageCategory(Label7, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label7, "DECIMAL_PLACES");
			LanlaRo1.SetLanguageProperty(Label7, "Text");
			Label7.Location = new System.Drawing.Point(22, 81);
			Label7.Name = "Label7";
			Label7.Size = new System.Drawing.Size(132, 20);
			Label7.TabIndex = 16;
			Label7.Text = "DECIMAL_PLACES";
			Label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//GroupBox1
			//
			GroupBox1.Controls.Add(numMax);
			GroupBox1.Controls.Add(numMin);
			GroupBox1.Controls.Add(lblMax);
			GroupBox1.Controls.Add(lblMin);
			GroupBox1.Controls.Add(btnColor);
			GroupBox1.Controls.Add(lblColor);
			LanlaRo1.SetLanguagePhrase(GroupBox1, "CHART");
			GroupBox1.Location = new System.Drawing.Point(9, 125);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new System.Drawing.Size(328, 105);
			GroupBox1.TabIndex = 4;
			GroupBox1.TabStop = false;
			GroupBox1.Text = "CHART";
			//
			//numMax
			//
			numMax.DecimalPlaces = 4;
			numMax.Location = new System.Drawing.Point(151, 75);
			numMax.Maximum = new decimal(new int[] { 35000, 0, 0, 0 });
			numMax.Name = "numMax";
			numMax.Size = new System.Drawing.Size(120, 20);
			numMax.TabIndex = 15;
			//
			//numMin
			//
			numMin.DecimalPlaces = 4;
			numMin.Location = new System.Drawing.Point(151, 45);
			numMin.Maximum = new decimal(new int[] { 35000, 0, 0, 0 });
			numMin.Minimum = new decimal(new int[] { 35000, 0, 0, int.MinValue });
			numMin.Name = "numMin";
			numMin.Size = new System.Drawing.Size(120, 20);
			numMin.TabIndex = 14;
			//
			//lblMax
			//
			LanlaRo1.SetLanguageCategory(lblMax, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblMax, "CHART_MAX");
			LanlaRo1.SetLanguageProperty(lblMax, "Text");
			lblMax.Location = new System.Drawing.Point(13, 73);
			lblMax.Name = "lblMax";
			lblMax.Size = new System.Drawing.Size(132, 20);
			lblMax.TabIndex = 6;
			lblMax.Text = "CHART_MAX";
			lblMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblMin
			//
			LanlaRo1.SetLanguageCategory(lblMin, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblMin, "CHART_MIN");
			LanlaRo1.SetLanguageProperty(lblMin, "Text");
			lblMin.Location = new System.Drawing.Point(13, 43);
			lblMin.Name = "lblMin";
			lblMin.Size = new System.Drawing.Size(132, 20);
			lblMin.TabIndex = 5;
			lblMin.Text = "CHART_MIN";
			lblMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//btnColor
			//
			btnColor.Location = new System.Drawing.Point(151, 10);
			btnColor.Name = "btnColor";
			btnColor.Size = new System.Drawing.Size(52, 23);
			btnColor.TabIndex = 4;
			btnColor.UseVisualStyleBackColor = true;
			//
			//lblColor
			//
			LanlaRo1.SetLanguageCategory(lblColor, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblColor, "COLOR");
			LanlaRo1.SetLanguageProperty(lblColor, "Text");
			lblColor.Location = new System.Drawing.Point(13, 13);
			lblColor.Name = "lblColor";
			lblColor.Size = new System.Drawing.Size(132, 20);
			lblColor.TabIndex = 3;
			lblColor.Text = "COLOR";
			lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblUnitsDescription
			//
			lblUnitsDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
			LanlaRo1.SetLanguageCategory(lblUnitsDescription, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblUnitsDescription, "UNITS_DESCRIPTION");
			lblUnitsDescription.Location = new System.Drawing.Point(157, 35);
			lblUnitsDescription.Name = "lblUnitsDescription";
			lblUnitsDescription.Size = new System.Drawing.Size(190, 45);
			lblUnitsDescription.TabIndex = 3;
			lblUnitsDescription.Text = "This is the suffix appended to the value, such as \"%\" or \"°F\" (UNITS_DESCRIPTION)";
			//
			//txtUnits
			//
			txtUnits.Location = new System.Drawing.Point(160, 12);
			txtUnits.MaxLength = 10;
			txtUnits.Name = "txtUnits";
			txtUnits.Size = new System.Drawing.Size(171, 20);
			txtUnits.TabIndex = 2;
			//
			//Label2
			//
			LanlaRo1.SetLanguageCategory(Label2, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label2, "UNITS");
			LanlaRo1.SetLanguageProperty(Label2, "Text");
			Label2.Location = new System.Drawing.Point(22, 11);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(132, 20);
			Label2.TabIndex = 1;
			Label2.Text = "UNITS";
			Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//tabData
			//
			tabData.Controls.Add(Label6);
			tabData.Controls.Add(numDecimalsSource);
			tabData.Controls.Add(Label5);
			tabData.Controls.Add(numSlot);
			tabData.Controls.Add(numChannel);
			tabData.Controls.Add(Label4);
			tabData.Controls.Add(Label3);
			LanlaRo1.SetLanguagePhrase(tabData, "DATA");
			tabData.Location = new System.Drawing.Point(4, 22);
			tabData.Name = "tabData";
			tabData.Size = new System.Drawing.Size(372, 254);
			tabData.TabIndex = 2;
			tabData.Text = "DATA";
			tabData.UseVisualStyleBackColor = true;
			//
			//Label6
			//
			Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
			LanlaRo1.SetLanguageCategory(Label6, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label6, "SOURCE_DECIMAL_DESCRIPTION");
			Label6.Location = new System.Drawing.Point(157, 93);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(190, 59);
			Label6.TabIndex = 16;
			Label6.Text = "The number of decimal places the log data is representing (SOURCE_DECIMAL_DESCRIPTION)";
			//
			//numDecimalsSource
			//
			numDecimalsSource.Location = new System.Drawing.Point(160, 70);
			numDecimalsSource.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			numDecimalsSource.Name = "numDecimalsSource";
			numDecimalsSource.Size = new System.Drawing.Size(120, 20);
			numDecimalsSource.TabIndex = 15;
			//
			//Label5
			//
			LanlaRo1.SetLanguageCategory(Label5, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label5, "DECIMAL_PLACES");
			LanlaRo1.SetLanguageProperty(Label5, "Text");
			Label5.Location = new System.Drawing.Point(10, 68);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(132, 20);
			Label5.TabIndex = 14;
			Label5.Text = "DECIMAL_PLACES";
			Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//numSlot
			//
			numSlot.Location = new System.Drawing.Point(160, 40);
			numSlot.Maximum = new decimal(new int[] { 79, 0, 0, 0 });
			numSlot.Name = "numSlot";
			numSlot.Size = new System.Drawing.Size(120, 20);
			numSlot.TabIndex = 13;
			//
			//numChannel
			//
			numChannel.Location = new System.Drawing.Point(160, 14);
			numChannel.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
			numChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numChannel.Name = "numChannel";
			numChannel.Size = new System.Drawing.Size(120, 20);
			numChannel.TabIndex = 12;
			numChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
			//
			//Label4
			//
			LanlaRo1.SetLanguageCategory(Label4, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label4, "SLOT");
			LanlaRo1.SetLanguageProperty(Label4, "Text");
			Label4.Location = new System.Drawing.Point(10, 38);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(132, 20);
			Label4.TabIndex = 10;
			Label4.Text = "SLOT";
			Label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//Label3
			//
			LanlaRo1.SetLanguageCategory(Label3, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(Label3, "CHANNEL");
			LanlaRo1.SetLanguageProperty(Label3, "Text");
			Label3.Location = new System.Drawing.Point(10, 12);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(132, 20);
			Label3.TabIndex = 8;
			Label3.Text = "CHANNEL";
			Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//tabAdvanced
			//
			tabAdvanced.Controls.Add(gridSpecial);
			tabAdvanced.Controls.Add(lblSpecialValues);
			tabAdvanced.Controls.Add(lblSpecialValsDesc);
			tabAdvanced.Controls.Add(lblExpressionDesc);
			tabAdvanced.Controls.Add(lblExpression);
			tabAdvanced.Controls.Add(txtExpression);
			LanlaRo1.SetLanguagePhrase(tabAdvanced, "ADVANCED");
			tabAdvanced.Location = new System.Drawing.Point(4, 22);
			tabAdvanced.Name = "tabAdvanced";
			tabAdvanced.Size = new System.Drawing.Size(372, 254);
			tabAdvanced.TabIndex = 3;
			tabAdvanced.Text = "ADVANCED";
			tabAdvanced.UseVisualStyleBackColor = true;
			//
			//gridSpecial
			//
			gridSpecial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			gridSpecial.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colData, colMessage });
			gridSpecial.Location = new System.Drawing.Point(17, 110);
			gridSpecial.Name = "gridSpecial";
			gridSpecial.Size = new System.Drawing.Size(327, 75);
			gridSpecial.TabIndex = 24;
			//
			//colData
			//
			colData.HeaderText = "DATA";
			colData.Name = "colData";
			//
			//colMessage
			//
			colMessage.HeaderText = "MESSAGE";
			colMessage.Name = "colMessage";
			colMessage.Width = 170;
			//
			//lblSpecialValues
			//
			LanlaRo1.SetLanguageCategory(lblSpecialValues, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblSpecialValues, "SPECIAL_VALUES");
			LanlaRo1.SetLanguageProperty(lblSpecialValues, "Text");
			lblSpecialValues.Location = new System.Drawing.Point(14, 87);
			lblSpecialValues.Name = "lblSpecialValues";
			lblSpecialValues.Size = new System.Drawing.Size(132, 20);
			lblSpecialValues.TabIndex = 23;
			lblSpecialValues.Text = "SPECIAL_VALUES";
			lblSpecialValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblSpecialValsDesc
			//
			lblSpecialValsDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
			LanlaRo1.SetLanguageCategory(lblSpecialValsDesc, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblSpecialValsDesc, "SPECIAL_VALUES_DESCRIPTION");
			lblSpecialValsDesc.Location = new System.Drawing.Point(14, 188);
			lblSpecialValsDesc.Name = "lblSpecialValsDesc";
			lblSpecialValsDesc.Size = new System.Drawing.Size(321, 37);
			lblSpecialValsDesc.TabIndex = 22;
			lblSpecialValsDesc.Text = "Displays the specified text when the indicated values are present (SPECIAL_VALUES_DESCRIPTION)";
			//
			//lblExpressionDesc
			//
			lblExpressionDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
			LanlaRo1.SetLanguageCategory(lblExpressionDesc, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblExpressionDesc, "EXPRESSION_DESCRIPTION");
			lblExpressionDesc.Location = new System.Drawing.Point(170, 39);
			lblExpressionDesc.Name = "lblExpressionDesc";
			lblExpressionDesc.Size = new System.Drawing.Size(190, 44);
			lblExpressionDesc.TabIndex = 21;
			lblExpressionDesc.Text = "An algebraic equation which can be used to translate the data. (EXPRESSION_DESCRIPTION)";
			//
			//lblExpression
			//
			LanlaRo1.SetLanguageCategory(lblExpression, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(lblExpression, "EXPRESSION");
			LanlaRo1.SetLanguageProperty(lblExpression, "Text");
			lblExpression.Location = new System.Drawing.Point(23, 16);
			lblExpression.Name = "lblExpression";
			lblExpression.Size = new System.Drawing.Size(132, 20);
			lblExpression.TabIndex = 20;
			lblExpression.Text = "EXPRESSION";
			lblExpression.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//txtExpression
			//
			txtExpression.Location = new System.Drawing.Point(173, 16);
			txtExpression.Name = "txtExpression";
			txtExpression.Size = new System.Drawing.Size(171, 20);
			txtExpression.TabIndex = 19;
			//
			//btnOK
			//
			LanlaRo1.SetLanguagePhrase(btnOK, "OK");
			LanlaRo1.SetLanguageProperty(btnOK, "Text");
			btnOK.Location = new System.Drawing.Point(218, 298);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(88, 24);
			btnOK.TabIndex = 14;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			//
			//btnCancel
			//
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			LanlaRo1.SetLanguagePhrase(btnCancel, "CANCEL");
			LanlaRo1.SetLanguageProperty(btnCancel, "Text");
			btnCancel.Location = new System.Drawing.Point(312, 298);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 24);
			btnCancel.TabIndex = 13;
			btnCancel.Text = "CANCEL";
			btnCancel.UseVisualStyleBackColor = true;
			//
			//tabControl1
			//
			tabControl1.Controls.Add(tabGeneral);
			tabControl1.Controls.Add(tabFormatting);
			tabControl1.Controls.Add(tabData);
			tabControl1.Controls.Add(tabAdvanced);
			tabControl1.Location = new System.Drawing.Point(12, 12);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(380, 280);
			tabControl1.TabIndex = 1;
			//
			//frmEditXGATrend
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(397, 330);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			Controls.Add(tabControl1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			LanlaRo1.SetLanguageCategory(this, "EDIT_TEMPLATE");
			LanlaRo1.SetLanguagePhrase(this, "EDIT_BELLATIX_TREND");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmEditXGATrend";
			ShowIcon = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "EDIT_BELLATIX_TREND";
			tabGeneral.ResumeLayout(false);
			tabGeneral.PerformLayout();
			tabFormatting.ResumeLayout(false);
			tabFormatting.PerformLayout();
			((System.ComponentModel.ISupportInitialize)numDecimalsDisplay).EndInit();
			GroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numMax).EndInit();
			((System.ComponentModel.ISupportInitialize)numMin).EndInit();
			tabData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numDecimalsSource).EndInit();
			((System.ComponentModel.ISupportInitialize)numSlot).EndInit();
			((System.ComponentModel.ISupportInitialize)numChannel).EndInit();
			tabAdvanced.ResumeLayout(false);
			tabAdvanced.PerformLayout();
			((System.ComponentModel.ISupportInitialize)gridSpecial).EndInit();
			tabControl1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// The controls must exist before any value is loaded, so InitializeComponent runs first.
		/// The trend is only stored here; Load fills the controls from it.
		/// </summary>
		public frmEditXGATrend(XGATrend Trend)
		{
			InitializeComponent();
			_trend = Trend;
		}


		/// <summary>
		/// Translation runs first, the grid headers are set next, and LoadTrend fills the controls
		/// last.
		/// </summary>
		public void frmEditBELLATIXTrend_Load(System.Object sender, System.EventArgs e)
		{
			LanlaRo1.PerformTranslations();
			ExtraGlobalization();
			LoadTrend();

		}

		//SOME COMPLICATED GLOBALIZATION
		private void ExtraGlobalization()
		{
			// The grid columns have no translator entries, so their headers are translated here.
			colData.HeaderText = DraroNix.Language.Phrase("", "DATA");
			// Unlike the DATA header, which uses an empty category, MESSAGE is looked up under
			// EDIT_TEMPLATE.
			colMessage.HeaderText = DraroNix.Language.Phrase("EDIT_TEMPLATE", "MESSAGE");
		}

		private void LoadTrend()
		{
			txtName.Text = _trend.Name;
			txtDescription.Text = _trend.Description;
			chkEnabled.Checked = _trend.Enabled;
			chkViewableOnChart.Checked = _trend.IsGraphable;
			txtUnits.Text = _trend.Units;
			// The color is kept as a packed ARGB integer, and Commit writes it back with ToArgb.
			// For example, opaque red round-trips as -65536.
			btnColor.BackColor = System.Drawing.Color.FromArgb(_trend.ColorINT);
			// Each Value must lie within its control's Minimum..Maximum or the setter throws:
			// chart min -35000..35000, chart max 0..35000, channel 1..127, slot 0..79, both decimal
			// counts 0..4.
			numMin.Value = Convert.ToDecimal(_trend.ChartMin);
			numMax.Value = Convert.ToDecimal(_trend.ChartMax);
			numChannel.Value = _trend.Channel;
			numSlot.Value = _trend.Slot;
			numDecimalsDisplay.Value = System.Convert.ToDecimal(_trend.DecimalPlacesDisplay);
			numDecimalsSource.Value = System.Convert.ToDecimal(_trend.DecimalPlacesSource);
			txtExpression.Text = _trend.strExpression;
			// Each special value becomes one row, with the numeric key in the first column and the
			// message text in the second.
			foreach (double Val in _trend.SpecialValues.Keys)
			{
				object[] Row = { 0, "" };
				Row[0] = Val;
				Row[1] = _trend.SpecialValues[Val].ToString();
				gridSpecial.Rows.Add(Row);
			}
		}


		//COLOR BUTTON
		public void btnColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = btnColor.BackColor;

			// Cancelling the color dialog leaves the button's current color in place.
			if (cd.ShowDialog() == DialogResult.OK) {
				btnColor.BackColor = cd.Color;
			}
		}

		//OK BUTTON
		public void btnOK_Click(object sender, System.EventArgs e)
		{
			// When Commit fails, the form stays open with the user's entries intact and Result
			// keeps its previous value.
			if (Commit()) {
				Result = DialogResult.OK;
				Close();
			}
		}

		//SAVE THE CONFIGURATION
		private bool Commit()
		{

			//CHECK FOR ERRORS
			if (!ValidateData())
				return false;

			//COMMIT IT TO THE TREND VARIABLE
			_trend.Name = txtName.Text;
			_trend.Description = txtDescription.Text;
			_trend.Enabled = chkEnabled.Checked;
			_trend.IsGraphable = chkViewableOnChart.Checked;
			_trend.Units = txtUnits.Text;
			_trend.ColorINT = btnColor.BackColor.ToArgb();
			// The decimal-to-double cast keeps the shown value, so 12.5m is stored as 12.5.
			_trend.ChartMin = (double)numMin.Value;
			_trend.ChartMax = (double)numMax.Value;
			// The control ranges, at most 127 for channel and 79 for slot, guarantee the
			// conversion fits in an int.
			_trend.Channel = System.Convert.ToInt32(numChannel.Value);
			_trend.Slot = System.Convert.ToInt32(numSlot.Value);
			_trend.DecimalPlacesDisplay = System.Convert.ToInt32(numDecimalsDisplay.Value);
			_trend.DecimalPlacesSource = System.Convert.ToInt32(numDecimalsSource.Value);
			_trend.strExpression = txtExpression.Text;

			//SPECIAL LOG CODES
			_trend.SpecialValues.Clear();
			// Hides the grid's blank new-entry row so it is not read as a special value; turned
			// back on below so the user can keep adding rows.
			gridSpecial.AllowUserToAddRows = false;
			// The new-entry row has to be hidden again here because ValidateData switched it back
			// on before returning true. After validation, every remaining row holds a numeric key
			// that appears only once, so Add receives no duplicate keys.
			foreach (DataGridViewRow dr in gridSpecial.Rows)
				if (Microsoft.VisualBasic.Information.IsNumeric(dr.Cells[0].Value))
					_trend.SpecialValues.Add(System.Convert.ToDouble(dr.Cells[0].Value), System.Convert.ToString(dr.Cells[1].Value));

			gridSpecial.AllowUserToAddRows = true;

			return true;
		}

		/// <summary>
		/// The checks run in order: name, description, chart range, expression, then special
		/// values. The first failure shows one message and returns false, so each click reports at
		/// most one error.
		/// </summary>
		private bool ValidateData()
		{
			//ERROR TITLE
			string strError = DraroNix.Language.Phrase("", "ERROR");


			// Only the empty string is rejected; text made only of spaces is accepted.
			if (txtName.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("EDIT_TEMPLATE", "ERROR_PLEASE_PROVIDE_NAME"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (txtDescription.Text == "") {
				MessageBox.Show(DraroNix.Language.Phrase("EDIT_TEMPLATE", "ERROR_PLEASE_PROVIDE_DESCRIPTION"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Min must be strictly below max; equal values are rejected too.
			if (numMin.Value >= numMax.Value) {
				MessageBox.Show(DraroNix.Language.Phrase("EDIT_TEMPLATE", "ERROR_MIN_LESS_MAX"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			//MAKE SURE THE EXPRESSION IS VALID
			if (txtExpression.Text != "") {
				try {
					Expression Expression = new Expression();
					Expression.strFunction = txtExpression.Text;
					// An empty expression skips this block entirely and is accepted.
					Expression.BuildFunctionTree();
					// The formula is built and evaluated once at X = 0; anything thrown by either
					// step rejects it.
					Expression.X = 0;
					Expression.Result();
				} catch (System.Exception) {
					MessageBox.Show(DraroNix.Language.Phrase("EDIT_TEMPLATE", "ERROR_INVALID_EXPRESSION"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			//MAKE SURE EACH SPECIAL VALUE IS A NUMBER, AND NONE IS GIVEN TWICE
			gridSpecial.AllowUserToAddRows = false;
			// The blank new-entry row is hidden first; its empty cell would fail IsNumeric and
			// block every save.
			HashSet<double> seen = new HashSet<double>();
			foreach (DataGridViewRow dr in gridSpecial.Rows) {
				if (!(Microsoft.VisualBasic.Information.IsNumeric(dr.Cells[0].Value)) || !seen.Add(System.Convert.ToDouble(dr.Cells[0].Value))) {
					MessageBox.Show(DraroNix.Language.Phrase("EDIT_TEMPLATE", "ERROR_INVALID_SPECIAL_VALUES"), strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Restore the new-entry row on this early return as well, or the grid could no
					// longer take new rows.
					gridSpecial.AllowUserToAddRows = true;
					return false;
				}
			}
			gridSpecial.AllowUserToAddRows = true;

			return true;
		}

		//CANCEL BUTTON
		public void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is Cancel, and Result is never set on this path, so
			// callers see its default of None.
			Close();
		}
	}
}
