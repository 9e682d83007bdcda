/*
 * Builds a map from each Windows time zone's display name to its standard name by reading the
 * registry.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Cytebex.POC.Framework.Utilities {
   public static class TimeZoneHelper {

      private static readonly object _lock = new object();

      public static Dictionary<string, string> GetTimeZoneList() {
         Dictionary<string, string> parentList = new Dictionary<string, string>();

         // The lock serializes concurrent registry reads.
         lock (_lock) {
            RegistryKey keyList = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones");

            using (keyList) {
               string[] subKeyNames = keyList.GetSubKeyNames();

               foreach (string subKeyName in subKeyNames) {
                  RegistryKey childKey = keyList.OpenSubKey(subKeyName);

                  using (childKey) {
                     // Dictionary.Add throws if two zones share a display name, or if a Display
                     // value is missing and so null.
                     parentList.Add((string)childKey.GetValue("Display"), (string)childKey.GetValue("Std"));
                  }
               }
            }
         }

         return parentList;
      }
   }
}
