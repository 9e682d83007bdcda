namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// A handler's result as it goes into ResponseDO.Data: the value under "Data".
    /// </summary>
    public class ResponseData<T>
    {
        public ResponseData(T data)
        {
            Data = data;
        }

        public T Data { get; set; }
    }

    /// <summary>
    /// A ResponseData whose value is not to be written out as a pattern by the request recorder
    /// (contact details).
    /// </summary>
    public class ResponseDataWithNoPatternToLog<T> : ResponseData<T>
    {
        public ResponseDataWithNoPatternToLog(T data)
            : base(data)
        {
        }
    }
}
