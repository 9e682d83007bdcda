/*
 * Joins a record's notes into one semicolon-separated string. Null or empty entries are skipped,
 * and a null list, or one with no usable note, gives an empty string.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class AccuChekServiceNotesPersister
    {        
        /// <summary>
        /// Saves the record notes
        /// </summary>
        /// <returns></returns>
        public static string Save(List<string> notes)
        {
            string mergedNote = string.Empty;

            if (notes == null)
            {
                return mergedNote;//empty
            }

            foreach (string note in notes)
            {
                if (!String.IsNullOrEmpty(note))
                {
                    // The first usable note starts the string with no leading separator, so ["a",
                    // "", "b"] becomes "a;b".
                    if (String.IsNullOrEmpty(mergedNote))
                    {
                        mergedNote = note;
                    }
                    else
                    {
                        mergedNote += ";" + note;
                    }
                }
            }
            return mergedNote;
        }
    }
}
