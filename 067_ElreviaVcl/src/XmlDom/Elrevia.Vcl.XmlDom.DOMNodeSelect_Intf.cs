using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMNodeSelect
    /// </summary>
    public interface IDOMNodeSelect
    {
        #region Methods
        /// <summary>
        /// Method selectNode
        /// </summary>
        /// <param name="nodePath">nodePath</param>
        /// <returns>Found node</returns>
        IDOMNode selectNode([In] string nodePath);

		/// <summary>
		/// Method selectNodes
		/// </summary>
		/// <param name="nodePath">nodePath</param>
		/// <returns>node list</returns>
		IDOMNodeList selectNodes([In] string nodePath);
        #endregion
    }
}
