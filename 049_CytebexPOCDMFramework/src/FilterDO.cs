/*
 * Describes one UI filter and the values selected in it. Selected values are joined into the
 * ItemValues string with "~" between them, and GetKey, Key and Equals each combine the name with
 * ItemValues. Clone copies the main settings into a new FilterDO. DateFilterDO and
 * DateRangeFilterDO add a single date and a date range. The two DTO classes at the end carry a
 * date range, or a filter's name, display flag and values, as plain strings.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Remark: This class does NOT be generated. Need update it manully.
    /// </summary>
    public class FilterDO : DataTableDO, ICloneable
    {
        /// <summary>
        /// Copies only the members listed. Others, such as Children, GroupNum, OrderNumber,
        /// MaxLength, Opr and Display, keep their defaults in the copy, and a subclass instance
        /// comes back as a plain FilterDO.
        /// </summary>
        public object Clone()
        {
            FilterDO filterDo = new FilterDO();
            filterDo.ID = this.ID;
            filterDo.Name = this.Name;
            filterDo.FromTarget = this.FromTarget;
            filterDo.UIControlType = this.UIControlType;
            filterDo.DataType = this.DataType;
            filterDo.ItemValues = this.ItemValues;
            filterDo.ItemValuesDescription = this.ItemValuesDescription;
            filterDo.IsSelected = this.IsSelected;
            filterDo.ParentID = this.ParentID;
            filterDo.FilterOpr = this.FilterOpr;
            return filterDo;
        }

        /// <summary>
        /// This filter as the one-item group a DataRequest's FilterList takes.
        /// </summary>
        public List<BaseDO> SingleItemList()
        {
            return new List<BaseDO> { this };
        }

        private bool _IsSelected = false;

        internal string FromTarget
        {
            get { return _FromTarget; }
            set { _FromTarget = value; }
        }

        private string _FromTarget = "";

        /// <summary>
        /// New filters sort at 100 until OrderNumber is set.
        /// </summary>
        private int _OrderNum = 100;

        public override string GetKey()
        {
            // Joins _Name and ItemValues with "~"; for example, "Status" and "3~7" give
            // "Status~3~7". A null ItemValues leaves nothing after the tilde.
            return (this._Name + "~" + this.ItemValues);
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        public FilterOperator FilterOpr { get; set; }

        public static string FormatDTTObject2String(DateTime dtt)
        {
            // Month, day and year appear without zero padding, so single-digit parts stay one
            // digit.
            return string.Format("{0}/{1}/{2}", dtt.Month, dtt.Day, dtt.Year);
        }

        public int GroupNum { get; set; }

        public int OrderNumber
        {
            get { return _OrderNum; }
            set { _OrderNum = value; }
        }
        /// <summary>
        /// Joins the numbers with "~", so {3, 17, 42} gives "3~17~42". Null or empty input instead
        /// writes "-1" straight into the backing field.
        /// </summary>
        public void SetValueItems(long[] inputValues)
        {
            if (inputValues == null || inputValues.Length == 0)
            {
                _ItemValues = "-1";
                return;
            }

            string itemValues = "";
            bool bStarted = false;
            foreach (long value in inputValues)
            {
                if (bStarted)
                {
                    itemValues += "~";
                }

                itemValues += value.ToString();
                bStarted = true;
            }

            this.ItemValues = itemValues;
        }

        public string HintString { set; get; }
        public string PopupWidget { set; get; }
        public string Tooltip { set; get; }
        /// <summary>
        /// Unlike the long overload, null or empty input returns without touching ItemValues. A
        /// separator is added only once the result is non-empty, so leading empty strings vanish:
        /// {"", "a", "b"} gives "a~b", while {"a", "", "b"} gives "a~~b".
        /// </summary>
        public void SetValueItems(string[] inputValues)
        {
            if (inputValues == null || inputValues.Length == 0)
            {
                return;
            }

            string itemValues = "";
            foreach (string value in inputValues)
            {
                if (!string.IsNullOrEmpty(itemValues))
                {
                    itemValues += "~";
                }

                itemValues += value;
            }

            this.ItemValues = itemValues;
        }

        string _ItemValues;
        /// <summary>
        /// The selected FilterItems. It will become the input PropertyValue when required by the server.
        /// </summary>
        public string ItemValues
        {
            get { return _ItemValues; }
            set { _ItemValues = value; }
        }

        string _ItemValuesDescription;
        /// <summary>
        /// The selected FilterItems' Description. It's designed to be readable for the client.
        /// </summary>
        public string ItemValuesDescription
        {
            get { return _ItemValuesDescription; }
            set { _ItemValuesDescription = value; }
        }

        /// <summary>
        /// No member here creates this array, so it may be null.
        /// </summary>
        public FilterDO[] Children { get; set; }

        public int ParentID { get; set; }

        public FilterUIControlType UIControlType { get; set; }

        /// <summary>
        /// New filters compare as strings until DataType is changed.
        /// </summary>
        FilterDataType _DataType = FilterDataType.String;
        public FilterDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }

        public OutboundDataItemDONameDef OutputDataItemDOName { get; set; }

        /// <summary>
        /// Free-text input is capped at 20 characters unless MaxLength is set.
        /// </summary>
        int _Maxlength = 20;
        public int MaxLength
        {
            get { return _Maxlength; }
            set { _Maxlength = value; }
        }
        public string Opr { get; set; }
        bool _LoadoutboundData = false;
        public bool LoadOutboudData
        {
            get { return _LoadoutboundData; }
            set { _LoadoutboundData = value; }
        }

        public bool Display { get; set; }

        bool _SupportTextFilter = false;
        internal bool SupportTextFilter
        {
            get { return _SupportTextFilter; }
            set { _SupportTextFilter = value; }
        }

        /// <summary>
        /// Builds the same "Name~ItemValues" text as GetKey but reads Name through its property.
        /// </summary>
        public string Key
        {
            get
            {
                return this.Name + "~" + this.ItemValues;
            }
        }

        /// <summary>
        /// Equal when both Name and ItemValues match (two null ItemValues match). Casting a
        /// non-FilterDO throws, and a null Name throws as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            FilterDO filter2 = (FilterDO)obj;
            return this.Name.Equals(filter2.Name) && string.Equals(this.ItemValues, filter2.ItemValues);
        }

        /// <summary>
        /// Hashes only Name, so filters that are equal under Equals share a hash, and filters
        /// differing only in ItemValues collide. A null Name throws here too.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
        #region For outbound datatypes

        #endregion
    }

    public class DateFilterDO : FilterDO
    {
        /// <summary>
        /// Starts at DateTime.MinValue until a date is assigned.
        /// </summary>
        DateTime _DateTimeValue = DateTime.MinValue;
        public DateTime DateTimeValue
        {
            get { return _DateTimeValue; }
            set { _DateTimeValue = value; }
        }
    }

    public class DateRangeFilterDO : FilterDO
    {
        /// <summary>
        /// Both bounds start equal to DateTime.MinValue, and IsRelativeDate starts false.
        /// </summary>
        DateTime _Begin = new DateTime(1, 1, 1);
        DateTime _End = new DateTime(1, 1, 1);
        bool _IsRelative = false;

        public DateTime StartDate
        {
            get { return _Begin; }
            set { _Begin = value; }
        }

        public DateTime EndDate
        {
            get { return _End; }
            set { _End = value; }
        }

        public bool IsRelativeDate
        {
            get { return _IsRelative; }
            set { _IsRelative = value; }
        }
        public DatePeriodTypeDO[] PeriodTypes { set; get; }
        public DateRangeFilterDO() { }
    }

    /// <summary>
    /// A date range carried as strings with a period name; the receiver must parse the dates.
    /// </summary>
    public class DateRangeFilterServerBoundDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public bool IsRelative { get; set; }
        public string PeriodTypeName { get; set; }
    }

    /// <summary>
    /// The string-only form of a filter: its name, display flag and "~"-joined ItemValues.
    /// </summary>
    public class FilterServerBoundDTO
    {
        public string Name { get; set; }
        public bool Display { get; set; }
        public string ItemValues { get; set; }
    }
}
