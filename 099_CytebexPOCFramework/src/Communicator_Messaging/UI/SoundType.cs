/*
 * Six sound categories, numbered implicitly from Navigation at 0.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.UI
{
    public enum SoundType
    {
        Navigation,
        SevereError,
        Scan,
        TestComplete,
        Inactivity,
        AlertNotificaiton
    }
}
