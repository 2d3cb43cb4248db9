/*
 * Update dialog view whose settable name and active flag show the current values before
 * UpdateEquipmentType fires.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.UpdateEquipmentType
{
    interface IUpdateEquipmentTypeDialogView
    {
        event EventDelegate UpdateEquipmentType;
        string ObjectName { get; set; }
        bool Active { get; set; }
    }
}
