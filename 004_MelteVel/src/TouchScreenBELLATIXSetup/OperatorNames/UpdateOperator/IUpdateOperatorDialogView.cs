/*
 * Update-operator dialog view whose settable fields show current values before UpdateOperator
 * fires.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames.UpdateOperator
{
    interface IUpdateOperatorDialogView
    {
        event EventDelegate UpdateOperator;
        string ObjectName { get; set; }
        bool Active { get; set; }
    }
}
