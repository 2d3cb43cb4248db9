/*
 * Adapts the operator screen to the generic AddDeleteUpdatePresenter contract by forwarding each
 * generic call to the matching operator-specific member of the model, view or view loader. The
 * constructor stores all three collaborators before passing itself to a new
 * AddDeleteUpdateContext, whose instance is not kept in a field.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames
{
    class OperatorPresenter : AddDeleteUpdatePresenter
    {

        IOperatorModel model;
        IOperatorView view;
        IOperatorLoader viewLoader;

        public OperatorPresenter(IOperatorModel model, IOperatorView view,
            IOperatorLoader viewLoader)
        {
            this.model = model;
            this.view = view;
            this.viewLoader = viewLoader;
            new AddDeleteUpdateContext(this);
            
        }

        /// <summary>
        /// Each view_ subscription method adds the given delegate to the matching operator event;
        /// nothing here removes it again.
        /// </summary>
        public void view_DeleteObjectSelected(EventDelegate del)
        {
            view.DeleteOperatorSelected += del;
        }


        public void view_AddObjectSelected(EventDelegate del)
        {
            view.AddOperatorSelected +=
            del;
        }

        public void view_UpdateObjectSelected(EventDelegate del)
        {
            view.UpdateOperatorSelected += del;
        }

        /// <summary>
        /// The selected name is passed through unchanged so the loader can open the update view for
        /// that operator.
        /// </summary>
        public void viewLoader_LoadUpdateObjectView(string selectedObjectName)
        {
            viewLoader.LoadUpdateOperatorView(selectedObjectName);
        }

        public string view_GetSelectedObjectName()
        {
            return view.GetSelectedOperatorName();
        }


        public void viewLoader_LoadAddObjectView()
        {
            viewLoader.LoadAddOperatorView();
        }

        public void view_SetObjectNameList(List<string> list)
        {
            view.SetOperatorNameList(list);
        }

        /// <summary>
        /// The list comes straight from the model; view_SetObjectNameList is the separate step that
        /// shows it.
        /// </summary>
        public List<string> model_GetObjectNameList()
        {
            return model.GetOperatorList();
        }

        /// <summary>
        /// The argument is the operator name selected in the view.
        /// </summary>
        public void model_DeleteObject(string operatorName)
        {
            model.DeleteOperator(operatorName);
        }
    }




}
