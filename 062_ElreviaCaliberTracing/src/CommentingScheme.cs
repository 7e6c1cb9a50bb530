using System;
using System.Text;
using System.Collections;

namespace Elrevia.Caliber.Tracing
{
    /// <summary>
    /// Embedded comments can be either line or block comments.  This enumeration specifies the type of comment:
    /// line or block.
    /// </summary>
    public enum CommentType
    {
        LineCommenting,
        BlockCommenting
    }
    /// <summary>
    /// This class stores information about an embedded commenting scheme that determines the general format
    /// of in-code comments.  Most languages have special characters that determine points at which source
    /// comments are to begin and end.  Many support both line and block comments.
    /// </summary>
    public class CommentingScheme
    {
        private string m_Name = "";
        private CommentType m_CommentingStyle = CommentType.LineCommenting;
        private string m_CommentLinePrefix = "//";
        private string m_BeginBlockText = "";
        private string m_EndBlockText = "";
        private string m_SeparatorLinePattern = "/";
        private uint m_MaximumLineLength = 80;
        private bool m_UseRegion = false;
        private string m_BeginRegionFormatString = "";
        private string m_EndRegionFormatString = "";
        private Hashtable m_RegionTitleEscapeSequences;

        /// <summary>
        /// Constructor.  This constructor initializes all private members to their defaults.  You must set all other parameters
        /// using the properties.
        /// </summary>
        public CommentingScheme()
        {
            m_RegionTitleEscapeSequences = new Hashtable();
        }

        /// <summary>
        /// Constructor that accepts a string that represents a serialized version of an instance of this class.
        /// Use the SerializeObjectData() method to obtain the serialized version, then pass it to this method
        /// to deserialize it.  This method returns an initialized instance of this object.
        /// </summary>
        /// <param name="base64SerializedObjectData"></param>
        public CommentingScheme(string base64SerializedObjectData)
        {
            // The data is ASCII text with fields separated by '\n': ten fixed fields, then
            // key/value pairs of escape sequences. Field values therefore must not contain '\n',
            // and non-ASCII characters are not kept.
            try
            {
                string objectData = System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(base64SerializedObjectData));
                string[] properties = objectData.Split(new char[] { '\n' });
                m_Name = properties[0];
                m_CommentingStyle = (CommentType)System.Convert.ToInt32(properties[1]);
                m_CommentLinePrefix = properties[2];
                m_BeginBlockText = properties[3];
                m_EndBlockText = properties[4];
                m_SeparatorLinePattern = properties[5];
                m_MaximumLineLength = System.Convert.ToUInt32(properties[6]);
                m_UseRegion = System.Convert.ToInt32(properties[7]) == 0 ? false : true;
                m_BeginRegionFormatString = properties[8];
                m_EndRegionFormatString = properties[9];
                // With an odd number of trailing fields, i + 1 runs past the end. That raises
                // IndexOutOfRangeException and is reported as a load error.
                m_RegionTitleEscapeSequences = new Hashtable(properties.Length - 10);
                for (int i = 10; i < properties.Length; i += 2)
                {
                    m_RegionTitleEscapeSequences[properties[i]] = properties[i + 1];
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Only a short field list is turned into this error. Bad number text raises
                // FormatException, which is not caught here.
                string msg = string.Format(new Elrevia.Caliber.Tracing.IntegrationResources()["ERROR_LOADINGCOMMENTINGSCHEME"], base64SerializedObjectData);
                Elrevia.Caliber.Tracing.Logger.LogError(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Use this method to serialize all of the information in this object into a string.  Of course, you can then use the
        /// string passed into the constructor above to reconstruct an instance of this object.
        /// </summary>
        /// <returns>A string that represents the serialized version of this instance of this class.</returns>
        public string SerializeObjectData()
        {
            StringBuilder serializeResult = new StringBuilder();
            serializeResult.Append(m_Name);
            serializeResult.Append('\n');
            serializeResult.Append((int)m_CommentingStyle);
            serializeResult.Append('\n');
            serializeResult.Append(m_CommentLinePrefix);
            serializeResult.Append('\n');
            serializeResult.Append(m_BeginBlockText);
            serializeResult.Append('\n');
            serializeResult.Append(m_EndBlockText);
            serializeResult.Append('\n');
            serializeResult.Append(m_SeparatorLinePattern);
            serializeResult.Append('\n');
            serializeResult.Append(m_MaximumLineLength);
            serializeResult.Append('\n');
            serializeResult.Append(m_UseRegion ? "1" : "0");
            serializeResult.Append('\n');
            serializeResult.Append(m_BeginRegionFormatString);
            serializeResult.Append('\n');
            serializeResult.Append(m_EndRegionFormatString);
            // Each pair is written after the region end string with its own separator, matching
            // the reader's pair loop from index 10.
            foreach(string tag in m_RegionTitleEscapeSequences.Keys)
            {
                serializeResult.Append('\n');
                serializeResult.Append(tag);
                serializeResult.Append('\n');
                serializeResult.Append((string)m_RegionTitleEscapeSequences[tag]);
            }
            return System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(serializeResult.ToString()));
        }


        /// <summary>
        /// Predefined commenting scheme for embedded comments in 'C/C++' source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetCCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.LineCommenting;
            retVal.CommentLinePrefix = "//";
            retVal.SeparatorLinePattern = "/";
            retVal.UseRegion = true;
            // &P, &R and &S are filled in by BuildCommentTextFromRequirement with the project,
            // requirement name and tag plus number.
            retVal.BeginRegionFormatString = string.Format("#region &P {0}: &R - &S", CaliberRMAddinUtil.resources["SCHEMEINFO_REGIONTITLEREQUIREMENT"]);
            retVal.EndRegionFormatString = "#endregion";
            return retVal;
        }

        /// <summary>
        /// Predefined commenting scheme for embedded comments in Java source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetJavaCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.BlockCommenting;
            retVal.BeginBlockText = "/*";
            retVal.EndBlockText = "*/";
            retVal.SeparatorLinePattern = "=";
            retVal.UseRegion = true;
            retVal.BeginRegionFormatString = string.Format("#region &P {0}: &R - &S", CaliberRMAddinUtil.resources["SCHEMEINFO_REGIONTITLEREQUIREMENT"]);
            retVal.EndRegionFormatString = "#endregion";
            return retVal;
        }

        /// <summary>
        /// Predefined commenting scheme for embedded comments in C# source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetCSharpCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.LineCommenting;
            retVal.CommentLinePrefix = "//";
            retVal.SeparatorLinePattern = "/";
            return retVal;
        }

        /// <summary>
        /// Predefined commenting scheme for embedded comments in JavaScript source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetJavaScriptCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.BlockCommenting;
            retVal.BeginBlockText = "/*";
            retVal.EndBlockText = "*/";
            retVal.SeparatorLinePattern = "=";
            return retVal;
        }

        /// <summary>
        /// Predefined commenting scheme for embedded comments in Visual Basic source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetVisualBasicCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.LineCommenting;
            retVal.CommentLinePrefix = "'";
            retVal.SeparatorLinePattern = "-";
            retVal.UseRegion = true;
            // The title is quoted for Visual Basic, so a double quote inside a name is doubled by
            // the escape table below.
            retVal.BeginRegionFormatString = string.Format("#Region \"&P {0}: &R - &S\"", CaliberRMAddinUtil.resources["SCHEMEINFO_REGIONTITLEREQUIREMENT"]);
            retVal.EndRegionFormatString = "#End Region";
            Hashtable escapeSequences = new Hashtable();
            escapeSequences["\""] = "\"\"";
            retVal.RegionTitleEscapeSequences = escapeSequences;
            return retVal;
        }

        /// <summary>
        /// Predefined commenting scheme for embedded comments in Visual Basic script source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetVisualBasicScriptCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.LineCommenting;
            retVal.CommentLinePrefix = "'";
            retVal.SeparatorLinePattern = "-";
            return retVal;
        }

        /// <summary>
        /// Predefined commenting scheme for embedded comments in HTML source code
        /// </summary>
        /// <returns></returns>
        private static CommentingScheme s_GetHTMLCommentingScheme()
        {
            CommentingScheme retVal = new CommentingScheme();
            retVal.CommentingStyle = CommentType.BlockCommenting;
            retVal.BeginBlockText = "<!--";
            retVal.EndBlockText = "-->";
            retVal.SeparatorLinePattern = "-";
            retVal.MaximumLineLength = 100;
            return retVal;
        }


        /// <summary>
        /// Use this method to retrieve commenting schemes from the static methods defined above.
        /// </summary>
        /// <param name="commentingFormat"></param>
        /// <returns></returns>
        public static CommentingScheme GetCommentingScheme(int commentingFormat)
        {

            // Valid values are 0 through 6; 0 selects the Java scheme.
            if (commentingFormat == 0)
            {
                return s_GetJavaCommentingScheme();
            }
            else if (commentingFormat == 1)
            {
                return s_GetCCommentingScheme();
            }
            else if (commentingFormat == 2)
            {
                return s_GetJavaScriptCommentingScheme();
            }
            else if (commentingFormat == 3)
            {
                return s_GetCSharpCommentingScheme();
            }
            else if (commentingFormat == 4)
            {
                return s_GetVisualBasicCommentingScheme();
            }
            else if (commentingFormat == 5)
            {
                return s_GetVisualBasicScriptCommentingScheme();
            } 
            else if (commentingFormat == 6) 
            {
                return s_GetHTMLCommentingScheme();
            } 
          else 
          {
                throw new ArgumentException ("Commenting format parameter can have values from 1 to 6: " + commentingFormat);
            }
        }

        /// <summary>
        /// The name of this commenting scheme
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// The "style" of commenting for this commenting scheme.  Use this to specify either "line" or "block"
        /// commenting.
        /// </summary>
        public CommentType CommentingStyle
        {
            get
            {
                return m_CommentingStyle;
            }
            set
            {
                m_CommentingStyle = value;
            }
        }

        /// <summary>
        /// Specify the string that marks the beginning of a line that is to be commented when the commenting style
        /// is line commenting.
        /// </summary>
        public string CommentLinePrefix
        {
            get
            {
                return m_CommentLinePrefix;
            }
            set
            {
                m_CommentLinePrefix = value;
            }
        }

        /// <summary>
        /// Specify the string that marks the beginning of a block comment when the commenting style
        /// is block commenting.
        /// </summary>
        public string BeginBlockText
        {
            get
            {
                return m_BeginBlockText;
            }
            set
            {
                m_BeginBlockText = value;
            }
        }

        /// <summary>
        /// Specify the string that marks the end of a block comment when the commenting style
        /// is block commenting.
        /// </summary>
        public string EndBlockText
        {
            get
            {
                return m_EndBlockText;
            }
            set
            {
                m_EndBlockText = value;
            }
        }

        /// <summary>
        /// Specify the pattern to be used when constructing a line visually separating comments from source code
        /// from each other.  The line repeats the specified pattern from the left margin up to the maximum line length.
        /// </summary>
        public string SeparatorLinePattern
        {
            get
            {
                return m_SeparatorLinePattern;
            }
            set
            {
                m_SeparatorLinePattern = value;
            }
        }

        /// <summary>
        /// Specify the maximum line length of generated comments.  Enter a number (100, for example)
        /// to specify exactly how many characters comments can extend to the right.
        /// </summary>
        public uint MaximumLineLength
        {
            get
            {
                return m_MaximumLineLength;
            }
            set
            {
                m_MaximumLineLength = value;
            }
        }

        /// <summary>
        /// Determines whether comments should be offset within a region.
        /// </summary>
        public bool UseRegion
        {
            get
            {
                return m_UseRegion;
            }
            set
            {
                m_UseRegion = value;
            }
        }

        /// <summary>
        /// For a region, specify the format of the text used to mark the beginning of the region.
        /// The tags &amp;R, &amp;S, &amp;P, &amp;T and &amp;V are replaced with the requirement name, the requirement
        /// tag and number, the project name, the requirement type name and the version.
        /// </summary>
        public string BeginRegionFormatString
        {
            get
            {
                return m_BeginRegionFormatString;
            }
            set
            {
                m_BeginRegionFormatString = value;
            }
        }

        /// <summary>
        /// For a region, specify the format of the text used to mark the end of the region.
        /// The same tags as for the begin region format string are replaced.
        /// </summary>
        public string EndRegionFormatString
        {
            get
            {
                return m_EndRegionFormatString;
            }
            set
            {
                m_EndRegionFormatString = value;
            }
        }

        /// <summary>
        /// A hash table that allows character escape sequences for tags and other character in
        /// CaliberRM region titles.
        /// </summary>
        public Hashtable RegionTitleEscapeSequences
        {
            get
            {
                return m_RegionTitleEscapeSequences;
            }
            set
            {
                m_RegionTitleEscapeSequences = value;
            }
        }

        public override string ToString()
        {
            return m_Name;
        }
    }
}
