/*
 * Builds a tree of TUpdateObject nodes, each pairing a designed object with its ancestor object,
 * with one child node per inherited child component and per object-valued property. The
 * constructor collects the published properties, creates property children, and then Filter prunes
 * the property list. When comparing, a property stays only if its current value still equals the
 * ancestor's. Update then walks the tree, copies ancestor values onto the kept properties, lets
 * the filer update, reorders child components, reassigns collections and recurses. Revert and
 * CanRevert route a request by instance to the matching node, ComponentDelete frees nodes, and
 * FObjectOwner/FAncestorOwner map ancestor-side references to object-side ones.
 */
namespace Elrevia.Vcl.Design
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Component = System.ComponentModel.Component;

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.Update")]
	public partial class TUpdateObject : System.IDisposable
	{
		/// <summary>
		/// Guarded by Disposed_ so a second call does nothing. The node first unhooks itself from
		/// its owner's child list so the parent never holds a freed entry.
		/// </summary>
		public virtual void Dispose()
		{
			if ( !this.Disposed_ )
			{
				if ( this.FOwner != null )
				{
					this.FOwner.FChildList.Remove(this);
				}
				TObjectHelper.Free(this.FPropList);
				TObjectHelper.Free(this.FOriginalPropList);
				// Children are freed from last to first because each child's Dispose removes
				// itself from this FChildList, which would shift the indexes of any entries not
				// yet visited.
				int LIndex = this.FChildList.Count - 1;
				if ( LIndex >= 0 )
				{
					do
					{
						(this.FChildList[LIndex] as TUpdateObject).Free();
						--LIndex;
					}
					while ( !(LIndex == -1) );
				}
				this.FChildList.Free();
				this.FUpdateFiler.Free();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Routes through TObjectHelper.Free rather than calling Dispose directly.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Parent node in the tree, or null for the root; the constructor and Dispose keep the
		/// parent's FChildList in step with this link.
		/// </summary>
		internal TUpdateObject FOwner;
		
		/// <summary>
		/// The designed instance whose properties are overwritten. For property children,
		/// ValidateObjects re-reads it from the owner's property.
		/// </summary>
		internal MarshalByRefObject FObject;
		
		internal MarshalByRefObject FAncestor;
		
		/// <summary>
		/// Owner of FObject used to resolve component names. It is the object itself for a root, an
		/// inline child or an unowned component, and it is inherited from the parent for
		/// non-component nodes.
		/// </summary>
		internal Component FObjectOwner;
		
		internal Component FAncestorOwner;
		
		/// <summary>
		/// Working list of properties still to be updated. It keeps the relative order of
		/// FOriginalPropList, which Revert depends on when it reinserts an entry.
		/// </summary>
		internal System.Collections.ArrayList FPropList;
		
		internal System.Collections.ArrayList FOriginalPropList;
		
		internal TList FChildList;
		
		internal TUpdateFiler FUpdateFiler;
		
		internal bool FIsComponent;
		
		internal bool FIsCollection;
		
		/// <summary>
		/// Stays true only while the object and ancestor collections compare equal during Filter;
		/// Update reassigns the collection only when it is true.
		/// </summary>
		internal bool FUpdateCollection;
		
		/// <summary>
		/// Cleared by FilterOrder when the ancestor child found at a descendant position is a
		/// different node; ReorderChildren then leaves that child where it is.
		/// </summary>
		internal bool FUpdateOrder;
		
		/// <summary>
		/// Target child position that ReorderChildren computes; -1 means the child is already in
		/// place.
		/// </summary>
		internal int FOrder;
		
		/// <summary>
		/// Property on the parent through which this node's object is reached; null for component
		/// children and the root.
		/// </summary>
		internal System.Reflection.MemberInfo FPropInfo;
		
		/// <summary>
		/// Controls whether Filter compares values with the ancestor. It is forced to true at the
		/// end of construction, so any later Filter call always compares.
		/// </summary>
		internal bool FCompare;
		
		protected internal bool Disposed_;
		
		internal TUpdateObject(TUpdateObject AOwner, MarshalByRefObject AObject, MarshalByRefObject AAncestor, System.Reflection.MemberInfo APropInfo, bool Compare, [DefaultParameterValue(false)] bool AsRoot)
		{
			#region Variables déclarées
			
			ObjectAncestorCompare LCreateData = default(ObjectAncestorCompare);
			#endregion
			
			#region Instructions
			
			// The creation data is passed by ref into CreatePropertyChildren so that property
			// children inherit the same object, ancestor and compare flag.
			LCreateData.Compare = Compare;
			LCreateData.AAncestor = AAncestor;
			LCreateData.AObject = AObject;
			this.FObject = LCreateData.AObject;
			this.FAncestor = LCreateData.AAncestor;
			this.FChildList = new TList();
			this.FOwner = AOwner;
			this.FCompare = LCreateData.Compare;
			this.FUpdateOrder = true;
			this.FUpdateCollection = true;
			this.FPropInfo = APropInfo;
			if ( this.FOwner != null )
			{
				this.FOwner.FChildList.Add(this);
			}
			// FPropList starts as a copy of the original list so that Filter can remove entries
			// while Revert can still find each property's original position.
			this.FOriginalPropList = new System.Collections.ArrayList(TypInfo.GetPropInfos(TObjectHelper.ClassInfo(TObjectHelper.ClassType(LCreateData.AObject))));
			this.FPropList = new System.Collections.ArrayList(this.FOriginalPropList);
			// Subcomponents are not counted as components here, so they get no owner lookup or
			// child reordering and are handled like plain property objects.
			this.FIsComponent = (LCreateData.AObject is Component) && ((TComponentHelper.get_ComponentStyle(LCreateData.AObject as Component) & TComponentStyle.csSubComponent) == 0);
			this.FIsCollection = LCreateData.AObject is TCollection;
			if ( this.FIsComponent )
			{
				this.FObjectOwner = TComponentHelper.get_Owner(this.FObject as Component);
				this.FAncestorOwner = TComponentHelper.get_Owner(this.FAncestor as Component);
				// root object is the owner
				if ( AsRoot || (this.FObjectOwner == null) )
				{
					this.FObjectOwner = this.FObject as Component;
				}
				if ( AsRoot || (this.FAncestorOwner == null) )
				{
					this.FAncestorOwner = this.FAncestor as Component;
				}
			}
			else
			{
				// A non-component node borrows its parent's owners, so it must always be created
				// with a non-null AOwner.
				this.FObjectOwner = AOwner.FObjectOwner;
				this.FAncestorOwner = AOwner.FAncestorOwner;
			}
			this.FUpdateFiler = new TUpdateFiler(this, LCreateData.Compare);
			// Property children must exist before Filter runs, because Filter keeps a class
			// property whenever FindChildProp finds a node for it.
			CreatePropertyChildren(ref LCreateData, this);
			this.Filter();
			if ( this.FIsComponent )
			{
				// Inherited child components are enumerated only after filtering; each AddChild
				// builds a node whose own constructor filters that subtree.
				new TFilerAccess(this.FObject).GetChildren(new TGetChildProc(this.AddChild), this.FObjectOwner);
			}
			this.FilterOrder();
			// From here on every Filter and FilterOrder call compares against the ancestor, even
			// when the constructor was given Compare false.
			this.FCompare = true;
			#endregion
		}
		
		/// <summary>
		/// Callback for GetChildren. Only components flagged csAncestor get a node, so components
		/// added in the descendant alone are never linked.
		/// </summary>
		internal void AddChild( Component Component)
		{
			if ( (TComponentHelper.get_ComponentState(Component) & TComponentState.csAncestor) != 0 )
			{
				Component LAncestor;
				Component LComponent = null;
				LAncestor = null;
				// Chooses where to look for the counterpart: the ancestor owner for components
				// owned by this node's owner, or the ancestor object itself for components owned
				// by FObject.
				if ( object.Equals(TComponentHelper.get_Owner(Component), this.FObjectOwner) )
				{
					LAncestor = this.FAncestorOwner;
				}
				else if ( object.Equals(TComponentHelper.get_Owner(Component), this.FObject) )
				{
					LAncestor = this.FAncestor as Component;
				}
				if ( LAncestor != null )
				{
					// Named components are matched by name, for example Button1 owned by
					// FObjectOwner maps to FindComponent(FAncestorOwner, "Button1"); unnamed ones
					// are matched by their position in the ancestor's Components.
					if ( !string.IsNullOrEmpty(TComponentHelper.get_Name(Component)) )
					{
						LComponent = TComponentHelper.FindComponent(LAncestor, TComponentHelper.get_Name(Component));
					}
					else
					{
						LComponent = TComponentHelper.get_Components(LAncestor, TComponentHelper.get_ComponentIndex(Component));
					}
				}
				if ( LComponent != null )
				{
					// An inline child passes AsRoot true, so the new node treats itself as the
					// owner instead of the outer form.
					new TUpdateObject(this, Component, LComponent, null, this.FCompare, (TComponentHelper.get_ComponentState(Component) & TComponentState.csInline) != 0);
				}
			}
		}
		
		/// <summary>
		/// Searches depth first for the node whose FObject is Instance. Continue becomes false as
		/// soon as that node is reached, which stops every enclosing loop.
		/// </summary>
		internal bool CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo,  ref bool Continue)
		{
			#region Variables locales
			
			int LIndex;
			#endregion
			
			#region Variables déclarées
			
			bool Result = false;
			#endregion
			
			#region Instructions
			
			if ( object.Equals(Instance, this.FObject) )
			{
				Continue = false;
				// A property can be reverted only if it is readable, writable and stored on the
				// ancestor, and only when an ancestor exists.
				Result = (PropInfo != null) && (this.FAncestor != null) && TypInfo.CanRead(PropInfo) && TypInfo.CanWrite(PropInfo) && TypInfo.IsStoredProp(this.FAncestor, PropInfo);
			}
			else
			{
				Continue = true;
				int LLastIndex = this.FChildList.Count - 1;
				LIndex = 0;
				if ( LLastIndex >= LIndex )
				{
					do
					{
						// If no node matches, Result keeps the value from the last child visited;
						// with no children it stays false.
						Result = (this.FChildList[LIndex] as TUpdateObject).CanRevert(Instance, PropInfo,  ref Continue);
						if ( !Continue )
						{
							break;
						}
						++LIndex;
					}
					while ( !(LIndex == LLastIndex + 1) );
				}
			}
			return Result;
			#endregion
		}
		
		/// <summary>
		/// Reads the ancestor's event handler. If the handler's Data is the ancestor owner, it is
		/// rebound to FObjectOwner so the descendant's own instance receives the event.
		/// </summary>
		internal TMethod GetAncestorMethod(System.Reflection.MemberInfo PropInfo)
		{
			#region Variables déclarées
			
			TMethod Result = default(TMethod);
			#endregion
			
			#region Instructions
			
			Result = TypInfo.GetMethodProp(this.FAncestor, PropInfo);
			if ( object.Equals(Result.Data, this.FAncestorOwner) )
			{
				Result.Data = this.FObjectOwner;
			}
			return Result;
			#endregion
		}
		
		/// <summary>
		/// Maps an ancestor-side reference to the object side. A component owned by FAncestorOwner
		/// is replaced by the same-named component of FObjectOwner, which is null if that name does
		/// not exist there. Other components are returned unchanged, and non-components yield null.
		/// </summary>
		internal object GetAncestorPointer(object Value)
		{
			#region Variables déclarées
			
			object Result = null;
			#endregion
			
			#region Instructions
			
			Result = null;
			if ( Value != null && Value is Component )
			{
				if ( object.Equals(TComponentHelper.get_Owner(Value as Component), this.FAncestorOwner) )
				{
					Result = TComponentHelper.FindComponent(this.FObjectOwner, TComponentHelper.get_Name(Value as Component));
				}
				else
				{
					Result = Value;
				}
			}
			return Result;
			#endregion
		}
		
		internal object GetAncestorReference(System.Reflection.MemberInfo PropInfo)
		{
			#region Variables déclarées
			
			object Result = null;
			#endregion
			
			#region Instructions
			
			Result = this.GetAncestorPointer(TypInfo.GetObjectProp(this.FAncestor, PropInfo, null));
			return Result;
			#endregion
		}
		
		/// <summary>
		/// Searches breadth first by one level: it checks this node, then each direct child's
		/// object and ancestor, and only then recurses into each child. It returns null when
		/// nothing matches.
		/// </summary>
		internal TUpdateObject FindChild(Component Component)
		{
			#region Variables locales
			
			int LIndex;
			int LLastIndex;
			#endregion
			
			#region Variables déclarées
			
			TUpdateObject Result = null;
			#endregion
			
			#region Instructions
			
			Result = this;
			if ( object.Equals(this.FObject, Component) || object.Equals(this.FAncestor, Component) )
			{
				return Result;
			}
			LLastIndex = this.FChildList.Count - 1;
			LIndex = 0;
			if ( LLastIndex >= LIndex )
			{
				do
				{
					Result = this.FChildList[LIndex] as TUpdateObject;
					if ( object.Equals(Result.FObject, Component) || object.Equals(Result.FAncestor, Component) )
					{
						return Result;
					}
					++LIndex;
				}
				while ( !(LIndex == LLastIndex + 1) );
			}
			LLastIndex = this.FChildList.Count - 1;
			LIndex = 0;
			if ( LLastIndex >= LIndex )
			{
				do
				{
					Result = (this.FChildList[LIndex] as TUpdateObject).FindChild(Component);
					if ( Result != null )
					{
						return Result;
					}
					++LIndex;
				}
				while ( !(LIndex == LLastIndex + 1) );
			}
			Result = null;
			return Result;
			#endregion
		}
		
		/// <summary>
		/// Looks only at direct children and matches them by the property they were created from; a
		/// null property always gives null.
		/// </summary>
		internal TUpdateObject FindChildProp(System.Reflection.MemberInfo APropInfo)
		{
			#region Variables locales
			
			int LIndex;
			#endregion
			
			#region Variables déclarées
			
			TUpdateObject Result = null;
			#endregion
			
			#region Instructions
			
			if ( APropInfo != null )
			{
				int LLastIndex = this.FChildList.Count - 1;
				LIndex = 0;
				if ( LLastIndex >= LIndex )
				{
					do
					{
						Result = this.FChildList[LIndex] as TUpdateObject;
						if ( object.Equals(Result.FPropInfo, APropInfo) )
						{
							return Result;
						}
						++LIndex;
					}
					while ( !(LIndex == LLastIndex + 1) );
				}
			}
			Result = null;
			return Result;
			#endregion
		}
		
		/// <summary>
		/// A node whose object or ancestor is the deleted component frees itself together with its
		/// subtree. Children are visited backwards because a freed child removes itself from this
		/// list.
		/// </summary>
		internal void ComponentDelete(Component AComponent)
		{
			#region Instructions
			
			if ( object.Equals(AComponent, this.FObject) || object.Equals(AComponent, this.FAncestor) )
			{
				this.Free();
				return;
			}
			int LIndex = this.FChildList.Count - 1;
			if ( LIndex >= 0 )
			{
				do
				{
					(this.FChildList[LIndex] as TUpdateObject).ComponentDelete(AComponent);
					--LIndex;
				}
				while ( !(LIndex == -1) );
			}
			#endregion
		}
		
		internal void Filter()
		{
			#region Variables locales
			
			int LOrder;
			#endregion
			
			#region Instructions
			
			// Property children re-read their objects first so the comparisons use the owner's
			// current property values.
			this.ValidateObjects();
			// Walks backwards so that RemoveAt does not shift entries still to be checked.
			int LPropIndex = this.FPropList.Count - 1;
			if ( LPropIndex >= 0 )
			{
				do
				{
					System.Reflection.MemberInfo LPropInfo = this.FPropList[LPropIndex] as System.Reflection.MemberInfo;
					bool LKeep = false;
					if ( CanReadWrite(this, LPropInfo) )
					{
						// When comparing, a property stays only if its value still equals the
						// ancestor's, meaning it was not overridden in the descendant and is
						// therefore safe to overwrite from the ancestor.
						if ( this.FCompare && TypInfo.IsStoredProp(this.FAncestor, LPropInfo) )
						{
							switch ( TTypeInfoHelper.Kind(TPropInfoHelper.PropType(LPropInfo)) )
							{
								case TTypeKind.tkInteger:
								case TTypeKind.tkChar:
								case TTypeKind.tkEnumeration:
								case TTypeKind.tkSet:
								case TTypeKind.tkWChar:
									LKeep = TypInfo.GetOrdProp(this.FObject, LPropInfo) == TypInfo.GetOrdProp(this.FAncestor, LPropInfo);
									break;
								case TTypeKind.tkFloat:
									LKeep = TypInfo.GetFloatProp(this.FObject, LPropInfo) == TypInfo.GetFloatProp(this.FAncestor, LPropInfo);
									break;
								case TTypeKind.tkString:
								case TTypeKind.tkLString:
									// Null strings are treated as empty, so a null value and an
									// empty string count as equal.
									LKeep = System.String.CompareOrdinal(TypInfo.GetStrProp(this.FObject, LPropInfo) ?? string.Empty, TypInfo.GetStrProp(this.FAncestor, LPropInfo) ?? string.Empty) == 0;
									break;
								case TTypeKind.tkWString:
									LKeep = System.String.CompareOrdinal(TypInfo.GetWideStrProp(this.FObject, LPropInfo) ?? string.Empty, TypInfo.GetWideStrProp(this.FAncestor, LPropInfo) ?? string.Empty) == 0;
									break;
								case TTypeKind.tkMethod:
									LKeep = Elrevia.Vcl.Design.Units.Update.MethodsEqual(TypInfo.GetMethodProp(this.FObject, LPropInfo), this.GetAncestorMethod(LPropInfo));
									break;
								case TTypeKind.tkClass:
								case TTypeKind.tkInterface:
									// An object property stays if it has its own property child
									// node, or if its reference equals the ancestor's reference
									// after mapping through the owners.
									LKeep = (this.FindChildProp(LPropInfo) != null) || object.Equals(TypInfo.GetObjectProp(this.FObject, LPropInfo, null), this.GetAncestorReference(LPropInfo));
									break;
							}
						}
						else
						{
							// include in update list
							TTypeKind LKind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(LPropInfo));
							// Without comparison, a property stays if its kind lies in the enum
							// range from tkInteger to tkWString.
							LKeep = (LKind >= TTypeKind.tkInteger) && (LKind <= TTypeKind.tkWString);
						}
					}
					if ( !LKeep )
					{
						this.FPropList.RemoveAt(LPropIndex);
					}
					--LPropIndex;
				}
				while ( !(LPropIndex == -1) );
			}
			this.FilterOrder();
			if ( this.FIsCollection && this.FUpdateCollection && this.FCompare )
			{
				// Once the collections differ, FUpdateCollection stays false, because this check
				// runs only while it is still true.
				this.FUpdateCollection = Classes.CollectionsEqual(this.FObject as TCollection, this.FAncestor as TCollection, this.FObjectOwner, this.FAncestorOwner);
			}
			if ( this.FCompare )
			{
				this.FUpdateFiler.Filter();
			}
			// Children are filtered after this node, so each child's ValidateObjects reads from an
			// already-validated parent.
			int LLastIndex = this.FChildList.Count - 1;
			LOrder = 0;
			if ( LLastIndex >= LOrder )
			{
				do
				{
					(this.FChildList[LOrder] as TUpdateObject).Filter();
					++LOrder;
				}
				while ( !(LOrder == LLastIndex + 1) );
			}
			#endregion
		}
		
		/// <summary>
		/// Pairs descendant child nodes with ancestor child nodes in sequence. Any ancestor child
		/// that sits at a different position has its FUpdateOrder cleared, so its descendant order
		/// is preserved.
		/// </summary>
		internal void FilterOrder()
		{
			#region Variables locales
			
			TUpdateObject LAncestorChild;
			int LDescendentIndex;
			#endregion
			
			#region Instructions
			
			if ( this.FIsComponent && this.FCompare )
			{
				AncestorDescendentLinks LLinks = new AncestorDescendentLinks(this, this.FObject as Component, this.FAncestor as Component);
				try
				{
					int LAncestorIndex = 0;
					for ( LDescendentIndex = 0; LDescendentIndex < LLinks.DescendentCount; LDescendentIndex++ )
					{
						if ( LLinks.get_Descendents(LDescendentIndex) != null )
						{
							// When the ancestor side runs out, the method stops early; the finally
							// block still frees the links.
							if ( LAncestorIndex >= LLinks.AncestorCount )
							{
								return ;
							}
							LAncestorChild = LLinks[LAncestorIndex];
							if ( LAncestorChild != null && !object.Equals(LAncestorChild, LLinks.get_Descendents(LDescendentIndex)) )
							{
								LAncestorChild.FUpdateOrder = false;
							}
							++LAncestorIndex;
						}
					}
				}
				finally
				{
					LLinks.Free();
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Puts PropInfo back into the update list of the node owning Instance. It returns true
		/// once that node is found, even if the property was already listed or is unknown.
		/// </summary>
		internal bool Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			#region Variables locales
			
			int LIndex;
			int LLastIndex;
			int LPropCount;
			int LPropIndex;
			int LOrigPropIndex;
			System.Reflection.MemberInfo LPropInfo;
			#endregion
			
			#region Variables déclarées
			
			bool Result = false;
			#endregion
			
			#region Instructions
			
			if ( object.Equals(Instance, this.FObject) )
			{
				Result = true;
				// The type's property count bounds the scan through FOriginalPropList so the scan
				// cannot run past the end.
				LPropCount = TypInfo.GetTypeData(TObjectHelper.ClassInfo(TObjectHelper.ClassType(this.FObject))).PropCount();
				LOrigPropIndex = -1;
				LLastIndex = this.FOriginalPropList.Count - 1;
				LIndex = 0;
				if ( LLastIndex >= LIndex )
				{
					do
					{
						if ( object.Equals(this.FOriginalPropList[LIndex], PropInfo) )
						{
							LOrigPropIndex = LIndex;
							break;
						}
						++LIndex;
					}
					while ( !(LIndex == LLastIndex + 1) );
				}
				if ( LOrigPropIndex >= 0 )
				{
					// LPropIndex is never reset between entries because FPropList keeps the
					// original order, so the scan only moves forward. For example, with original
					// A,B,C,D and list A,D, reverting C stops at D (original index 3 > 2) and
					// inserts C at index 1.
					LPropIndex = 0;
					LIndex = 0;
					for ( ; LIndex < this.FPropList.Count; LIndex++ )
					{
						LPropInfo = this.FPropList[LIndex] as System.Reflection.MemberInfo;
						if ( object.Equals(LPropInfo, PropInfo) )
						{
							return Result;
						}
						while ( !(object.Equals(this.FOriginalPropList[LPropIndex], LPropInfo)) )
						{
							++LPropIndex;
							if ( LPropIndex >= LPropCount )
							{
								return Result;
							}
						}
						if ( LPropIndex > LOrigPropIndex )
						{
							break;
						}
					}
					// If no later entry was found, LIndex equals Count and the property is
					// appended at the end.
					this.FPropList.Insert(LIndex, PropInfo);
				}
			}
			else
			{
				Result = true;
				LLastIndex = this.FChildList.Count - 1;
				LIndex = 0;
				if ( LLastIndex >= LIndex )
				{
					do
					{
						if ( (this.FChildList[LIndex] as TUpdateObject).Revert(Instance, PropInfo) )
						{
							return Result;
						}
						++LIndex;
					}
					while ( !(LIndex == LLastIndex + 1) );
				}
				Result = false;
			}
			return Result;
			#endregion
		}
		
		/// <summary>
		/// Must follow Filter: only the properties left in FPropList are written, each one only
		/// when it differs from the ancestor's value.
		/// </summary>
		internal void Update(TUpdateManager UpdateManager)
		{
			#region Variables locales
			
			int LPropIndex;
			System.Reflection.MemberInfo LPropInfo;
			int LValue;
			object LComponent;
			double LFloatValue;
			string LStrValue;
			#endregion
			
			#region Instructions
			
			this.ValidateObjects();
			if ( this.FIsComponent )
			{
				// The manager is told about the component before any of its properties change.
				UpdateManager.Updating(this.FObject as Component);
			}
			int LLastPropIndex = this.FPropList.Count - 1;
			LPropIndex = 0;
			if ( LLastPropIndex >= LPropIndex )
			{
				do
				{
					LPropInfo = this.FPropList[LPropIndex] as System.Reflection.MemberInfo;
					if ( TypInfo.IsStoredProp(this.FAncestor, LPropInfo) )
					{
						switch ( TTypeInfoHelper.Kind(TPropInfoHelper.PropType(LPropInfo)) )
						{
							case TTypeKind.tkInteger:
							case TTypeKind.tkChar:
							case TTypeKind.tkEnumeration:
							case TTypeKind.tkSet:
							case TTypeKind.tkWChar:
								LValue = TypInfo.GetOrdProp(this.FAncestor, LPropInfo);
								if ( LValue != TypInfo.GetOrdProp(this.FObject, LPropInfo) )
								{
									TypInfo.SetOrdProp(this.FObject, LPropInfo, LValue);
								}
								break;
							case TTypeKind.tkFloat:
								LFloatValue = TypInfo.GetFloatProp(this.FAncestor, LPropInfo);
								if ( LFloatValue != TypInfo.GetFloatProp(this.FObject, LPropInfo) )
								{
									TypInfo.SetFloatProp(this.FObject, LPropInfo, LFloatValue);
								}
								break;
							case TTypeKind.tkString:
							case TTypeKind.tkLString:
								LStrValue = TypInfo.GetStrProp(this.FAncestor, LPropInfo);
								if ( System.String.CompareOrdinal(LStrValue ?? string.Empty, TypInfo.GetStrProp(this.FObject, LPropInfo) ?? string.Empty) != 0 )
								{
									TypInfo.SetStrProp(this.FObject, LPropInfo, LStrValue);
								}
								break;
							case TTypeKind.tkWString:
								LStrValue = TypInfo.GetWideStrProp(this.FAncestor, LPropInfo);
								if ( System.String.CompareOrdinal(LStrValue ?? string.Empty, TypInfo.GetWideStrProp(this.FObject, LPropInfo) ?? string.Empty) != 0 )
								{
									TypInfo.SetWideStrProp(this.FObject, LPropInfo, LStrValue);
								}
								break;
							case TTypeKind.tkMethod:
								// Event handlers are copied only on component nodes, with the
								// ancestor owner rebound to the object owner.
								if ( (this.FIsComponent) && !Elrevia.Vcl.Design.Units.Update.MethodsEqual(TypInfo.GetMethodProp(this.FObject, LPropInfo), this.GetAncestorMethod(LPropInfo)) )
								{
									TypInfo.SetMethodProp(this.FObject, LPropInfo, this.GetAncestorMethod(LPropInfo));
								}
								break;
							case TTypeKind.tkClass:
							case TTypeKind.tkInterface:
								TUpdateObject LChild = this.FindChildProp(LPropInfo);
								// An object property with its own node is updated recursively in
								// place; otherwise the mapped ancestor reference is assigned.
								if ( LChild != null )
								{
									LChild.Update(UpdateManager);
								}
								else
								{
									LComponent = this.GetAncestorReference(LPropInfo);
									if ( !object.Equals(LComponent, TypInfo.GetObjectProp(this.FObject, LPropInfo, null)) )
									{
										TypInfo.SetObjectProp(this.FObject, LPropInfo, LComponent, true);
									}
								}
								break;
						}
					}
				}
				while ( !(++LPropIndex == LLastPropIndex + 1) );
			}
			this.FUpdateFiler.Update();
			// Reordering runs after the property writes and before the component children are
			// updated.
			ReorderChildren(this);
			if ( this.FIsCollection && this.FUpdateCollection )
			{
				(this.FObject as TCollection).Assign((this.FAncestor as TCollection));
				UpdateComponentReferences(this, this.FObject as TCollection);
			}
			int LChildIndex = this.FChildList.Count - 1;
			if ( LChildIndex >= 0 )
			{
				do
				{
					TUpdateObject LChild = this.FChildList[LChildIndex] as TUpdateObject;
					// Property children were already handled through their property in the loop
					// above; here only component children are updated, from last to first.
					if ( LChild.FPropInfo == null )
					{
						LChild.Update(UpdateManager);
					}
					--LChildIndex;
				}
				while ( !(LChildIndex == -1) );
			}
			#endregion
		}
		
		/// <summary>
		/// A property child's object can be replaced by its owner at any time, so both sides are
		/// re-read from the owner's properties; this requires FOwner to be set.
		/// </summary>
		internal void ValidateObjects()
		{
			#region Instructions
			
			if ( this.FPropInfo != null )
			{
				if ( this.FOwner.FObject != null )
				{
					this.FObject = TypInfo.GetObjectProp(this.FOwner.FObject, this.FPropInfo, null) as MarshalByRefObject;
				}
				if ( this.FOwner.FAncestor != null )
				{
					this.FAncestor = TypInfo.GetObjectProp(this.FOwner.FAncestor, this.FPropInfo, null) as MarshalByRefObject;
				}
			}
			#endregion
		}
		
		/// <summary>
		/// These class-level helpers all delegate to TObjectHelper with this class's reference.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4u)]
		public static string ClassName(TUpdateObject.UpdateObjectClassReference Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TUpdateObject.UpdateObjectClassReference Self,  [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TUpdateObject.UpdateObjectClassReference Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(TUpdateObject.UpdateObjectClassReference Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TUpdateObject.UpdateObjectClassReference Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TUpdateObject.UpdateObjectClassReference Self,  [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TUpdateObject.UpdateObjectClassReference Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		// ===================== Procédures et fonctions locales ======================
		
		private static void CreatePropertyChildren([In] ref ObjectAncestorCompare ACreateData,  [In] TUpdateObject Self)
		{
			#region Variables locales
			
			int LPropIndex;
			System.Reflection.MemberInfo LPropInfo;
			#endregion
			
			#region Variables déclarées
			
			object LComponent;
			#endregion
			
			#region Instructions
			
			int LLastPropIndex = Self.FPropList.Count - 1;
			LPropIndex = 0;
			if ( LLastPropIndex >= LPropIndex )
			{
				do
				{
					LPropInfo = Self.FPropList[LPropIndex] as System.Reflection.MemberInfo;
					if ( TTypeInfoHelper.Kind(TPropInfoHelper.PropType(LPropInfo)) == TTypeKind.tkClass )
					{
						LComponent = TypInfo.GetObjectProp(ACreateData.AObject, LPropInfo, null);
						if ( LComponent != null )
						{
							if ( !((LComponent is Component) && ((TComponentHelper.get_ComponentStyle(LComponent as Component) & TComponentStyle.csSubComponent) == 0)) )
							{
								if ( LComponent is MarshalByRefObject )
								{
									object LAncestor = TypInfo.GetObjectProp(ACreateData.AAncestor, LPropInfo, null);
									new TUpdateObject(Self, LComponent as MarshalByRefObject, LAncestor as MarshalByRefObject, LPropInfo, ACreateData.Compare, false);
								}
							}
						}
					}
				}
				while ( !(++LPropIndex == LLastPropIndex + 1) );
			}
			#endregion
		}
		
		/// <summary>
		/// A property counts as updatable when it is readable and writable, or when it is a
		/// read-only class property whose current value is a subcomponent, since that object is
		/// updated in place.
		/// </summary>
		private static bool CanReadWrite([In] TUpdateObject Self,  System.Reflection.MemberInfo PropInfo)
		{
			#region Variables déclarées
			
			bool Result = false;
			#endregion
			
			#region Instructions
			
			if ( TypInfo.CanRead(PropInfo) )
			{
				if ( TypInfo.CanWrite(PropInfo) )
				{
					Result = true;
				}
				else if ( TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropInfo)) == TTypeKind.tkClass )
				{
					Component LComponent = TypInfo.GetObjectProp(Self.FObject, PropInfo, null) as Component;
					Result = LComponent != null && (TComponentHelper.get_ComponentStyle(LComponent) & TComponentStyle.csSubComponent) != 0;
				}
			}
			return Result;
			#endregion
		}
		
		/// <summary>
		/// The first pass records, for each ancestor child, the descendant index it should move to,
		/// or -1 when the same node already sits there. The second pass applies SetChildOrder only
		/// to children that FilterOrder did not mark as reordered by the designer.
		/// </summary>
		private static void ReorderChildren([In] TUpdateObject Self)
		{
			#region Variables locales
			
			int LDescendentIndex;
			#endregion
			
			#region Instructions
			
			if ( Self.FIsComponent )
			{
				TUpdateObject LAncestorChild;
				AncestorDescendentLinks LLinks = new AncestorDescendentLinks(Self, Self.FObject as Component, Self.FAncestor as Component);
				try
				{
					int LAncestorIndex = 0;
					for ( LDescendentIndex = 0; LDescendentIndex < LLinks.DescendentCount; LDescendentIndex++ )
					{
						TUpdateObject LDescendentChild = LLinks.get_Descendents(LDescendentIndex);
						if ( LDescendentChild != null )
						{
							LAncestorChild = LLinks[LAncestorIndex];
							if ( LAncestorChild != null )
							{
								if ( !object.Equals(LAncestorChild, LDescendentChild) )
								{
									LAncestorChild.FOrder = LDescendentIndex;
								}
								else
								{
									LAncestorChild.FOrder = -1;
								}
							}
							++LAncestorIndex;
						}
					}
					for ( LAncestorIndex = 0; LAncestorIndex < LLinks.AncestorCount; LAncestorIndex++ )
					{
						LAncestorChild = LLinks[LAncestorIndex];
						if ( LAncestorChild != null && LAncestorChild.FUpdateOrder && LAncestorChild.FOrder != -1 )
						{
							new TFilerAccess(Self.FObject).SetChildOrder(LAncestorChild.FObject as Component, LAncestorChild.FOrder);
						}
					}
				}
				finally
				{
					LLinks.Free();
				}
			}
			#endregion
		}
		
		/// <summary>
		/// After a collection Assign, item properties that point at components owned by
		/// FAncestorOwner are redirected to the same-named components of FObjectOwner. Items with
		/// no match keep the ancestor reference.
		/// </summary>
		private static void UpdateComponentReferences([In] TUpdateObject Self,  TCollection ACollection)
		{
			#region Variables locales
			
			int LIndex;
			int LIndex2;
			int LPropCount;
			System.Reflection.MemberInfo LPropInfo;
			object LComponent;
			Component LAncestor;
			#endregion
			
			#region Variables déclarées
			
			System.Reflection.MemberInfo[] LPropertyList = null;
			#endregion
			
			#region Instructions
			
			for ( LIndex2 = 0; LIndex2 < ACollection.Count; LIndex2++ )
			{
				LPropCount = TypInfo.GetTypeData(TCollectionItem.ClassInfo(TObjectHelper.ClassType(ACollection[LIndex2]) as TCollectionItem.CollectionItemClassReference)).PropCount();
				if ( LPropCount > 0 )
				{
					LPropertyList = TypInfo.GetPropInfos(TCollectionItem.ClassInfo(TObjectHelper.ClassType(ACollection[LIndex2]) as TCollectionItem.CollectionItemClassReference));
					for ( LIndex = 0; LIndex < LPropCount; LIndex++ )
					{
						LPropInfo = LPropertyList[LIndex];
						if ( LPropInfo != null && TTypeInfoHelper.Kind(TPropInfoHelper.PropType(LPropInfo)) == TTypeKind.tkClass )
						{
							LComponent = TypInfo.GetObjectProp(ACollection[LIndex2], LPropInfo, null);
							if ( LComponent is Component && Self.FAncestorOwner != null && Self.FAncestorOwner.Equals(TComponentHelper.get_Owner(LComponent as Component)) )
							{
								LAncestor = TComponentHelper.FindComponent(Self.FObjectOwner, TComponentHelper.get_Name(LComponent as Component));
								if ( LAncestor != null )
								{
									TypInfo.SetObjectProp(ACollection[LIndex2], LPropInfo, LAncestor, true);
								}
							}
						}
					}
				}
			}
			#endregion
		}
	}
}
