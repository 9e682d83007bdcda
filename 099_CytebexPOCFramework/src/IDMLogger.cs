/*
 * Writes content, error and verbose entries through a logger that Initialize sets up from a
 * configuration, a file name and a logger kind. Each entry method can take a function type, and
 * each takes an optional entry time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public interface IDMLogger
    {
        void Initialize(DMLoggerConfigDTO configDTO, string fileName, DMLoggerType type);

        void LogContent(string content, DateTime? entryTime = null);

        void LogContent(string content, string functionType, DateTime? entryTime = null);

        void LogError(string content, DateTime? entryTime = null);

        void LogError(string content, string functionType, DateTime? entryTime = null);

        void LogVerbose(string content, DateTime? entryTime = null);

        void LogVerbose(string content, string functionType, DateTime? entryTime = null);

        void Open();

        /// <summary>
        /// When a caller passes no argument, checkError is true.
        /// </summary>
        void Close(bool checkError = true);
    }
}
