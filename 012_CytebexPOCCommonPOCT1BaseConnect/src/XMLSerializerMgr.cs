/*
 * Keeps one XmlSerializer per POCT1 message type in a process-wide dictionary, each set up with
 * the root element name used by that type's messages. The single instance fills the dictionary in
 * its private constructor, and callers reach the cached serializers through Instance.Serializers,
 * so no serializer has to be built again after start-up.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    internal class XMLSerializerMgr
    {
        /// <summary>
        /// Must stay declared before _instance: static fields initialize in text order, and the
        /// constructor called for _instance fills this dictionary through _init, so the dictionary
        /// has to exist by then.
        /// </summary>
        static ConcurrentDictionary<Type, XmlSerializer> _xmlSerializers = new ConcurrentDictionary<Type, XmlSerializer>();
        /// <summary>
        /// Created during static initialization of the class, so _init runs once, when the type is
        /// first used.
        /// </summary>
        private static readonly XMLSerializerMgr _instance = new XMLSerializerMgr();

        public static XMLSerializerMgr Instance
        {
            get { return _instance; }
        }

        private XMLSerializerMgr()
        {
            _init();
        }

        /// <summary>
        /// Returns the shared dictionary itself rather than a copy, so entries added through it are
        /// seen by every caller.
        /// </summary>
        public ConcurrentDictionary<Type, XmlSerializer> Serializers
        {
            get { return _xmlSerializers; }
        }

        /// <summary>
        /// TryAdd keeps the first serializer for a type and ignores later ones. The framework does
        /// not cache serializers built with an XmlRootAttribute, so each construction generates a
        /// new serialization assembly; building them once here avoids that cost. Each root name
        /// follows the message's segment code, so ACKR01Message is read and written as ACK.R01.
        /// </summary>
        private void _init()
        {
            _xmlSerializers.TryAdd(typeof(ACKR01Message), new XmlSerializer(typeof(ACKR01Message), new XmlRootAttribute() { ElementName = "ACK.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(DFER01Message), new XmlSerializer(typeof(DFER01Message), new XmlRootAttribute() { ElementName = "DFE.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(DSTR01Message), new XmlSerializer(typeof(DSTR01Message), new XmlRootAttribute() { ElementName = "DST.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(DTVR01Message), new XmlSerializer(typeof(DTVR01Message), new XmlRootAttribute() { ElementName = "DTV.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(DTVR02Message), new XmlSerializer(typeof(DTVR02Message), new XmlRootAttribute() { ElementName = "DTV.R02", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(ENDR01Message), new XmlSerializer(typeof(ENDR01Message), new XmlRootAttribute() { ElementName = "END.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(EOTR01Message), new XmlSerializer(typeof(EOTR01Message), new XmlRootAttribute() { ElementName = "EOT.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(ESCR01Message), new XmlSerializer(typeof(ESCR01Message), new XmlRootAttribute() { ElementName = "ESC.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(EVSR01Message), new XmlSerializer(typeof(EVSR01Message), new XmlRootAttribute() { ElementName = "EVS.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(HELR01Message), new XmlSerializer(typeof(HELR01Message), new XmlRootAttribute() { ElementName = "HEL.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(OBSR01Message), new XmlSerializer(typeof(OBSR01Message), new XmlRootAttribute() { ElementName = "OBS.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(OBSR02Message), new XmlSerializer(typeof(OBSR02Message), new XmlRootAttribute() { ElementName = "OBS.R02", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(OPLR01Message), new XmlSerializer(typeof(OPLR01Message), new XmlRootAttribute() { ElementName = "OPL.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(OPLR02Message), new XmlSerializer(typeof(OPLR02Message), new XmlRootAttribute() { ElementName = "OPL.R02", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(PTLR01Message), new XmlSerializer(typeof(PTLR01Message), new XmlRootAttribute() { ElementName = "PTL.R01", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(PTLR02Message), new XmlSerializer(typeof(PTLR02Message), new XmlRootAttribute() { ElementName = "PTL.R02", IsNullable = false }));
            _xmlSerializers.TryAdd(typeof(REQR01Message), new XmlSerializer(typeof(REQR01Message), new XmlRootAttribute() { ElementName = "REQ.R01", IsNullable = false }));
            // The reagent list message is the one type whose root name does not follow its type
            // name, carrying a three-part name instead.
            _xmlSerializers.TryAdd(typeof(RGLR01Message), new XmlSerializer(typeof(RGLR01Message), new XmlRootAttribute() { ElementName = "TELVIMEX.RDL.R01", IsNullable = false }));          
        }

    }
}
