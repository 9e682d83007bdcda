/*
 * Carries eight string settings: Type, Identity, Password, Anonymous_identity, Ca_cert,
 * Client_cert, Private_key and Private_key_passwd. There is no explicit constructor, so every
 * value starts null, and each property simply reads or writes its underscore-prefixed field. All
 * eight are DataMember properties, so data-contract serialization includes every one of them,
 * including the password and key values, exactly as set.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class MeterConfigEAPInputDTO
    {
        #region 字段

        private string _Type;

        private string _Identity;

        private string _Password;

        private string _Anonymous_identity;

        private string _Ca_cert;

        private string _Client_cert;

        private string _Private_key;

        private string _Private_key_passwd;

        #endregion

        #region 属性

        [DataMember]
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [DataMember]
        public string Identity
        {
            get { return _Identity; }
            set { _Identity = value; }
        }

        /// <summary>
        /// Password, like Private_key_passwd, is held as plain text in a string, and no encoding
        /// happens in this class.
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        [DataMember]
        public string Anonymous_identity
        {
            get { return _Anonymous_identity; }
            set { _Anonymous_identity = value; }
        }

        [DataMember]
        public string Ca_cert
        {
            get { return _Ca_cert; }
            set { _Ca_cert = value; }
        }

        [DataMember]
        public string Client_cert
        {
            get { return _Client_cert; }
            set { _Client_cert = value; }
        }

        [DataMember]
        public string Private_key
        {
            get { return _Private_key; }
            set { _Private_key = value; }
        }

        [DataMember]
        public string Private_key_passwd
        {
            get { return _Private_key_passwd; }
            set { _Private_key_passwd = value; }
        }

        #endregion

    }
}
