/*
 * Wave-file names for UI sounds; as const fields, their text is compiled into every assembly that
 * references them.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.UI
{
    public static class SoundIdentifier
    {
        public const string FatalError = "FatalError.wav";
        public const string ScreenTouch = "Ding.wav";
        public const string Scanned = "Scanned.wav";
        public const string Notification = "Notify.wav";
        public const string Inactivity = "Inactivity.wav";
        public const string Alert = "AlertNotify.wav";
    }
}
