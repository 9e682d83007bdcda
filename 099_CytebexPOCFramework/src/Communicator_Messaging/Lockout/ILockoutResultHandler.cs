/*
 * Two overloads split handling into good and bad lockout results.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.Lockout
{
    public interface ILockoutResultHandler
    {
        void HandleResult(GoodLockoutResult result);

        void HandleResult(BadLockoutResult result);
    }
}
