/*
 * Model contract that adds an equipment type with a name and an active flag.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.AddEquipmentType
{
    interface IAddEquipmentTypeDialogModel
    {
        void AddEquipmentType(string equipmentTypeName, bool active);
    }
}
