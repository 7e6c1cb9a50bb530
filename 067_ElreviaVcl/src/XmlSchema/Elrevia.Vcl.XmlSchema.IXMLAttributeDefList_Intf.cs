/*
 * Adds to IInterfaceList an indexer typed as IXMLAttributeDef; IndexerName makes other languages
 * see it as AttributeDefs rather than the default Item.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAttributeDefList
    /// </summary>
    public interface IXMLAttributeDefList : IInterfaceList
    {
        #region Properties
        /// <summary>
        /// AttributeDefs
        /// </summary>
        /// <param name="Index">Index</param>
        [Browsable(false)]
        [IndexerName("AttributeDefs")]
        IXMLAttributeDef this[[In] int Index]
        {
            // Getter only, so entries cannot be replaced through this indexer.
            get;
        }
        #endregion
    }
}
