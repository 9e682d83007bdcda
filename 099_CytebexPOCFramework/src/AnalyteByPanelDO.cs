/*
 * Places an analyte in a panel, with an optional analyte group, an Active flag and a display
 * order. All three keys are nullable, so a row can exist before its analyte, panel or group is
 * known. Changing a key clears the matching navigation object when its ID differs, but assigning a
 * navigation object never updates a key.
 */
using System;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteByPanelDO:BaseDO
    {
        private Nullable<long> _analytePKID;
        private Nullable<long> _panelPKID;
        private Nullable<long> _analyteGroupPKID;
        private AnalyteDO _analyte;
        private PanelDO _panel;
        private AnalyteGroupDO _analyteGroup;

        /// <summary>
        /// Analyte.ID is a long while this key is a long?, so setting the key to null always clears
        /// a loaded Analyte. Setting it from 8 to 9 clears an Analyte with ID 8 but keeps one that
        /// already carries ID 9.
        /// </summary>
        protected virtual Nullable<long> AnalytePKID
        {
            get { return _analytePKID; }
            set
            {
                if (_analytePKID != value)
                {
                    if (Analyte != null && Analyte.ID != value)
                    {
                        Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
    
        protected virtual Nullable<long> PanelPKID
        {
            get { return _panelPKID; }
            set
            {
                if (_panelPKID != value)
                {
                    if (Panel != null && Panel.ID != value)
                    {
                        Panel = null;
                    }
                    _panelPKID = value;
                }
            }
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        public virtual Nullable<bool> Active { get; set; }
    
        public virtual Nullable<int> AnalyteOrder { get; set; }
    
        protected virtual Nullable<long> AnalyteGroupPKID
        {
            get { return _analyteGroupPKID; }
            set
            {
                if (_analyteGroupPKID != value)
                {
                    if (AnalyteGroup != null && AnalyteGroup.ID != value)
                    {
                        AnalyteGroup = null;
                    }
                    _analyteGroupPKID = value;
                }
            }
        }

		#region Navigation properties

		public virtual AnalyteDO Analyte
		{
			get { return _analyte; }
			set
			{
				if (!ReferenceEquals(_analyte, value))
				{
		            _analyte = value;
	            }
	        }
		}

		/// <summary>
		/// Stores the reference only when it differs from the current one. PanelPKID keeps its
		/// value, so the two can disagree until the key is written.
		/// </summary>
		public virtual PanelDO Panel
		{
			get { return _panel; }
			set
			{
				if (!ReferenceEquals(_panel, value))
				{
		            _panel = value;
	            }
	        }
		}

		public virtual AnalyteGroupDO AnalyteGroup
		{
			get { return _analyteGroup; }
			set
			{
				if (!ReferenceEquals(_analyteGroup, value))
				{
		            _analyteGroup = value;
	            }
	        }
		}
		#endregion
    }
}
