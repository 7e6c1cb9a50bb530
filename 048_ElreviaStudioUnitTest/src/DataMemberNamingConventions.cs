using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// Used to specify data member naming conventions for generated test
    /// code.
    /// </summary>
    [Guid("E5AD4270-ACF7-4E02-B233-7F77485E69BC")]
    [ComVisible(true)]
    public enum DataMemberNamingConventions
    {
        /// <summary>
        /// Prefix identifiers with a lower-case 'a'.
        /// </summary>
        aPrefix,

        /// <summary>
        /// Prefix identifier with an upper-case 'F'.
        /// </summary>
        FPrefix,

        /// <summary>
        /// just change the case of the first letter to lower-case
        /// </summary>
        lowerCaseFirstLetter,

        /// <summary>
        /// Prefix identifiers with an underscore
        /// </summary>
        UnderbarPrefix
    }
}
