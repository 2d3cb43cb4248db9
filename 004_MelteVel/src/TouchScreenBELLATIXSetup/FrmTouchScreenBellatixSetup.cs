/*
 * Acts as the view behind four interfaces: it shows operator, equipment-name and equipment-type
 * lists, each with add, remove and update buttons, plus an upload button. Clicks do no work here;
 * they only raise events through EventSender.FireEvent for whatever code has subscribed. That code
 * then reads the current choice through the GetSelected methods and refills a list through the Set
 * methods. Remove and update fire only while their list has a selection, but add and upload always
 * fire. Button captions come from Phrases in the constructor, and LanlaRo1 translates the
 * registered controls when the form loads.
 */
using System;
using System.Collections.Generic;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames;
using MelteVel.TouchScreenBELLATIXSetup.TouchScreenSetup;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames;
using DraroNix;

namespace MelteVel.TouchScreenBELLATIXSetup
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class FrmTouchScreenBellatixSetup : System.Windows.Forms.Form, ITouchScreenSetupView, IEquipmentView, IEquipmentTypeView, IOperatorView
	{
        // ITouchScreenSetupView
        public event EventDelegate UploadDatabaseRequested;

        // IEquipmentView
        public event EventDelegate DeleteEquipmentSelected;
        public event EventDelegate AddEquipmentSelected;
        public event EventDelegate UpdateEquipmentSelected;

        // IEquipmentTypeView
        public event EventDelegate DeleteEquipmentTypeSelected;
        public event EventDelegate AddEquipmentTypeSelected;
        public event EventDelegate UpdateEquipmentTypeSelected;

        // IOperatorView
        public event EventDelegate DeleteOperatorSelected;
        public event EventDelegate AddOperatorSelected;
        public event EventDelegate UpdateOperatorSelected;

        /// <summary>
        /// InitializeComponent must run before Globalization, because Globalization writes to
        /// buttons that InitializeComponent creates; in the other order those fields would still be
        /// null.
        /// </summary>
        public FrmTouchScreenBellatixSetup() : base()
        {
            // This call is required by the designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.
            this.Globalization();
        }

        /// <summary>
        /// The Add, Remove, Update and upload buttons are not registered with LanlaRo1, so
        /// their captions are set here from Phrases instead.
        /// </summary>
        private void Globalization()
        {

            this.btnAddOperator.Text = Phrases.Instance.Add;
            this.AddTypeButton.Text = Phrases.Instance.Add;
            this.AddEquipmentButton.Text = Phrases.Instance.Add;

            this.RemoveTypeButton.Text = Phrases.Instance.Remove;
            this.RemoveEquipmentButton.Text = Phrases.Instance.Remove;
            this.btnRemoveOperator.Text = Phrases.Instance.Remove;

            this.UpdateTypeButton.Text = Phrases.Instance.Update;
            this.UpdateEquipmentButton.Text = Phrases.Instance.Update;
            this.btnUpdateOperator.Text = Phrases.Instance.Update;

            // Replaces the designer's fixed "Upload Database" caption with the phrase for the
            // current language.
            this.btnSave.Text = Phrases.Instance.Upload_Database;
        }

        public void FrmBellatixSetupLoad(object sender, System.EventArgs e)
        {
            // Runs on Load, after the constructor, so the form title, the three tab captions and
            // btnClose, which are registered with LanlaRo1 in InitializeComponent, are translated
            // on a fully built form.
            LanlaRo1.PerformTranslations();
        }

        public void UpdateEquipmentButton_Click(object sender, System.EventArgs e)
        {
            // With no selected row nothing is raised, so a subscriber to UpdateEquipmentSelected
            // can rely on a row being selected when it calls GetSelectedEquipmentName.
            if (lstEquipmentNames.SelectedItems.Count > 0)
            {
                EventSender.FireEvent(this.UpdateEquipmentSelected);
            }
        }

        public void AddEquipmentButton_Click(object sender, System.EventArgs e)
        {
            // Add needs no selection and fires on every click.
            EventSender.FireEvent(this.AddEquipmentSelected);
        }

        public void RemoveEquipmentButton_Click(object sender, System.EventArgs e)
        {
            if (lstEquipmentNames.SelectedItems.Count > 0)
            {
                EventSender.FireEvent(this.DeleteEquipmentSelected);
            }
        }

        public void SetEquipmentNameList(List<string> list)
        {
            // Clearing first makes the list show exactly the given names in their order; a name
            // given twice appears twice, and a null list throws in the foreach.
            lstEquipmentNames.Items.Clear();
            foreach (string name in list)
            {
                lstEquipmentNames.Items.Add(name);
            }
        }

        public string GetSelectedEquipmentName()
        {
            // With nothing selected the result is an empty string rather than null; when several
            // rows are selected, only the first selected row's text is returned.
            if (lstEquipmentNames.SelectedItems.Count == 0)
            {
                return "";
            }

            return lstEquipmentNames.SelectedItems[0].Text;
        }

        public string GetSelectedEquipmentTypeName()
        {
            if (lstEquipmentTypes.SelectedItems.Count == 0)
            {
                return "";
            }

            return lstEquipmentTypes.SelectedItems[0].Text;
        }

        public void SetEquipmentTypeNameList(List<string> list)
        {
            lstEquipmentTypes.Items.Clear();
            foreach (string name in list)
            {
                lstEquipmentTypes.Items.Add(name);
            }
        }

        /// <summary>
        /// Follows the same pattern as the equipment-name buttons, but works on lstEquipmentTypes
        /// and its three events.
        /// </summary>
        private void AddTypeButton_Click(object sender, System.EventArgs e)
        {
            EventSender.FireEvent(this.AddEquipmentTypeSelected);
        }

        private void RemoveTypeButton_Click(object sender, System.EventArgs e)
        {
            if (lstEquipmentTypes.SelectedItems.Count > 0)
            {
                EventSender.FireEvent(this.DeleteEquipmentTypeSelected);
            }
        }

        private void UpdateTypeButton_Click(object sender, System.EventArgs e)
        {
            if (lstEquipmentTypes.SelectedItems.Count > 0)
            {
                EventSender.FireEvent(this.UpdateEquipmentTypeSelected);
            }
        }

        /// <summary>
        /// Closes the form without raising UploadDatabaseRequested, so nothing is uploaded on
        /// close.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Fires on every click, whatever is selected on any tab.
            EventSender.FireEvent(this.UploadDatabaseRequested);
        }

        public string GetSelectedOperatorName()
        {
            // Same rule as the other getters: an empty string when no operator row is selected.
            if (lstOperators.SelectedItems.Count == 0)
            {
                return "";
            }

            return lstOperators.SelectedItems[0].Text;
        }

        public void SetOperatorNameList(List<string> list)
        {
            lstOperators.Items.Clear();
            foreach (string name in list)
            {
                lstOperators.Items.Add(name);
            }
        }

        private void btnAddOperator_Click(object sender, EventArgs e)
        {
            EventSender.FireEvent(this.AddOperatorSelected);
        }

        private void btnRemoveOperator_Click(object sender, EventArgs e)
        {
            // Remove and update for operators are gated on a selection in lstOperators, as on the
            // other two tabs.
            if (lstOperators.SelectedItems.Count > 0)
            {
                EventSender.FireEvent(this.DeleteOperatorSelected);
            }
        }

        private void btnUpdateOperator_Click(object sender, EventArgs e)
        {
            if (lstOperators.SelectedItems.Count > 0)
            {
                EventSender.FireEvent(this.UpdateOperatorSelected);
            }
        }
    }
}
