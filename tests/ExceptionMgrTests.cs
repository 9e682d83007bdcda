using System;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The managers run their work through ExceptionMgr.Process: a failure reaches the caller as a
    // BulldogException that carries the code and text of the "code@text" message, the cause and
    // the severity asked for; an error that is already wrapped passes as it is.
    public class ExceptionMgrTests
    {
        [Fact]
        public void FailureIsWrappedWithTheCodeTextAndSeverityOfItsMessage()
        {
            var cause = new InvalidOperationException("db down");
            bool finished = false;

            var e = Assert.Throws<BulldogException>(() => ExceptionMgr.Process(() => { throw cause; },
                "ERR_10023_Save@Saving failed", () => finished = true, BulldogException.SeverityLevel.FATAL));

            Assert.Equal("10023", e.ErrorCode);
            Assert.Equal("Saving failed", e.Message);
            Assert.Same(cause, e.InnerException);
            Assert.Equal(ExceptionSeverityLevel.FATAL, e.Severity);
            Assert.True(finished);
        }

        [Fact]
        public void WrappedErrorPassesAsItIsAndTheHandlerFormHandsOnTheWrappedOne()
        {
            var wrapped = new BulldogException("ERR_20001", "Already wrapped", new Exception("cause"));
            Assert.Same(wrapped, Assert.Throws<BulldogException>(() => ExceptionMgr.Process(() => { throw wrapped; }, "ERR_1@Other")));

            BulldogException handled = null;
            int result = ExceptionMgr.Process<int>(() => { throw new TimeoutException(); }, "ERR_30002@Timed out", be => handled = be);

            Assert.Equal(0, result);
            Assert.Equal("30002", handled.ErrorCode);
            Assert.IsType<TimeoutException>(handled.InnerException);
        }

        // 047's DMExceptionMgr logs a custom exception with its own message; the item of its code
        // keeps the message it is defined with for every later dispatch of that code.
        [Fact]
        public void ACustomExceptionsMessageStaysWithItsOwnDispatch()
        {
            string defined = ErrorCodeMapper.Instance.GetErrorCodeItem("ErrUnableToPerformBackup").CustomMsg;

            DMExceptionMgr.DispatchError(new CustomException("Disk D is full", "ErrUnableToPerformBackup", null));

            Assert.Equal(defined, ErrorCodeMapper.Instance.GetErrorCodeItem("ErrUnableToPerformBackup").CustomMsg);
        }
    }
}
