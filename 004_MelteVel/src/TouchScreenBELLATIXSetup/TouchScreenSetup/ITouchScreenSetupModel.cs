/*
 * Model contract whose only operation uploads the database.
 */
namespace MelteVel.TouchScreenBELLATIXSetup.TouchScreenSetup
{
    interface ITouchScreenSetupModel
    {
        void UploadDatabase();
    }
}
