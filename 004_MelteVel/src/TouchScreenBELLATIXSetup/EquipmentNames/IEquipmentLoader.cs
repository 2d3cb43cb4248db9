/*
 * Opens the equipment view, the add dialog, or the update dialog for a named item.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentNames
{
    interface IEquipmentLoader
    {
        void LoadEquipmentView();
        void LoadAddEquipmentView();
        void LoadUpdateEquipmentView(string selectedEquipmentName);
    }
}
