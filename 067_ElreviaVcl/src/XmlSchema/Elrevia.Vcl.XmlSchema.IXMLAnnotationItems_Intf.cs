using System;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAnnotationItems
    /// </summary>
    public interface IXMLAnnotationItems : Elrevia.Vcl.XmlIntf.IXMLNodeCollection
    {
        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        /// <returns>IXMLAnnotation</returns>
        IXMLAnnotation Add();
        
		/// <summary>
		/// Method GetItem
		/// </summary>
		/// <param name="Index">Index</param>
		/// <returns>IXMLAnnotation</returns>
		IXMLAnnotation GetItem(int Index);

		/// <summary>
		/// Method Insert
		/// </summary>
		/// <param name="Index">Index</param>
		/// <returns>IXMLAnnotation</returns>
		IXMLAnnotation Insert(int Index);
        #endregion
    }
}
