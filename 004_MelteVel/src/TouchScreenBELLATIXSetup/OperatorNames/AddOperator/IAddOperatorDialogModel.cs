/*
 * AddOperatorDialogPresenter calls AddOperator with the view's entered name and active flag.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames.AddOperator
{
    interface IAddOperatorDialogModel
    {
        void AddOperator(string operatorName, bool active);
    }
}
