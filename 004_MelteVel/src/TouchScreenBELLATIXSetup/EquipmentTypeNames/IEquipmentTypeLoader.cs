/*
 * Opens the equipment type list, the add dialog, or the update dialog for a named type.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames
{
    interface IEquipmentTypeLoader
    {
        void LoadEquipmentTypeView();
        void LoadAddEquipmentTypeView();
        void LoadUpdateEquipmentTypeView(string selectedEquipmentTypeName);
    }
}
