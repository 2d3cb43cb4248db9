/*
 * Declares the parameterless delegate used for view events across the setup screens, and a
 * presenter contract for listing, adding, updating and deleting named objects. Each member's
 * prefix names the collaborator it forwards to: view, viewLoader or model.
 */
using System;
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup
{
    public delegate void EventDelegate();

    interface AddDeleteUpdatePresenter
    {
        void view_DeleteObjectSelected(EventDelegate del);
        void view_AddObjectSelected(EventDelegate del);
        void view_UpdateObjectSelected(EventDelegate del);
        void viewLoader_LoadUpdateObjectView(string selectedObjectName);
        string view_GetSelectedObjectName();
        void viewLoader_LoadAddObjectView();
        void view_SetObjectNameList(List<String> list);
        List<string> model_GetObjectNameList();
        void model_DeleteObject(string objectName);
    }
}
