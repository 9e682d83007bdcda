/*
 * Holds a sample's identifiers, patient and account references, type codes, collection site,
 * dilution factor, draw and creation times, and the operator who handled it. The operator is
 * tracked by a protected nullable key and a loaded object. Changing the key to one that differs
 * from the loaded operator's ID drops the operator, while setting Operator does not touch the key.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class SampleDO : BaseDO
    {
        /// <summary>
        /// Stored as given, with no default or range applied by the class, so it may be null.
        /// </summary>
        public virtual Nullable<int> DilutionFactor {
            get;
            set;
        }
        protected virtual Nullable<long> OperatorPKID {
            get
            {
                return _operatorPKID;
            }
            set
            {
                if (_operatorPKID != value)
                {
                    // Clears a loaded operator whose ID differs from the new key, so the key and
                    // the object can't name different operators.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _operatorPKID = value;
                }
            }
        }
        private Nullable<long> _operatorPKID;
        public virtual Nullable<System.DateTimeOffset> DrawTime {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
        public virtual string Annotation {
            get;
            set;
        }
        public virtual string AccountNum {
            get;
            set;
        }
        public virtual string SampleType {
            get;
            set;
        }
        public virtual string CollectionSiteCode {
            get;
            set;
        }
        public virtual string SpecimenType {
            get;
            set;
        }
        public virtual string SampleID {
            get;
            set;
        }
        public virtual string SampleOrigin {
            get;
            set;
        }
        public virtual string PatientID {
            get;
            set;
        }

        private OperatorDO _operator;
        public virtual OperatorDO Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                if (!object.ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }

        }
    }

}
