namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.UpdateEquipment
{
    /// <summary>
    /// Fills the update equipment dialog with the selected equipment's values and writes the
    /// edited values back under the name it was opened with.
    /// </summary>
    class UpdateEquipmentDialogPresenter
    {
        private IUpdateEquipmentDialogModel model;
        private IUpdateEquipmentDialogView view;
        private string selectedEquipmentName;

        public UpdateEquipmentDialogPresenter(IUpdateEquipmentDialogModel model, IUpdateEquipmentDialogView view, string selectedEquipmentName)
        {
            this.model = model;
            this.view = view;
            this.selectedEquipmentName = selectedEquipmentName;
            view.SetEquipmentTypesList(model.GetEquipmentTypesList());
            view.EquipmentName = selectedEquipmentName;
            view.Type = model.GetEquipmentType(selectedEquipmentName);
            view.Active = model.GetEquipmentActive(selectedEquipmentName);
            view.UpdateEquipment += new EventDelegate(UpdateEquipmentInModel);
        }

        private void UpdateEquipmentInModel()
        {
            model.UpdateEquipment(selectedEquipmentName, view.EquipmentName, view.Type, view.Active);
        }
    }
}
