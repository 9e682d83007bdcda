/*
 * Pairs a test type with a panel and a string status. Both keys are public nullable longs, so
 * callers can set them directly. When a setter receives a new key, it clears the attached
 * navigation object if that object's ID differs, then stores the key. Setting Panel or TestType
 * stores only the reference and never updates the key, so after such an assignment, keeping the
 * object and its key in step is left to the caller.
 */
namespace Cytebex.POC.Framework
{
    using System;
    
    
    /// <summary>
    /// B_AutoPanelConfig表对应的实体
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class AutoPanelConfigDO : BaseDO
    {
        private System.Nullable<long> _testTypePKID;
        private System.Nullable<long> _panelPKID;
        private PanelDO _panel;
        private TestTypeDO _testType;
        #region Primitive Properties
        public virtual System.Nullable<long> TestTypePKID
        {
            get
            {
                return _testTypePKID;
            }
            set
            {
                // The setter does nothing when the key is unchanged. Example: with TestType.ID 2,
                // setting the key to 2 keeps TestType; setting it to null makes the comparison 2
                // != null true, so TestType is cleared.
                if (_testTypePKID != value)
                {
                    if (this.TestType != null && this.TestType.ID != value)
                    {
                        this.TestType = null;
                    }
                    _testTypePKID = value;
                }
            }
        }
        public virtual System.Nullable<long> PanelPKID
        {
            get
            {
                return _panelPKID;
            }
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
        /// <summary>
        /// Status is free text, and nothing here limits its values.
        /// </summary>
        public virtual string Status
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
        /// <summary>
        /// Parent PanelDO Child AutoPanelConfigDO where [AutoPanelConfig].[PanelPKID] = [Panel].[ID]
        /// </summary>
        public virtual PanelDO Panel
        {
            get
            {
                return _panel;
            }
            set
            {
                // The same reference is ignored; a different one is stored as given.
                if (!object.ReferenceEquals(_panel, value))
                {
                    _panel = value;
                }
            }
        }
        /// <summary>
        /// Parent TestTypeDO Child AutoPanelConfigDO where [AutoPanelConfig].[TestTypePKID] = [TestType].[ID]
        /// </summary>
        public virtual TestTypeDO TestType
        {
            get
            {
                return _testType;
            }
            set
            {
                if (!object.ReferenceEquals(_testType, value))
                {
                    _testType = value;
                }
            }
        }

        #endregion
    }
}
