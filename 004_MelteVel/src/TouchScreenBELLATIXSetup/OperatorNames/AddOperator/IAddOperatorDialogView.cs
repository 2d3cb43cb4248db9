/*
 * Raising AddOperator makes AddOperatorDialogPresenter pass ObjectName and Active to its model.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames.AddOperator
{
    interface IAddOperatorDialogView
    {
        event EventDelegate AddOperator;
        string ObjectName { get; }
        bool Active { get; }
    }
}
