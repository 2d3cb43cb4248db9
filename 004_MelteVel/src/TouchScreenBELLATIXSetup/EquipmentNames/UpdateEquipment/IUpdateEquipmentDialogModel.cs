/*
 * Reads a named item's type and active flag, lists the types, and saves edits keyed by the old
 * name so that renames work.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.UpdateEquipment
{
    interface IUpdateEquipmentDialogModel
    {
        void UpdateEquipment(string oldEquipmentName, string newEquipmentName, string newType, bool newIsActive);
        bool GetEquipmentActive(string selectedEquipmentName);
        string GetEquipmentType(string selectedEquipmentName);
        List<string> GetEquipmentTypesList();
    }
}
