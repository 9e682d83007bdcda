/*
 * Caches a patient by numeric key and date of birth; the names only feed the lookup key.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedPatientDTO : CachedItemDTO
    {
        private DateTime? _DOB;

        public CachedPatientDTO(long pkid   , 
                   string firstName,
                   string lastName,
                    DateTime? DOB )
        {
            // There is no separator: "Ann" and "Lee" give the key "AnnLee", the same as "An" and
            // "nLee".
            Key = firstName+lastName;
            ID = pkid + "";
            _DOB = DOB;
           
        }

        //Public Members
       
        public DateTime? DOB
        {
            get
            {
                return this._DOB;
            }
        }
    }
}
