/*
 * Contract for opening the touch screen setup view.
 */
namespace MelteVel.TouchScreenBELLATIXSetup
{
    interface IViewLoader
    {
        void LoadTouchScreenSetupView();
    }
}
