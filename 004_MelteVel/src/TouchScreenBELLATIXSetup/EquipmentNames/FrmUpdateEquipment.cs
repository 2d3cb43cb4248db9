/*
 * Dialog for editing an equipment name, type and active flag, serving both the add and the update
 * view interfaces. Callers fill the type list with SetEquipmentTypesList and set or read the three
 * properties. OK raises AddEquipment and then UpdateEquipment before closing, and Cancel only
 * closes, so subscribers read the values inside their handlers.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames
{
	[DesignerGenerated()]
	public class FrmUpdateEquipment : Form, AddEquipment.IAddEquipmentDialogView, UpdateEquipment.IUpdateEquipmentDialogView
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose run even if disposing the components throws.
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

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        internal Button okButton;
        internal Button cancelButton;
        internal Label Label2;
        internal Label Label1;
        internal TextBox txtName;
        internal CheckBox ActiveCheckBox;
        internal ComboBox TypeComboBox;
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.TypeComboBox = new ComboBox();
			this.ActiveCheckBox = new CheckBox();
			this.txtName = new TextBox();
			this.Label1 = new Label();
			this.Label2 = new Label();
			this.cancelButton = new Button();
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			this.okButton = new Button();
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.SuspendLayout();
			//
			//TypeComboBox
			//
			this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new System.Drawing.Point(74, 38);
			this.TypeComboBox.Name = "TypeComboBox";
			this.TypeComboBox.Size = new System.Drawing.Size(163, 21);
			this.TypeComboBox.TabIndex = 0;
			//
			//ActiveCheckBox
			//
			this.ActiveCheckBox.AutoSize = true;
            this.ActiveCheckBox.Location = new System.Drawing.Point(74, 65);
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
			this.txtName.TabIndex = 2;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(36, 15);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(35, 13);
			this.Label1.TabIndex = 3;
			this.Label1.Text = "Name";
			//
			//Label2
			//
			this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(36, 41);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(31, 13);
			this.Label2.TabIndex = 4;
			this.Label2.Text = "Type";
			//
			//cancelButton
			//
            this.cancelButton.Location = new System.Drawing.Point(162, 114);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			//
			//okButton
			//
            this.okButton.Location = new System.Drawing.Point(74, 114);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			//
			//FrmUpdateEquipment
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 149);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.ActiveCheckBox);
			this.Controls.Add(this.TypeComboBox);
			this.Name = "FrmUpdateEquipment";
			this.Text = "frmUpdateEquipment";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        /// <summary>
        /// Backing delegate for the explicit add/remove accessors; it stays null until a handler
        /// subscribes.
        /// </summary>
        private EventDelegate AddEquipmentEvent;
        public event EventDelegate AddEquipment {
            add {
                AddEquipmentEvent = (EventDelegate)Delegate.Combine(AddEquipmentEvent, value);
            }
            remove {
                AddEquipmentEvent = (EventDelegate)Delegate.Remove(AddEquipmentEvent, value);
            }
        }
        private EventDelegate UpdateEquipmentEvent;
        public event EventDelegate UpdateEquipment {
            add {
                UpdateEquipmentEvent = (EventDelegate)Delegate.Combine(UpdateEquipmentEvent, value);
            }
            remove {
                UpdateEquipmentEvent = (EventDelegate)Delegate.Remove(UpdateEquipmentEvent, value);
            }
        }
		/// <summary>
		/// Reads and writes the name text box directly.
		/// </summary>
		public string EquipmentName {
			get { return this.txtName.Text; }
			set { this.txtName.Text = value; }
		}
		/// <summary>
		/// The getter returns the selected list item, or null when nothing is selected. The setter
		/// assigns Text: text matching a list item selects that item, and any other text leaves
		/// SelectedItem null, so the getter then returns null.
		/// </summary>
		public string Type {
			get { return (string)this.TypeComboBox.SelectedItem; }
			set { this.TypeComboBox.Text = value; }
		}
		public bool Active {
			get { return this.ActiveCheckBox.Checked; }
			set { this.ActiveCheckBox.Checked = value; }
		}
		public FrmUpdateEquipment()
		{

			//This call is required by the designer.
			InitializeComponent();

		}
		/// <summary>
		/// Both events fire whichever interface the caller uses, add first and then update; Close
		/// runs after both calls return.
		/// </summary>
		public void okButton_Click(object sender, System.EventArgs e)
		{
			EventSender.FireEvent(this.AddEquipmentEvent);
			EventSender.FireEvent(this.UpdateEquipmentEvent);
			this.Close();
		}
		public void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Items are appended without clearing, so repeated calls duplicate entries. A null list
		/// throws at the foreach. A non-empty list selects its first item, so Type is not null
		/// right afterwards, while an empty list leaves nothing selected.
		/// </summary>
		public void SetEquipmentTypesList(List<string> list)
		{
			foreach (string item in list) {
				TypeComboBox.Items.Add(item);
			}
			if (this.TypeComboBox.Items.Count > 0) {
				this.TypeComboBox.SelectedItem = this.TypeComboBox.Items[0];
			}
		}
	}
}
