/*
 * CommonFilterDef is a base for filter definitions that puts a built-in free-text search filter
 * ahead of the combo filters a subclass supplies. The constructor builds that search filter once.
 * ComboFilters then calls the subclass's _ComposeComboFilters on every read and merges the two
 * results.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TemplateService
{
    public abstract class CommonFilterDef
    {
        protected abstract List<FilterDO> _ComposeComboFilters();
        private bool _SupportRelativeStartTime;
        private FilterDO _SearchFilter;

        public virtual FilterDO[] ComboFilters
        {
            get
            {
                // The abstract method is called on each read, so the result reflects the
                // subclass's current state. If it returns null, the result is an empty array and
                // the search filter is left out too.
                List<FilterDO> pList = this._ComposeComboFilters(); 
                List<FilterDO> allFilter = new List<FilterDO>();
                if (pList!=null)
                {
                    // The search filter always goes first. For example, three subclass filters
                    // give a four-element array with the search filter at index 0.
                    allFilter.Add(_SearchFilter);
                    foreach (FilterDO filter in pList)
                    {
                        allFilter.Add(filter);
                    }
                }
                
                return allFilter.ToArray();
            }
            // Assignments are discarded, so the getter always recomputes.
            set
            {
            }
        }

        
        public virtual bool SupportDefinedStartPeriod
        {
            // This is the only accessor for _SupportRelativeStartTime.
            set { this._SupportRelativeStartTime = value; }
            get { return this._SupportRelativeStartTime; }
        }
        
        public virtual int RelativeStartPeriodByDays
        {
            set;get;
        }
        
        public virtual FilterDO[] ReportComboFilters
        {
            set;
            get;
        }

        protected CommonFilterDef()
        {
            FilterDO searchFilter = new FilterDO();
            searchFilter.Name = "-1";
            searchFilter.Description = FilterLabelConstant.Search_option_Label;
            searchFilter.DataType = FilterDataType.STRING;
            searchFilter.UIControlType = FilterUIControlType.TextBox;
            searchFilter.OrderNumber = 1;
            searchFilter.Display = true;
            _SearchFilter = searchFilter;
        }
        
    }

}
