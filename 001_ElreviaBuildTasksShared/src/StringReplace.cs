using Microsoft.Build.Utilities;
using System;
using System.Collections.Generic;

namespace Elrevia.Build.Tasks.Shared
{
    /// <summary>
    /// Replaces one substring in a string, or in each piece of a delimited list, and returns the
    /// results as an array.
    /// </summary>
    public class StringReplace : Task {

        string instring = "";
        /// <summary>
        /// Results build up across calls, so running the same instance twice returns the outputs of
        /// both runs.
        /// </summary>
        List<string> outstring = new List<string>();
        /// <summary>
        /// Unlike the other fields this one has no default, and string.Replace throws when Replace
        /// is null or empty.
        /// </summary>
        string replace;
        string with = "";
        string delimiter = "";

        /// <summary>
        /// Gets and sets the scalar or array Input.
        /// </summary>
        public string Input
        {
            get { return instring; }
            set { instring = value; }
        }

        /// <summary>
        /// Gets and sets the scalar Replace.
        /// </summary>
        public string Replace
        {
            get { return replace; }
            set { replace = value; }
        }

        /// <summary>
        /// Gets and sets the With string.
        /// </summary>
        public string With
        {
            get { return with; }
            set { with = value; }
        }

        /// <summary>
        /// Gets the Output.
        /// </summary>
        [Microsoft.Build.Framework.Output]
        public string[] Output
        {
            get { return outstring.ToArray(); }
        }


        /// <summary>
        /// Gets or sets the Delimiter for multiple input strings
        /// </summary>
        public string Delimiter
        {
            get { return delimiter; }
            set { delimiter = value; }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override bool Execute()
        {
            string[] inlist;

            // Each character of Delimiter splits on its own, so ";," splits on either character
            // and never on the pair.
            if (!delimiter.Equals(string.Empty))
                inlist = instring.Split(delimiter.ToCharArray());
            else
                inlist = new string[] { instring };

            foreach (string line in inlist)
                outstring.Add(line.Replace(Replace, With));

            return true;
        }

    }
}
