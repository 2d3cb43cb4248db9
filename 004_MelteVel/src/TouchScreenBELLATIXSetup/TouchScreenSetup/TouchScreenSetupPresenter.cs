namespace MelteVel.TouchScreenBELLATIXSetup.TouchScreenSetup
{
    /// <summary>
    /// Ties the setup window's upload request to the model that sends the database.
    /// </summary>
    class TouchScreenSetupPresenter
    {
        private ITouchScreenSetupModel model;
        private ITouchScreenSetupView view;

        public TouchScreenSetupPresenter(ITouchScreenSetupModel model, ITouchScreenSetupView view)
        {
            this.model = model;
            this.view = view;
            view.UploadDatabaseRequested += new EventDelegate(UploadDatabase);
        }

        private void UploadDatabase()
        {
            model.UploadDatabase();
        }
    }
}
