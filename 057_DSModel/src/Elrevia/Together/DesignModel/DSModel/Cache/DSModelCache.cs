using System.Collections;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Represents DSModel.
	/// </summary>
	public class DSModelCache : IDSModelCache
	{
		#region Fields
		private DoubleCache doubleCache;
		private ArrayList diagrams;
		#endregion Fields
		
		#region Constructors
		public DSModelCache()
		{
			doubleCache = new DoubleCache();
			diagrams    = new ArrayList();
		}
		#endregion Constructors
		
		#region IDSModelCache members
		public int 
			DiagramsCount { get { return diagrams.Count; } }
		
		public IDSDiagram getDiagramAt(int nIndex)
		{
			return diagrams[nIndex] as IDSDiagram;
		}
		
		public IDSElement FindByFQN(string sFQName)
		{
			IDSElement result = null;
			for (int i = 0, max = diagrams.Count; i < max; i++)
			{
				DSDiagram theDiagram    = diagrams[i] as DSDiagram;
				result                  = theDiagram.FindByFQN(sFQName);
				if (result != null)
				{
					break;
				}
			}
			return result;
		}

		public IDSElement FindByUid(string uid)
		{
			IDSElement result = null;
			for (int i = 0, max = diagrams.Count; i < max; i++)
			{
				DSDiagram theDiagram = diagrams[i] as DSDiagram;
				result = theDiagram.FindByUid(uid);
				if (result != null)
				{
					break;
				}
			}
			return result;
		}
		public IDSElement FindById(int nId)
		{
			IDSElement result = null;
			for (int i = 0, max = diagrams.Count; i < max; i++)
			{
				DSDiagram theDiagram    = diagrams[i] as DSDiagram;
				result                  = theDiagram.FindById( nId );
				if (result != null)
				{
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Creates new diagram element and appends it to DSModel.
		/// </summary>
		public IDSDiagram CreateDiagram(string sFQName, int nParentId, string sFileName)
		{
			DSDiagram result    = new DSDiagram(sFQName, nParentId, sFileName);
			// The model cache follows diagram deletes, renames and id changes through these
			// handlers.
			result.OnDelete     += new OnDeletedHandler(this.OnElementDeleted);
			result.OnRename     += new OnRenameHandler(this.OnElementRenamed);
			result.OnSetId     += new OnSetIdHandler(this.OnElementSetId);
		diagrams.Add(result);
		// Named diagrams are cached by FQName and by uid; the uid equals the FQName unless set
		// otherwise.
		doubleCache.Add(result.FQName, result);
			//Must add the guid
			doubleCache.AddByUid(result.getUid(), result);
			return result;
		}

		public IDSDiagram CreateDiagram(int parentId, string fileName)
		{
			DSDiagram result = new DSDiagram(parentId, fileName);
			result.OnDelete     += new OnDeletedHandler(this.OnElementDeleted);
			result.OnRename     += new OnRenameHandler(this.OnElementRenamed);
			result.OnSetId     += new OnSetIdHandler(this.OnElementSetId);
			// Unnamed diagrams are cached only by uid until they get a name.
			diagrams.Add(result);
			//Must add the guid
			doubleCache.AddByUid(result.getUid(), result);
			return result;
		}
		#endregion
		#region Event Handlers

		/// <summary>
		/// Event handler that will be triggered when the element gets deleted.
		/// </summary>
		/// <param name="element">the element being deleted.</param>
		private void OnElementDeleted(DSBaseElement element)
		{
			// Only the FQName entry and the list entry are removed here; the uid entry stays in
			// the cache.
			if (element.FQName != null)
			{
				doubleCache.RemoveByFQN(element.FQName);
			}
			diagrams.Remove(element);
		}

		/// <summary>
		/// Event handler that will be triggered when an element gets renamed.
		/// </summary>
		/// <param name="element">the element that is being renamed.</param>
		/// <param name="sNewName">the new name of the element.</param>
		private void OnElementRenamed(DSBaseElement element, string sNewName)
		{
			// Called before the diagram's FQName changes, so the old name is the key that gets
			// replaced.
			if (element.FQName != null)
			{
				doubleCache.Rename(element.FQName, sNewName);
			}
		}

		/// <summary>
		/// Event handler that will be triggered when an element gets an id asigned.
		/// </summary>
		/// <param name="element">the element that has the id changed.</param>
		private void OnElementSetId(DSBaseElement element)
		{
			// Empty names are skipped along with null ones; the uid entry is updated in both
			// cases.
			if (element.FQName != null && element.FQName.Length > 0)
			{
				doubleCache.SetId(element.FQName, element.Id);
			}
			if (element.getUid() != null)
			{
				doubleCache.SetIdByUid(element.getUid(), element.Id);
			}
		}
		#endregion
	}
}
