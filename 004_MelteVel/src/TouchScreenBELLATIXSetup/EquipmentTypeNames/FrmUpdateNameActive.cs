/*
 * A small WinForms dialog with a name box and an Active check box, exposed as ObjectName and
 * Active, that implements four view interfaces so the equipment-type and operator presenters can
 * share one form. A presenter fills the two properties and subscribes to its event before the
 * dialog is shown. The presenter's handler then reads the edited values back through the same
 * properties when OK is pressed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.AddEquipmentType;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.UpdateEquipmentType;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames.AddOperator;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames.UpdateOperator;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames
{
	/// <summary>
	/// The add and update dialog for equipment types and operators: a name and an Active flag.
	/// </summary>
	[DesignerGenerated()]
	public class FrmUpdateNameActive : Form, IAddEquipmentTypeDialogView, IUpdateEquipmentTypeDialogView, IAddOperatorDialogView, IUpdateOperatorDialogView
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;

		internal Button okButton;
		internal Button cancelButton;
		internal Label Label1;
		internal TextBox txtName;
		internal CheckBox ActiveCheckBox;
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.ActiveCheckBox = new CheckBox();
			this.txtName = new TextBox();
			this.Label1 = new Label();
			this.cancelButton = new Button();
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			this.okButton = new Button();
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.SuspendLayout();
			//
			//ActiveCheckBox
			//
			this.ActiveCheckBox.AutoSize = true;
			this.ActiveCheckBox.Location = new System.Drawing.Point(74, 38);
			this.ActiveCheckBox.Name = "ActiveCheckBox";
			this.ActiveCheckBox.Size = new System.Drawing.Size(56, 17);
			this.ActiveCheckBox.TabIndex = 1;
			this.ActiveCheckBox.Text = "Active";
			this.ActiveCheckBox.UseVisualStyleBackColor = true;
			//
			//txtName
			//
			this.txtName.Location = new System.Drawing.Point(74, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(163, 20);
			this.txtName.TabIndex = 0;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(36, 15);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(35, 13);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Name";
			//
			//cancelButton
			//
			this.cancelButton.Location = new System.Drawing.Point(162, 70);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			//
			//okButton
			//
			this.okButton.Location = new System.Drawing.Point(74, 70);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			//
			//FrmUpdateNameActive
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(249, 105);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.ActiveCheckBox);
			this.Name = "FrmUpdateNameActive";
			this.Text = "frmUpdateNameActive";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public event EventDelegate AddEquipmentType;
		public event EventDelegate UpdateEquipmentType;
		public event EventDelegate AddOperator;
		public event EventDelegate UpdateOperator;

		/// <summary>
		/// The text box's current text is returned without trimming or validation, so an empty name
		/// reaches whichever presenter handles the event.
		/// </summary>
		public string ObjectName {
			get { return this.txtName.Text; }
			set { this.txtName.Text = value; }
		}
		public bool Active {
			get { return this.ActiveCheckBox.Checked; }
			set { this.ActiveCheckBox.Checked = value; }
		}
		public FrmUpdateNameActive()
		{

			//This call is required by the designer.
			InitializeComponent();

		}
		/// <summary>
		/// One dialog serves all four views, so every event fires and only the one the caller
		/// subscribed to acts. They fire before Close so handlers can still read the fields.
		/// </summary>
		public void okButton_Click(object sender, System.EventArgs e)
		{
			EventSender.FireEvent(this.AddEquipmentType);
			EventSender.FireEvent(this.UpdateEquipmentType);
			EventSender.FireEvent(this.AddOperator);
			EventSender.FireEvent(this.UpdateOperator);
			this.Close();
		}
		public void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Cancel closes without raising any event, so the model is left as it was.
			this.Close();
		}
	}
}
