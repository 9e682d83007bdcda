/*
 * Caches one operator. The constructor builds two forms of the full name from the first and last
 * names and stores the numeric key as string ID.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CachedOperatorDTO : CachedItemDTO
    {
        private string _ConcatenatedFullName;
        private string _FullName;

        /// <summary>
        /// Nullable: null when no home location key was supplied.
        /// </summary>
        private long? _HomeLocationPKID;
        public CachedOperatorDTO(long pkid   , 
                   string firstName,  
                   string lastName,
                   string oprID,
                   long? homelocationPKID)
        {
            // With first "Ann" and last "Lee", FullName is "Ann Lee" and FullNameConcatenated is
            // "AnnLee". A null part concatenates as empty, giving " Lee" and "Lee".
            _FullName = firstName + " " + lastName;
            _ConcatenatedFullName = firstName + lastName;
            OperatorID = oprID;
            ID = pkid + "";
            _HomeLocationPKID = homelocationPKID;
        }

        //Public Members

        public string OperatorID { get; set; }
        public string FullNameConcatenated 
        {
            get
            {
                return this._ConcatenatedFullName;
            }
        }

        public string FullName
        {
            get
            {
                return this._FullName;
            }
        }

        public long? HomeLocationPKID
        {
            get
            {
                return this._HomeLocationPKID;
            }
        }
    }


}
