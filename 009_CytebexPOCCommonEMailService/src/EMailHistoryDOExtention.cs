namespace Cytebex.POC.Common.EMailService
{
    using System;
    using Cytebex.POC.Framework;

    /// <summary>
    /// Extension class for EMailHistoryDO
    /// </summary>
    public static class EMailHistoryDOExtention
    {
        private static string _GetAllException(Exception ex)
        {
            if (ex.InnerException == null)
            {
                return ex.Message;
            }
            else
            {
                // This recurses down the inner exceptions, putting each message after its outer
                // one, separated by spaces.
                return string.Format("{0} {1} ", ex.Message, _GetAllException(ex.InnerException));
            }
        }
        /// <summary>
        /// Records an exception on the email history object
        /// </summary>
        /// <param name="emailHistoryDO">Email history object</param>
        /// <param name="ex">Exception object</param>
        public static void LogException(this EMailHistoryDO emailHistoryDO, Exception ex)
        {
            // Only the outermost exception's stack trace is kept, while the messages of all nested
            // exceptions are joined.
            emailHistoryDO.ErrorMsg = string.Format("Error: {0}; StackTrace:{1}", _GetAllException(ex), ex.StackTrace);
            // The entry is marked as failed at the same time as the error text is written.
            emailHistoryDO.Status = "ERROR";
        }

    }
}
