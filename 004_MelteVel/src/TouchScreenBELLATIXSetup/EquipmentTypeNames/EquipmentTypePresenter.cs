/*
 * Does for equipment type names what the equipment presenter does for equipment names. Each
 * generic member of the add, delete and update contract forwards to the matching equipment-type
 * member of the model, view or loader given to the constructor.
 */
using System.Collections.Generic;
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames
{
    class EquipmentTypePresenter : AddDeleteUpdatePresenter
    {
        private IEquipmentTypeModel model;
        private IEquipmentTypeView view;
        private IEquipmentTypeLoader viewLoader;

        public EquipmentTypePresenter(IEquipmentTypeModel model, IEquipmentTypeView view, IEquipmentTypeLoader viewLoader)
        {
            this.model = model;
            this.view = view;
            this.viewLoader = viewLoader;

            // The model, view and loader must be stored before the context receives this
            // presenter, so that any call it makes back into these members finds them set.
            new AddDeleteUpdateContext(this);
        }

        public void view_DeleteObjectSelected(EventDelegate del)
        {
            // Every call adds another subscription, so repeated calls with one delegate make it
            // fire once per subscription.
            view.DeleteEquipmentTypeSelected += del;
        }

        public void view_AddObjectSelected(EventDelegate del)
        {
            view.AddEquipmentTypeSelected += del;
        }

        public void view_UpdateObjectSelected(EventDelegate del)
        {
            view.UpdateEquipmentTypeSelected += del;
        }

        public void viewLoader_LoadUpdateObjectView(string selectedObjectName)
        {
            viewLoader.LoadUpdateEquipmentTypeView(selectedObjectName);
        }

        public string view_GetSelectedObjectName()
        {
            return view.GetSelectedEquipmentTypeName();
        }

        public void viewLoader_LoadAddObjectView()
        {
            viewLoader.LoadAddEquipmentTypeView();
        }

        public void view_SetObjectNameList(List<string> list)
        {
            view.SetEquipmentTypeNameList(list);
        }

        public List<string> model_GetObjectNameList()
        {
            // The model method called here is GetEquipmentTypesList, and the caller gets whatever
            // list object it returns.
            return model.GetEquipmentTypesList();
        }

        public void model_DeleteObject(string equipmentTypeName)
        {
            // The type name is passed on unchanged, with no check on it here.
            model.DeleteEquipmentType(equipmentTypeName);
        }
    }
}
