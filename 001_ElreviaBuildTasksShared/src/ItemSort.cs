/*
 * Sorts an item array in place by one metadata value, compared as text or as integers, ascending
 * or descending, and hands the same array back as its output. Execute must set the sign that
 * Compare uses before the sort starts.
 */
using System;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
	public class ItemSort : Task
	{
        private ITaskItem[] items = null;
        private string metaname;
        private Boolean ascending = true;
        private Boolean intType = false;
        private Boolean failOnError = false;
        private int multiplier = 1;

        [Required]
        [Output]
        public ITaskItem[] Items
        {
            get { return items; }
            set { items = value; }
        }

        [Required]
        public string MetaName
        {
            get { return metaname; }
            set { metaname = value; }
        }

        public Boolean Ascending
        {
            get { return ascending; }
            set { ascending = value; }
        }

        public Boolean ValueIsInt
        {
            get { return intType; }
            set { intType = value; }
        }

        public Boolean FailOnError
        {
            get { return failOnError; }
            set { failOnError = value; }
        }
        public override Boolean Execute()
        {
            // Set before sorting; -1 reverses every comparison result.
            multiplier = Ascending ? 1 : -1;
            try
            {
                // Array.Sort reports a failing comparison, such as metadata that is not an
                // integer, as InvalidOperationException. The task then still succeeds unless
                // FailOnError is set.
                Array.Sort<ITaskItem>(items, Compare);
            }
            catch (System.InvalidOperationException)
            {
                if (failOnError)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Text mode uses culture-aware string comparison, so "10" sorts before "9"; integer mode
        /// subtracts the parsed values, which puts 9 before 10.
        /// </summary>
        private int Compare(ITaskItem x, ITaskItem y)
        {
            String xval = x.GetMetadata(metaname);
            String yval = y.GetMetadata(metaname);
            if (!ValueIsInt)
                return multiplier * (xval.CompareTo(yval));
            else
                return (multiplier * (Convert.ToInt32(xval) - Convert.ToInt32(yval)));
        }
	} // End of task
}
