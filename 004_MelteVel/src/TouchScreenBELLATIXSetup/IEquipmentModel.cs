/*
 * Model contract that lists equipment names and deletes one by name.
 */
using System.Collections.Generic;

namespace MelteVel.TouchScreenBELLATIXSetup
{
    interface IEquipmentModel
    {
        List<string> GetEquipmentNameList();
        void DeleteEquipment(string equipmentName);
    }
}
