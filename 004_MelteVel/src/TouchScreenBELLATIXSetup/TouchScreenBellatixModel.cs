/*
 * Serves every equipment, equipment-type and operator dialog interface from one PGADAL instance by
 * turning the names the dialogs use into database records. Lookups go by name: each method checks
 * that the name exists before it fetches, changes or deletes the record, and does nothing when the
 * check fails. AddEquipment is the one method that reports the failure, with a message box.
 * Getters return "" or false for unknown names, and the list methods follow the order of the
 * database's Values collections.
 */
using System;
using System.Collections.Generic;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.AddEquipmentType;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames.UpdateEquipmentType;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.UpdateEquipment;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames.AddEquipment;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames.AddOperator;
using MelteVel.TouchScreenBELLATIXSetup.OperatorNames.UpdateOperator;
using XgaCSharp.BELLATIXClasses;
using System.Windows.Forms;

namespace MelteVel.TouchScreenBELLATIXSetup
{
    class TouchScreenBellatixModel : IEquipmentModel, IAddEquipmentDialogModel, IUpdateEquipmentDialogModel, IEquipmentTypeModel, IAddEquipmentTypeDialogModel, IUpdateEquipmentTypeDialogModel, IOperatorModel, IAddOperatorDialogModel, IUpdateOperatorDialogModel
    {
        /// <summary>
        /// All reads and writes go through this object, which the caller supplies and owns.
        /// </summary>
        private PGADAL database;

        public TouchScreenBellatixModel(PGADAL database)
        {
            this.database = database;
        }

        public List<string> GetEquipmentNameList()
        {
            List<string> newList = new List<string>();
            foreach (Equipment eq in database.Equipment.Values)
            {
                newList.Add(eq.Name);
            }
            return newList;
        }

        public void DeleteEquipment(string equipmentName)
        {
            if (database.EquipmentExists(equipmentName))
            {
                // The name is turned into an ID because deletion works by ID.
                database.DeleteEquipment(database.GetEquipmentFromEquipmentName(equipmentName).ID);
            }
        }

        public List<string> GetEquipmentTypesList()
        {
            List<string> newList = new List<string>();
            foreach (EquipmentType eqType in database.EquipmentTypes.Values)
            {
                newList.Add(eqType.Description);
            }
            return newList;
        }

        public void UpdateEquipment(string oldEquipmentName, string newEquipmentName, string newType, bool newIsActive)
        {
            // Both the old name and the new type must exist; if either is missing, nothing
            // changes.
            if (database.EquipmentExists(oldEquipmentName) && database.EquipmentTypeExists(newType))
            {
                Equipment eq = database.GetEquipmentFromEquipmentName(oldEquipmentName);
                eq.Name = newEquipmentName;
                // The type description is stored as the type's ID, not as its text.
                eq.Type = database.GetEquipmentTypeFromTypeName(newType).ID;
                eq.Active = newIsActive;
                database.UpdateEquipment(eq);
            }
        }

        public void AddEquipment(string name, string type, bool active)
        {
            Equipment eq = new Equipment();
            // A new equipment record is made before this check but is only stored when the type
            // exists.
            if (database.EquipmentTypeExists(type))
            {
                eq.Name = name;
                eq.Type = database.GetEquipmentTypeFromTypeName(type).ID;
                eq.Active = active;
                database.AddEquipment(eq);
            }
            else
            {
                MessageBox.Show("Equipment type " + type + " could not be found in the database");
            }
        }

        public string GetEquipmentType(string selectedEquipmentName)
        {
            if (database.EquipmentExists(selectedEquipmentName))
            {
                // Unknown equipment yields "" so the dialog can show an empty selection.
                return database.GetEquipmentTypeFromEquipmentName(selectedEquipmentName).Description;
            }
            else
            {
                return "";
            }
        }

        public bool GetEquipmentActive(string selectedEquipmentName)
        {
            if (database.EquipmentExists(selectedEquipmentName))
            {
                Equipment equipment = database.GetEquipmentFromEquipmentName(selectedEquipmentName);
                return equipment.Active;
            }
            else
            {
                return false;
            }
        }

        public void DeleteEquipmentType(string equipmentTypeName)
        {
            if (database.EquipmentTypeExists(equipmentTypeName))
            {
                database.DeleteEquipmentType(database.GetEquipmentTypeFromTypeName(equipmentTypeName).ID);
            }
        }

        /// <summary>
        /// Adds the type without checking whether the description already exists.
        /// </summary>
        public void AddEquipmentType(string equipmentTypeName, bool active)
        {
            EquipmentType newEquipmentType = new EquipmentType();
            newEquipmentType.Description = equipmentTypeName;
            newEquipmentType.Active = active;
            database.AddEquipmentType(newEquipmentType);
        }

        public void UpdateEquipmentType(string oldEquipmentTypeName, string newEquipmentTypeName, bool newActive)
        {
            if (database.EquipmentTypeExists(oldEquipmentTypeName))
            {
                // The record fetched under the old name is renamed and saved in place, so its ID
                // stays the same.
                EquipmentType eqType = database.GetEquipmentTypeFromTypeName(oldEquipmentTypeName);
                eqType.Description = newEquipmentTypeName;
                eqType.Active = newActive;
                database.UpdateEquipmentType(eqType);
            }
        }

        public bool GetEquipmentTypeActive(string selectedEquipmentTypeName)
        {
            if (database.EquipmentTypeExists(selectedEquipmentTypeName))
            {
                EquipmentType eqType = database.GetEquipmentTypeFromTypeName(selectedEquipmentTypeName);
                return eqType.Active;
            }
            else
            {
                return false;
            }
        }

        public List<string> GetOperatorList()
        {
            List<string> newList = new List<string>();
            foreach (PGADAL.Operator op in database.Operators.Values)
            {
                newList.Add(op.strUserName);
            }
            return newList;
        }

        public void DeleteOperator(string operatorName)
        {
            if (database.OperatorExists(operatorName))
            {
                database.DeleteOperator(database.GetOperatorFromOperatorName(operatorName).id);
            }
        }

        /// <summary>
        /// Adds the operator without checking whether the user name already exists.
        /// </summary>
        public void AddOperator(string operatorName, bool active)
        {
            PGADAL.Operator newOperator = new PGADAL.Operator();
            newOperator.strUserName = operatorName;
            newOperator.bActive = active;
            database.AddOperator(newOperator);
        }

        public void UpdateOperator(string oldOperatorName, string newOperatorName, bool newActive)
        {
            if (database.OperatorExists(oldOperatorName))
            {
                PGADAL.Operator oldOperatorObject = database.GetOperatorFromOperatorName(oldOperatorName);
                // Renames the fetched record itself, so the operator's ID stays the same across
                // the update.
                oldOperatorObject.strUserName = newOperatorName;
                oldOperatorObject.bActive = newActive;
                database.UpdateOperator(oldOperatorObject);
            }
        }

        public bool GetOperatorActive(string selectedOperatorName)
        {
            if (database.OperatorExists(selectedOperatorName))
            {
                PGADAL.Operator op = database.GetOperatorFromOperatorName(selectedOperatorName);
                return op.bActive;
            }
            else
            {
                return false;
            }
        }
    }
}
