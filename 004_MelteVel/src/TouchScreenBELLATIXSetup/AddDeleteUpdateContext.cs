using System.Linq;
using BririRia;
using DraroNix;
using MelteVel;

namespace MelteVel.TouchScreenBELLATIXSetup
{
    /// <summary>
    /// Wires a presenter's view, model and view-loader hooks together so that every add, update or
    /// delete is followed by a refresh of the on-screen name list.
    /// </summary>
    internal class AddDeleteUpdateContext
    {
        /*******************************************************************
         * Purpose: have a way for AddDeleteUpdatePresenter and AddDeleteUpdateView 
         * to talk with each other in order to achieve operations like
         * adding, updating, deleting objects from the on screen list 
         * *************************************************************************/

        private AddDeleteUpdatePresenter strategy;

        public AddDeleteUpdateContext(AddDeleteUpdatePresenter strategy)
        {

            this.strategy = strategy;  //associate strategy with presenter

            /*Provide functions-pointers to presenter
             * so presenter can access these functions via
             * presenter's strategy-object
            */ 

            strategy.view_DeleteObjectSelected(DeleteSelectedObjectInModel);
            // The handlers are registered before the first refresh, so the view has callbacks
            // wired by the time it shows the list.
            strategy.view_AddObjectSelected(SelectedAddObject);
            strategy.view_UpdateObjectSelected(SelectedUpdateObject);

            ShowObjectsOnView();
        }

        private void SelectedUpdateObject()
        {
            // The name is read from the view before the update screen loads, so the object being
            // edited is the one selected at click time.
            strategy.viewLoader_LoadUpdateObjectView(strategy.view_GetSelectedObjectName());
            ShowObjectsOnView();
        }

        private void SelectedAddObject()
        {
            strategy.viewLoader_LoadAddObjectView();
            ShowObjectsOnView();
        }

        /***************************************************************
         * this function associate presenter's object-list with view's
         * object-list 
         * ***********************************************************/
        private void ShowObjectsOnView()
        {
            // The whole list is replaced from the model rather than patched, so the view always
            // mirrors the model even after a failed or cancelled edit.
            strategy.view_SetObjectNameList(strategy.model_GetObjectNameList());
        }

        private void DeleteSelectedObjectInModel()
        {
            // The model is changed first and the list is refreshed afterwards; in the reverse
            // order the deleted name would stay on screen.
            strategy.model_DeleteObject(strategy.view_GetSelectedObjectName());
            ShowObjectsOnView();
        }
    }
}
