using System.ComponentModel;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAnnotation
    /// </summary>
    public interface IXMLAnnotation : IXMLSchemaNode
    {
        #region Properties
        /// <summary>
        /// Property AppInfo
        /// </summary>
        [Browsable(false)]
        IXMLAppInfoCollection AppInfo
        {
            // Read-only. Entries are added with the collection's Add or Insert methods.
            get;
        }

        /// <summary>
        /// Property Documentation
        /// </summary>
        [Browsable(false)]
        IXMLDocumentationCollection Documentation
        {
            get;
        }
        #endregion
     
        #region Methods
        /// <summary>
        /// Method HasAppInfo
        /// </summary>
        /// <returns>bool</returns>
        bool HasAppInfo();

        /// <summary>
        /// Method HasDocumentation
        /// </summary>
        /// <returns>bool</returns>
        bool HasDocumentation();
        #endregion
    }
}
