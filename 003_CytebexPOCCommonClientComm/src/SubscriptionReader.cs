/*
 * Resolves the locations of the command, event and general-settings XML files and reads
 * subscriptions and service addresses from them. Paths are kept in static fields, so
 * SetConfigFilePaths or SetConfigCommandEventPaths must run before the list and configuration
 * getters use them. The first takes file names under ConfigurationPath.Path; the second takes full
 * paths and checks that they exist. The list getters scan elements of a given name below the
 * root's children and return their Name attributes, either for all of them or only those with a
 * matching Subscriber child. All XML is read through reader settings that ignore DTDs and resolve
 * no external resources.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
    public class SubscriptionReader
    {
        private static string _eventPath;
        private static string _commandPath;
        private static string _generalSettingsPath;

        public static string EventPath
        {
            get { return _eventPath; }
        }

        public static string CommandPath
        {
            get { return _commandPath; }
        }

        public static string GeneralSettingsPath
        {
            get { return _generalSettingsPath; }
        }

        public static void SetConfigFilePaths(string eventFileName, string commandFileName,
                                              string generalSettingsFileName)
        {
            // Names are joined with a backslash: a base path "cfg" and "events.xml" give
            // "cfg\events.xml"; no existence check is done here.
            _eventPath = ConfigurationPath.Path + "\\" + eventFileName;
            _commandPath = ConfigurationPath.Path + "\\" + commandFileName;
            _generalSettingsPath = ConfigurationPath.Path + "\\" + generalSettingsFileName;
        }

        public static void SetConfigCommandEventPaths(string eventFileName, string commandFileName)
        {
            // The command file is checked first, so when both are missing the exception names the
            // command file.
            if (!File.Exists(commandFileName))
                throw new FileNotFoundException("Missing Communicator Command File", commandFileName);

            if (!File.Exists(eventFileName))
                throw new FileNotFoundException("Missing Communicator Event File", eventFileName);

            // Stored as given; the general-settings path is left unchanged.
            _eventPath = eventFileName;
            _commandPath = commandFileName;
        }

        private static XmlReaderSettings CreateSafeXmlSettings()
        {
            // DtdProcessing.Ignore skips DOCTYPE declarations, and a null resolver stops external
            // entities or schemas from being fetched.
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        }

        private static XElement LoadXElement(string path)
        {
            // The reader is disposed after loading; the loaded tree does not depend on it.
            using (XmlReader reader = XmlReader.Create(path, CreateSafeXmlSettings()))
                return XElement.Load(reader);
        }

        private static XDocument LoadXDocument(string path)
        {
            using (XmlReader reader = XmlReader.Create(path, CreateSafeXmlSettings()))
                return XDocument.Load(reader);
        }

        private static List<string> GetEventCommandList(string path, string subscriberName, string elementName)
        {
            var list = new List<string>();
            // A missing file, or a path never set (File.Exists is false for null), yields an empty
            // list instead of an exception.
            if (File.Exists(path))
            {
                XElement xml = LoadXElement(path);
                // Descendants excludes the elements it starts from, so an element that is a direct
                // child of the root is not matched; only ones nested at least two levels below the
                // root are.
                foreach (var e in xml.Elements().Descendants(elementName))
                {
                    // Each matched element must have a Name attribute, and each Subscriber child
                    // must too, or reading Value fails.
                    string name = e.Attribute("Name").Value;
                    foreach (var s in e.Elements("Subscriber"))
                    {
                        string subscriber = s.Attribute("Name").Value;
                        // An empty subscriber name never matches, even when subscriberName is
                        // empty; a name listed under two identical Subscriber entries is added
                        // twice.
                        if (subscriber.Length > 0 && subscriber == subscriberName)
                        {
                            list.Add(name);
                        }
                    }
                }
            }
            return list;
        }

        private static List<string> GetEventCommandsForAll(string path, string elementName)
        {
            var list = new List<string>();
            if (File.Exists(path))
            {
                XElement xml = LoadXElement(path);
                foreach (var e in xml.Elements().Descendants(elementName))
                {
                    string name = e.Attribute("Name").Value;
                    // Names are returned in document order with no de-duplication.
                    list.Add(name);
                }
            }
            return list;
        }

        public static List<string> GetEventListForAll()
        {
            return GetEventCommandsForAll(_eventPath, "Event");
        }

        public static List<string> GetCommandListForAll()
        {
            return GetEventCommandsForAll(_commandPath, "Command");
        }

        public static List<string> GetEventList(string subscriberName)
        {
            return GetEventCommandList(_eventPath, subscriberName, "Event");
        }

        public static List<string> GetCommandList(string subscriberName)
        {
            return GetEventCommandList(_commandPath, subscriberName, "Command");
        }

        public static CommunicatorConfigDO GetCommunicatorConfiguration()
        {
            var communicatorConfigDO = new CommunicatorConfigDO();
            //set defaults

            communicatorConfigDO.SubscriptionServiceAddress = "net.tcp://localhost:8001";
            communicatorConfigDO.PublishServiceAddress = "net.tcp://localhost:8002";
            // The current path values are copied, so a later call to the path setters does not
            // update an object already returned.
            communicatorConfigDO.CommandPath = _commandPath;
            communicatorConfigDO.EventFilePath = _eventPath;
            //read config file
            if (File.Exists(_generalSettingsPath))
            {
                // Expects a "communicator" child of the root; when it is present, its
                // subscriptionService and publishService children with address attributes are
                // required, and when the file or element is missing the defaults stay.
                XDocument xml = LoadXDocument(_generalSettingsPath);
                XElement setting = xml.Root.Element("communicator");
                if (setting != null)
                {
                    XElement xmlSubscriptionServiceElement =
                        setting.Element("subscriptionService");
                    communicatorConfigDO.SubscriptionServiceAddress =
                        xmlSubscriptionServiceElement.Attribute("address").Value;
                    XElement xmlPublishServiceElement = setting.Element("publishService");
                    communicatorConfigDO.PublishServiceAddress =
                        xmlPublishServiceElement.Attribute("address").Value;
                }
            }
            return communicatorConfigDO;
        }

        /// <summary>
        /// Unlike GetCommunicatorConfiguration, this reads the service elements directly under the
        /// root, applies no defaults, fills only the two addresses and returns null when the file
        /// does not exist.
        /// </summary>
        public static CommunicatorConfigDO ReadCommunicatorConfigurationFile(string path)
        {
            CommunicatorConfigDO communicatorConfigDO = null;
            if (File.Exists(path))
            {
                communicatorConfigDO = new CommunicatorConfigDO();
                XDocument xml = LoadXDocument(path);
                XElement setting = xml.Root;
                if (setting != null)
                {
                    XElement xmlSubscriptionServiceElement =
                        setting.Element("subscriptionService");
                    communicatorConfigDO.SubscriptionServiceAddress =
                        xmlSubscriptionServiceElement.Attribute("address").Value;
                    XElement xmlPublishServiceElement = setting.Element("publishService");
                    communicatorConfigDO.PublishServiceAddress =
                        xmlPublishServiceElement.Attribute("address").Value;
                }
            }
            return communicatorConfigDO;
        }
    }
}
