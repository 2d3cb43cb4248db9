/*
 * Raises parameterless delete, add and update events, so handlers must ask the view for the
 * selected name; it also displays a supplied name list.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames
{
    interface IEquipmentTypeView
    {
        event EventDelegate DeleteEquipmentTypeSelected;
        event EventDelegate AddEquipmentTypeSelected;
        event EventDelegate UpdateEquipmentTypeSelected;
        string GetSelectedEquipmentTypeName();
        void SetEquipmentTypeNameList(List<string> list);
    }
}
