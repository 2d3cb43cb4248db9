/*
 * Opens the equipment type screens. It builds the main list presenter with itself as the loader,
 * so that presenter's add and update requests come back to this object, and it shows each add or
 * update dialog with its own new presenter.
 */
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.AddEquipmentType;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.UpdateEquipmentType;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames
{
    class WindowEquipmentTypeLoader : IEquipmentTypeLoader
    {
        private TouchScreenBellatixModel model;
        private IEquipmentTypeView mainView;

        public WindowEquipmentTypeLoader(TouchScreenBellatixModel model, IEquipmentTypeView mainView)
        {
            this.model = model;
            this.mainView = mainView;
        }

        public void LoadEquipmentTypeView()
        {
            // Passing this as the loader routes the presenter's dialog requests back to
            // LoadAddEquipmentTypeView and LoadUpdateEquipmentTypeView.
            new EquipmentTypePresenter(model, mainView, this);
        }

        public void LoadAddEquipmentTypeView()
        {
            // The dialog presenter is attached before ShowDialog, and the using block disposes the
            // form once ShowDialog returns, so every request creates a new form.
            using (FrmUpdateNameActive view = new FrmUpdateNameActive())
            {
                new AddEquipmentTypeDialogPresenter(model, view);
                view.ShowDialog();
            }
        }

        public void LoadUpdateEquipmentTypeView(string selectedEquipmentTypeName)
        {
            using (FrmUpdateNameActive view = new FrmUpdateNameActive())
            {
                // The selected name is handed to the dialog presenter unchanged.
                new UpdateEquipmentTypeDialogPresenter(model, view, selectedEquipmentTypeName);
                view.ShowDialog();
            }
        }
    }
}
