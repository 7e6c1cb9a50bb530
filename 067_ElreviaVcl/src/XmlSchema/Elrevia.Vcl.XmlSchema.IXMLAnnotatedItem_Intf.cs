using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAnnotatedItem
    /// </summary>
    public interface IXMLAnnotatedItem : IXMLSchemaNode
    {
        #region Properties
        /// <summary>
        /// Property AppInfo
        /// </summary>
        [Browsable(false)]
        IXMLAppInfoCollection AppInfo
        {
            // Read-only. AppInfo entries are added through the returned collection.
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
        /// Check HasAnnotation return bool
        /// </summary>
        /// <returns>bool</returns>
        bool HasAnnotation();

        /// <summary>
        /// Method RemoveAnnotation
        /// </summary>
        /// <param name="OnlyIfEmpty">OnlyIfEmpty</param>
        void RemoveAnnotation(
			[DefaultParameterValue(true)] 
			bool OnlyIfEmpty);
        #endregion
    }
}
