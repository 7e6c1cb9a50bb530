using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLComplexTypeDefs
    /// </summary>
    public interface IXMLComplexTypeDefs : IXMLSchemaItems
    {
        #region Properties
        /// <summary>
        /// Property Items
        /// </summary>
        /// <param name="Index">Index</param>
        [Browsable(false)]
        [IndexerName("Items")]
        IXMLComplexTypeDef this[int Index]
        {
            // This is a typed Items indexer. Both Add overloads default ContentModel to
            // cmSequence, and the base-type overload also defaults DerivationMethod to
            // dmComplexExtension.
            get;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="ContentModel">ContentModel</param>
        /// <returns>IXMLComplexTypeDef</returns>
        IXMLComplexTypeDef Add([In] string Name,
                              [DefaultParameterValue(TContentModel.cmSequence)] 
							  TContentModel ContentModel);

        /// <summary>
        /// Method Add
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="BaseTypeName">BaseTypeName</param>
        /// <param name="DerivationMethod">DerivationMethod</param>
        /// <param name="ContentModel">ContentModel</param>
        /// <returns>IXMLComplexTypeDef</returns>
        IXMLComplexTypeDef Add([In] string Name,
                              [In] string BaseTypeName,
                              [DefaultParameterValue(TDerivationMethod.dmComplexExtension)] 
							  TDerivationMethod DerivationMethod,
                              [DefaultParameterValue(TContentModel.cmSequence)] 
							  TContentModel ContentModel);
        

		/// <summary>
		/// Method Find
		/// </summary>
		/// <param name="Name">Name</param>
		/// <returns>IXMLComplexTypeDef</returns>
        IXMLComplexTypeDef Find([In] string Name);

		/// <summary>
		/// Method Insert
		/// </summary>
		/// <param name="Index">Index</param>
		/// <returns>IXMLComplexTypeDef</returns>
		IXMLComplexTypeDef Insert(int Index);
        #endregion
    }
}
