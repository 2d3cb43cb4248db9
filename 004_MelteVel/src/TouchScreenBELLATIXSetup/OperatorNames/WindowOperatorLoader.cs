/*
 * Builds the operator screens on top of a shared model. The main operator view is wired to the
 * model and view given to the constructor. Add and update each create a fresh modal form, attach a
 * presenter to it and show it. The using block disposes the form once the dialog closes.
 */
using System.Windows.Forms;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames.AddOperator;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames.UpdateOperator;

namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames
{
    class WindowOperatorLoader : IOperatorLoader
    {
		private TouchScreenBellatixModel model;
        private IOperatorView mainView;

        public WindowOperatorLoader(TouchScreenBellatixModel model, IOperatorView mainView)
		{
			this.model = model;
			this.mainView = mainView;
		}

        public void LoadOperatorView()
        {
            // The presenter is not kept in a field; it receives this loader as its
            // IOperatorLoader.
            new OperatorPresenter(model, mainView, this);
        }

        public void LoadAddOperatorView()
        {
            using (FrmUpdateNameActive frm = new FrmUpdateNameActive())
            {
                new AddOperatorDialogPresenter(model, frm);
                frm.ShowDialog();
            }
        }

        public void LoadUpdateOperatorView(string selectedOperatorName)
        {
            using (FrmUpdateNameActive frm = new FrmUpdateNameActive())
            {
                // The selected name is passed straight to the presenter; nothing here checks it
                // for null or empty.
                new UpdateOperatorDialogPresenter(model, frm, selectedOperatorName);
                frm.ShowDialog();
            }
        }
	}
}
