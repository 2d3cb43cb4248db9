namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames.UpdateOperator
{
    /// <summary>
    /// Ties the update operator dialog to its model: shows the selected operator and renames it
    /// when the view raises UpdateOperator.
    /// </summary>
    class UpdateOperatorDialogPresenter
    {
        private IUpdateOperatorDialogModel model;
        private IUpdateOperatorDialogView view;
        private string selectedOperatorName;

        public UpdateOperatorDialogPresenter(IUpdateOperatorDialogModel model, IUpdateOperatorDialogView view, string selectedOperatorName)
        {
            this.model = model;
            this.view = view;
            this.selectedOperatorName = selectedOperatorName;
            view.ObjectName = selectedOperatorName;
            view.Active = model.GetOperatorActive(selectedOperatorName);
            view.UpdateOperator += new EventDelegate(UpdateOperatorInModel);
        }

        private void UpdateOperatorInModel()
        {
            model.UpdateOperator(selectedOperatorName, view.ObjectName, view.Active);
        }
    }
}
