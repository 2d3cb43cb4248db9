/*
 * Dialog view exposing the entered type name, the active flag and the add-request event.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.AddEquipmentType
{
    interface IAddEquipmentTypeDialogView
    {
        event EventDelegate AddEquipmentType;
        string ObjectName { get; }
        bool Active { get; }
    }
}
