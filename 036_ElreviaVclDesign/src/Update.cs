/*
 * Builds a tree that pairs each component under a designed root with its counterpart in an
 * ancestor, matching them by case-insensitive name. The tree is then used to delete components the
 * ancestor no longer backs and to create update objects for pairings marked new. A
 * ComponentPairing holds one component/ancestor pair and owns a PairingList of child pairings.
 * Assigning its Ancestor or Component fills that list by enumerating children through the filer,
 * and each child is in turn assigned through the same setters, so the whole subtree is built
 * recursively. Root references flow down from a pairing to its children, while the HasNew flag
 * flows up through each parent list.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;

using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design
{
	//////////////////////////////////////////////////
	//
	// PairingList
	//
	internal partial class PairingList : IDisposable
	{
		/// <summary>
		/// Owned entries, all ComponentPairing; Clear frees each one before emptying the list.
		/// </summary>
		internal TList List;
		/// <summary>
		/// Side that Add fills: true assigns incoming children as Ancestor, false as Component.
		/// AddChildren changes it only for the length of its call.
		/// </summary>
		internal bool Ancestor;
		internal bool FHasNew;
		/// <summary>
		/// Owning pairing; its Parent chain is what SetHasNew walks upward.
		/// </summary>
		internal ComponentPairing FPairing;
		protected internal bool Disposed_;

		/// <summary>
		/// The filer passes each child of AComponent to Add. The previous Ancestor mode is restored
		/// in finally, so an exception during enumeration cannot leave this list in the wrong mode.
		/// </summary>
		internal void AddChildren(Component AComponent, Component ARoot, bool AAncestor)
		{
			TFilerAccess Filer;
			bool OldAncestor = Ancestor;
			Ancestor = AAncestor;
			try
			{
				Filer = new TFilerAccess(AComponent);
				Filer.GetChildren(Add, ARoot);
			}
			finally
			{
				Ancestor = OldAncestor;
			}
		}

		internal void Add(Component AChild)
		{
			ComponentPairing Match;
			// Ancestor-side children are always taken, but component-side children get a pairing
			// only when they carry csAncestor.
			if (Ancestor || (TComponentHelper.get_ComponentState(AChild) & TComponentState.csAncestor) != (TComponentState)0)
			{
				Match = null;
				// A partner is searched for only when the owning pairing already has the opposite
				// side; otherwise every child gets a fresh pairing.
				if ((Ancestor && Pairing.Component != null) || (!Ancestor && Pairing.Ancestor != null))
				{
					// Looks for an entry whose opposite side is still empty and whose name matches
					// ignoring case. For example, ancestor child "Button1" joins the entry holding
					// component "button1". Match is reset at the end of each pass, so it stays
					// null unless the loop breaks.
					for (int I = 0; I <= List.Count - 1; ++I)
					{
						Match = List[I] as ComponentPairing;
						if (Ancestor)
						{
							if (Match.Ancestor == null && SysUtils.CompareText(TComponentHelper.get_Name(Match.Component), TComponentHelper.get_Name(AChild)) == 0)
								break;
						}
						else
						{
							if (Match.Component == null && SysUtils.CompareText(TComponentHelper.get_Name(Match.Ancestor), TComponentHelper.get_Name(AChild)) == 0)
								break;
						}
						Match = null;
					}
				}
				if (Match == null)
				{
					Match = new ComponentPairing(this);
					List.Add(Match);
				}
				// Assigning through the property runs SetAncestor or SetComponent, which fills
				// Match's own children in turn.
				if (Ancestor)
					Match.Ancestor = AChild;
				else
					Match.Component = AChild;
				// Children added under a new pairing are new too; SetNew then raises HasNew on
				// this list and every list above it.
				if (Pairing.New)
					Match.New = true;
			}
		}

		internal int GetCount()
		{
			int result = List.Count;
			return result;
		}

		internal ComponentPairing GetPairings(int Index)
		{
			ComponentPairing result = List[Index] as ComponentPairing;
			return result;
		}

		internal void SetHasNew(bool Value)
		{
			if (Value != FHasNew)
			{
				if (Value)
				{
					// Setting true marks this list and every list above it, following each owning
					// pairing's Parent until a pairing without one. Setting false clears only this
					// list.
					for (PairingList C = this; C != null; C = C.Pairing.Parent)
						C.FHasNew = true;
				}
				else
					FHasNew = false;
			}
		}

		public PairingList(ComponentPairing APairing)
		{
			FPairing = APairing;
			List = new TList();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Clear();
				List.Free();
				Disposed_ = true;
			}
		}

		public void Clear()
		{
			for (int I = 0; I <= Count - 1; ++I)
				this[I].Free();
			List.Clear();
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				int result = GetCount();
				return result;
			}
		}

		[Browsable(false)]
		public bool HasNew
		{
			get
			{
				bool result = FHasNew;
				return result;
			}
			set
			{
				SetHasNew(value);
			}
		}

		[Browsable(false)]
		public ComponentPairing Pairing
		{
			get
			{
				ComponentPairing result = FPairing;
				return result;
			}
		}

		[Browsable(false)]
		[IndexerName("Pairings")]
		public ComponentPairing this[int Index]
		{
			get
			{
				ComponentPairing result = GetPairings(Index);
				return result;
			}
		}

		/// <summary>
		/// Free and the class-level members below delegate to TObjectHelper for TObject-style
		/// behaviour.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethod(4u)]
		public static string ClassName(PairingList.PairingListClass Self)
		{
			string result;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool ClassNameIs(PairingList.PairingListClass Self, [In] string Name)
		{
			bool result;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[return: TAliasType(typeof(ClassReference))]
		[TMethod(4u)]
		public static ClassReference ClassParent(PairingList.PairingListClass Self)
		{
			ClassReference result;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(PairingList.PairingListClass Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool InheritsFrom(PairingList.PairingListClass Self, ClassReference AClass)
		{
			bool result;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(PairingList.PairingListClass Self, [In] string AName)
		{
			MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static string MethodName(PairingList.PairingListClass Self, MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	//////////////////////////////////////////////////
	//
	// ComponentPairing
	//
	internal partial class ComponentPairing : IDisposable
	{
		internal Component FComponent;
		internal Component FAncestor;
		/// <summary>
		/// Roots passed to the filer when enumerating each side's children; a new pairing copies
		/// them from its parent pairing.
		/// </summary>
		internal Component FComponentRoot;
		internal Component FAncestorRoot;
		internal PairingList FChildren;
		internal PairingList FParent;
		/// <summary>
		/// Backing value of New; setting it true also raises HasNew on the parent list.
		/// </summary>
		internal bool FNew;
		protected internal bool Disposed_;

		internal void SetAncestor(Component Value)
		{
			FAncestor = Value;
			// The root switches to Value when none is known yet, or when either side is an inline
			// component. That inline component then becomes the root handed to the filer and
			// pushed down to existing children.
			if (FAncestorRoot == null || (TComponentHelper.get_ComponentState(Value) & TComponentState.csInline) != (TComponentState)0 || (FComponent != null && (TComponentHelper.get_ComponentState(FComponent) & TComponentState.csInline) != (TComponentState)0))
				AncestorRoot = Value;
			// Adds pairings for the ancestor's children, in ancestor mode.
			Children.AddChildren(Value, AncestorRoot, true);
		}

		internal void SetComponent(Component Value)
		{
			FComponent = Value;
			// Only the component's own inline state is checked here, whereas SetAncestor checks
			// both sides.
			if (FComponentRoot == null || (TComponentHelper.get_ComponentState(Value) & TComponentState.csInline) != (TComponentState)0)
				ComponentRoot = Value;
			Children.AddChildren(Value, ComponentRoot, false);
		}

		internal void SetAncestorRoot(Component Value)
		{
			FAncestorRoot = Value;
			// Assigning through the property recurses, so every pairing in the subtree receives
			// the new root.
			for (int I = 0; I <= Children.Count - 1; ++I)
				Children[I].AncestorRoot = Value;
		}

		internal void SetComponentRoot(Component Value)
		{
			FComponentRoot = Value;
			for (int I = 0; I <= Children.Count - 1; ++I)
				Children[I].ComponentRoot = Value;
		}

		internal void SetNew(bool Value)
		{
			FNew = Value;
			if (Value && Parent != null)
				Parent.HasNew = true;
		}

		public ComponentPairing(PairingList AParent)
		{
			FParent = AParent;
			FChildren = new PairingList(this);
			// Inheriting both roots keeps the parent's roots for a child unless the child itself
			// is inline.
			if (FParent != null && FParent.FPairing != null)
			{
				FComponentRoot = FParent.FPairing.FComponentRoot;
				FAncestorRoot = FParent.FPairing.FAncestorRoot;
			}
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Children.Free();
				Disposed_ = true;
			}
		}

		public void DeleteDeleted([In] IUpdateManager UpdateManager, [In] IUpdateManagerCallback Callback)
		{
			// A pairing with no ancestor counterpart holds a component missing from the ancestor.
			// The callback is told first, then the component is freed and its child pairings
			// discarded. Paired components are kept, and the check recurses into their children.
			if (Ancestor == null)
			{
				Callback.Deleting(UpdateManager, Component);
				TObjectHelper.Free(Component);
				FComponent = null;
				Children.Clear();
			}
			else
			{
				for (int I = 0; I <= Children.Count - 1; ++I)
					Children[I].DeleteDeleted(UpdateManager, Callback);
			}
		}

		public void CreateUpdateObjects(TUpdateObject ParentObject)
		{
			int I;
			TUpdateObject Child = null;
			// A new pairing creates a fresh TUpdateObject under ParentObject, flagged inline from
			// the component's state. An existing pairing with new descendants instead finds its
			// existing update object, so that new children attach beneath it. If neither holds,
			// Child stays null, but no recursion follows because Children.HasNew is false.
			if (New)
				Child = new TUpdateObject(ParentObject, Component, Ancestor, null, true, (TComponentHelper.get_ComponentState(Component) & TComponentState.csInline) != (TComponentState)0);
			else if (Children.HasNew)
				Child = ParentObject.FindChild(Component);
			if (Children.HasNew)
			{
				for (I = 0; I <= Children.Count - 1; ++I)
					Children[I].CreateUpdateObjects(Child);
			}
		}

		[Browsable(false)]
		public Component Ancestor
		{
			get
			{
				Component result = FAncestor;
				return result;
			}
			set
			{
				SetAncestor(value);
			}
		}

		[Browsable(false)]
		public Component AncestorRoot
		{
			get
			{
				Component result = FAncestorRoot;
				return result;
			}
			set
			{
				SetAncestorRoot(value);
			}
		}

		[Browsable(false)]
		public PairingList Children
		{
			get
			{
				PairingList result = FChildren;
				return result;
			}
		}

		[Browsable(false)]
		public Component Component
		{
			get
			{
				Component result = FComponent;
				return result;
			}
			set
			{
				SetComponent(value);
			}
		}

		[Browsable(false)]
		public Component ComponentRoot
		{
			get
			{
				Component result = FComponentRoot;
				return result;
			}
			set
			{
				SetComponentRoot(value);
			}
		}

		[Browsable(false)]
		public bool New
		{
			get
			{
				bool result = FNew;
				return result;
			}
			set
			{
				SetNew(value);
			}
		}

		[Browsable(false)]
		public PairingList Parent
		{
			get
			{
				PairingList result = FParent;
				return result;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethod(4u)]
		public static string ClassName(ComponentPairing.ComponentPairingClass Self)
		{
			string result;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ComponentPairing.ComponentPairingClass Self, [In] string Name)
		{
			bool result;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[return: TAliasType(typeof(ClassReference))]
		[TMethod(4u)]
		public static ClassReference ClassParent(ComponentPairing.ComponentPairingClass Self)
		{
			ClassReference result;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(ComponentPairing.ComponentPairingClass Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ComponentPairing.ComponentPairingClass Self, ClassReference AClass)
		{
			bool result;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(ComponentPairing.ComponentPairingClass Self, [In] string AName)
		{
			MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static string MethodName(ComponentPairing.ComponentPairingClass Self, MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	public class PairingTypeModifier : TUniqueTypeModifier
	{
	}
}
