/*
 * Opens the operator view, the add dialog, or the update dialog for a named operator.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.OperatorNames
{
    interface IOperatorLoader
    {
        void LoadOperatorView();
        void LoadAddOperatorView();
        void LoadUpdateOperatorView(string selectedOperatorName);
    }
}
