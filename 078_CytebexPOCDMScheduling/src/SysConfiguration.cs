/*
 * Maps one row of the SysConfiguration entity set to an Entity Framework entity holding an integer
 * key plus a non-nullable Name and Value string pair. The factory builds an untracked instance
 * with all three set, and each setter reports its change to the tracker between its two partial
 * hooks.
 */
namespace Cytebex.POC.DM.Scheduling
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// A class representing entries in the SysConfiguration EntitySet.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="IVISDMModel", Name="SysConfiguration")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SysConfiguration : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new SysConfiguration object.
        /// </summary>
        /// <param name="sysConfigPkid">Initial value of the SysConfigPkid property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="value">Initial value of the Value property.</param>
        public static SysConfiguration CreateSysConfiguration(global::System.Int32 sysConfigPkid, global::System.String name, global::System.String value)
        {
            // The instance is not yet tracked at creation, so setting the key SysConfigPkid here
            // is allowed; a null name or value makes its setter throw.
            SysConfiguration sysConfiguration = new SysConfiguration();
            sysConfiguration.SysConfigPkid = sysConfigPkid;
            sysConfiguration.Name = name;
            sysConfiguration.Value = value;
            return sysConfiguration;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SysConfigPkid
        {
            get
            {
                return _SysConfigPkid;
            }
            set
            {
                // Only the key property has an equality guard. Reassigning the same id on a
                // tracked entity skips the notices, while Entity Framework rejects a different id
                // on a tracked entity as a key change.
                if (_SysConfigPkid != value)
                {
                    OnSysConfigPkidChanging(value);
                    ReportPropertyChanging("SysConfigPkid");
                    _SysConfigPkid = StructuralObject.SetValidValue(value, "SysConfigPkid");
                    ReportPropertyChanged("SysConfigPkid");
                    OnSysConfigPkidChanged();
                }
            }
        }
        private global::System.Int32 _SysConfigPkid;
        partial void OnSysConfigPkidChanging(global::System.Int32 value);
        partial void OnSysConfigPkidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Name and Value are not key members and have no equality guard, so every
                // assignment, even of the current text, raises both notices and both hooks, and
                // the property is reported as changed.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // With isNullable false, a null name throws a ConstraintException and the field
                // keeps its old value.
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                OnValueChanging(value);
                ReportPropertyChanging("Value");
                // Value is kept as text whatever setting it holds; callers that need another type
                // convert it themselves.
                _Value = StructuralObject.SetValidValue(value, false, "Value");
                ReportPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private global::System.String _Value;
        partial void OnValueChanging(global::System.String value);
        partial void OnValueChanged();

        #endregion
    } 
}
