namespace Cytebex.POC.DM.ZendaTia
{
    /// <summary>
    /// Interface for Request Handler Manager Logic
    /// 
    /// This interface is used to invoke the Request Handler in the library
    /// 
    /// </summary>
    public interface IADCHandlerMgr
    {
        /// <summary>
        /// Fetches the right request handler for the request type
        /// </summary>
        /// <param name="requestTypeId"></param>
        /// <returns></returns>
        IADCHandler FetchHandler(int requestTypeId);
    }
}
