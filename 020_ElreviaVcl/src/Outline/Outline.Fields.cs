using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Outline
{
	/// <summary>
	/// The node and index that TOutlineNode.GetNodeAtIndex hands to FindNode while it searches.
	/// </summary>
	internal struct TNodeLookup
	{
		public TOutlineNode Node;
		public int TargetIndex;
	}

	/// <summary>
	/// Raised by a node lookup that finds no node at the index; TCustomOutline turns it into
	/// SOutlineIndexError.
	/// </summary>
	public partial class OutlineError : System.Exception
	{
		public class az : ClassReference
		{
			public az() { FInstanceTypeHandle = typeof(OutlineError).TypeHandle; }
		}
	}

	public partial class EOutlineError
	{
		public class ba : ClassReference
		{
			public ba() { FInstanceTypeHandle = typeof(EOutlineError).TypeHandle; }
		}
	}

	public partial class TOutlineNode
	{
		internal TCustomOutline FOutline;
		internal TOutlineNode FParent;
		/// <summary>Created on first use by GetList.</summary>
		internal Elrevia.Vcl.Classes.TList FList;
		internal string FText;
		internal object FData;
		/// <summary>Place in preorder, the root 0; -1 until the outline first indexes the node.</summary>
		internal int FIndex;
		internal bool FExpanded;
		/// <summary>Visible rows under the node, see ChangeExpandedCount.</summary>
		internal int FExpandCount;
		internal bool Disposed_;
	}

	public partial class TCustomOutline
	{
		/// <summary>The hidden root node (index 0); its children are the top-level items.</summary>
		internal TOutlineNode gn;
		/// <summary>The last node whose index is known good; nodes after it are re-indexed on demand.</summary>
		internal TOutlineNode go;
		/// <summary>The current item cached by SetCurrentItem, so repeated calls with one index skip the search.</summary>
		internal TOutlineNode gq;
		/// <summary>The selected item; the root while nothing is selected.</summary>
		internal TOutlineNode he;

		/// <summary>
		/// What DrawCell works out for one row and hands to the drawing helper of the outline style.
		/// </summary>
		internal struct w
		{
			public TRect ARect;
			public int ARow;
			public TOutlineNode Node;
			public int Delta;
			public int TextLength;
			public bool Expanded;
			public bool HasChildren;
			public ushort IndentLevel;
			public TBitmap Bitmap1;
			public TBitmap Bitmap2;
		}

		/// <summary>
		/// The filer that DefineProperties hands to IsDataStored.
		/// </summary>
		internal struct x
		{
			public TFiler Filer;
		}
	}
}
