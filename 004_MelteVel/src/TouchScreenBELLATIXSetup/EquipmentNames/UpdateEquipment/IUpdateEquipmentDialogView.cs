/*
 * Its properties are settable so that current values can be shown for editing, and UpdateEquipment
 * signals that the edits are ready.
 */
using System;
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.UpdateEquipment
{
    interface IUpdateEquipmentDialogView
    {
        string EquipmentName { get; set; }
        string Type { get; set; }
        bool Active { get; set; }

        void SetEquipmentTypesList(List<string> equipmentTypes);

        event EventDelegate UpdateEquipment;
    }
}
