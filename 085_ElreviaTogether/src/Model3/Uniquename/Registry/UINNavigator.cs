using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Model3.Uniquename.Registry
{
	/// <summary>
	/// Summary description for UINNavigator.
	/// </summary>
	internal class UINNavigator
	{
		public UINNavigator(UINRegistryItem objStartItem)
		{
			m_objStartItem = objStartItem;
			m_objCurrentItem = objStartItem;
		}

		public bool IsValid
		{
			get
			{
				return (m_objCurrentItem != null);
			}
		}

		/// <summary>
		/// Gets a value indicating wether the focus can be moved
		/// up (from personal data to an element or from an element 
		/// to the top level).
		/// </summary>
		public bool CanMoveUp
		{
			get
			{
				bool bCanMoveUp = false;
				if(m_objCurrentItem != null)
				{
					UINHierarchyNode objHierarchyNode = m_objCurrentItem.Node;
					if(objHierarchyNode != null)
					{
						UINHierarchyNode objParentNode = objHierarchyNode.ParentNode;
						// Movement stops below the root, so the highest item reachable is a domain
						// item.
						if(objParentNode != null && !objParentNode.IsRoot)
						{	
							bCanMoveUp = true;
						}
					}
				}
				return bCanMoveUp;
			}
		}

		public UINRegistryItem RegistryItem
		{
			get
			{
				return m_objCurrentItem;
			}
		}

		public bool MoveUp()
		{
			bool bMoved = false;
			if(IsValid)
			{
				if(CanMoveUp)
				{
					UINHierarchyNode objParentNode = m_objCurrentItem.Node.ParentNode;
					m_objCurrentItem = objParentNode.RegistryItem;
					bMoved = true;
				}
			}
			// A failed move clears the current item, so IsValid turns false until Reset is called.
			if(!bMoved)
			{
				m_objCurrentItem = null;
			}
			return bMoved;
		}

		public void Reset()
		{
			m_objCurrentItem = m_objStartItem;
		}

		private UINRegistryItem m_objStartItem;
		private UINRegistryItem m_objCurrentItem;
	}
}
