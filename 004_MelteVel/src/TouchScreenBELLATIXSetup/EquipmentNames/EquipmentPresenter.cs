/*
 * Adapts the generic add, delete and update presenter contract to equipment names by forwarding
 * each call to the matching equipment member of the model, view or loader it was built with. Event
 * subscriptions go to the view, requests to open the add or update dialog go to the loader, and
 * reading the name list and deleting go to the model.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames
{
    class EquipmentPresenter : AddDeleteUpdatePresenter
    {
        private IEquipmentModel model;
        private IEquipmentView view;
        private IEquipmentLoader viewLoader;

        public EquipmentPresenter(IEquipmentModel model, IEquipmentView view, IEquipmentLoader viewLoader)
        {
            this.model = model;
            this.view = view;
            this.viewLoader = viewLoader;
           
            // The fields are assigned before this line so that any call the context makes back
            // into this presenter finds the model, view and loader already set. No reference to
            // the context is kept here.
            new AddDeleteUpdateContext(this);
        }

        public void view_DeleteObjectSelected(EventDelegate del)
        {
            // Each call adds one more subscription with +=, so passing the same delegate twice
            // makes it run twice per event.
            view.DeleteEquipmentSelected += del;
        }

        public void view_AddObjectSelected(EventDelegate del)
        {
            view.AddEquipmentSelected += del;
        }

        public void view_UpdateObjectSelected(EventDelegate del)
        {
            view.UpdateEquipmentSelected += del;
        }

        public void viewLoader_LoadUpdateObjectView(string selectedObjectName)
        {
            viewLoader.LoadUpdateEquipmentView(selectedObjectName);
        }

        public string view_GetSelectedObjectName()
        {
            return view.GetSelectedEquipmentName();
        }

        public void viewLoader_LoadAddObjectView()
        {
            viewLoader.LoadAddEquipmentView();
        }

        public void view_SetObjectNameList(List<string> list)
        {
            view.SetEquipmentNameList(list);
        }

        public List<string> model_GetObjectNameList()
        {
            return model.GetEquipmentNameList();
        }

        public void model_DeleteObject(string equipmentName)
        {
            // The name is passed on unchanged, with no null or empty check here.
            model.DeleteEquipment(equipmentName);
        }
    }
}
