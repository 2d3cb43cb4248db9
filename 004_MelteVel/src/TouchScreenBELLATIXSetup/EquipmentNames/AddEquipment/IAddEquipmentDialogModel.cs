/*
 * Adds equipment with a name, type and active flag, and supplies the selectable type list.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.AddEquipment
{
    interface IAddEquipmentDialogModel
    {
        void AddEquipment(string name, string type, bool active);
        List<string> GetEquipmentTypesList();
    }
}
