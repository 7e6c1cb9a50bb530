using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLDocumentationCollection
    /// </summary>
    public interface IXMLDocumentationCollection : Elrevia.Vcl.XmlIntf.IXMLNodeCollection
    {
        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        /// <returns>IXMLDocumentation</returns>
        IXMLDocumentation Add();

        /// <summary>
        /// Property Items
        /// </summary>
        /// <param name="Index">Index</param>
        [Browsable(false)]
        [IndexerName("Items")]
        IXMLDocumentation this[int Index]
        {
            // This is a typed Items indexer returning IXMLDocumentation.
            get;
        }

        /// <summary>
        /// Method Insert
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns>IXMLDocumentation</returns>
        IXMLDocumentation Insert(int Index);
        #endregion
    }
}
