using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAttributeGroups
    /// </summary>
    public interface IXMLAttributeGroups : IXMLSchemaItems
    {
        #region Properties
        /// <summary>
        /// Property Items
        /// </summary>
        /// <param name="Index">Index</param>
        [Browsable(false), IndexerName("Items")]
        IXMLAttributeGroup this[int Index]
        {
            // This is a typed Items indexer. Add takes no name, so the new group has to be set up
            // afterwards.
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        /// <returns>IXMLAttributeGroup</returns>
        IXMLAttributeGroup Add();

		/// <summary>
		/// Method Find
		/// </summary>
		/// <param name="Name">Name</param>
		/// <returns>IXMLAttributeGroup</returns>
		IXMLAttributeGroup Find([In] string Name);

		/// <summary>
		/// Method Insert
		/// </summary>
		/// <param name="Index">Index</param>
		/// <returns>IXMLAttributeGroup</returns>
		IXMLAttributeGroup Insert(int Index);
        #endregion
    }
}
