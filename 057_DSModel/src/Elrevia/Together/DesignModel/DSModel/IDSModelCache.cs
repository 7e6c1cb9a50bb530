
namespace Elrevia.Together.DesignModel.DSModel {
	/// <summary> The internal storage container that keeps all elements loaded in a project's context. </summary>
	public interface IDSModelCache {

		/// <summary> The count of the diagrams </summary>
		int DiagramsCount {
			get;
		}

		/// <summary> Gets the Diagram at the specified index </summary>
		/// <param name="nIndex"> The index of the processed diagram </param>
		/// <returns> The diagram at the specified index </returns>
		IDSDiagram getDiagramAt(int nIndex);

		/// <summary> Finds an element cached by its fully qualified name </summary>
		/// <param name="sFQName"> The fully qualified name of the requested element </param>
		/// <returns> The element with the specified fully qualified name, null if not found </returns>
		IDSElement FindByFQN(string sFQName);

        /// <summary> Finds actual element in the model by uid. </summary>
        /// <param name="uid"> uid of element in together model </param>
        /// <returns> The element, null if not found </returns>
        IDSElement FindByUid(string uid);

		/// <summary> Finds an element by its ID </summary>
		/// <param name="nId"> The id of the element </param>
		/// <returns> The found element, null if not found </returns>
		IDSElement FindById(int nId);

		/// <summary> Creates a diagram </summary>
		/// <param name="sFQName"> The full qualified name </param>
		/// <param name="nParentId"> The parent's Id </param>
		/// <param name="sFileName"> The diagram filename, can be null </param>
		/// <returns> The created diagram </returns>
		IDSDiagram CreateDiagram(string sFQName, int nParentId, string sFileName);

        /// <summary> Creates a diagram. </summary>
        /// <param name="parentId"> id of model element which owns the diagram </param>
        /// <param name="fileName"> diagram filename, can be null </param>
        IDSDiagram CreateDiagram(int parentId, string fileName);

    }//end of IDSModelCache

}
