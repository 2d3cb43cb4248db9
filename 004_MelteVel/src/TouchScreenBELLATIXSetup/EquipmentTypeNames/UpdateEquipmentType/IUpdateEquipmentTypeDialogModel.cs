/*
 * Reads a type's active flag for editing, then saves edits keyed by the old name, which allows a
 * rename.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.UpdateEquipmentType
{
    interface IUpdateEquipmentTypeDialogModel
    {
        void UpdateEquipmentType(string oldEquipmentTypeName, string newEquipmentTypeName, bool newActive);
        bool GetEquipmentTypeActive(string selectedEquipmentTypeName);
    }
}
