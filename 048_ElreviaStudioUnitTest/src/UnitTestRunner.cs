/*
 * Holds one test runner's four string settings. It can copy itself, which GetTestRunner uses so
 * callers get independent runners.
 */
using System;

namespace Elrevia.Studio.UnitTest
{
    public class UnitTestRunner : IUnitTestRunner, ICloneable
    {
        private string mDescription = string.Empty;
        private string mHostExecutable = string.Empty;
        private string mConditionalDefines = string.Empty;
        private string mSearchPath = string.Empty;

        /// <summary>
        /// Needed by XmlSerializer, which fills the fields through the property setters.
        /// </summary>
        public UnitTestRunner()
        {
        }

        /// <summary>
        /// Values are stored as given, so passing null leaves that field null rather than empty.
        /// </summary>
        public UnitTestRunner(string description, string hostExecutable, 
                              string conditionalDefines, string searchPath)
        {
            mDescription = description;
            mHostExecutable = hostExecutable;
            mConditionalDefines = conditionalDefines;
            mSearchPath = searchPath;
        }

        public Object Clone()
        {
            // Makes a shallow copy of four strings. Because strings are immutable, setting
            // properties on the copy never affects the original.
            return MemberwiseClone();
        }

        public string Description
        {
            get { return mDescription;}
            set { mDescription = value; }
        }

        public string HostExecutable
        {
            get { return mHostExecutable; }
            set { mHostExecutable = value; }
        }

        public string ConditionalDefines
        {
            get { return mConditionalDefines; }
            set { mConditionalDefines = value; }
        }

        public string SearchPath
        {
            get { return mSearchPath; }
            set { mSearchPath = value; }
        }
    }
}
