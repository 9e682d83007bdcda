/*
 * Builds one XmlSerializer per POCT1 message type, each with its root element name set to the
 * message code, such as ACK.R01, and shares them through a single instance keyed by message type.
 * The dictionary is static and is filled once by the private constructor when the type is first
 * used; callers read it through Instance.Serializers.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using POCT1Messages = Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Represents XML serializer manager. 
    /// </summary>
    class XMLSerializerMgr
    {
        #region Constructor

        /// <summary>
        /// An explicit static constructor makes the static fields initialize on first access to the
        /// type, rather than at an earlier time chosen by the runtime.
        /// </summary>
        static XMLSerializerMgr() { }

        /// <summary>
        /// Private, so _instance, created once by its static initializer, is the only instance.
        /// </summary>
        private XMLSerializerMgr()
        {
            _init();
        }

        /// <summary>
        /// XmlSerializer does not cache serializers built with an XmlRootAttribute, and each such
        /// construction generates a new serialization assembly, so they are built once here and
        /// reused. TryAdd keeps the first entry for a type and ignores a later duplicate.
        /// </summary>
        private void _init()
        {
            // Add to the dictionary
            _xmlSerializers.TryAdd(typeof(POCT1Messages.ACKR01Message), 
                new XmlSerializer(typeof(POCT1Messages.ACKR01Message),
                new XmlRootAttribute { ElementName = "ACK.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.DFER01Message), 
                new XmlSerializer(typeof(POCT1Messages.DFER01Message),
                new XmlRootAttribute { ElementName = "DFE.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.DSTR01Message),
                new XmlSerializer(typeof(POCT1Messages.DSTR01Message),
                new XmlRootAttribute { ElementName = "DST.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.DTVR01Message), 
                new XmlSerializer(typeof(POCT1Messages.DTVR01Message),
                new XmlRootAttribute { ElementName = "DTV.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.DTVR02Message),
                new XmlSerializer(typeof(POCT1Messages.DTVR02Message),
                new XmlRootAttribute { ElementName = "DTV.R02", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.ENDR01Message), 
                new XmlSerializer(typeof(POCT1Messages.ENDR01Message),
                new XmlRootAttribute { ElementName = "END.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.EOTR01Message),
                new XmlSerializer(typeof(POCT1Messages.EOTR01Message),
                new XmlRootAttribute { ElementName = "EOT.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.ESCR01Message), 
                new XmlSerializer(typeof(POCT1Messages.ESCR01Message),
                new XmlRootAttribute { ElementName = "ESC.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.EVSR01Message), 
                new XmlSerializer(typeof(POCT1Messages.EVSR01Message),
                new XmlRootAttribute { ElementName = "EVS.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.HELR01Message), 
                new XmlSerializer(typeof(POCT1Messages.HELR01Message),
                new XmlRootAttribute { ElementName = "HEL.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.OBSR01Message), 
                new XmlSerializer(typeof(POCT1Messages.OBSR01Message),
                new XmlRootAttribute { ElementName = "OBS.R01", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.OBSR02Message), 
                new XmlSerializer(typeof(POCT1Messages.OBSR02Message),
                new XmlRootAttribute { ElementName = "OBS.R02", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.OPLR01Message),
                new XmlSerializer(typeof(POCT1Messages.OPLR01Message),
                new XmlRootAttribute { ElementName = "OPL.R01", IsNullable = false }));

			// Each entry pairs a message class with its element name; a type with no entry here
			// has no serializer in the dictionary.
			_xmlSerializers.TryAdd(typeof(POCT1Messages.OPLR02Message),
                new XmlSerializer(typeof(POCT1Messages.OPLR02Message),
                new XmlRootAttribute { ElementName = "OPL.R02", IsNullable = false }));

            _xmlSerializers.TryAdd(typeof(POCT1Messages.PTLR01Message),
                new XmlSerializer(typeof(POCT1Messages.PTLR01Message),
                new XmlRootAttribute { ElementName = "PTL.R01", IsNullable = false }));

			_xmlSerializers.TryAdd(typeof(POCT1Messages.PTLR02Message),
                new XmlSerializer(typeof(POCT1Messages.PTLR02Message),
                new XmlRootAttribute { ElementName = "PTL.R02", IsNullable = false }));

			_xmlSerializers.TryAdd(typeof(POCT1Messages.REQR01Message), 
                new XmlSerializer(typeof(POCT1Messages.REQR01Message),
                new XmlRootAttribute { ElementName = "REQ.R01", IsNullable = false }));

			_xmlSerializers.TryAdd(typeof(POCT1Messages.RGLR01Message),
                new XmlSerializer(typeof(POCT1Messages.RGLR01Message),
                new XmlRootAttribute { ElementName = "RGL.R01", IsNullable = false }));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the one instance, whose constructor has already filled the dictionary.
        /// </summary>
        public static XMLSerializerMgr Instance { get { return _instance; } }

        /// <summary>
        /// Returns the live static dictionary, so anything a caller adds is visible to every other
        /// caller.
        /// </summary>
        public ConcurrentDictionary<Type, XmlSerializer> Serializers { get { return _xmlSerializers; } }

        #endregion

        #region Private Members
        /// <summary>
        /// Must stay declared above _instance. Static field initializers run in textual order, and
        /// _init, called while _instance is built, needs this dictionary to exist already.
        /// </summary>
        private static ConcurrentDictionary<Type, XmlSerializer> _xmlSerializers = new ConcurrentDictionary<Type, XmlSerializer>();
        /// <summary>
        /// Created once, after the dictionary above, when the type initializes.
        /// </summary>
        private static readonly XMLSerializerMgr _instance = new XMLSerializerMgr();
        #endregion

    }


}
