/*
 * Calls a parameterless delegate only when it is not null.
 */
namespace MelteVel.TouchScreenBELLATIXSetup
{
   public class EventSender
    {
      public static void FireEvent(EventDelegate e)
        {
          if (e !=null)
            {
                e();
            }
        }
    }
}
