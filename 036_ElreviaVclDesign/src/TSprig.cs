using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using Math = Elrevia.Vcl.Units.Math;
using TypInfo = Elrevia.Vcl.Units.TypInfo;
using Classes = Elrevia.Vcl.Units.Classes;
using TreeIntf = Elrevia.Vcl.Design.Units.TreeIntf;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Design
{
	///<summary>
	/// TSprig is the basic dataset type for the TreeView. Usually,
	/// descendants are writtern and registered to the RootSprig in
	/// order to display the items desired in the TreeView. 
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprig : TInformant
	{
		internal TRootSprig rootSprig;
		internal TSprig parentSprig;
		internal TObjectList children;
		internal MarshalByRefObject itemRef;
		internal TTreeNode currentTreeNode;
		internal int imageIndexValue = 0;
		internal string cachedText;
		internal bool isExpanded = false;
		internal bool invalidFlag = false;
		internal bool childrenFigured = false;
		internal bool hiddenState = false;
		internal bool hiddenChecked = false;
		internal IOTAStructureNode structureNode = null;

		//---------------------------------------- TSprig.Expanded (WRITE) ---------
		// Expanding a sprig also expands its parent.

		internal void SetExpanded([In] bool f) 
		{
			if (isExpanded != f)
			{
				isExpanded = f;
				// Expanding propagates up the tree, so every ancestor opens. Collapsing leaves the
				// ancestors as they are.
				if (Expanded && (this.Parent!=null))
				{
					Parent.Expanded = true;
				}
			}
		} // TSprig.Expanded (WRITE)

		//------------------------------------------- TSprig.GetItem ---------

		protected internal TSprig GetItem(int Index)
		{
			TSprig f = null;
			if (children != null)
			{
				f = children.get_Items(Index) as TSprig;
			}
			return f;
		} // TSprig.GetItem

		//------------------------------------------- TSprig.UniqueName ---------

		protected internal virtual string UniqueName()
		{
			string f = "";
			if (Item != null)
			{
				f = (DelphiSystem.GetHelperInterface(Item, typeof(TPersistentHelper)) as IPersistentObject).GetNamePath();
			}
			return f;
		} // TSprig.UniqueName

		//------------------------------------------- TSprig.CaptionFor ---------

		protected internal string CaptionFor([In] string AName, [In, DefaultParameterValue("")] string ALabel, [In, DefaultParameterValue("")] string AClass)
		{
			string f = AName;
			if (!string.IsNullOrEmpty(ALabel))
			{
				if (string.IsNullOrEmpty(f))
				{
					f = "<?>";
				}
				// A label with no name shows as "<?> {label}". A class suffix, when enabled, gives
				// for example "Button1 {OK} (TButton)".
				f = SysUtils.Format("%s {%s}", new object[] {f, ALabel});
			}

			if (TreeIntf.GShowClassNameInTreeView)
			{
				if (!string.IsNullOrEmpty(AClass))
				{
					f = SysUtils.Format("%s (%s)", new object[] {f, AClass});
				}
				else if (Item != null)
				{
					f = SysUtils.Format("%s (%s)", new object[] {f, TObjectHelper.ClassName(TObjectHelper.ClassType(Item))});
				}
			}
			return f;
		} // TSprig.CaptionFor

		//------------------------------------------- TSprig.ReparentChildren ---------

		protected internal void ReparentChildren()
		{
			int i;
			int f;
			// Children are reparented from last to first, so a child that moves elsewhere does not
			// shift the indexes still pending.
			for (i = Count() - 1, f = 0; i >= f; i--)
			{
				get_Items(i).Reparent();
			}
		} // TSprig.ReparentChildren

		//------------------------------------------- TSprig.SelectItems ---------

		protected internal virtual void SelectItems([In] MarshalByRefObject[] AItems, [DefaultParameterValue(true)] bool ARuntimeChange)
		{
			if (Root != null)
			{
				Root.SelectItems(AItems, ARuntimeChange);
			}
		} // TSprig.SelectItems

		//------------------------------------------- TSprig.RuntimeChange ---------

		protected internal virtual void RuntimeChange()
		{
			if (Root != null)
			{
				Root.RuntimeChange();
			}
		} // TSprig.RuntimeChange

		//------------------------------------------- TSprig.DesigntimeChange ---------

		protected internal virtual void DesigntimeChange()
		{
			if (Root != null)
			{
				Root.DesigntimeChange();
			}
		} // TSprig.DesigntimeChange

		//------------------------------------------- TSprig.FindItem ---------

		protected internal virtual TSprig FindItem(MarshalByRefObject AItem, bool Recurse)
		{
			TSprig f;
			int g;
			TSprig h = null;
			if (AItem != null)
			{
				// The search checks this sprig first, then each child in order. With Recurse, it
				// descends depth-first into each child before moving to the next sibling.
				if (AItem.Equals(Item))
				{
					h = this;
				}
				else
				{
					int j = 0;
					g = Count() - 1;
					int i = j;
					if (g >= i)
					{
						// The loop bound is turned into an exclusive end (Count). This lets the
						// do-while stop after the last child, and the enclosing test skips the
						// loop when there are no children.
						g = g + 1;
						do 
						{
							f = get_Items(i);
							if (object.Equals(f.Item, AItem))
							{
								h = f;
								break;
							}
							if (Recurse)
							{
								h = f.FindItem(AItem, true);
								if (h != null)
								{
									break;
								}
							}
							i++;
						}
						while (!(i == g));
					}
				}
			}

			return h;
		} // TSprig.FindItem

		//------------------------------------------- TSprig.FindItemByName ---------

		protected internal virtual TSprig FindItemByName([In] string AName, [TAliasType(typeof(ClassReference))] ClassReference AClass, bool Recurse)
		{
			TSprig f;
			TSprig g = null;
			if (!string.IsNullOrEmpty(AName))
			{
				int h;
				if (AClass == null)
				{
					if (SysUtils.SameText(Name(), AName))
					{
						g = this;
					}
					else
					{
						int k = 0;
						int i = Count() - 1;
						h = k;
						if (i >= h)
						{
							i = i + 1;
							do 
							{
								f = get_Items(h);
								if (SysUtils.SameText(f.Name(), AName))
								{
									g = f;
									break;
								}
								if (Recurse)
								{
									g = f.FindItemByName(AName, null, true);
									if (g != null)
									{
										break;
									}
								}
								h++;
							}
							while (!(h == i));
						}
					}
				}
				else
				{
					// With a class given, a match needs both an instance of that class and a
					// case-insensitive name match.
					if (AClass.InstanceType().IsInstanceOfType(Item) && SysUtils.SameText(Name(), AName))
					{
						g = this;
					}
					else
					{
						int l = 0;
						int j = Count() - 1;
						h = l;
						if (j >= h)
						{
							j = j + 1;
							do 
							{
								f = get_Items(h);
								if (AClass.InstanceType().IsInstanceOfType(f.Item) && SysUtils.SameText(f.Name(), AName))
								{
									g = f;
									break;
								}
								if (Recurse)
								{
									g = f.FindItemByName(AName, AClass, true);
									if (g != null)
									{
										break;
									}
								}
								h++;
							}
							while (!(h == j));
						}
					}
				}
			}
			return g;
		} // TSprig.FindItemByName

		//------------------------------------------- TSprig.FindItemByPath ---------

		protected internal virtual TSprig FindItemByPath([In] string APath, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f;
			int g;
			TSprig h = null;
			if (!string.IsNullOrEmpty(APath))
			{
				// Paths are compared without regard to case.
				if (SysUtils.SameText(Path(), APath))
				{
					h = this;
				}
				else
				{
					int j = 0;
					g = Count() - 1;
					int i = j;
					if (g >= i)
					{
						g = g + 1;
						do 
						{
							f = get_Items(i);
							if (SysUtils.SameText(f.Path(), APath))
							{
								h = f;
								break;
							}
							if (Recurse)
							{
								h = f.FindPath(APath, true);
								if (h != null)
								{
									break;
								}
							}
							i++;
						}
						while (!(i == g));
					}
				}
			}
			return h;
		} // TSprig.FindItemByPath

		//------------------------------------------- TSprig.GetDesigner ---------

		protected internal virtual bool GetDesigner(out IDesigner ADesigner)
		{
			bool f;
			if (Root != null)
			{
				f = Root.GetDesigner(out ADesigner);
			}
			else
			{
				ADesigner = null;
				f = false; 
			}
			return f;
		} // TSprig.GetDesigner
	

		//------------------------------------------- TSprig.GetImageIndex ---------
		// Default method for the ImageIndex property.

		[return: TImageIndex]
		protected internal virtual int GetImageIndex()
		{
			int f = imageIndexValue;
			if (Ghosted())
			{
				// Ghosted items use the image 10 slots further on, so a base image of 24 shows as
				// 34.
				f = f + 10;
			}

			return f;
		} // TSprig.GetImageIndex

		
		//------------------------------------------- TSprig.SetImageIndex ---------
		// Default method for the ImageIndex property.

		protected internal virtual void SetImageIndex([In] [TImageIndex] int Value)
		{
			imageIndexValue = Value;
		} // TSprig.SetImageIndex
	

		//------------------------------------------- TSprig.GetIndex ---------

		protected internal int GetIndex()
		{
			// A sprig with no parent reports index -1, and setting its index does nothing.
			int f = -1;
			if (Parent != null)
			{
				f = Parent.IndexOf(this);
			}
			return f;
		} // TSprig.GetIndex

		//------------------------------------------- TSprig.SetIndex ---------

		protected internal void SetIndex(int Value)
		{
			if (Parent != null)
			{
				Parent.SetIndexOf(this, Value);
			}
		} // TSprig.SetIndex
	
		
		
		//------------------------------------------- TSprig.GetStateIndex ------

		[return: TImageIndex]
		protected internal virtual int GetStateIndex()
		{
			// The state image is 0 for a clean sprig and 2 when AnyProblems is true.
			int f = new int[] { 0, 2 }[AnyProblems() ? 1 : 0];
			return f;
		} // TSprig.GetStateIndex


		//------------------------------------------- TSprig.BeginUpdate ---------

		protected internal virtual void BeginUpdate()
		{
			if (Root != null)
			{
				Root.BeginUpdate();
			}
		} // TSprig.BeginUpdate

		
		//------------------------------------------- TSprig.EnsureUpdate ---------

		protected internal virtual void EnsureUpdate()
		{
			if (Root != null)
			{
				Root.EnsureUpdate();
			}
		} // TSprig.EnsureUpdate
		

		//------------------------------------------- TSprig.EndUpdate ---------

		protected internal virtual void EndUpdate()
		{
			if (Root != null)
			{
				Root.EndUpdate();
			}
		} // TSprig.EndUpdate


		//------------------------------------------- TSprig.GetAddType ---------

		protected internal virtual string GetAddType(int Index)
		{
			string f = "";
			return f;
		} // TSprig.GetAddType
						

		//------------------------------------------- TSprig.TSprig ---------

		/// <summary>
		/// 
		/// Creates an instance of TSprig, passing "AItem" as the data being represented.
		/// You can then call Add() on this object to build a data structure.
		/// </summary>

		public TSprig(MarshalByRefObject AItem)
		{
			
			itemRef = AItem;
			hiddenChecked = Item == null;
			hiddenState = Item == null;
			// A sprig with an item starts with image 34 and one without starts with 24. With no
			// item it also starts hidden, and the hidden state is treated as already checked.
			ImageIndex = new int[]{24,34}[Item != null ? 1 : 0];
		} // TSprig.TSprig

		//------------------------------------------- TSprig.TSprig (no item) ---------

		public TSprig()
		{
		} // TSprig.TSprig

		
		//------------------------------------------- TSprig.Dispose ---------
		// Free() causes any referenced child sprigs to be freed automatically

		public override void Dispose()
		{
			if (!Disposed_)
			{
				//-- Prevent nasty surprises if records (sprigs) are saved (cached)
				//   from an expanded object, later freed with the structure collapsed,
				//   then used lated on (after being disposed), expecting them to
				//   carry valid object references.  In this case, all they'll have
				//   is nil.
				Invalidate();
		
				// Dispose the related item
				itemRef = null;
				ClearTreeNode(false, true);	// Don't recurse, just clear yourself
				// The sprig detaches from its parent before its children are freed, so the
				// parent's list never holds a disposed entry.
				if (Parent != null && Parent.children != null)
				{
					Parent.children.Extract(this);
				}
				parentSprig = null;
				object tempVar = children;
				if (tempVar != null)
				{
					// Freeing the last child removes it from this list through that child's own
					// Dispose (Extract on its parent). This loop relies on that to shrink Count,
					// or it would not end.
					while (children.Count > 0)
					{
						TObjectHelper.Free(children.Last());
					}

					object tempVar2 = children;
					SysUtils.FreeAndNil(ref tempVar2);
					children = (TObjectList)tempVar2;
				}

				object tempVar3 = wy;
				if (tempVar3 != null)
				{
					wy.ClearSprig();
				}

				wy.Free();
				structureNode = null;

				base.Dispose();
				Disposed_ = true;
			}
		} // TSprig.Dispose

		//------------------------------------------- TSprig.Invalidate ---------
		// Prevent nasty surprises if records (sprigs) are saved (cached)
		// from an expanded object, later freed with the structure collapsed,
		// then used lated on (after being disposed), expecting them to
		// carry valid object references.  In this case, all they'll have
		// is nil.

		public void Invalidate()
		{
			if (!Invalid)
			{
				// The flag is set before recursing and unregistering, so a repeated or reentrant
				// call returns at once. Children are invalidated too, and their items are dropped.
				invalidFlag = true;
				if (Root != null)
				{
					Root.RemoveItem(this);
				}
				itemRef = null;
				for (int i = Count() - 1; i >= 0; i--)
				{
					get_Items(i).Invalidate();
				}
			}

		} // TSprig.Invalidate

		//------------------------------------------- TSprig.Transient ---------

		public virtual bool Transient()
		{
			bool f = false;
			return f;
		} // TSprig.Transient

		//------------------------------------------- TSprig.AnyProblems ---------

		public virtual bool AnyProblems()
		{
			MemberInfo f;
			bool g = false;
			// A sprig class that declares a parent property reports a problem when the item lacks
			// that class property or its value is null. The state index then becomes 2 instead of
			// 0.
			if (!string.IsNullOrEmpty((TObjectHelper.ClassType(this) as SprigClass).ParentProperty()))
			{
				f = TypInfo.GetPropInfo(Item, (TObjectHelper.ClassType(this) as SprigClass).ParentProperty(), TTypeKinds.tkClass);
				int h;
				if (f != null && TypInfo.GetObjectProp(Item, f, DelphiSystem.ClassFromTypeHandle(typeof(MarshalByRefObject).TypeHandle)) != null)
				{
					h = 0;
				}
				else
				{
					h = 1;
				}
				g = h != 0;
			}
			return g;
		} // TSprig.AnyProblems
	

		//------------------------------------------- TSprig.Invalid ---------

		[Browsable(false)]
		public bool Invalid
		{
			get
			{
				bool f = invalidFlag;
				return f;
			}
		} // TSprig.Invalid
		
		//------------------------------------------- TSprig.Item ---------

		[Browsable(false)]
		public MarshalByRefObject Item
		{
			get
			{
				MarshalByRefObject f = itemRef;
				return f;
			}
		} // TSprig.Item
		
		//------------------------------------------- TSprig.Hidden ---------
		// Returns true if the item should be shown as partially hidden.
		// Should be checked before painting the item and before activating it.

		/// <summary>
		/// Accessor for the Hidden property. Returns true if the item should be shown as partially hidden.
		/// </summary>

		public virtual bool Hidden()
		{
			bool f;
			IDesigner g;
			// The designer is queried once, and the result is cached for later calls.
			// Non-component items always count as hidden. Without a designer, the stored default
			// is returned and the check is retried on the next call.
			if (!hiddenChecked && GetDesigner(out g))
			{
				hiddenChecked = true;
				TSprig h = this;
				int i;
				if ((Item is Component) && !g.IsComponentHidden(((Component)Item)))
				{
					i = 0;
				}
				else
				{
					i = 1;
				}
				h.hiddenState = i != 0;
			}
			f = hiddenState;
			return f;
		} // TSprig.Hidden
	

		//------------------------------------------- TSprig.Ghosted ---------

		public virtual bool Ghosted()
		{
			bool f = Hidden();
			return f;
		} // TSprig.Ghosted


		//------------------------------------------- TSprig.FocusItem ---------

		public virtual MarshalByRefObject FocusItem()
		{
			MarshalByRefObject f = Item;
			if (f == null && (Parent != null))
			{
				f = Parent.FocusItem();
			}
			return f;
		} // TSprig.FocusItem

				

		//------------------------------------------- TSprig.ItemClass ---------

		[return: TAliasType(typeof(ClassReference))]
		public virtual ClassReference ItemClass()
		{
			ClassReference f = null;
			if (Item != null)
			{
				f = TObjectHelper.ClassType(Item);
			}
			return f;
		} // TSprig.ItemClass
		


		//------------------------------------------- TSprig.Owner ---------

		public virtual TSprig Owner()
		{
			TSprig f = null;
			return f;
		} // TSprig.Owner
		


		//------------------------------------------- TSprig.VisualRefresh ---------

		public virtual void VisualRefresh()
		{
			if (TreeNode != null)
			{
				TTreeNode f = TreeNode;
				// The caption is truncated and cached only when it changes, but the comparison is
				// against the truncated text. Captions of 80 characters or more are therefore
				// recomputed on every refresh.
				if ((cachedText ?? "") != (Caption() ?? ""))
				{
					cachedText = TruncateCaption(Caption());
				}
				f.Text = cachedText;
				f.ImageIndex = ImageIndex;
				f.SelectedIndex = ImageIndex;
				f.StateIndex = StateIndex;
			}
		} // TSprig.VisualRefresh
		
		//------------------------------------------- TSprig.StructureNodeFor ---------

		public virtual IOTAStructureNode StructureNodeFor()
		{

			// The structure node is created lazily, once per sprig. It is held both in wy and in
			// structureNode.
			if (wy == null)
			{
				EnsureUpdate();
				wy = new TSprigStructureNode(this);
				structureNode = wy;
			}
			IOTAStructureNode f = structureNode;
			return f;
		} // TSprig.StructureNodeFor
	

		//------------------------------------------- TSprig.TreeNodeFor ---------

		public virtual TTreeNode TreeNodeFor(TCustomTreeView ATreeView)
		{
			TTreeNode f = TreeNode;
			return f;
		} // TSprig.TreeNodeFor
		

		//------------------------------------------- TSprig.TreeNode ---------

		[Browsable(false)]
		public TTreeNode TreeNode
		{
			get
			{
				TTreeNode f = currentTreeNode;
				return f;
			}
		} // TSprig.TreeNode

		//------------------------------------------- TSprig.Expanded ---------

		[Browsable(false)]
		public bool Expanded
		{
			get
			{
				bool f = isExpanded;
				return f;
			}
			[param: In] set
			{
				this.SetExpanded(value);
			}
		} // TSprig.Expanded

		//------------------------------------------- TSprig.ImageIndex ---------
		// Set this from within the constructor if you want.

		/// <summary>
		/// Accessor for the ImageIndex property.  
		/// TSprig.ImageIndex determines the image that will be displayed on
		/// the tree node.
		/// </summary>
		/// <value>
		/// The index of the image that will be displayed on the tree node.
		/// </value>
		///<remarks>
		/// Set this from within the constructor if you want.
		///</remarks>

		[TImageIndex]
		[Browsable(false)]
		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				int f = GetImageIndex();
				return f;
			}
			[param: In, TImageIndex] set
			{
				SetImageIndex(value);
			}
		} // TSprig.ImageIndex
		
		//------------------------------------------- TSprig.StateIndex ---------

		[TImageIndex]
		[Browsable(false)]
		public int StateIndex
		{
			[return: TImageIndex]
			get
			{
				int f = GetStateIndex();
				return f;
			}
		} // TSprig.StateIndex
		
		//------------------------------------------- TSprig.ClearTreeNode ---------

		public void ClearTreeNode()
		{
			ClearTreeNode(true, true);
		} // TSprig.ClearTreeNode

		//------------------------------------------- TSprig.ClearTreeNode 2 params ---------

		public void ClearTreeNode(bool ARecurse, [DefaultParameterValue(true)] bool AFreeNode)
		{
			EnsureUpdate();
			if (ARecurse)
			{
				// Children are cleared from last to first, so any removal during the walk does not
				// shift the indexes still to be visited.
				for (int i = Count() - 1; i >= 0; i--)
				{
					get_Items(i).ClearTreeNode(true, true);
				}
			}
			if (TreeNode != null)
			{
				TTreeNode tempVar = TreeNode;
				currentTreeNode = null;
				tempVar.Data = null;
				// The sprig drops its node link and clears the node's Data before deleting the
				// node. The node is only deleted while its tree view is not being destroyed,
				// because the view frees its nodes itself then.
				if (AFreeNode && ((TComponentHelper.get_ComponentState(tempVar.TreeView) & TComponentState.csDestroying) == 0))
				{
					tempVar.Delete();
				}
			}

		} // TSprig.ClearTreeNode

		//------------------------------------------- TSprig.Name ---------

		/// <summary>
		/// Accesor for the Name property.
		/// </summary>
		/// <returns>
		/// A string containing the name of the sprig.
		/// </returns>

		public virtual string Name()
		{
			string f = UniqueName();
			return f;
		} // TSprig.Name

		

		//------------------------------------------- TSprig.Caption ---------
		// If you override Caption, change the default IncludeIndexInCaption
		// to continue to include the index in your caption.

		/// <summary>
		/// Accesor for the Caption property.
		/// </summary>
		/// <returns>
		/// If you override Caption, change the default IncludeIndexInCaption to continue to include the index in your caption.
		/// </returns>
		///<remarks>
		/// TSprig.Caption controls the text that will be displayed on the tree node,
		/// depending on its value as returned from its call to CaptionFor.
		/// </remarks>

		public virtual string Caption()
		{
			string f = CaptionFor(Name(), "", "");
			if (IncludeIndexInCaption())
			{
				// For example, ItemIndex 3 and caption "Col" give "3 - Col".
				f = SysUtils.Format("%d - %s", new object[] {ItemIndex(), f});
			}

			return f;
		} // TSprig.Caption

		

		//------------------------------------------- TSprig.Hint ---------

		public virtual string Hint()
		{
			string f = "";
			return f;
		} // TSprig.Hint


		//------------------------------------------- TSprig.PrepareMenu ---------

		public virtual void PrepareMenu([In] IMenuItems AItems)
		{
	
		} // TSprig.PrepareMenu

		//------------------------------------------- TSprig.ShowRegisteredMenus ---------

		public virtual bool ShowRegisteredMenus()
		{
			bool f = Item != null;
			return f;
		} // TSprig.ShowRegisteredMenus
	
		//------------------------------------------- TSprig.DragClass ---------

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference DragClass()
		{
			ClassReference f;
			if (Item != null)
			{
				f = TObjectHelper.ClassType(Item);
			}
			else
			{
				f = ClassType();
			}
			return f;
		} // TSprig.DragClass

		//------------------------------------------- TSprig.DragOver ---------
		// The (self) sprig wants to be added to the given sprig (AItem).

		public virtual bool DragOver(TSprig AItem)
		{
			bool f = false;
			if (AItem != null)
			{
				f = AItem.DragOverTo(this);
			}
			return f;
		} // TSprig.DragOver

		//------------------------------------------- TSprig.DragOverTo ---------
		// The given sprig (AParent) wants self as a child.

		public virtual bool DragOverTo(TSprig AParent)
		{
			MemberInfo f;
			bool g = false;
			if (!string.IsNullOrEmpty((TObjectHelper.ClassType(this) as SprigClass).ParentProperty()))
			{
				f = TypInfo.GetPropInfo(Item, (TObjectHelper.ClassType(this) as SprigClass).ParentProperty(), TTypeKinds.tkClass);
				if (f != null)
				{
					int h;
					// A root target always accepts, because dropping there clears the parent
					// property. Any other target accepts only if its item fits the declared class
					// of the parent property.
					if (!(AParent is TRootSprig) && !TypInfo.GetTypeData(TPropInfoHelper.PropType(f)).ClassType().InstanceType().IsInstanceOfType(AParent.Item))
					{
						h = 0; 
					}
					else
					{
						h = 1; 
					}
					g = h != 0;
				}
			}
			return g;
		} // TSprig.DragOverTo
	
		//------------------------------------------- TSprig.DragDrop ---------
		// Calls me to activate the dragged item.

		public virtual bool DragDrop(TSprig AItem)
		{
			bool f = false;
			if (AItem != null)
			{
				f = AItem.DragDropTo(this);
			}
			return f;
		} // TSprig.DragDrop


		//------------------------------------------- TSprig.DragDropTo ---------
		// Tells me to activate the dragged item.

		public virtual bool DragDropTo(TSprig AParent)
		{
			MemberInfo f;
			bool g = false;
			// A drop onto the current parent is refused, so no redundant property write happens. A
			// root target sets the parent property to null.
			if (!string.IsNullOrEmpty((TObjectHelper.ClassType(this) as SprigClass).ParentProperty()) && !object.Equals(AParent, Parent))
			{
				f = TypInfo.GetPropInfo(Item, (TObjectHelper.ClassType(this) as SprigClass).ParentProperty(), TTypeKinds.tkClass);
				if (f != null)
				{
					if (AParent is TRootSprig)
					{
						TypInfo.SetObjectProp(Item, f, null, true);
					}
					else
					{
						TypInfo.SetObjectProp(Item, f, AParent.Item, true);
					}
					g = true;
				}
			}

			return g;
		} // TSprig.DragDropTo

		//------------------------------------------- TSprig.PaletteOver ---------

		public virtual bool PaletteOver(SprigClass ASprigClass, [TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			bool f = false;
			if (ASprigClass != null)
			{
				f = ASprigClass.PaletteOverTo(this, AClass);
			}
			return f;
		} // TSprig.PaletteOver

		//------------------------------------------- TSprig.Add ---------
		// Puts its own TSprig in a tree structure of other TSprigs

		public TSprig Add(TSprig AItem)
		{
			// Adding is a no-op when the item is already a direct child, or when this sprig lies
			// inside the item's own subtree. The second check keeps a sprig from becoming its own
			// ancestor.
			if (!object.Equals(AItem.Parent, this) && !AItem.Parents(this))
			{
				if (AItem.Parent != null && AItem.Parent.children != null)
				{
					// The tree node is cleared before the move so no stale view node stays under
					// the old parent. Extract removes the sprig from the old list without freeing
					// it.
					AItem.ClearTreeNode();
					AItem.Parent.children.Extract(AItem);
				}
				if (children == null)
				{
					children = new TObjectList();
				}
				int f;
				if (SortByIndex())
				{
					// When sorting by index, the sprig goes before the first child whose ItemIndex
					// is not lower. Equal indexes therefore land after existing peers; for
					// example, inserting ItemIndex 2 among 1,2,3 gives 1,2,new,3.
					for (f = 0; f < Count() && get_Items(f).ItemIndex() < AItem.ItemIndex(); f++)
					{}
				}
				else
				{
					f = Count();
				}
				children.Insert(f, AItem);
				AItem.parentSprig = this;

				// A sprig that already has a root keeps it and is not registered again. Only
				// rootless sprigs inherit this root and are added to its item registry.
				if (AItem.Root == null)
				{
					AItem.rootSprig = Root;

					if (Root != null)
					{
						Root.AddItem(AItem);
					}
				}
				// A sprig with no root has no flag to set. Setting the flag on the root marks the
				// tree as changed.
				if (Root != null)
				{
					Root.xj = true;
				}
			}
			
			TSprig g = AItem;
			return g;
		} // TSprig.Add

		//------------------------------------------- TSprig.Find ---------

		public TSprig Find(MarshalByRefObject AItem, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f = FindItem(AItem, Recurse);
			return f;
		} // TSprig.Find

		
		//------------------------------------------- TSprig.Find 3 params ---------

		public TSprig Find([In] string AName, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f = FindItemByName(AName, null, Recurse);
			return f;
		} // TSprig.Find
		
		//------------------------------------------- TSprig.Find 4 params ---------

		public TSprig Find([In] string AName, [TAliasType(typeof(ClassReference))] ClassReference AClass, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f = FindItemByName(AName, AClass, Recurse);
			return f;
		} // TSprig.Find

		//------------------------------------------- TSprig.FindPath ---------

		public TSprig FindPath([In] string APath, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f = FindItemByPath(APath, Recurse);
			return f;
		} // TSprig.FindPath

		//------------------------------------------- TSprig.IndexOf ---------

		public int IndexOf(TSprig AItem)
		{
			int f = -1;
			if (children != null)
			{
				f = children.IndexOf(AItem);
			}
			return f;
		} // TSprig.IndexOf


		//------------------------------------------- TSprig.SetIndexOf ---------

		public void SetIndexOf(TSprig AItem, int Index)
		{
			if (children != null)
			{
				int f = IndexOf(AItem);
				if (f > -1)
				{
					// The target index is clamped to the range 0..Count-1. For example, with 4
					// children, Index 9 moves to 3 and Index -2 moves to 0. An unknown item is
					// ignored.
					children.Move(IndexOf(AItem), Math.Max(0, Math.Min(Index, children.Count - 1)));
				}
			}
		} // TSprig.SetIndexOf

        
        //------------------------------------------- TSprig.ForEach ---------

        public void ForEach(TSprigAction ABefore,
			[DefaultParameterValue(null)]TSprigAction AAfter)
		{
			if (!Invalid)
			{
				if (ABefore != null )
				{
					ABefore(this);
				}

				// Children are visited from last to first. ABefore runs before the subtree and
				// AAfter after it, and invalid sprigs and their subtrees are skipped.
				for (int i = Count() - 1; i >= 0; i--)
				{
					get_Items(i).ForEach(ABefore, AAfter);
				}
				if (AAfter != null )
				{
					AAfter(this);
				}
			}
		} // TSprig.ForEach


		//------------------------------------------- TSprig.ClearUnneededSprigs ---------
		// Deletes all sub-sprigs without sub-sprigs, or invalid subsprigs

		public void ClearUnneededSprigs()
		{ 
			TSprig f;
			// The walk runs backwards because freeing a child removes it from this list.
			// Grandchildren are pruned first, so a transient sprig left empty by that pruning is
			// freed too.
			for (int i = Count() - 1; i >= 0; i--)
			{
				f = get_Items(i);
				f.ClearUnneededSprigs();
				
				if ((f.Transient() && (f.Count() == 0)) || f.Invalid)
					f.Free();
			}
		} // TSprig.ClearUnneededSprigs

		//------------------------------------------- TSprig.DeleteStyle ---------

		public virtual TSprigDeleteStyle DeleteStyle()
		{
			TSprigDeleteStyle f = new TSprigDeleteStyle[]{TSprigDeleteStyle.dsNone,TSprigDeleteStyle.dsPlainItem}[Item != null ? 1 : 0];
			return f;
		} // TSprig.DeleteStyle

		//------------------------------------------- TSprig.CustomDelete ---------

		public virtual bool CustomDelete()
		{
			bool f = false;
			return f;
		} // TSprig.CustomDelete
		


		//------------------------------------------- TSprig.CanMove ---------
		// AUp indicates direction; true = up, false = down.

		public virtual bool CanMove(bool AUp)
		{
			int i;
			// Moving requires a sorted parent and a structure node that has a parent. After that,
			// the sibling in the chosen direction must accept this sprig by DragOver. The first
			// and last positions have no such sibling in their direction.
			if (Parent == null || !Parent.SortByIndex() || structureNode == null || structureNode.Parent == null)
			{
				i = 0;
			}
			else
			{
				i = 1;
			}
			bool f = i != 0;
			if (f)
			{
				TSprig g = null;
				int h = Parent.IndexOf(this);
				if (AUp && (h > 0 ))
				{
					g = Parent.get_Items(h - 1);
				}
				else if (!AUp && (h < Parent.Count() - 1 ))
				{
					g = Parent.get_Items(h + 1);
				}
				int j;
				if (g == null || !g.DragOver(this))
				{
					j = 0;
				}
				else
				{
					j = 1;
				}
				f = j != 0;
			}
			return f;
		} // TSprig.CanMove
		
		//------------------------------------------- TSprig.Move ---------

		public virtual bool Move(bool AUp)
		{
			BeginUpdate();
			bool f;
			TSprig g;
			try
			{
				// Move assumes CanMove returned true for the same direction. Without that, a
				// missing parent or an index of 0 or Count-1 indexes out of range.
				int h = Parent.IndexOf(this);
				if (AUp)
				{
					g = Parent.get_Items(h - 1);
				}
				else
				{
					g = Parent.get_Items(h + 1);
				}
				// The move is done by dropping onto the neighbour, so it only changes order if
				// that drop reparents or reorders the item. The item is reselected only on
				// success.
				f = g.DragDrop(this);
				if (f)
				{
					SelectItems(new MarshalByRefObject[]{Item}, true);
				}
			}
			finally
			{
				EndUpdate();
			}
			return f;
		} // TSprig.Move
		
		//------------------------------------------- TSprig.CanAdd ---------

		public virtual bool CanAdd()
		{
			bool f = AddTypeCount() > 0;
			return f;
		} // TSprig.CanAdd
		
		//------------------------------------------- TSprig.AddTypeCount ---------

		public virtual int AddTypeCount()
		{
			int f = 0;
			return f;
		} // TSprig.AddTypeCount

		//------------------------------------------- TSprig.AddTypes ---------
		// What items can be added as children to this item

		[IndexerName("AddTypes")]
		[Browsable(false)]
		public string this[int Index]
		{
			get
			{
				string f = GetAddType(Index);
				return f;
			}
		} // TSprig.AddTypes

		//------------------------------------------- TSprig.AddType ---------

		public virtual void AddType(int Index)
		{

		} // TSprig.AddType
	

		//------------------------------------------- TSprig.SortItems ---------

		public virtual void SortItems()
		{
            if (children != null && children.Count > 0 && SortByIndex())
            {
                children.Sort(new TListSortCompare(TreeIntf.CompareSprigItems));
            }
		} // TSprig.SortItems

		
		//------------------------------------------- TSprig.SortByIndex ---------

		public virtual bool SortByIndex()
		{
			bool f = false;
			return f;
		} // TSprig.SortByIndex

	
		//------------------------------------------- TSprig.IncludeIndexInCaption ---------

		public virtual bool IncludeIndexInCaption()
		{
			bool f = false;
			return f;
		} // TSprig.IncludeIndexInCaption

		//------------------------------------------- TSprig.ItemIndex ---------

		public virtual int ItemIndex()
		{
			int f = 0;
			return f;
		} // TSprig.ItemIndex

	
		//------------------------------------------- TSprig.CopyGlyph ---------

		public virtual bool CopyGlyph(TBitmap ABitmap)
		{
			int g;
            if (TreeIntf.CopySprigGlyphFunc == null || !TreeIntf.CopySprigGlyphFunc(this, ABitmap))
			{
				g = 0;
			}
			else
			{
				g = 1;
			}
			bool f = g != 0;
			return f;
		} // TSprig.CopyGlyph

		
		//------------------------------------------- TSprig.Root ---------

		[Browsable(false)]
		public TRootSprig Root
		{
			get
			{
				TRootSprig f = rootSprig;
				return f;
			}
		} // TSprig.Root

		//------------------------------------------- TSprig.Parent ---------

		[Browsable(false)]
		public TSprig Parent
		{
			get
			{
				TSprig f = parentSprig;
				return f;
			}
		} // TSprig.Parent

		//------------------------------------------- TSprig.Parents ---------

		public bool Parents(TSprig ASprig)
		{
            bool f;

			// The walk goes from ASprig up through its ancestors and returns true if this sprig is
			// found. ASprig must not be null, since the loop dereferences it before testing.
			do 
			{
                // Note the direction: A.Parents(B) is true when A is B or an ancestor of B.
                f = object.Equals(ASprig, this);
                ASprig = ASprig.Parent;
			}
			while (f != true && ASprig != null);
            
			return f;
		} // TSprig.Parents

		//------------------------------------------- TSprig.Path ---------

		public string Path()
		{
			string f = UniqueName();
			if (Parent != null)
			{
				// Paths join the UniqueName values from the root down with backslashes, for
				// example "Form1\Panel1\Button1".
				f = SysUtils.Format("%s\\%s", new object[] {Parent.Path(), f});
			}
			return f;
		} // TSprig.Path
		
		//------------------------------------------- TSprig.get_Items ---------

		public TSprig get_Items(int Index)
		{
			TSprig f = GetItem(Index);
			return f;
		} // TSprig.get_Items
		

		//------------------------------------------- TSprig.Count ---------

		public int Count()
		{
			int f = 0;
			if (children != null)
			{
				f = children.Count;
			}
			return f;
		} // TSprig.Count
		
		//------------------------------------------- TSprig.get_Index ---------

		[Browsable(false)]
		public int Index
		{
			get
			{
				int f = GetIndex();
				return f;
			}
			set
			{
				SetIndex(value);
			}
		} // TSprig.get_Index

		//------------------------------------------- TSprig.Reparent ---------

		public virtual void Reparent()
		{
		} // TSprig.Reparent

		
		//------------------------------------------- TSprig.Construct ---------

		public virtual Component Construct([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			MarshalByRefObject f;
			Component g = null;
			// New components are owned by this item if it is a component, else by the Owner
			// sprig's item, else by the root's item. Nothing is created without a component owner
			// and a designer.
			if (Item != null && (Item is Component))
			{
				f = Item;
			}
			else if (Owner() != null)
			{
				f = Owner().Item;
			}
			else
			{
				f = Root.Item;
			}
			IDesigner h;
			if ((f is Component) && GetDesigner(out h))
			{
				g = h.CreateComponent(AClass, f as Component, 0, 0, 0, 0);
			}
			return g;
		} // TSprig.Construct
	
		//------------------------------------------- TSprig.SeekParent ---------

		public TSprig SeekParent(MarshalByRefObject AItem, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f = null;
			if (AItem != null)
			{
				// The search tries the direct parent first, then the Owner sprig, then the whole
				// root. It falls back to the root itself, so the result is only null when Root is
				// null.
				if (Parent != null && object.Equals(Parent.Item, AItem))
				{
					f = Parent;
				}
				else if (Owner() != null)
				{
					f = Owner().Find(AItem, Recurse);
				}
				if (f == null)
				{
					if (Root != null)
					{
						f = Root.Find(AItem, Recurse);
					}
					if (f == null)
					{
						f = Root;
					}
				}
			}
			else
			{
				f = Root;
			}
			return f;
		} // TSprig.SeekParent


		//------------------------------------------- TSprig.SeekParent 2 params ---------

		public TSprig SeekParent([In] string AName, [DefaultParameterValue(true)] bool Recurse)
		{
			TSprig f = null;
			if (!string.IsNullOrEmpty(AName))
			{
				if (Parent != null && SysUtils.SameText(Parent.Name(),AName))
				{
					f = Parent;
				}
				else if (Owner() != null)
				{
					f = Owner().Find(AName, Recurse);
				}
				if (f == null)
				{
					if (Root != null)
					{
						f = Root.Find(AName, Recurse);
					}
					if (f == null)
					{
						f = Root;
					}
				}
			}
			else
			{
				f = Root;
			}
			return f;
		} // TSprig.SeekParent
		
		//------------------------------------------- TSprig.SeekParent 3 Params ---------

		public TSprig SeekParent([In] string AName, [TAliasType(typeof(ClassReference))] ClassReference AClass, [DefaultParameterValue(true)] bool Recurse)
		{
			// Both a name and a class are required. Otherwise the root is returned, as it is when
			// nothing is found.
			TSprig f = null;
			if (!string.IsNullOrEmpty(AName) && (AClass != null))
			{
				if ((Parent != null) && (Parent.Item != null) && (AClass.InstanceType().IsInstanceOfType(Parent.Item)) && (SysUtils.SameText(Parent.Name(), AName)))
				{
					f = Parent;
				}
				else if (Owner() != null)
				{
					f = Owner().Find(AName, AClass, Recurse);
				}
				if (f == null)
				{
					if (Root != null)
					{
						f = Root.Find(AName, AClass, Recurse);
					}
					if (f == null)
					{
						f = Root;
					}
				}
			}
			else
			{
				f = Root;
			}
			return f;
		} // TSprig.SeekParent
		


		//------------------------------------------- TSprig.FigureParent ---------
		// Automatically locate where the sprig should go in the tree
		// Usually called at construction.

		public virtual void FigureParent()
		{
			MarshalByRefObject f = null;
			if (Item != null)
			{
				if (!string.IsNullOrEmpty((TObjectHelper.ClassType(this) as SprigClass).ParentProperty()))
				{
					MemberInfo g = TypInfo.GetPropInfo(Item, (TObjectHelper.ClassType(this) as SprigClass).ParentProperty(), TTypeKinds.tkClass);
					if (g != null)
					{
						f = TypInfo.GetObjectProp(Item, g, DelphiSystem.ClassFromTypeHandle(typeof(MarshalByRefObject).TypeHandle)) as MarshalByRefObject;
					}
				}
				// If the parent property yields nothing, a component's parent component is used
				// instead. Sprigs with no parent object go under the Owner sprig, or else the
				// root.
				if (f == null && Item is Component)
				{
					f = (DelphiSystem.GetHelperInterface(Item as Component, typeof(TComponentHelper)) as IComponentLifecycle).GetParentComponent();
				}
			}
			if (f != null)
			{
				// SeekParent may return null when Root is null, and then this call fails.
				SeekParent(f, true).Add(this);
			}
			else if (Owner() != null)
			{
				Owner().Add(this);
			}
			else
			{
				Root.Add(this);
			}
		} // TSprig.FigureParent


		//------------------------------------------- TSprig.FigureChildren ---------
		// Automatically create sprig children
		// Creates sprigs for TCollections in published properties.

		public virtual void FigureChildren()
		{
			if (Item != null && !childrenFigured)
			{
				// The flag is set before the work, so a second call never creates collection
				// sprigs twice, even if this one is interrupted.
				childrenFigured = true;
				object f;
				int g, h;
				TSprig i;
				MemberInfo[] j = TypInfo.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(Item)), TTypeKinds.tkClass, true);
				int k = j != null ? j.Length : 0;
				// The loop walks h upward from 0 to the last property. The bound g is fixed at
				// Length-1, so an empty list gives g = -1 and the body never runs.
				for (g = k - 1, h = 0; g >= h; h++)
				{
					f = TypInfo.GetObjectProp(Item, j[h], null);
					// Only collections that resolve to an ultimate owner get a child sprig. A
					// collection that is already a direct child (non-recursive find) is not
					// duplicated.
					if (f is TCollection && Classes.GetUltimateOwner(f as TCollection) != null)
					{
						i = Find(f as TCollection, false);
						if (i == null)
						{
							SprigClass l = TreeIntf.FindBestSprigClass((f as TCollection).ClassType(), TCollectionSprig.CollectionSprigFactory.anl);
							if (l != null)
							{
								i = l.CreateInstance(f as TCollection) as TSprig;
								(i as TCollectionSprig).a = j[h].Name;
								(i as TCollectionSprig).xz = this;
								Add(i);
							}
						}
					}
				}
			}
		} // TSprig.FigureChildren

		//------------------------------------------- TSprig.TruncateCaption ---------
		// Long captions are cut down to 76 characters followed by an ellipsis.

		private static string TruncateCaption([In] string f)
		{
			string g;
			int length = f != null ? f.Length : 0;
			// Captions of 80 characters or more keep the first 76 characters and get "... "
			// appended, giving 80 characters in total. A null caption passes through unchanged.
			if (length >= 80)
			{
				g = f.Substring(0, 76) + "... ";
			}
			else
			{
				g = f;
			}
			return g;
		} // TSprig.TruncateCaption
	} // TSprig
} // Elrevia.Vcl.Design.TreeIntf
