using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XgaCSharp;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames;
using MelteVel.TouchScreenBELLATIXSetup.TouchScreenSetup;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames;
using DraroNix;

namespace MelteVel.TouchScreenBELLATIXSetup
{
	public partial class FrmTouchScreenBellatixSetup
	{
        private System.ComponentModel.Container components;

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {

                if (disposing && components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.LanlaRo1 = new DraroNix.LanlaRo();
            this.btnClose = new System.Windows.Forms.Button();
            this.tabEquipmentTypes = new System.Windows.Forms.TabPage();
            this.AddTypeButton = new System.Windows.Forms.Button();
            this.UpdateTypeButton = new System.Windows.Forms.Button();
            this.RemoveTypeButton = new System.Windows.Forms.Button();
            this.lstEquipmentTypes = new ListViewEx();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabEquipmentNames = new System.Windows.Forms.TabPage();
            this.AddEquipmentButton = new System.Windows.Forms.Button();
            this.UpdateEquipmentButton = new System.Windows.Forms.Button();
            this.RemoveEquipmentButton = new System.Windows.Forms.Button();
            this.lstEquipmentNames = new ListViewEx();
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tabOperators = new System.Windows.Forms.TabPage();
            this.btnAddOperator = new System.Windows.Forms.Button();
            this.btnUpdateOperator = new System.Windows.Forms.Button();
            this.btnRemoveOperator = new System.Windows.Forms.Button();
            this.lstOperators = new ListViewEx();
            this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnSave = new System.Windows.Forms.Button();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.tabEquipmentTypes.SuspendLayout();
            this.tabEquipmentNames.SuspendLayout();
            this.tabOperators.SuspendLayout();
            this.TabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LanlaRo1
            // 
            this.LanlaRo1.SetLanguagePhrase(this.btnClose, "CANCEL");
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(470, 375);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(101, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "CLOSE";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tabEquipmentTypes
            // 
            this.tabEquipmentTypes.Controls.Add(this.AddTypeButton);
            this.tabEquipmentTypes.Controls.Add(this.UpdateTypeButton);
            this.tabEquipmentTypes.Controls.Add(this.RemoveTypeButton);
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
            // AddTypeButton
            // 
            this.AddTypeButton.Location = new System.Drawing.Point(141, 300);
            this.AddTypeButton.Name = "AddTypeButton";
            this.AddTypeButton.Size = new System.Drawing.Size(88, 21);
            this.AddTypeButton.TabIndex = 28;
            this.AddTypeButton.Text = "Add";
            this.AddTypeButton.UseVisualStyleBackColor = true;
            this.AddTypeButton.Click += new System.EventHandler(this.AddTypeButton_Click);
            // 
            // UpdateTypeButton
            // 
            this.UpdateTypeButton.Location = new System.Drawing.Point(329, 300);
            this.UpdateTypeButton.Name = "UpdateTypeButton";
            this.UpdateTypeButton.Size = new System.Drawing.Size(88, 21);
            this.UpdateTypeButton.TabIndex = 27;
            this.UpdateTypeButton.Text = "Update";
            this.UpdateTypeButton.UseVisualStyleBackColor = true;
            this.UpdateTypeButton.Click += new System.EventHandler(this.UpdateTypeButton_Click);
            // 
            // RemoveTypeButton
            // 
            this.RemoveTypeButton.Location = new System.Drawing.Point(235, 300);
            this.RemoveTypeButton.Name = "RemoveTypeButton";
            this.RemoveTypeButton.Size = new System.Drawing.Size(88, 21);
            this.RemoveTypeButton.TabIndex = 26;
            this.RemoveTypeButton.Text = "Remove";
            this.RemoveTypeButton.UseVisualStyleBackColor = true;
            this.RemoveTypeButton.Click += new System.EventHandler(this.RemoveTypeButton_Click);
            // 
            // lstEquipmentTypes
            // 
            this.lstEquipmentTypes.AllowColumnReorder = true;
            this.lstEquipmentTypes.AllowDrop = true;
            this.lstEquipmentTypes.AllowRowReorder = true;
            this.lstEquipmentTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader2});
            this.lstEquipmentTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstEquipmentTypes.Location = new System.Drawing.Point(137, 9);
            this.lstEquipmentTypes.Name = "lstEquipmentTypes";
            this.lstEquipmentTypes.Size = new System.Drawing.Size(280, 285);
            this.lstEquipmentTypes.TabIndex = 25;
            this.lstEquipmentTypes.UseCompatibleStateImageBehavior = false;
            this.lstEquipmentTypes.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Width = 200;
            // 
            // tabEquipmentNames
            // 
            this.tabEquipmentNames.Controls.Add(this.AddEquipmentButton);
            this.tabEquipmentNames.Controls.Add(this.UpdateEquipmentButton);
            this.tabEquipmentNames.Controls.Add(this.RemoveEquipmentButton);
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
            // AddEquipmentButton
            // 
            this.AddEquipmentButton.Location = new System.Drawing.Point(141, 300);
            this.AddEquipmentButton.Name = "AddEquipmentButton";
            this.AddEquipmentButton.Size = new System.Drawing.Size(88, 21);
            this.AddEquipmentButton.TabIndex = 28;
            this.AddEquipmentButton.Text = "Add";
            this.AddEquipmentButton.UseVisualStyleBackColor = true;
            this.AddEquipmentButton.Click += new System.EventHandler(this.AddEquipmentButton_Click);
            // 
            // UpdateEquipmentButton
            // 
            this.UpdateEquipmentButton.Location = new System.Drawing.Point(329, 300);
            this.UpdateEquipmentButton.Name = "UpdateEquipmentButton";
            this.UpdateEquipmentButton.Size = new System.Drawing.Size(88, 21);
            this.UpdateEquipmentButton.TabIndex = 27;
            this.UpdateEquipmentButton.Text = "Update";
            this.UpdateEquipmentButton.UseVisualStyleBackColor = true;
            this.UpdateEquipmentButton.Click += new System.EventHandler(this.UpdateEquipmentButton_Click);
            // 
            // RemoveEquipmentButton
            // 
            this.RemoveEquipmentButton.Location = new System.Drawing.Point(235, 300);
            this.RemoveEquipmentButton.Name = "RemoveEquipmentButton";
            this.RemoveEquipmentButton.Size = new System.Drawing.Size(88, 21);
            this.RemoveEquipmentButton.TabIndex = 26;
            this.RemoveEquipmentButton.Text = "Remove";
            this.RemoveEquipmentButton.UseVisualStyleBackColor = true;
            this.RemoveEquipmentButton.Click += new System.EventHandler(this.RemoveEquipmentButton_Click);
            // 
            // lstEquipmentNames
            // 
            this.lstEquipmentNames.AllowColumnReorder = true;
            this.lstEquipmentNames.AllowDrop = true;
            this.lstEquipmentNames.AllowRowReorder = true;
            this.lstEquipmentNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader3});
            this.lstEquipmentNames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstEquipmentNames.Location = new System.Drawing.Point(137, 9);
            this.lstEquipmentNames.Name = "lstEquipmentNames";
            this.lstEquipmentNames.Size = new System.Drawing.Size(280, 285);
            this.lstEquipmentNames.TabIndex = 25;
            this.lstEquipmentNames.UseCompatibleStateImageBehavior = false;
            this.lstEquipmentNames.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader3
            // 
            this.ColumnHeader3.Width = 200;
            // 
            // tabOperators
            // 
            this.tabOperators.Controls.Add(this.btnAddOperator);
            this.tabOperators.Controls.Add(this.btnUpdateOperator);
            this.tabOperators.Controls.Add(this.btnRemoveOperator);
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
            // btnAddOperator
            // 
            this.btnAddOperator.Location = new System.Drawing.Point(141, 297);
            this.btnAddOperator.Name = "btnAddOperator";
            this.btnAddOperator.Size = new System.Drawing.Size(88, 21);
            this.btnAddOperator.TabIndex = 24;
            this.btnAddOperator.Text = "Add";
            this.btnAddOperator.UseVisualStyleBackColor = true;
            this.btnAddOperator.Click += new System.EventHandler(this.btnAddOperator_Click);
            // 
            // btnUpdateOperator
            // 
            this.btnUpdateOperator.Location = new System.Drawing.Point(329, 297);
            this.btnUpdateOperator.Name = "btnUpdateOperator";
            this.btnUpdateOperator.Size = new System.Drawing.Size(88, 21);
            this.btnUpdateOperator.TabIndex = 23;
            this.btnUpdateOperator.Text = "Update";
            this.btnUpdateOperator.UseVisualStyleBackColor = true;
            this.btnUpdateOperator.Click += new System.EventHandler(this.btnUpdateOperator_Click);
            // 
            // btnRemoveOperator
            // 
            this.btnRemoveOperator.Location = new System.Drawing.Point(235, 297);
            this.btnRemoveOperator.Name = "btnRemoveOperator";
            this.btnRemoveOperator.Size = new System.Drawing.Size(88, 21);
            this.btnRemoveOperator.TabIndex = 22;
            this.btnRemoveOperator.Text = "Remove";
            this.btnRemoveOperator.UseVisualStyleBackColor = true;
            this.btnRemoveOperator.Click += new System.EventHandler(this.btnRemoveOperator_Click);
            // 
            // lstOperators
            // 
            this.lstOperators.AllowColumnReorder = true;
            this.lstOperators.AllowDrop = true;
            this.lstOperators.AllowRowReorder = true;
            this.lstOperators.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader4});
            this.lstOperators.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstOperators.Location = new System.Drawing.Point(137, 6);
            this.lstOperators.Name = "lstOperators";
            this.lstOperators.Size = new System.Drawing.Size(280, 285);
            this.lstOperators.TabIndex = 17;
            this.lstOperators.UseCompatibleStateImageBehavior = false;
            this.lstOperators.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader4
            // 
            this.ColumnHeader4.Width = 200;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(211, 375);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(253, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Upload Database";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // TabControl1
            // 
            this.TabControl1.Controls.Add(this.tabOperators);
            this.TabControl1.Controls.Add(this.tabEquipmentNames);
            this.TabControl1.Controls.Add(this.tabEquipmentTypes);
            this.TabControl1.Location = new System.Drawing.Point(12, 12);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(563, 357);
            this.TabControl1.TabIndex = 0;
            // 
            // FrmTouchScreenBellatixSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 410);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.TabControl1);
            this.LanlaRo1.SetLanguageCategory(this, "BELLATIX_SETUP");
            this.LanlaRo1.SetLanguagePhrase(this, "BELLATIX_SETUP");
            this.Name = "FrmTouchScreenBellatixSetup";
            this.Text = "BELLATIX_SETUP";
            this.Load += new System.EventHandler(this.FrmBellatixSetupLoad);
            this.tabEquipmentTypes.ResumeLayout(false);
            this.tabEquipmentNames.ResumeLayout(false);
            this.tabOperators.ResumeLayout(false);
            this.TabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal LanlaRo LanlaRo1;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.TabPage tabEquipmentTypes;
        internal System.Windows.Forms.Button AddTypeButton;
        internal System.Windows.Forms.Button UpdateTypeButton;
        internal System.Windows.Forms.Button RemoveTypeButton;
        internal ListViewEx lstEquipmentTypes;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        internal System.Windows.Forms.TabPage tabEquipmentNames;
        internal System.Windows.Forms.Button AddEquipmentButton;
        internal System.Windows.Forms.Button UpdateEquipmentButton;
        internal System.Windows.Forms.Button RemoveEquipmentButton;
        internal ListViewEx lstEquipmentNames;
        internal System.Windows.Forms.ColumnHeader ColumnHeader3;
        private System.Windows.Forms.TabPage tabOperators;
        internal System.Windows.Forms.Button btnAddOperator;
        internal System.Windows.Forms.Button btnUpdateOperator;
        internal System.Windows.Forms.Button btnRemoveOperator;
        internal ListViewEx lstOperators;
        internal System.Windows.Forms.ColumnHeader ColumnHeader4;
        internal System.Windows.Forms.TabControl TabControl1;
	}
}
