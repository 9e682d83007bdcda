/*
 * Describes one field shown in the UI through its key, value, label, type, category, display order
 * and visibility, with optional name/value choices. Setting NameValuePairs also fills the parallel
 * Names and Values arrays, which have no setters of their own. DataElementComparerLabelAsc orders
 * elements by Label.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class DataElement
    {
        #region Default Field

        /// <summary>
        /// Visible starts true, so a new element shows unless it is hidden.
        /// </summary>
        bool _Visible = true;
        NameValuePair[] _NameValuePairs;
        string[] _Values;
        string[] _Names;
        #endregion

        #region Properties

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ValueType { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Markup { get; set; }

        [DataMember]
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        [DataMember]
        bool _IsDefault = false;
        public bool IsDefault { 
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }

        [DataMember]
        public int GroupNum { get; set; }

        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public string CategoryLabel { get; set; }
        [DataMember]
        public int CategoryDisplayOrder { get; set; }
        [DataMember]
        public int DisplayOrder { get; set; }

        [DataMember]
        public string Style { get; set; }

        [DataMember]
        public NameValuePair[] NameValuePairs
        {
            get { return _NameValuePairs; }
            set { _NameValuePairs = value;

            // Names and Values are rebuilt only for a non-empty array, so setting null or empty
            // leaves the earlier arrays in place. For example, pairs (a,1) and (b,2) give Names
            // {a,b} and Values {1,2}.
            if (_NameValuePairs != null && _NameValuePairs.Length > 0)
            {
                _Values = new string[_NameValuePairs.Length];
                _Names = new string[_NameValuePairs.Length];

                // The counter starts at -1 because the loop increments before use, which puts the
                // first pair at index 0.
                int i = -1;

                foreach (NameValuePair nvp in _NameValuePairs)
                {
                    ++i;
                    _Names[i] = nvp.Name;
                    _Values[i] = nvp.Value;
                }
            }
            }
        }

        /// <summary>
        /// This array is null until a non-empty NameValuePairs is set.
        /// </summary>
        public string[] Values
        {
            get
            {
                return _Values;
            }
        }

        public string[] Names
        {
            get
            {
                return _Names;
            }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // For example, Label "Age", Value "42" and a visible element give
            // "label=Age/value=42/Visible=True".
            return string.Format("label={0}/value={1}/Visible={2}", this.Label, this.Value, this.Visible);
        }

        #endregion

        #region Nested Classes

        public class UITypeDef
        {
            public const string str = "string";
            public const string DT = "date";
            public const string TXTBoxR = "text";
        }

        #endregion
    }

    public class DataElementComparerLabelAsc : IComparer<DataElement>
    {
        public int Compare(DataElement first, DataElement second)
        {
            // The comparison is culture-sensitive string ordering. A null first Label throws,
            // while a null second Label returns 1, so first sorts after it.
            return first.Label.CompareTo(second.Label);
        }
    }
}
