/*
 * Loads the selected equipment type's name and Active flag into the dialog. When the view raises
 * UpdateEquipmentType, it passes the original name together with the edited values to the model.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.UpdateEquipmentType
{
    class UpdateEquipmentTypeDialogPresenter
    {
        IUpdateEquipmentTypeDialogModel model;
        IUpdateEquipmentTypeDialogView view;
        /// <summary>
        /// This name is kept from construction so the model can find the entry by its old name
        /// after the user has edited the name field.
        /// </summary>
        string selectedEquipmentTypeName;

        public UpdateEquipmentTypeDialogPresenter(IUpdateEquipmentTypeDialogModel model,
            IUpdateEquipmentTypeDialogView view, string selectedEquipmentTypeName)
        {
            this.model = model;
            this.view = view;
            this.selectedEquipmentTypeName = selectedEquipmentTypeName;
            view.ObjectName = selectedEquipmentTypeName;
            view.Active = model.GetEquipmentTypeActive(selectedEquipmentTypeName);
            view.UpdateEquipmentType += new EventDelegate(UpdateEquipmentTypeInModel);
        }

        void UpdateEquipmentTypeInModel()
        {
            model.UpdateEquipmentType(selectedEquipmentTypeName, view.ObjectName, view.Active);
        }
    }
}
