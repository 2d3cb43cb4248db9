namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames.AddOperator
{
    /// <summary>
    /// Ties the add operator dialog to its model by forwarding the view's AddOperator event.
    /// </summary>
    class AddOperatorDialogPresenter
    {
        private IAddOperatorDialogModel model;
        private IAddOperatorDialogView view;

        public AddOperatorDialogPresenter(IAddOperatorDialogModel model, IAddOperatorDialogView view)
        {
            this.model = model;
            this.view = view;

            // The presenter subscribes in its constructor and never unsubscribes, so it lives as
            // long as the view's event holds it.
            view.AddOperator += new EventDelegate(AddOperatorToModel);
        }

        /// <summary>
        /// Adds operator to the model based on the data that the user
        /// has entered into the add operator specific components of the dialog view.
        /// </summary>
        private void AddOperatorToModel()
        {
            // Passes the view's entries unchanged; the model decides how empty or duplicate names
            // are handled.
            model.AddOperator(view.ObjectName, view.Active);
        }
    }
}
