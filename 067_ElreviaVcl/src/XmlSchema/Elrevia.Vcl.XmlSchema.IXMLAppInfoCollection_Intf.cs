using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAppInfoCollection
    /// </summary>
    public interface IXMLAppInfoCollection : Elrevia.Vcl.XmlIntf.IXMLNodeCollection
    {
        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        /// <returns>IXMLAppInfo</returns>
        IXMLAppInfo Add();

        /// <summary>
        /// Property Items
        /// </summary>
        /// <param name="Index">Index</param>
        [Browsable(false)]
		[IndexerName("Items")]
		IXMLAppInfo this[int Index]
        {
            // This indexer is named Items through IndexerName and returns typed IXMLAppInfo
            // values. Nodes from the base collection stays as well.
            get;
        }

        /// <summary>
        /// Method Insert
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns>IXMLAppInfo</returns>
        IXMLAppInfo Insert(int Index);
        #endregion
    }
}
