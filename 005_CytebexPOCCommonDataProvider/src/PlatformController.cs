/*
 * Locates configuration files under a cached base path and loads the assembly named in
 * Platform.xml. GetAssembly rereads that file on every call, while GetMappingFile only builds a
 * path.
 */
using System;
using System.Reflection;
using System.Data.Common;
using Cytebex.POC.Framework;
using System.Xml;
using System.IO;

namespace Cytebex.POC.Common.DataProvider
{
    /// <summary>
    /// 平台控制器类
    /// </summary>
    public class PlatformController
    {
        /// <summary>
        /// Only this assembly can create instances, and every member is static.
        /// </summary>
        internal PlatformController() { }

        private static string _DefaultConfigPath = "";
        /// <summary>
        /// 获取对应的程序集文件的入口
        /// </summary>
        /// <returns>程序集文件的入口</returns>
        internal static Assembly GetAssembly()
        {
            return Assembly.Load(GetPlatformFile());
        }

        /// <summary>
        /// 缺省的配置文件路径
        /// </summary>
        internal static string DefaultConfigPath
        {
            get
            {
                // An empty or null cache is refilled from ConfigurationPath.Path on each read, so
                // setting an empty string restores the default.
                if (string.IsNullOrEmpty(_DefaultConfigPath))
                {
                    _DefaultConfigPath = ConfigurationPath.Path;
                }
                return _DefaultConfigPath;
            }
            set { _DefaultConfigPath = value; }
        }

        /// <summary>
        /// 获取程序集文件，string 方式传入Load
        /// </summary>
        /// <returns>程序集文件string的全名称</returns>
        private static string GetPlatformFile()
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            string platformFileName = DefaultConfigPath + @"\Platform.xml";
            doc.Load(platformFileName);
            // SelectSingleNode returns null when Platform/assembly is absent, and the next line
            // then throws NullReferenceException.
            XmlNode assemblyNode = doc.SelectSingleNode("Platform/assembly");
            return assemblyNode.InnerText.ToString().Trim();
        }

        /// <summary>
        /// 获取映射文件字符串，用path地址，mapping.xml不能直接写assembly
        /// </summary>
        /// <returns></returns>
        public static string GetMappingFile()
        {
            return DefaultConfigPath + @"\Mappings.xml";
        }

    }
}
