/*
 * Equipment list view that shows supplied names, reports the selection, and raises parameterless
 * delete, add and update events.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup
{
    interface IEquipmentView
    {
        void SetEquipmentNameList(List<string> list);
        event EventDelegate DeleteEquipmentSelected;
        string GetSelectedEquipmentName();
        event EventDelegate AddEquipmentSelected;
        event EventDelegate UpdateEquipmentSelected;
    }
}
