/*
 * Gives each message kind a fixed int, numbered consecutively from 3050 to 3056, so the IDs stay
 * the same even if members are reordered.
 */
namespace Cytebex.POC.Common.WCFMessaging
{
    /// <summary>
    /// Defines event IDs to be passed to the MessagePublish methdon
    /// </summary>
    public enum BulldogServiceMessagePublishServiceEventID : int
    {
        OnCommand = 3050,
        OnCommandInfoName = 3051,
        OnCommandInfoHandler = 3052,
        CommandHandling = 3053,
        CommandHandled = 3054,
        CommandResponse = 3055,
        TraceLog = 3056,

    }
}
