/*
 * Exercises serialization of entity objects loaded through DataAccessor or a fresh EntityContext.
 * It covers XML through Serializer.SerializeToString, a BinaryFormatter round trip, and
 * DataContractSerializer round trips both inline and through the DataContractSerialization helper.
 * Queries turn off proxy creation and lazy loading and pull related collections in with Include,
 * so the object graph being serialized is already fully loaded. The static _StreamData and
 * _SerializedData carry the write test's output to DataContactSerializerTestRead, so that read
 * must run after the write.
 */
using System;
using System.Linq;
using System.Text;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class SerializeTest
    {


        /// <summary>
        /// Shared across calls and never reset or rewound, so each run of
        /// DataContractSerializerWriteTest appends another document. A second run therefore leaves
        /// two serialized objects in _SerializedData.
        /// </summary>
        static MemoryStream _StreamData = new MemoryStream();
        /// <summary>
        /// Holds the UTF-8 text of the last write. If it is still null when
        /// DataContactSerializerTestRead runs, Encoding.GetBytes throws ArgumentNullException.
        /// </summary>
        static string _SerializedData;
        public static void TestSerialize()
        {    
            var findObject = DataAccessor.GetInstance().Find<DeviceModelDO>(new DeviceModelDO (), 2);
            Console.WriteLine(findObject.Name);
            var strXml=  Serializer.SerializeToString(findObject);
            Console.WriteLine(string.Format("object to xml output: {0}", strXml));
        }

        public static void TestXmlSerizlieWOProxy()
        {
            AnalyteDO findObject = GetAnalyteWithoutProxy();
            var strXml = Serializer.SerializeToString(findObject);
            Console.WriteLine(string.Format("object to xml output: {0}", strXml));
        }

        public static void TestDeviceSerialize()
        {
            var ctx = new EntityContext();
            // Turning proxy creation off makes the query return the plain entity type, and turning
            // lazy loading off keeps navigation properties from being fetched while the serializer
            // walks the object.
            ctx.ContextOptions.LazyLoadingEnabled = false;
            ctx.ContextOptions.ProxyCreationEnabled = false;


            var analytes = ctx.Devices ;
            // First throws InvalidOperationException when there is no device with ID 5.
            var findObject = analytes.Where<DeviceDO>(c=>c.ID.Equals (5)).First ();
            Console.WriteLine(findObject .Name );
            var strXml = Serializer.SerializeToString(findObject ); 
            Console.WriteLine(string.Format("object to xml output: {0}", strXml));
            
        }

        public static void BinaryFormatterTest()
        {
            var ctx = new EntityContext();
            ctx.ContextOptions.LazyLoadingEnabled = false;
            ctx.ContextOptions.ProxyCreationEnabled = false;


            var analytes = ctx.Analytes ;
            var findObject = analytes.Where<AnalyteDO>(c=>c.ID.Equals (3)).First ();
            Console.WriteLine("analyte name ={0}",findObject.Name );
            var ms  =new MemoryStream ();
            var binFormatter = new BinaryFormatter() ;
            binFormatter.Serialize (ms , findObject);
            Console.WriteLine ("After  deserilize");
            // Serialize leaves the stream positioned at its end; without the rewind, Deserialize
            // would start reading at the end and fail.
            ms.Position = 0;
            var newObj =(AnalyteDO) binFormatter.Deserialize (ms );
            Console.WriteLine("analyte name = {0}",newObj.Name );

        }

        public static void DataContractSerializerWriteTest ()
        {
            var analyteObj = GetAnalyteWithoutProxy();

            var strm = _StreamData;
            var dcSerializer  =new DataContractSerializer(typeof(AnalyteDO ));
            dcSerializer.WriteObject(strm , analyteObj);
            // ToArray copies the whole buffer regardless of the stream position, so no rewind is
            // needed before decoding.
            _SerializedData = Encoding.UTF8.GetString(_StreamData.ToArray());
            Console.WriteLine("serialized data: {0}", _SerializedData);

            Console.WriteLine("Starting deserialize");
            // Runs the read straight away so that _SerializedData has just been set when it is
            // used.
            DataContactSerializerTestRead();
        }

        public static void DataContactSerializerTestRead ()
        {
            var strm =new MemoryStream(Encoding.UTF8.GetBytes(_SerializedData));
            XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader (strm, new XmlDictionaryReaderQuotas());
            var deser = new DataContractSerializer(typeof(AnalyteDO));
            // The true argument makes ReadObject check the root element name against the AnalyteDO
            // contract, so XML with a different root raises a SerializationException.
            AnalyteDO newObj = (AnalyteDO) deser.ReadObject(reader, true);
            PrintAnalyte (newObj);
        }

        public static void TestDCSerializerAPI2()
        {
            var analyteObj = GetAnalyteWithoutProxy();
            var dataStr = DataContractSerializerWrite<AnalyteDO>(analyteObj);
            var obj = DataContractSerializerRead<AnalyteDO>(dataStr);
            PrintAnalyte(obj);
        }

        public static void TestDCSerializerAPI()
        {
            var analyteObj = GetAnalyteWithoutProxy();
            var dataStr = DataContractSerialization.Serialize<AnalyteDO>(analyteObj);
            var obj = DataContractSerialization.Deserialize<AnalyteDO>(dataStr);
            PrintAnalyte(obj);
        }

        /// <summary>
        /// T chooses the contract while data is typed as object, so the runtime type of data must
        /// match T or a known type of it, or WriteObject throws. The result is the stream's full
        /// content decoded as UTF-8.
        /// </summary>
        public static string DataContractSerializerWrite<T>(object data) where T:class
        {
            var dcSerializer  =new DataContractSerializer(typeof(T ));
            var strm = new MemoryStream ();
            dcSerializer.WriteObject(strm , data);
            string text = null;
            text = Encoding.UTF8.GetString(strm.ToArray());
            return text;
        }
        public static T DataContractSerializerRead<T>(string data) where T: class, new()
        {
            var strm =new MemoryStream(Encoding.UTF8.GetBytes(data));
            XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(strm, new XmlDictionaryReaderQuotas());
            var deser = new DataContractSerializer(typeof(T));
            var newObj = (T) deser.ReadObject(reader, true);
            return newObj;
        }

        public static void TestRecordSerialize()
        {
            var findObject= GetRecord();
            var dataStr = DataContractSerialization.Serialize<TestRecordDO>(findObject);
            var obj = DataContractSerialization.Deserialize<TestRecordDO>(dataStr);
        }

        private static AnalyteDO GetAnalyteWithoutProxy()
        {
            // The nested initializer sets properties on the context's existing ContextOptions
            // object rather than replacing it.
            var ctx = new EntityContext() { ContextOptions = { ProxyCreationEnabled =false, LazyLoadingEnabled = false} };
            var analytes = ctx.Analytes;
            // With lazy loading off, Include is what loads AnalyteRangeLimits, which PrintAnalyte
            // iterates. First throws if analyte 2 is missing.
            var findObject = analytes.Where<AnalyteDO>(c => c.ID.Equals(2)).Include("AnalyteRangeLimits").First();
            return findObject;
        }

        private static TestRecordDO GetRecord()
        {
            var ctx = new EntityContext() { ContextOptions = { ProxyCreationEnabled = false, LazyLoadingEnabled = false } };

            var trs = ctx.TestRecords;
            // Patient, Operator and TestItems are loaded eagerly here so that the serialized
            // record carries them.
            var tr = trs.Where<TestRecordDO>(c => c.ID.Equals(3)).Include("Patient").Include("Operator").Include("TestItems").First();
            return tr;
        }

        public static void PrintAnalyte(AnalyteDO analyte)
        {
            var strOut = string.Format("ID/name/nickName = {0}/{1}/{2}", analyte.ID, analyte.Name, analyte.NickName);
            foreach (var r in analyte.AnalyteRangeLimits)
            {
                // Range entries are appended with no separator, e.g. "ID/name/nickName =
                // 2/A/Blow/high = 1/5low/high = 2/6".
                strOut += string.Format("low/high = {0}/{1}", r.Low, r.High);
            }
            Console.WriteLine(strOut);
        }
    }
        

}
