/*
 * Wraps an XmlNodeList as XDocNode items. The indexer and Count use a cache that Nodes fills
 * lazily with every node, and the two filter methods refill that cache with only elements, or only
 * children of a given parent. The two enumerator classes apply the same tests while walking the
 * list without caching, and build a fresh XDocNode for each read of Current. OnlyCount walks the
 * list itself, so it ignores any filter.
 */
using System.Xml;

namespace Elrevia.Together.InternalAPI.Util.XmlUtil
{
	/// <summary>
	/// Summary description for XDocNodes.
	/// </summary>
	public class XDocNodes
	{
		private XmlNodeList _List = null;
		private System.Collections.ArrayList _Nodes = null;

		public XDocNodes ( XmlNodeList xmlNodeList )
		{
			_List = xmlNodeList;
		}

		private System.Collections.ArrayList Nodes
		{
			get
			{
				// The cache is built once. When the list is live, such as ChildNodes, nodes added
				// later show in OnlyCount and in the enumerators but not here.
				if ( _Nodes == null )
				{
					_Nodes = new System.Collections.ArrayList ();
					FillUp ( );
				}

				return _Nodes;
			}
		}

		public int Count
		{
			get
			{
				return Nodes.Count;
			}
		}

		public int OnlyCount
		{
			get
			{
				int count = 0;
				System.Collections.IEnumerator en = _List.GetEnumerator();
				while ( en.MoveNext() )
				{
					count++;
				}
				return count;
			}
		}

		public XDocNode this [ int nIndex ]
		{
			get
			{
				return Nodes[nIndex] as XDocNode;
			}
		}

		public void SetElementsOnlyFilter()
		{
			// Reading Nodes first makes sure _Nodes exists before the loop adds to the field
			// directly; the full fill this triggers is then discarded.
			Nodes.Clear( );
			for(int nIndex = 0; nIndex < _List.Count; nIndex++)
			{
				XmlNode node = _List[nIndex];
				if ( node is XmlElement )
				{
					XDocNode docnode = new XDocNode(node);
					_Nodes.Add ( docnode );
				}
			}
		}

		public System.Collections.IEnumerator ElementsOnly
		{
			get
			{
				return new MyElementEnumerator ( _List.GetEnumerator() );
			}
		}

		public void SetParentFilter(XDocNode objParent, bool blnElementsOnly)
		{
			Nodes.Clear( );
			System.Collections.IEnumerator ienum = _List.GetEnumerator();
			while ( ienum.MoveNext() )
			{
				XmlNode node = (XmlNode) ienum.Current;
				// The nested ifs act as one test. With blnElementsOnly false, every node whose
				// parent is objParent is kept, so text and comment nodes count too.
				if(!blnElementsOnly || node is XmlElement)
					if ( node.ParentNode == objParent.NodeApi )
					{
						XDocNode docnode = new XDocNode(node);
						_Nodes.Add ( docnode );
					}
			}
		}

		public System.Collections.IEnumerator GetParentFilteredEnumerator(XDocNode objParent, bool blnElementsOnly)
		{
			return new MyParentEnumerator ( _List.GetEnumerator(), objParent, blnElementsOnly );
		}

		private void FillUp ()
		{
			System.Collections.IEnumerator ienum = _List.GetEnumerator();
			while ( ienum.MoveNext() )
			{
				XmlNode node = (XmlNode) ienum.Current;
				XDocNode docnode = new XDocNode(node);
				_Nodes.Add ( docnode );
			}
		}
	}
	public class MyElementEnumerator: System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator _ienum = null;

		public MyElementEnumerator ( System.Collections.IEnumerator ienum )
		{
			_ienum = ienum;
		}

		public bool MoveNext()
		{
			while ( _ienum.MoveNext() )
			{
				XmlElement node = _ienum.Current as XmlElement;
				if ( node != null)
				{
					return true;
				}
			}
			return false;
		}

		public object Current 
		{
			get
			{
				// The as cast yields null for non-elements, but MoveNext has already skipped
				// those.
				return new XDocNode ( _ienum.Current as XmlElement );
			}
		}

		public void Reset() 
		{
			_ienum.Reset ( );
		}
	}

	public class MyParentEnumerator: System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator _ienum = null;
		private XDocNode _objParent = null;
		bool _blnElementsOnly = false;

		public MyParentEnumerator ( System.Collections.IEnumerator ienum, XDocNode objParent, bool blnElementsOnly )
		{
			_ienum = ienum;
			_objParent = objParent;
			_blnElementsOnly = blnElementsOnly;
		}

		public bool MoveNext()
		{
			while ( _ienum.MoveNext() )
			{
				XmlNode node = _ienum.Current as XmlNode;
				if(!_blnElementsOnly || node is XmlElement)
					if ( node.ParentNode == _objParent.NodeApi )
					{
						return true;
					}
			}
			return false;
		}

		public object Current 
		{
			get
			{
				return new XDocNode ( _ienum.Current as XmlNode );
			}
		}

		public void Reset() 
		{
			_ienum.Reset ( );
		}
	}
}
