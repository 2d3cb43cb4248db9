using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.AddEquipment;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.UpdateEquipment;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames
{
    /// <summary>
    /// Opens the equipment screens against one shared model, so the add and update dialogs
    /// change the same data the main list shows.
    /// </summary>
    class WindowEquipmentLoader : IEquipmentLoader
    {
        private TouchScreenBellatixModel model;
        private IEquipmentView mainView;

        public WindowEquipmentLoader(TouchScreenBellatixModel model, IEquipmentView mainView)
        {
            this.model = model;
            this.mainView = mainView;
        }

        public void LoadEquipmentView()
        {
            new EquipmentPresenter(model, mainView, this);
        }

        public void LoadAddEquipmentView()
        {
            FrmUpdateEquipment view = new FrmUpdateEquipment();
            new AddEquipmentDialogPresenter(model, view);
            view.ShowDialog();
        }

        public void LoadUpdateEquipmentView(string selectedEquipmentName)
        {
            FrmUpdateEquipment view = new FrmUpdateEquipment();
            new UpdateEquipmentDialogPresenter(model, view, selectedEquipmentName);
            view.ShowDialog();
        }
    }
}
