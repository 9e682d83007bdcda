namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// A plain string name and string value.
    /// </summary>
    public class  NameValuePair
    {
        public string Name { set; get; }
        public string Value { set; get; }
    }
}
