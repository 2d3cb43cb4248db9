/*
 * Setup view that raises a parameterless event when a database upload is requested.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.TouchScreenSetup
{
    interface ITouchScreenSetupView
    {
        event EventDelegate UploadDatabaseRequested;
    }
}
