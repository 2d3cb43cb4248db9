/*
 * Add-equipment dialog view that exposes the entered name, type and active state, accepts a type
 * list, and raises AddEquipment.
 */
using System;
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.AddEquipment
{
    interface IAddEquipmentDialogView
    {
        string EquipmentName { get; }
        string Type { get; }
        bool Active { get; }

        void SetEquipmentTypesList(List<string> list);
        event EventDelegate AddEquipment;
    }
}
