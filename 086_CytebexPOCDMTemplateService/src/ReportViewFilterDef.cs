/*
 * Defines three filters for finding saved report views: by function type, by user and by view
 * name. The constructor builds each one as a single-selection combo whose choices load from a
 * named outbound source. _ComposeComboFilters returns the three sorted by their Description
 * labels.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class ReportViewFilterDef : CommonFilterDef
    {
        public FilterDO FunctionType;
        public FilterDO UserID;
        public FilterDO ReportViewName;

        /// <summary>
        /// OrderBy is stable, so filters with equal labels keep the order they were added. Each
        /// field must already be set, because a null entry throws when its Description is read.
        /// </summary>
        protected override System.Collections.Generic.List<FilterDO>
            _ComposeComboFilters()
        {
            System.Collections.Generic.List<FilterDO> fList =
                new System.Collections.Generic.List<FilterDO>();
            fList.Add(FunctionType);
            fList.Add(UserID);
            fList.Add(ReportViewName);

            return fList.OrderBy(c => c.Description).ToList();
        }

        public ReportViewFilterDef()
        {
            // None of the three filters sets OrderNumber, so each keeps FilterDO's default.
            FilterDO filter = new FilterDO();
            filter.Name = "FunctionType";
            filter.Description = FilterLabelConstant.FunctionType_Label;
            filter.DataType = FilterDataType.String;
            filter.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            filter.LoadOutboudData = true;
            filter.OutputDataItemDOName = OutboundDataItemDONameDef.ReportSettingViewFunctionTypes;
            this.FunctionType = filter;

            FilterDO filter1 = new FilterDO();
            filter1.Name = "UserID";
            filter1.Description = FilterLabelConstant.User_Label;
            filter1.DataType = FilterDataType.String;
            filter1.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            filter1.LoadOutboudData = true;
            filter1.OutputDataItemDOName = OutboundDataItemDONameDef.ReportSettingViewUsers;
            this.UserID = filter1;

            // Stored in ReportViewName, but its Name is "Name".
            FilterDO filter2 = new FilterDO();
            filter2.Name = "Name";
            filter2.Description = FilterLabelConstant.ViewName_Label;
            filter2.DataType = FilterDataType.String;
            filter2.UIControlType = FilterUIControlType.MyComboBox_SingleSelection;
            filter2.LoadOutboudData = true;
            filter2.OutputDataItemDOName = OutboundDataItemDONameDef.ReportSettingViewNames;
            this.ReportViewName = filter2;
        }
    }
}
