/*
 * Connects an add-equipment dialog to its model: it fills the view's type list once, then, each
 * time the view raises AddEquipment, passes the view's name, type and active flag to the model.
 */
using System;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.AddEquipment
{
    class AddEquipmentDialogPresenter
    {
        private IAddEquipmentDialogModel model;
        private IAddEquipmentDialogView view;

        public AddEquipmentDialogPresenter(IAddEquipmentDialogModel model, IAddEquipmentDialogView view)
        {
            this.model = model;
            this.view = view;
            view.SetEquipmentTypesList(model.GetEquipmentTypesList());
            view.AddEquipment += new EventDelegate(AddEquipmentToModel);
        }

        private void AddEquipmentToModel()
        {
            model.AddEquipment(view.EquipmentName, view.Type, view.Active);
        }
    }
}
