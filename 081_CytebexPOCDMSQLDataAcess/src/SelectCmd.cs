namespace Cytebex.POC.DM.SQLDataAcess
{
    public class SelectCmd
    {
        /// <summary>
        /// column name selected in SQL select clause
        /// </summary>
        public string ColName
        {
            get;
            set; }

        /// <summary>
        /// data type of the column
        /// </summary>
        public ColTypeDef ColType { get; set; }

        public InCacheValueSearch.FillCachedValue DataFiller { get; set;} 

        public InCacheValueSearch.FillCachedValueByQCCInfo DataFillerByCode { get; set; }

    }
}
