using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAttributeDefs
    /// </summary>
    public interface IXMLAttributeDefs : IXMLSchemaItems
    {
        #region Properties
        /// <summary>
        /// Property Items
        /// </summary>
        /// <param name="Index">Index</param>
        [Browsable(false)]
        [IndexerName("Items")]
        IXMLAttributeDef this[int Index]
        {
            // This is a typed Items indexer. The Add overloads differ by signature: one string is
            // a reference, two strings are a name and a data type, and a string with a bool builds
            // a local simple type.
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        /// <param name="RefName">RefName</param>
        /// <returns>IXMLAttributeDef</returns>
        IXMLAttributeDef Add([In] string RefName);

		/// <summary>
		/// Method Add
		/// </summary>
		/// <param name="Name">Name</param>
		/// <param name="DataType">DataType</param>
		/// <returns>IXMLAttributeDef</returns>
		IXMLAttributeDef Add([In] string Name, [In] string DataType);

		/// <summary>
		/// Method Add
		/// </summary>
		/// <param name="Name">Name</param>
		/// <param name="LocalSimpleType">LocalSimpleType</param>
		/// <param name="BaseTypeName">BaseTypeName</param>
		/// <returns>IXMLAttributeDef</returns>
		IXMLAttributeDef Add([In] string Name, 
                             bool LocalSimpleType, 
                            [DefaultParameterValue("")] string BaseTypeName);

		/// <summary>
		/// Method Find
		/// </summary>
		/// <param name="Name">Name</param>
		/// <returns>IXMLAttributeDef</returns>
		IXMLAttributeDef Find([In] string Name);

		/// <summary>
		/// Method Insert
		/// </summary>
		/// <param name="Index">Index</param>
		/// <returns>IXMLAttributeDef</returns>
		IXMLAttributeDef Insert(int Index);
        #endregion
    }
}
