/*
 * Reads an operator's active flag for editing, then saves edits keyed by the old name, which
 * allows renames.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames.UpdateOperator
{
    interface IUpdateOperatorDialogModel
    {
        void UpdateOperator(string oldOperatorName, string newOperatorName, bool newActive);
        bool GetOperatorActive(string selectedOperatorName);
    }
}
