/*
 * Holds seven compile-time string constants in a sealed class. Because they are const, their
 * values are copied into calling assemblies when those are compiled, so changing one needs the
 * callers rebuilt.
 */
using System;

namespace Cytebex.POC.Framework
{
    public sealed class C // Constants
    {
        public const String Bulldog = "IVIS-HEM"; // Host
        public const String DataManager = "DataManager";
        public const String IStat = "IStat";

        public const String Ready = "Ready";
        public const String POCT1A = "POCT1A";
        public const String ResultMessage = "ResultMessage";
        public const String DeviceStatusMessage = "DeviceStatusMessage";
        public const String Terminate = "Terminate";
    }
}
