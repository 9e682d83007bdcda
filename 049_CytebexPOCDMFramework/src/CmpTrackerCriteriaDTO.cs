using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Competency Tracker Criteria Data Transfer Object.
    /// It can meet two different view to improve performance.
    /// @date 4/20/2013
    /// </summary>
    public class CmpTrackerCriteriaDTO
    {

        #region View 1

        /// <summary>
        /// The indicator if this trigger option is available or not.
        /// from Event.
        /// </summary>
        public long CriteriaID { get; set; }

        /// <summary>
        /// The profile descriptor of this available trigger option.
        /// </summary>
        public long ProfileID { get; set; }

        /// <summary>
        /// The event PKID that associated to this trigger option
        /// From OperatorCmpTrkCredit
        /// </summary>
        public long OprEventID { get; set; }

        /// <summary>
        /// Criteria Information that describe the criteria.
        /// </summary>
        public String CriteriaInfo { get; set; }

        /// <summary>
        /// Criteria Source reference data.
        /// it is from one of different table, such as device
        /// </summary>
        public ReferenceDataDTO Source { get; set; }
        /// <summary>
        /// Criteria sub category reference data.
        /// From one of the different table such as basic training or initial certify.
        /// </summary>
        public ReferenceDataDTO SubCategory { get; set; }
        /// <summary>
        /// Sub category
        /// </summary>
        public string SubCat { get; set; }
       

        #endregion View 1

        #region View 2 (details informaiton)
        /// <summary>
        /// The display name of the trigger option. It is from Event Name.
        /// This field is required. If this attribute is not supplied while
        /// transation, it raise excception
        /// This field is only availble for view 2.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The displayed time where the criteria is credited.
        /// </summary>
        public DateTimeOffset? CreditedTime { get; set; }
        /// <summary>
        /// The displayed time where the criteria is credited.
        /// </summary>
        public String CreditedTimeStr { get; set; }
        /// <summary>
        /// Option status .
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// The account who grand the Pass on this available option.
        /// </summary>
        public String SuperUser { get; set; }
        /// <summary>
        /// The comment of the trigger grand.
        /// </summary>
        public String Comment { get; set; }
        /// <summary>
        /// Indicate if the trigger option is credited or not.
        /// </summary>
        public bool Credit { get; set; }
        /// <summary>
        /// The group of the trigger option.
        /// Specify 0 - The item is group by profile displayname.
        /// 
        /// </summary>
        public int Group { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        public String Description { get; set; }

        #endregion View 2 (details informaiton)
    }
}
