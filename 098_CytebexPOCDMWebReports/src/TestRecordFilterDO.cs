namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Filter of a test record search: the user whose location rights bound the search.
    /// </summary>
    public class TestRecordFilterDO : FilterDO
    {
        public string UserID { get; set; }
    }
}
