/*
 * Static wrappers around the DE SOAP service, each creating a new client per call. Any exception
 * is swallowed, so SetAllUnsent reports failure as false.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.DataFeeds.DEServiceReference;
using Cytebex.POC.Framework;
using System;
namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public static class DEWebServiceClient
    {
        public static bool SetAllUnsent()
        {
            bool success = false;
            try
            {
                var serviceClient = new iSTATDEDataManagerInterfaceDMISoapClient();
                serviceClient.SetTestRecordsUnsent();
                success = true;
            }
            catch (Exception)
            {
            }
            return success;
        }

        public static int GetNumUnsentRecords()
        {
            // Because a failed call also returns 0, a zero result cannot be told apart from an
            // empty count.
            int numUnsent = 0;
            try
            {
                var serviceClient = new iSTATDEDataManagerInterfaceDMISoapClient();

                numUnsent = serviceClient.GetNumAllTestRecords();
            }
            catch (Exception)
            {
            }
            return numUnsent;
        }
    }
}
