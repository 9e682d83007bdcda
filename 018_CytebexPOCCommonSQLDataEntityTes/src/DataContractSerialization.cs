namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Data contract serialization of a data object to text and back, through SerializeTest's
    /// DataContractSerializer writer and reader.
    /// </summary>
    public static class DataContractSerialization
    {
        public static string Serialize<T>(T data) where T : class
        {
            return SerializeTest.DataContractSerializerWrite<T>(data);
        }

        public static T Deserialize<T>(string data) where T : class, new()
        {
            return SerializeTest.DataContractSerializerRead<T>(data);
        }
    }
}
