/*
 * Writes Lines to OutputFile only when the file is missing or its content differs, so an unchanged
 * file keeps its last write time. With RespectOrder the comparison is line by line in order,
 * otherwise duplicates are counted but order is ignored; IgnoreCase selects ordinal
 * case-insensitive matching for both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
    public class WriteLinesToFileIfChanged : Task
    {
        #region Task Parameters

        [Required]
        public ITaskItem OutputFile { get; set; }

        [Required]
        public string[] Lines { get; set; }

        public bool IgnoreCase { get; set; } = false;

        public bool RespectOrder { get; set; } = false;

        #endregion Task Parameters

        /// <summary>
        /// Exceptions from file access are not caught here; the result is false only if an error
        /// was logged through Log.
        /// </summary>
        public override bool Execute()
        {
            ExecuteTask();
            return !Log.HasLoggedErrors;
        }

        private void ExecuteTask()
        {
            if (!File.Exists(OutputFile.ItemSpec) ||
                (RespectOrder ? CompareLines() : CompareLinesWithoutRespectOrder()))
            {
                WriteFile();
            }
        }

        /// <summary>
        /// Returns true when the file differs: with Lines ["a","b"], a file "a","b","c" fails on
        /// the third line because count equals total, and a file "a" leaves count 1 against 2. An
        /// empty file matches empty Lines.
        /// </summary>
        private bool CompareLines()
        {
            int count = 0;
            int total = Lines.Length;
            StringComparison comparison = IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (string cur in File.ReadLines(OutputFile.ItemSpec))
            {
                if (count == total || !cur.Equals(Lines[count], comparison))
                {
                    return true;
                }
                ++count;
            }
            return count != total;
        }

        private bool CompareLinesWithoutRespectOrder()
        {
            // Compares the file against Lines with duplicates counted, so each line may match
            // only as often as it occurs in Lines.
            var hashedLines = new HashSet<string>(Lines, IgnoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            // Uses the set's comparer, so with IgnoreCase "A" and "a" share one count.
            var remainingCounts = new Dictionary<string, int>(hashedLines.Comparer);
            foreach (string line in Lines)
            {
                int seen;
                remainingCounts.TryGetValue(line, out seen);
                remainingCounts[line] = seen + 1;
            }
            int totalLineCount = Lines.Length;
            foreach (string fileLine in File.ReadLines(OutputFile.ItemSpec))
            {
                // A file line absent from Lines, or present more times than in Lines, means the
                // content changed.
                if (!hashedLines.Contains(fileLine) || remainingCounts[fileLine] == 0)
                {
                    return true;
                }
                --remainingCounts[fileLine];
                --totalLineCount;
            }
            // A leftover count means the file lacks lines, e.g. Lines ["a","a","b"] against a file
            // "a","b" leaves 1.
            return totalLineCount > 0;
        }

        private void WriteFile()
        {
            using (StreamWriter writer = new StreamWriter(OutputFile.ItemSpec, false))
            {
                foreach (string line in Lines)
                {
                    writer.WriteLine(line);
                }
            }
        }
    }
}
