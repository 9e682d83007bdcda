/*
 * Describes one detail view by name and label, with three element collections. Each collection's
 * setter records its size in a matching count property.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class DetailViewDTO
    {
        private DataElement[] _Elements;
        private DataElement[] _QCCElements;
        private List<TestRecordExtraItemDTO> _ExtraItemElements;

        public string Name { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// The three counts have public setters, and a value written to them directly is not
        /// checked against the collections.
        /// </summary>
        public int GroupCount { get; set; }
        public int ExtraGroupCount { get; set; }
        public int QCCGroupCount { get; set; }

        public DataElement[] Elements
        {
            get { return _Elements; }

            set
            {
                // Assigning null keeps the previous GroupCount instead of resetting it to zero.
                // Assigning an array of 3 elements sets GroupCount to 3.
                _Elements = value;
                if (_Elements != null) GroupCount = _Elements.Length;
            }
        }

        public DataElement[] QCCElements
        {
            get { return _QCCElements; }

            set
            {
                _QCCElements = value;
                if (_QCCElements != null) QCCGroupCount = _QCCElements.Length;
            }
        }


        public List<TestRecordExtraItemDTO> ExtraItemElements
        {
            get { return _ExtraItemElements; }
            set
            {
                // The count is captured at assignment, so items added to the list afterwards do
                // not change ExtraGroupCount.
                _ExtraItemElements = value;
                if (_ExtraItemElements != null) ExtraGroupCount = _ExtraItemElements.Count;
            }
        }
    }
}
