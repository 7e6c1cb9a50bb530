using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ComCtrls
{
	// The class references of the tree view unit's classes, which no file held: written from
	// their callers (TTreeView's oc derives from nx and takes nx.cst as its parent).
	public partial class TCustomTreeView
	{
		// The control's state, which no file declared: written under the names its members use.
		internal bool canvasChanged;
		internal TBorderStyle borderStyle;
		internal TTreeNode lastDropTarget;
		internal bool dragged;
		internal TTreeNode dragNode;
		internal uint editHandle;
		internal IntPtr defEditProc;
		internal TTVEditInstance editInstance;
		internal bool manualNotify;
		internal TTimer FChangeTimer;
		internal TTreeNodes treeNodes;
		internal bool stateChanging;
		internal TCanvas canvas;
		internal int ourFont;
		internal int stockFont;
		internal TTreeNode rClickNode;
		/// <summary>The selected nodes of a multi-select tree, in selection order.</summary>
		internal TList selections;
		internal bool selecting;
		internal TTreeNode shiftAnchor;
		/// <summary>A node being deleted clears it when it is the selected one.</summary>
		internal TTreeNode FSelected;
		internal bool rightClickSelect;
		internal bool autoExpand;
		internal bool showButtons;
		internal bool hideSelection;
		internal bool hotTrack;
		internal TChangeLink imageChangeLink;
		internal TChangeLink stateChangeLink;
		internal TCustomImageList images;
		internal TCustomImageList stateImages;
		internal bool showLines;
		internal bool multiSelect;
		internal TMultiSelectStyle multiSelectStyle;
		internal bool readOnly;
		internal bool showRoot;
		internal bool rowSelect;
		internal TSortType sortType;
		internal bool toolTips;
		internal bool selectChanged;
		/// <summary>The nodes saved over a new window (DestroyWnd writes them, CreateWnd reads them back).</summary>
		internal TMemoryStream memStream;
		internal TStringList saveItems;
		internal int saveTopIndex;
		internal TList saveIndexes;
		internal int saveIndex;
		internal int saveIndent;
		internal bool createWndRestores;
		internal TDragImageList dragImage;
		internal TTVExpandedEvent onAddition, onCollapsed, onDeletion, onExpanded, onGetImageIndex, onGetSelectedIndex;
		internal TTVChangedEvent onCancelEdit, onChange;
		internal TTVChangingEvent onChanging;
		internal TTVCollapsingEvent onCollapsing;
		internal TTVExpandingEvent onExpanding;
		internal TTVEditingEvent onEditing;
		internal TTVEditedEvent onEdited;
		internal TTVCompareEvent onCompare;
		internal TTVCreateNodeClassEvent onCreateNodeClass;
		internal TTVCustomDrawEvent onCustomDraw;
		internal TTVCustomDrawItemEvent onCustomDrawItem;
		internal TTVAdvancedCustomDrawEvent onAdvancedCustomDraw;
		internal TTVAdvancedCustomDrawItemEvent onAdvancedCustomDrawItem;

		[ComVisible(false), CLSCompliant(false)]
		public class nx : TWinControl.ga
		{
			public static nx cst;

			public nx() : base()
			{
				FInstanceTypeHandle = typeof(TCustomTreeView).TypeHandle;
				FClassParent = TWinControl.ga.cla;
			}

			static nx()
			{
				cst = new nx();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomTreeView).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomTreeView(AOwner);
			}
		}
	}

	public partial class ETreeViewError
	{
		[ComVisible(false), CLSCompliant(false)]
		public class oa : ClassReference
		{
			public oa() { FInstanceTypeHandle = typeof(ETreeViewError).TypeHandle; }
		}
	}

	public partial class TTVEditInstance
	{
		[ComVisible(false), CLSCompliant(false)]
		public class ny : ClassReference
		{
			public ny() { FInstanceTypeHandle = typeof(TTVEditInstance).TypeHandle; }
		}
	}
}

namespace Elrevia.Vcl.ComCtrls
{
	// The node's and the node list's state, which no file declared: written under the names
	// their members use. The node's native item is FNodeId (ItemId); the list finds a node by it
	// in FNodeHashTable.
	public partial class TTreeNode
	{
		internal TTreeNodes FOwner;
		internal IntPtr FNodeId;
		/// <summary>Set once the node's native item is in the tree (TTreeNodes.AddNode).</summary>
		internal bool FInTree;
		internal bool FDeleting;
		protected internal bool Disposed_;
		internal object FData;
		internal string FText;
		internal int FImageIndex;
		internal int FSelectedIndex;
		internal int FOverlayIndex;
		internal int FStateIndex;

		public partial class nv
		{
			public static nv csr = new nv();
		}
	}

	public partial class TTreeNodes
	{
		internal TCustomTreeView FOwner;
		internal System.Collections.Hashtable FNodeHashTable = new System.Collections.Hashtable();
		internal int FUpdateCount;
		internal bool FReading;
		/// <summary>The last node found by its absolute index, and that index.</summary>
		internal TNodeCache FNodeCache;
		internal bool Disposed_;

		public partial class MetaTTreeNodes
		{
			public static MetaTTreeNodes css;
		}

		/// <summary>Before a node changes: the cached absolute index may no longer hold.</summary>
		internal void Changing()
		{
			ClearCache();
		}

		/// <summary>
		/// The node at an absolute index (depth-first order, as GetNext walks the tree). The walk
		/// starts from the cached node when the index lies at or after it, else from the first
		/// node; the node found is cached. An index outside the tree raises ETreeViewError.
		/// </summary>
		internal TTreeNode GetNodeFromIndex(int Index)
		{
			if (Index < 0)
				Unit.b(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidIndex"));
			TTreeNode result;
			int i;
			if (FNodeCache.CacheNode != null && FNodeCache.CacheIndex <= Index)
			{
				result = FNodeCache.CacheNode;
				i = Index - FNodeCache.CacheIndex;
			}
			else
			{
				result = GetFirstNode();
				i = Index;
			}
			for (; i > 0 && result != null; i--)
				result = result.GetNext();
			if (result == null)
				Unit.b(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidIndex"));
			FNodeCache.CacheNode = result;
			FNodeCache.CacheIndex = Index;
			return result;
		}
	}

	public partial struct TNodeCache
	{
		public TTreeNode CacheNode;
		public int CacheIndex;
	}

	internal partial struct TTVCompareWrapper
	{
		public TTVCompareProc SortProc;
		public object Data;
	}
}

namespace Elrevia.Vcl.ComCtrls
{
	internal partial class TTreeStrings
	{
		/// <summary>The node list whose nodes the strings are.</summary>
		internal TTreeNodes a;
	}

	public partial class TTreeView
	{
		public partial class oc
		{
			public static oc csy;
		}
	}
}
