using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System;
using System.Collections.Concurrent;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.OperatorManagement;


namespace Cytebex.POC.DM.OperatorServerUIService
{
    /// <summary>
    /// Column settings sent to the client grid, with flags and width carried as strings.
    /// </summary>
    public class ColModel
    {
        /// <summary>
        /// Property 'name' depends on underlying grid framework
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Property 'index' depends on underlying grid framework
        /// </summary>
        public string index { get; set; }

        /// <summary>
        /// Property 'editable' depends on underlying grid framework
        /// </summary>
        public string editable { get; set; }

        /// <summary>
        /// Property 'edittype' depends on underlying grid framework
        /// </summary>
        public string edittype { get; set; }

        /// <summary>
        /// Property 'formatter' depends on underlying grid framework
        /// </summary>
        public string formatter { get; set; }

        /// <summary>
        /// Property 'sortable' depends on underlying grid framework
        /// </summary>
        public string sortable { get; set; }

        /// <summary>
        /// Property 'width' depends on underlying grid framework
        /// </summary>
        public string width { get; set; }

        /// <summary>
        /// Property 'resizable' depends on underlying grid framework
        /// </summary>
        public string resizable { get; set; }

        /// <summary>
        /// Property 'formatoptions' depends on underlying grid framework
        /// </summary>
        public FormatOption formatoptions { get; set; }
        /// <summary>
        /// Member function 'ToString'
        /// </summary>
        public override string ToString()
        {
            string str;
            // Text for diagnostics only. A null formatoptions prints as empty.
            str = string.Format("name={0},\nindex={1},\neditalbe={2},\n edittype={3},\n formatter={4}\nsortable={5},\nresizable={6},\nwidth={7}\n formatoptions={8}", this.name, this.index, this.editable, this.edittype, this.formatter, this.sortable, this.resizable, this.width, this.formatoptions == null ? "" : this.formatoptions.ToString());
            return str;
        }
    }

    /// <summary>
    /// A typed variant of ColModel, with bools and a double width.
    /// </summary>
    public class JqGridColModel
    {
        /// <summary>
        /// Property 'align' depends on underlying grid framework
        /// </summary>
        public string align { get; set; }
        /// <summary>
        /// Property 'hidden' depends on underlying grid framework
        /// </summary>
        public bool hidden { get; set; }

        /// <summary>
        /// Property 'name' depends on underlying grid framework
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Property 'index' depends on underlying grid framework
        /// </summary>
        public string index { get; set; }

        /// <summary>
        /// Property 'editable' depends on underlying grid framework
        /// </summary>
        public bool editable { get; set; }

        /// <summary>
        /// Property 'edittype' depends on underlying grid framework
        /// </summary>
        public string edittype { get; set; }

        /// <summary>
        /// Property 'formatter' depends on underlying grid framework
        /// </summary>
        public string formatter { get; set; }

        /// <summary>
        /// Property 'sortable' depends on underlying grid framework
        /// </summary>
        public bool sortable { get; set; }

        /// <summary>
        /// Property 'width' depends on underlying grid framework
        /// </summary>
        public double width { get; set; }

        /// <summary>
        /// Property 'resizable' depends on underlying grid framework
        /// </summary>
        public bool resizable { get; set; }

        /// <summary>
        /// Property 'formatoptions' depends on underlying grid framework
        /// </summary>
        public FormatOption formatoptions { get; set; }

        /// <summary>
        /// Member function 'ToString'
        /// </summary>
        public override string ToString()
        {
            string str;
            str = string.Format("align={0},\nhidden={1},\nname={2},\nindex={3},\neditalbe={4},\n edittype={5},\n formatter={6}\nsortable={7},\nresizable={8},\nwidth={9}\n formatoptions={10}", this.align, this.hidden, this.name, this.index, this.editable, this.edittype, this.formatter, this.sortable, this.resizable, this.width, this.formatoptions == null ? "" : this.formatoptions.ToString());
            return str;
        }
    
    }

    /// <summary>
    /// The data member is named "GridConfigData" in the serialized form, which differs from the
    /// property name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ConfigData
    {

        [DataMember(Name = "GridConfigData", IsRequired = true)]
        public GridConfigData GridDataConfig { get; set; }
    }

    /// <summary>
    /// Class 'ViewOption'
    /// </summary>
    public class ViewOption
    {

        /// <summary>
        /// Property 'Id'
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Property 'Label'
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Property 'Name'
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Property 'Format'
        /// </summary>
        public string Format { get; set; }

    }

    /// <summary>
    /// Class 'ViewOprions'
    /// </summary>
    public class ViewOptions
    {

        /// <summary>
        /// Property 'Title'
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Property 'Options'
        /// </summary>
        public ViewOption[] Options { get; set; }

    }

    /// <summary>
    /// Class 'CertificationRecordDTOandFilterConfigDTO'
    /// </summary>
    public class CertificationRecordDTOandFilterConfigDTO
    {
        /// <summary>
        /// Public fields, not properties. Serializers that only read properties will skip them.
        /// </summary>
        public CertificationFilterConfigDO filterConfigDO;
        public List<CompetencyCertificationDTO> testRecordDTOList;
    }


    /// <summary>
    /// Class 'OperatorManagerDetailDTO'
    /// </summary>
    [Serializable]
    [DataContract]
    public class OperatorManagerDetailDTO : BaseDTO
    {

        /// <summary>
        /// Property 'email'
        /// </summary>
        [DataMember(Name = "email", IsRequired = true)]
        public string email { get; set; }


    }

    /// <summary>
    /// Class 'GroupCompleteMainDTO'
    /// </summary>
    public class GroupCompleteMainDTO
    {

        /// <summary>
        /// Property 'certificationList'
        /// </summary>
        public List<CompetencyCertificationDTO> certificationList { get; set; }

        /// <summary>
        /// Property 'criteriaList'
        /// </summary>
        public List<CompetencyCriteriaDTO> criteriaList { get; set; }

    }

    /// <summary>
    /// Class 'CompetencyCertificationDTO'
    /// </summary>
    public class CompetencyCertificationDTO
    {

        /// <summary>
        /// Property 'ID'
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Property 'OperatorSystemID'
        /// </summary>
        public string OperatorSystemID { get; set; }
        /// <summary>
        /// Property 'OperatorInfo'
        /// </summary>
        public string OperatorInfo { get; set; }
        /// <summary>
        /// Property 'OperatorName'
        /// </summary>
        public string OperatorName { get; set; }

        /// <summary>
        /// Property 'DeviceModel'
        /// </summary>
        public string DeviceModel { get; set; }

        /// <summary>
        /// Property 'DeviceModelValue'
        /// </summary>
        public string DeviceModelValue { get; set; }

        /// <summary>
        /// Property 'PermitRole'
        /// </summary>
        public string PermitRole { get; set; }

        /// <summary>
        /// Property 'PermitRoleValue'
        /// </summary>
        public string PermitRoleValue { get; set; }


        /// <summary>
        /// Property 'CertificationPhase'
        /// </summary>
        public string CertificationPhase { get; set; }

        /// <summary>
        /// Property 'CertificationStatus'
        /// </summary>
        public string CertificationStatus { get; set; }

        /// <summary>
        /// Property 'ExpirationDate'
        /// </summary>
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Property 'LastRunQC'
        /// </summary>
        public string LastRunQC { get; set; }

        /// <summary>
        /// Property 'LockOut'
        /// </summary>
        public string LockOut { get; set; }

        /// <summary>
        /// Property 'level'
        /// </summary>
        public int level { get; set; }

        /// <summary>
        /// Property 'parent'
        /// </summary>
        public string parent { get; set; }

        /// <summary>
        /// Property 'isLeaf'
        /// </summary>
        public bool isLeaf { get; set; }

        /// <summary>
        /// Property 'expanded'
        /// </summary>
        public bool expanded { get; set; }

        /// <summary>
        /// Property 'CertPolicy'
        /// </summary>
        public string CertPolicy { get; set; }

        /// <summary>
        /// Property 'CertPolicyValue'
        /// </summary>
        public string CertPolicyValue { get; set; }

        /// <summary>
        /// Property 'CompetencyStatus'
        /// </summary>
        public string CompetencyStatus { get; set; }

        /// <summary>
        /// Property 'ProgressStatus'
        /// </summary>
        public string ProgressStatus { get; set; }

        /// <summary>
        /// Property 'CriteriaList'
        /// </summary>
        public List<CompetencyCriteriaDTO> CriteriaList { get; set; }

        /// <summary>
        /// Property 'CertificationStartDate'
        /// </summary>
        public string CertificationStartDate { get; set; }

        /// <summary>
        /// Property 'InitialCertificationDate'
        /// </summary>
        public string InitialCertificationDate { get; set; }

        /// <summary>
        /// Property 'HistoryList'
        /// </summary>
        public List<OCMHistoryDTO> HistoryList { get; set; }

        /// <summary>
        /// Property 'OperatorDetailInfromation'
        /// </summary>
        public OperatorDTO OperatorDetailInfromation { get; set; }

        /// <summary>
        /// Property 'Checked'
        /// </summary>
        public string Checked { get; set; }

        /// <summary>
        /// Property 'Comment'
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Property 'EditedCompetencty'
        /// </summary>
        public string EditedCompetencty { get; set; }

        /// <summary>
        /// Property 'EditedCompetenctyStatus'
        /// </summary>
        public string EditedCompetenctyStatus { get; set; }
        public string CriteriaName { get; set; }
        public string CriteriaID { get; set; }


    }

    /// <summary>
    /// Class 'CompetencyCertificationMainDTO'
    /// </summary>
    public class CompetencyCertificationMainDTO
    {

        /// <summary>
        /// Property 'DeviceModelList'
        /// </summary>
        public List<BaseDTO> DeviceModelList { get; set; }

        /// <summary>
        /// Property 'PermitRoleList'
        /// </summary>
        public List<DropdownInformationDTO> PermitRoleList { get; set; }

        /// <summary>
        /// Property 'CertPolicyList'
        /// </summary>
        public List<CompetencyCertPolicyDTO> CertPolicyList { get; set; }

        /// <summary>
        /// Property 'CertificationDTOList'
        /// </summary>
        public List<CompetencyCertificationDTO> CertificationDTOList { get; set; }


        /// <summary>
        /// Serialized as "gridData", separate from CertificationDTOList.
        /// </summary>
        public List<CompetencyCertificationDTO> gridData { get; set; }
        /// <summary>
        /// Property 'FilterConfigDO'
        /// </summary>
        public CertificationFilterConfigDO FilterConfigDO { get; set; }

        /// <summary>
        /// Property 'FilterViewConfigDO'
        /// </summary>
        public MyViewHeader[] FilterViewConfigDO { get; set; }

        /// <summary>
        /// Property 'SavedFilterConfigDO'
        /// </summary>
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }

    }

    /// <summary>
    /// Class 'CompetencyCertPolicyDTO'
    /// </summary>
    public class CompetencyCertPolicyDTO
    {
        public string ID { get; set; }

        /// <summary>
        /// Property 'Name'
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Property 'Description'
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Property 'DeviceModel'
        /// </summary>
        public string DeviceModel { get; set; }

        /// <summary>
        /// Property 'DeviceModelValue'
        /// </summary>
        public string DeviceModelValue { get; set; }

        /// <summary>
        /// Property 'Status'
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Property 'IsDefault'
        /// </summary>
        public string IsDefault { get; set; }

        /// <summary>
        /// Property 'criteriaList'
        /// </summary>
        public List<CompetencyCriteriaDTO> criteriaList { get; set; }

        /// <summary>
        /// Property 'CompleteStatus'
        /// </summary>
        public string CompleteStatus { get; set; }

        /// <summary>
        /// Property 'CertifiedStatus'
        /// </summary>
        public string CertifiedStatus { get; set; }

    }

    /// <summary>
    /// Class 'CompetencyCriteriaDTO'
    /// </summary>
    public class CompetencyCriteriaDTO
    {

        /// <summary>
        /// Property 'cell'
        /// </summary>

        public string[] cell
        {
            // The order is fixed: Code, Name, Description, Type, CreateTime. It must match the
            // grid's column order. A new array is built on each read.
            get
            {
                string[] _cell = new string[] { Code, Name, Description, Type, CreateTime };
                return _cell;
            }
        }

        /// <summary>
        /// Property 'ID'
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Property 'Code'
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Property 'Name'
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Property 'Description'
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Property 'Type'
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Property 'DeviceModel'
        /// </summary>
        public string DeviceModel { get; set; }

        /// <summary>
        /// Property 'DeviceModelID'
        /// </summary>
        public string DeviceModelID { get; set; }

        /// <summary>
        /// Property 'ReadOnly'
        /// </summary>
        public string ReadOnly { get; set; }

        /// <summary>
        /// Property 'CreateTime'
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// Property 'Checked'
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// Property 'DetailInfo'
        /// </summary>
        public string DetailInfo { get; set; }

        /// <summary>
        /// Property 'InputSource'
        /// </summary>
        public string InputSource { get; set; }

        /// <summary>
        /// Property 'Status'
        /// </summary>
        public string Status { get; set; }

    }

    /// <summary>
    /// The data-contract names set the JSON keys. For example gridData is sent as "GridData".
    /// </summary>
    [Serializable]
    [DataContract]
    public class OperatorContentData
    {
        /// <summary>
        /// Property 'FilterConfigDO'
        /// </summary>
        [DataMember(Name = "FilterConfigDO", IsRequired = true)]
        public OperatorRecordFilterConfigDO FilterConfigDO { get; set; }

        /// <summary>
        /// Property 'FilterViewConfigDO'
        /// </summary>
        [DataMember(Name = "FilterViewConfigDO", IsRequired = true)]
        public MyViewHeader[] FilterViewConfigDO { get; set; }
        /// <summary>
        /// Property 'ConfigData'
        /// </summary>
        [DataMember(Name = "ConfigData", IsRequired = true)]
        public UIControlDO ConfigData { get; set; }

        /// <summary>
        /// Property 'GridData'
        /// </summary>
        [DataMember(Name = "GridData", IsRequired = true)]
        public List<OperatorDTO> gridData { get; set; }

        /// <summary>
        /// Property 'Labels'
        /// </summary>
        [DataMember(Name = "Labels", IsRequired = true)]
        public List<LabelDTO> Labels { get; set; }

        /// <summary>
        /// Property 'SavedFilterConfigDO'
        /// </summary>
        [DataMember(Name = "SavedFilterConfigDO", IsRequired = true)]
        public ComboFilterConfigDO SavedFilterConfigDO { get; set; }
    }

    /// <summary>
    /// ColModels is a single UIItem, not an array.
    /// </summary>
    public class ControlData
    {
        private UIItem[] _links;

        /// <summary>
        /// Property 'Links'
        /// </summary>
        public UIItem[] Links
        {
            get { return _links; }
            set { _links = value; }
        }
        private UIItem[] _control;

        /// <summary>
        /// Property 'Controls'
        /// </summary>
        public UIItem[] Controls
        {
            get { return _control; }
            set { _control = value; }
        }
        private UIItem[] _label;

        /// <summary>
        /// Property 'Labels'
        /// </summary>
        public UIItem[] Labels
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Property 'ColNames'
        /// </summary>
        public string[] ColNames { get; set; }

        /// <summary>
        /// Property 'ColModels'
        /// </summary>
        public UIItem ColModels { get; set; }
    }
    /// <summary>
    /// A jqGrid-style page. Page, total and records are strings, and rows holds only the current
    /// page.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataPage<T>
        where T : BaseDTO, new()

    {
        ///<summary>
        ///Current Page
        ///</summary>
        [DataMember(Name = "page", IsRequired = true)]
        public string page { get; set; }
        ///<summary>
        ///Total Page
        ///</summary>
        [DataMember(Name = "total", IsRequired = true)]
        public string total { get; set; }
        ///<summary>
        ///Total Records
        ///</summary>
        [DataMember(Name = "records", IsRequired = true)]
        public string records { get; set; }
        /// <summary>
        /// T must derive from BaseDTO and have a parameterless constructor.
        /// </summary>
        [DataMember(Name = "rows", IsRequired = true)]
        public T[] rows { get; set; }

    }

    [Serializable]
    [DataContract]
    public class FastFilters
    {
        [DataMember(Name = "ViewOptions", IsRequired = true)]
        public ViewOptions[] ViewOptions { get; set; }
    }
    [Serializable]
    [DataContract]
    public class Filter
    {
        [DataMember(Name = "Label", IsRequired = true)]
        public string Label { get; set; }

        [DataMember(Name = "Name", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = "Format", IsRequired = true)]
        public string Format { get; set; }

        [DataMember(Name = "Values", IsRequired = true)]
        public string[] Values { get; set; }

        /// <summary>
        /// Member function 'ToString'
        /// </summary>
        public override string ToString()
        {
            string str;
            // Only the first value is printed. A null or empty Values array throws.
            str = string.Format("Label={0},\n Values={1}", Label, Values[0].ToString());
            return str;
        }
    }

    [Serializable]
    [DataContract]
    public class FilterData
    {
        [DataMember(Name = "Status", IsRequired = true)]
        public string Status { get; set; }
        ///<summary>
        ///Filters
        ///</summary>
        [DataMember(Name = "Filters", IsRequired = true)]
        public Filter[] Filters { get; set; }

        /// <summary>
        /// Member function 'ToString'
        /// </summary>
        public override string ToString()
        {
            string str;
            str = string.Format("Status:{0}\n", Status);
            // A null Filters array throws here.
            foreach (Filter item in Filters)
            {
                str += item.ToString() + "\n";
            }

            return str;
        }
    }

    public class FormatOption
    {

        /// <summary>
        /// Property 'disabled'
        /// </summary>
        public string disabled { get; set; }

        /// <summary>
        /// Property 'srcformat'
        /// </summary>
        public string srcformat { get; set; }

        /// <summary>
        /// Property 'newformat'
        /// </summary>
        public string newformat { get; set; }

        /// <summary>
        /// Member function 'ToString'
        /// </summary>
        public override string ToString()
        {
            string str;
            // Text for diagnostics only. Null members print as empty.
            str = string.Format("   disabled={0},\nsrcformat={1},\n newformat={2}\n", this.disabled, this.srcformat, this.newformat);
            return str;
        }

    }

    /// <summary>
    /// Class 'FormItem'
    /// </summary>
    public class FormItem
    {

        /// <summary>
        /// Property 'ID'
        /// </summary>
        [DataMember(Name = "id", IsRequired = true)]
        public string ID { get; set; }

        /// <summary>
        /// Property 'Type'
        /// </summary>
        [DataMember(Name = "type", IsRequired = true)]
        public string Type { get; set; }

        /// <summary>
        /// Property 'Value'
        /// </summary>
        [DataMember(Name = "value", IsRequired = true)]
        public string Value { get; set; }

        /// <summary>
        /// Property 'Name'
        /// </summary>
        [DataMember(Name = "name", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Property 'Label'
        /// </summary>
        [DataMember(Name = "label", IsRequired = true)]
        public string Label { get; set; }

    }


    /// <summary>
    /// Class 'GridConfigData'
    /// </summary>
    [Serializable]
    [DataContract]
    public class GridConfigData
    {

        /// <summary>
        /// Property 'Labels'
        /// </summary>
        [DataMember(Name = "Labels", IsRequired = true)]
        public Cytebex.POC.DM.OperatorServerUIService.Labels Labels { get; set; }

        /// <summary>
        /// Property 'Filters'
        /// </summary>

        [DataMember(Name = "Filters", IsRequired = true)]
        public Cytebex.POC.DM.OperatorServerUIService.FilterData Filter { get; set; }

        /// <summary>
        /// Property 'FastFilters'
        /// </summary>

        [DataMember(Name = "FastFilters", IsRequired = true)]
        public FastFilters FastFilters { get; set; }

        /// <summary>
        /// Property 'isImageList'
        /// </summary>

        [DataMember(Name = "isImageList", IsRequired = true)]
        public bool[] isImageList { get; set; }

        /// <summary>
        /// Property 'colNames'
        /// </summary>

        [DataMember(Name = "colNames", IsRequired = true)]
        public string[] colNames { get; set; }

        /// <summary>
        /// Property 'colModels'
        /// </summary>

        [DataMember(Name = "colModels", IsRequired = true)]
        public GridControlDO.ColumnDO[] colModels { get; set; }

        /// <summary>
        /// Diagnostics only. Labels, Filter, FastFilters, colNames and colModels must all be
        /// non-null, or this throws. FastFilters does not override ToString, so it prints its type
        /// name.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Lables\n");
            sb.Append(this.Labels.ToString());
            sb.Append("\nFilters\n");
            sb.Append(this.Filter.ToString());
            sb.Append("\nFast Filters\n");
            sb.Append(this.FastFilters.ToString());
            sb.Append("\ncolNames\n");
            foreach (string item in this.colNames)
            {
                sb.Append(item+",\n");
            }
            sb.Append("\ncolModels\n");
            foreach (GridControlDO.ColumnDO item in this.colModels)
            {
                // Each column relies on ColumnDO's own ToString.
                sb.Append(item.ToString() + ",\n");
            }
            return sb.ToString();
        }
    }
}
