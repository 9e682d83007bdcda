/*
 * Reads a comma-separated text file into an array of logical records, joining continuation lines
 * back onto the record they belong to. Parse first loads every line with doubled quotes collapsed
 * and keeps the header line as it is. It then sorts each later line into either a record or a
 * fragment held in a buffer. A buffered fragment is appended to the preceding record through
 * _Concat2LastLine, either when the next record starts or when input ends.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class CSVFileParser : FileParser
    {
        public override string[] Parse(string filePath)
        {
            List<string> retVal = new List<string>();
            StreamReader reader = File.OpenText(filePath);

            string oneLine = "";
            List<string> allLines = new List<string>();

            string pair = "\"\"";
            char single = '"';

            using (reader)
            while ((oneLine = reader.ReadLine()) != null)
            {
                oneLine = oneLine.Replace(pair, single.ToString());
                allLines.Add(oneLine);
            }

            char delim = ',';

            StringBuilder cell = new StringBuilder();
            int lineNo = 0;

            foreach (string line in allLines)
            {
                // The first line is taken as the header and passed through without splitting.
                if (lineNo++ == 0)
                {
                    retVal.Add(line);
                    continue;
                }

                string[] tokens = line.Split(delim);
                // A line with exactly one comma, such as "a,b", is treated as a single token, so
                // it can only be kept as a fragment, never as a record.
                if (tokens.Length == 2)
                {
                    tokens = new string[] { line };
                }

                string lastToken = tokens[tokens.Length - 1];

                // A line counts as a record when it has several tokens and at least two of them
                // are non-empty. A line like "x,,," has only one non-empty token and is dropped,
                // because its four tokens also fail the fragment test below.
                if (tokens.Length > 1 && !this._OnlyFirstTokenValid(tokens))
                {
                    string left = cell.ToString();

                    if (!string.IsNullOrEmpty(left))
                    {
                        this._Concat2LastLine(retVal, cell);
                    }

                    retVal.Add(line);
                }
                else if (tokens.Length == 1 
                    && lastToken.Contains("<") && lastToken.Contains(">"))
                {
                    cell.Append(line);
                }
            }

            if (!string.IsNullOrEmpty(cell.ToString()))
            {
                this._Concat2LastLine(retVal, cell);
            }

            return retVal.ToArray();
        }

        private bool _OnlyFirstTokenValid(string[] tokens)
        {
            int count = 0;
            foreach (string tk in tokens)
            {
                if (!string.IsNullOrEmpty(tk))
                {
                    count++;
                }
            }

            if (count > 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the last record with itself plus the buffered text, collapses doubled quotes
        /// again in the joined string, and empties the builder for the next fragment.
        /// </summary>
        private void _Concat2LastLine(List<string> lines, StringBuilder builder)
        {
            string last = lines.Last();
            lines.RemoveAt(lines.Count - 1);
            last += builder.ToString();
            last = last.Replace("\"\"", "\"");
            lines.Add(last);
            builder.Clear();
        }
    }
}
