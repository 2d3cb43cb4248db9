/*
 * Opens the touch-screen setup dialog for one instrument. The constructor builds two models: a
 * main model from the instrument's PGADAL and an upload model from the instrument itself. Showing
 * the setup view creates one form and attaches the setup presenter and the equipment, equipment
 * type and operator loaders to it. All three loaders share the same main model.
 */
using System.Windows.Forms;
using XgaCSharp.BELLATIXClasses;
using MelteVel.TouchScreenBELLATIXSetup.TouchScreenSetup;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames;

namespace MelteVel.TouchScreenBELLATIXSetup 
{
    class WindowViewLoader : IViewLoader
    {
		private TouchScreenBellatixModel mainModel;
        TouchScreenUploadModel uploadModel;
        
        public WindowViewLoader(XGA currentInstrument)
        {
            PGADAL PGAdb = currentInstrument.GetPgadal();
            mainModel = new TouchScreenBellatixModel(PGAdb);
            uploadModel = new TouchScreenUploadModel(currentInstrument);
        }


        public void LoadTouchScreenSetupView() 
        {
            FrmTouchScreenBellatixSetup frm = new FrmTouchScreenBellatixSetup();
            // Every presenter is attached before ShowDialog, so each one is wired to the form
            // before its modal loop starts.
            LoadObjectViews(frm);
            frm.ShowDialog();
        }

        private void LoadObjectViews(FrmTouchScreenBellatixSetup frm)
        {
            // The setup presenter uses only the upload model, while the three loaders below use
            // the main model.
            TouchScreenSetupPresenter presenter = new TouchScreenSetupPresenter(uploadModel, frm);
            WindowEquipmentLoader windowEquipment = new WindowEquipmentLoader(mainModel, frm);
            windowEquipment.LoadEquipmentView();
            WindowEquipmentTypeLoader windowEquipmentType = new WindowEquipmentTypeLoader(mainModel, frm);
            windowEquipmentType.LoadEquipmentTypeView();
            WindowOperatorLoader windowOperator = new WindowOperatorLoader(mainModel, frm);
            windowOperator.LoadOperatorView();
        }

   }
}
