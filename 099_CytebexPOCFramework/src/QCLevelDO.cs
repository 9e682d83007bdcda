/*
 * QC level data object linked to a device model and to a test type, each by a nullable key plus a
 * navigation reference, with four related collections: QC file definitions, cartridge type
 * definitions, QC setups and criteria. The public key setters clear a loaded navigation object
 * whose ID differs from the new key, so a key change never leaves the key and the reference
 * disagreeing. The navigation and collection setters replace their field only when a different
 * instance is assigned, and they never touch the keys.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{

    public partial class QCLevelDO : BaseDO
    {

        #region fields
        private Nullable<long> _deviceModelPKID;
        private Nullable<long> _testTypePKID;
        #endregion


        #region properties
        /// <summary>
        /// Not virtual, unlike every other property in this class, so a subclass cannot override
        /// it.
        /// </summary>
        public string Code { get; set; }
        public virtual Nullable<bool> Active
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Public, unlike the protected keys of several related objects, so callers can set this
        /// foreign key directly.
        /// </summary>
        public virtual Nullable<long> DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {

                // Lifted comparison on nullable values: changing the key from 5 to null enters the
                // block, while setting null over null does not.
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null)
                    {
                        // When the new key is null, a loaded DeviceModel with a non-null ID never
                        // matches it, so clearing the key also drops DeviceModel.
                        if (DeviceModel.ID != value)
                        {
                            DeviceModel = null;
                        }
                    }


                    _deviceModelPKID = value;

                }
            }
        }



        public virtual Nullable<long> TestTypePKID
        {
            get { return _testTypePKID; }
            set
            {

                if (_testTypePKID != value)
                {
                    if (this.TestType != null)
                    {
                        // Same rule as for DeviceModelPKID. Example: with TestType.ID 2, setting
                        // the key to 8 sets TestType to null before storing 8.
                        if (this.TestType.ID != value)
                        {
                            this.TestType = null;
                        }
                    }


                    _testTypePKID = value;

                }
            }
        }



        /// <summary>
        /// Like the other collections in this class, it starts null, so code that reads QCFileDefs
        /// or the other lists must handle null.
        /// </summary>
        private ICollection<QCFileDefDO> _qCFileDefs = null;
        public virtual ICollection<QCFileDefDO> QCFileDefs
        {
            get
            {

                return _qCFileDefs;


            }
            set
            {
                // Reference comparison only: a different list with the same items still replaces
                // the field.
                if (!object.ReferenceEquals(_qCFileDefs, value))
                {
                    _qCFileDefs = value;
                }
            }
        }



        private ICollection<CartridgeTypeByQCLevelDefDO> _torreLixCartridgeTypeByQCLevelDefs = null;
        public virtual ICollection<CartridgeTypeByQCLevelDefDO> TORRELIXCartridgeTypeByQCLevelDefs
        {
            get
            {

                return _torreLixCartridgeTypeByQCLevelDefs;


            }
            set
            {
                if (!object.ReferenceEquals(_torreLixCartridgeTypeByQCLevelDefs, value))
                {
                    _torreLixCartridgeTypeByQCLevelDefs = value;
                }
            }
        }



        private ICollection<RCMQCSetupDO> _aPOCRCMQCSetups = null;
        public virtual ICollection<RCMQCSetupDO> APOCRCMQCSetups
        {
            get
            {

                return _aPOCRCMQCSetups;


            }
            set
            {
                if (!object.ReferenceEquals(_aPOCRCMQCSetups, value))
                {
                    _aPOCRCMQCSetups = value;
                }
            }
        }


        private DeviceModelDO _deviceModel = null;
        public virtual DeviceModelDO DeviceModel
        {
            get
            {

                return _deviceModel;

            }
            set
            {
                // Setting DeviceModel leaves DeviceModelPKID unchanged, so the key must be
                // assigned separately if the two are to match.
                if (!object.ReferenceEquals(_deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }


        private ICollection<OCMCriteriaDO> _torrelixOCMCriterias = null;
        public virtual ICollection<OCMCriteriaDO> TorrelixOCMCriterias
        {
            get
            {

                return _torrelixOCMCriterias;


            }
            set
            {
                if (!object.ReferenceEquals(_torrelixOCMCriterias, value))
                {
                    _torrelixOCMCriterias = value;
                }
            }
        }


        private TestTypeDO _testType = null;
        public virtual TestTypeDO TestType
        {
            get
            {

                return _testType;

            }
            set
            {
                // Setting TestType likewise leaves TestTypePKID as it was.
                if (!object.ReferenceEquals(_testType, value))
                {
                    _testType = value;
                }
            }
        }


        #endregion
        #region constructors
        public QCLevelDO() : base()
        {
        }
        #endregion


    }
}
