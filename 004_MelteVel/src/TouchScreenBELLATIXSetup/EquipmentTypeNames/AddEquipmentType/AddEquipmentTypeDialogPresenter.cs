/*
 * Connects the add-equipment-type dialog to its model: when the view raises AddEquipmentType, the
 * view's current ObjectName and Active values are passed to the model.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.AddEquipmentType
{
    class AddEquipmentTypeDialogPresenter
    {

        IAddEquipmentTypeDialogModel model;
        IAddEquipmentTypeDialogView view;

        public AddEquipmentTypeDialogPresenter(IAddEquipmentTypeDialogModel model,
            IAddEquipmentTypeDialogView view)
        {
            this.model = model;
            this.view = view;
            view.AddEquipmentType += new EventDelegate(AddEquipmentTypeToModel);
        }

        void AddEquipmentTypeToModel()
        {
            model.AddEquipmentType(view.ObjectName, view.Active);
        }
    }
}
