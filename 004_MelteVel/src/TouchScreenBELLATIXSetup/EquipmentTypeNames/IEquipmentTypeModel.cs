/*
 * Model contract that lists equipment type names and deletes one by name.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames
{
    interface IEquipmentTypeModel
    {
        List<string> GetEquipmentTypesList();
        void DeleteEquipmentType(string equipmentTypeName);
    }
}
