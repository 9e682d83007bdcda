using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

namespace Cytebex.POC.Framework {
	/// <summary>
	/// Base class for all data objects. 
	/// </summary>
    [DataContractAttribute]
    public abstract class BaseDO : ICloneData {
		private const string _IDTag = "ObjectID";
		private const string _StateTag = "DOState";
		private const string _DeletingTag = "Deleting";
	
		public long _ID ;
		private Guid _SequenceNum;
		public string _Name;
		public string _Description;
		public short _MinorVersion = 0;
        public string _DOTypeName = string.Empty;
        public short _MajorVersion = 1;
        private WinMode _WinMode = WinMode.Client;
        	
        [NonSerialized]
        public System.Data.Objects.ObjectContext context;

        public DOState _State;
        public bool _Deleting;

        /// <summary>
        /// Only this constructor assigns a fresh SequenceNum; the ID overload below leaves it as
        /// Guid.Empty.
        /// </summary>
        public BaseDO() {
            _Deleting = false;
            _State = DOState.New;
            _SequenceNum = Guid.NewGuid();
        }

        /// <summary>
        /// Unlike the parameterless constructor, SequenceNum is not generated here and stays
        /// Guid.Empty until set.
        /// </summary>
        public BaseDO(long ID) {
            _ID = ID;
            _Deleting = false;
            _State = DOState.New;
        }
        
		public long ID {
			get { return _ID; }
			set { _ID = value; }
		}

        public virtual string GetKey() {
			return "";
		}

		public string DOTypeName {
			get { return _DOTypeName; }
			set { _DOTypeName = value; }
		}

		[DataMemberAttribute]
		public virtual string Name {
			get {
			    // A null name stays null; otherwise surrounding whitespace is dropped on read but
			    // still stored in _Name.
			    return _Name != null ? _Name.Trim() : _Name;
			}
			set {
				_Name = value;
				// Goes through the guarded transition, so setting a name on a New object leaves it
				// New.
				SetState (DOState.Modified, false);
			}
		}

		[DataMemberAttribute]
		public virtual string Description {
			get {
				return _Description != null ? _Description.Trim() : _Description;
			}
			set {
				_Description = value;
				SetState (DOState.Modified, false);
			}
		}

		/// <summary>
        /// An unqiue sequence number in the server that identifies each data object to the particular instrument of the repository
		/// that is serving the data object.
		/// </summary>
		[DataMemberAttribute]
		public virtual System.Guid SequenceNum {
			get { return _SequenceNum; }
			set { _SequenceNum = value; }
		}

		public short MajorVersion {
			get { return _MajorVersion; }
			set { _MajorVersion = value; }
		}

		public short MinorVersion {
			get { return _MinorVersion; }
			set { _MinorVersion = value; }
		}

		public bool Deleting {
			get { return _Deleting; }
			set { _Deleting = value; }
		}

		public virtual DOState State {
			get { return _State; }
		}

		/// <summary>
		/// Forces Saved regardless of the current state, e.g. after a successful persist.
		/// </summary>
		public void ResetState() {
			SetState( DOState.Saved, true);
		}

		public virtual WinMode WinMode {
			get { return _WinMode; }
			set { _WinMode = value; }
		}

		/// <summary>
		/// Set the state (DOState) of this data object
		/// </summary>
		/// <param name="value">The new state to which to set this data object</param>
		public virtual void SetState (DOState value) {
			_State = value;
		}

		/// <summary>
		/// Checks for any invalid transitions in the life cycle of a data object and then sets the state.
		/// </summary>
		/// <param name="value">The intended new state for this data object.</param>
		/// <param name="forced">If true, then state is set directly, regardless of state mode.</param>
		public virtual void SetState(DOState value, bool forced) {
			// Forced bypasses the transition rules entirely.
			if (forced) {
				_State = value;
			} else {
				switch (_State) {
					// A New object stays New when edited; it may move to Saved or any state other
					// than Modified.
					case DOState.New:
						if (value != DOState.Modified) {
							_State = value;
						}
						break;
					// From Saved only Modified is accepted; other requests are ignored.
					case DOState.Saved:
						if (value == DOState.Modified) {
							_State = value;
						}
						break;
					// From any other state, such as Modified, only a move to Saved takes effect.
					default:
						if (value == DOState.Saved){
							_State = value;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Data objects should override the ToString method for displaying it content. 
		/// </summary>
		/// <returns>A string representing the data object.</returns>
		public override string ToString() {
			return string.Format("ID={0}", this.ID);
		}

        /// <summary>
        /// Bag of extra properties for the data object in XML format.
        /// </summary>
        [XmlIgnore]
        public virtual string PropertyBag { get { return string.Empty; } set { /*do nothing*/ } }

        /// <summary>
        /// Creates a new data object of the same type and copies the content of this data object to it.
        /// </summary>
        /// <param name="isDeep">Denotes whether or not to make a deep or shallow copy. A deep copy also copies any
        /// child or referenced data objects. A shallow copy does not copy child objects.</param>
        /// <param name="isNewID">If true, always create a unqiue ID. If false, then allow the cloned
        /// object's ID to be equal.</param>
        public object Clone(bool isDeep, bool isNewID)
        {
            Type targetType = this.GetType();
            // Requires a public parameterless constructor on the runtime type.
            object target = Activator.CreateInstance(targetType);
            this.Copy(target, isDeep, isNewID);
            return target;
        }

        public virtual void Copy(object target, bool isDeep, bool isNewID)
        {
            // Assumes target is a BaseDO; any other type gives a null reference here.
            BaseDO targetDO = target as BaseDO;
            targetDO._DOTypeName = this._DOTypeName;
            targetDO._Name = this._Name;
        }

        #region Clone
        /// <summary>
        /// define a clone method to replace ICloneData clone methos 
        /// </summary>
        public BaseDO Clone()
        {
            // These names are skipped so the copy keeps its own identity, sequence number,
            // creation time and New state.
            List<string> notcopypropertys = new List<string> {"ID","SequenceNum","CreateTime","State"};
            Type t = this.GetType();
            BaseDO clone = Activator.CreateInstance(t) as BaseDO;
            // Get all the properties  
            PropertyInfo[] fis = this.GetType().GetProperties( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (PropertyInfo fi in fis) {
                try
                {
                    string _t = fi.PropertyType.ToString();    
                    // Read-only properties such as State and PropertyBag's no-op setter fail or do
                    // nothing; exceptions per property are swallowed so one failure does not stop
                    // the rest.
                    if (!notcopypropertys.Contains( fi.Name))
                        clone.GetType().GetProperty(fi.Name).SetValue( clone, fi.GetValue(this, null), null);
                }
                catch (Exception ex) { var tt = fi.Name + ex.ToString(); };
            }

            return clone;
        }
        #endregion

        #region Compare
        /// <summary>
        /// define a compare method to compare two BaseDO 
        /// </summary>
        public bool Compare(BaseDO obj)
        {
            bool isEqual = true;
            try
            {
                // Equality is by runtime type and ID only; names and other fields are not
                // compared. A null obj lands in the catch and yields false.
                if (!this.GetType().Equals( obj.GetType())||!this.ID.Equals(obj.ID))
                    isEqual = false;
            }
            catch (Exception e) { 
                Console.WriteLine("BaseDO:" + e.Message);
                isEqual = false;
            }
   
            return isEqual;
        }
        #endregion
    }
}
