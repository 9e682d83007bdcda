/*
 * Picks apart free-text test notes held as lists of strings. GetBiologicalSex pulls out the first
 * "Biological Sex" note, returns its value and hands back the remaining notes. Save splits notes
 * by whether they mention "APOCID": those are returned separately as annotation notes, and the
 * rest are joined into one semicolon-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class NotesPersister
    {
        public static string GetBiologicalSex(List<string> notes, out List<string> updatedNotes)
        {
            updatedNotes = null;
            if (notes == null)
            {
                return null;
            }
            // Only the first note containing "Biological Sex" is used, even if several match.
            var sexNote = notes.Where(c => c.Contains("Biological Sex")).FirstOrDefault();
            if (string.IsNullOrEmpty(sexNote))
            {
                updatedNotes = notes;
                return null;
            }
            var filtered = new List<string>();
            // Every note containing the whole matched note text is dropped, so exact duplicates of
            // it are removed too.
            foreach (var n in notes)
            {
                if (!n.Contains(sexNote))
                {
                    filtered.Add(n);
                }
            }
            updatedNotes = filtered;
            var gender = sexNote.Split(new string[] {":"}, StringSplitOptions.None);
            // Two parts pass whatever the prefix; more than two pass only if the prefix is exactly
            // "Biological Sex". For example, "Biological Sex: Female" gives "Female".
            if(gender.Length < 2 || (gender.Length != 2 && gender[0] != "Biological Sex"))
            {
                return null;
            }
            var optionValue = gender[1].Trim();
            return optionValue;
        }

        public static string Save(List<string> notes, out List<string> annotationNotes)
        {
            annotationNotes = new List<string>();
            var filteredTestNotes = string.Empty;
            if (notes == null)
            { return filteredTestNotes; }
            foreach (var note in notes)
            {
                if (!string.IsNullOrEmpty(note))
                {
                    // The match ignores case, so "apocid" also counts.
                    if (note.ToUpper().Contains("APOCID".ToUpper()))
                        annotationNotes.Add(note);
                    else
                        if (string.IsNullOrEmpty(filteredTestNotes))
                        {
                            filteredTestNotes = note;
                        }
                        else
                        {
                            filteredTestNotes += ";" + note;
                        }
                }
            }
            return filteredTestNotes;
        }
    }
}
