/*
 * Holds a framework's project options as plain fields with getters and setters. It can copy itself
 * through Clone.
 */
using System;

namespace Elrevia.Studio.UnitTest
{
    public class UnitTestProjectOptions : IUnitTestProjectOptions, ICloneable
    {
        private string mTemplateFile = string.Empty; 
        private string mProjectExtension = string.Empty; 
        /// <summary>
        /// Projects default to a Library type, while every other string starts empty.
        /// </summary>
        private string mProjectType = "Library"; 
        private string mReferences = string.Empty; 
        private string mPersonality = string.Empty; 
        private string mProjectNamespace = string.Empty; 
        private bool mNeedsAssemblyInfo = false;

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create instances when reading the
        /// ProjectOptions element.
        /// </summary>
        public UnitTestProjectOptions() 
        {
        }
    
        /// <summary>
        /// Makes a shallow copy. The fields are strings and a bool, so the copy changes
        /// independently of the original.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }

        public string TemplateFile
        {
            get { return mTemplateFile; }
            set { mTemplateFile = value; }
        }

        public string ProjectExtension
        {
            get { return mProjectExtension; }
            set { mProjectExtension = value; }
        }

        public string ProjectType
        {
            get { return mProjectType; }
            set { mProjectType = value; }
        }
    
        public string References
        {
            get { return mReferences; }
            set { mReferences = value; }
        }

        public string ProjectNamespace
        {
            get { return mProjectNamespace; }
            set { mProjectNamespace = value; }
        }

        public bool NeedsAssemblyInfo
        {
            get { return mNeedsAssemblyInfo; }
            set { mNeedsAssemblyInfo = value; }
        }
    }
}
