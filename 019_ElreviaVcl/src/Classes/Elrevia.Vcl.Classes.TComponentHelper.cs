/*
 * Attaches Delphi-style ownership, naming, state flags and free-notification links to .NET
 * Component objects by keeping them in a TComponentSite stored in each component's Site property.
 * Static methods take the component as Self and reach that site through GetSiteObject. The
 * instance members near the end pass the wrapped component to those statics. InsertComponent and
 * RemoveComponent validate the change, update the owner's Components list, set or clear the
 * owner's field named after the child, and broadcast Notification. Create hooks HandleDisposed to
 * Disposed, so disposal marks the tree as destroying, releases free-notification partners, frees
 * owned children and detaches from the owner, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;

using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes
{
	/// <summary>
	/// Each helper instance wraps one component in the inherited FInstance, and the static members
	/// work on any Component passed as Self.
	/// </summary>
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class TComponentHelper : TPersistentHelper, IVclComponent, IVclInterface
	{
		/// <summary>
		/// The as-cast yields null when FInstance is not a Component, and every instance forwarder
		/// below passes this value on unchanged.
		/// </summary>
		private Component Self
		{
			get { return FInstance as Component; }
		}
		
		/// <summary>
		/// A component that owns nothing has a null list, and that case raises the list-index error
		/// through TList.Error; otherwise Index goes straight to the TList indexer without a range
		/// check here.
		/// </summary>
		internal static Component Components(Component AComponent, int Index)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			if (TC.Components == null)
				TList.Error(TList.MetaTList.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			return TC.Components[Index] as Component;
		}
		
		/// <summary>
		/// The list is created on the first insert and set to null when its last child is removed,
		/// so null means zero children.
		/// </summary>
		internal static int ComponentCount(Component AComponent)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			if (TC.Components != null)
				return TC.Components.Count;
			else
				return 0;
		}
		
		/// <summary>
		/// Gives -1 when there is no owner, when the owner's list is null, or when the component is
		/// not in that list.
		/// </summary>
		internal static int ComponentIndex(Component AComponent)
		{
			TComponentSite TC;
			int ret = -1;
			if (get_Owner(AComponent) != null)
			{
				TC = GetSiteObject(get_Owner(AComponent));
				if (TC.Components != null)
					ret = TC.Components.IndexOf(AComponent);
			}
			return ret;
		}
		
		internal static TComponentState ComponentState(Component AComponent)
		{
			return GetSiteObject(AComponent).FComponentState;
		}
		
		internal static TComponentStyle ComponentStyle(Component AComponent)
		{
			return GetSiteObject(AComponent).FComponentStyle;
		}
		
		internal static int DesignInfo(Component AComponent)
		{
			return GetSiteObject(AComponent).FDesignInfo;
		}
		
		internal static TList FFreeNotifies(Component AComponent)
		{
			return GetSiteObject(AComponent).FFreeNotifies;
		}
		
		internal static Component FOwner(Component AComponent)
		{
			return GetSiteObject(AComponent).FOwner;
		}
		
		/// <summary>
		/// Only links the two objects: it creates the list on first use, appends the child and
		/// records the owner. Validation, the owner field and notifications are left to
		/// InsertComponent.
		/// </summary>
		internal static void InternalInsertComponent(Component AComponent, Component AChild)
		{
			TComponentSite TC;
			TC = GetSiteObject(AComponent);
			if (TC.Components == null)
				TC.Components = new TList();
			TC.Components.Add(AChild);
			TC = GetSiteObject(AChild);
			TC.FOwner = AComponent;
		}
		
		/// <summary>
		/// DesignInfo packs Left into the high 16 bits and Top into the low 16 bits. For example,
		/// 0x00030005 means Left 3 and Top 5.
		/// </summary>
		internal static void InternalReadLeft(Component AComponent, TReader Reader)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			// Keeps Top and shifts the read value into the high half, and bits above 16 are
			// shifted out. Reading Left 10 into 0x00030005 gives 0x000A0005.
			TC.FDesignInfo = TC.FDesignInfo & 0xFFFF | Reader.ReadInteger() << 16;
		}
		
		internal static void InternalReadTop(Component AComponent, TReader Reader)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			// Keeps Left and masks the read value to 16 bits, so a Top of -1 is stored as 0xFFFF
			// and is written back by InternalWriteTop as 65535.
			TC.FDesignInfo = TC.FDesignInfo & unchecked((int)0xFFFF0000) | Reader.ReadInteger() & 0xFFFF;
		}
		
		/// <summary>
		/// The child's owner is cleared before the list is touched. The owner is expected to
		/// already hold a list, meaning the child was inserted earlier. An emptied list is freed
		/// and set to null to keep the null-means-empty rule.
		/// </summary>
		internal static void InternalRemoveComponent(Component AComponent, Component AChild)
		{
			TComponentSite TC;
			TComponentSite CTC = GetSiteObject(AChild);
			CTC.FOwner = null;
			TC = GetSiteObject(AComponent);
			TC.Components.Remove(AChild);
			if (TC.Components.Count == 0)
			{
				TC.Components.Free();
				TC.Components = null;
			}
		}
		
		/// <summary>
		/// Removes one direction of a link only. A null list is a no-op. The list becomes null once
		/// empty, and HandleDisposed's loop relies on that.
		/// </summary>
		internal static void InternalRemoveFreeNotification(Component AComponent, Component AChild)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			if (TC.FFreeNotifies != null)
			{
				TC.FFreeNotifies.Remove(AChild);
				if (TC.FFreeNotifies.Count == 0)
				{
					TC.FFreeNotifies.Free();
					TC.FFreeNotifies = null;
				}
			}
		}
		
		internal static void SetComponentStyle(Component AComponent, TComponentStyle Value)
		{
			GetSiteObject(AComponent).FComponentStyle = Value;
		}
		
		internal static void SetComponentState(Component AComponent, TComponentState Value)
		{
			GetSiteObject(AComponent).FComponentState = Value;
		}
		
		/// <summary>
		/// Expects the component to have an owner whose list exists. Value is clamped into
		/// 0..Count-1 and the entry is moved by delete then insert. With 4 children, Value 9
		/// becomes 3, so the child at index 1 moves to the end. A component not found in the list
		/// is left alone.
		/// </summary>
		internal static void SetComponentIndex(Component AComponent, int Value)
		{
			TList Components;
			int CurIndex;
			int MaxIndex;
			TComponentSite TC = GetSiteObject(AComponent);
			Components = GetSiteObject(get_Owner(AComponent)).Components;
			CurIndex = Components.IndexOf(AComponent);
			if (CurIndex >= 0)
			{
				MaxIndex = Components.Count;
				if (Value < 0)
					Value = 0;
				if (Value >= MaxIndex)
					Value = MaxIndex - 1;
				if (Value != CurIndex)
				{
					Components.Delete(CurIndex);
					Components.Insert(Value, AComponent);
				}
			}
		}
		
		internal static void InternalSetFreeNotifies(Component AComponent, TList Value)
		{
			GetSiteObject(AComponent).FFreeNotifies = Value;
		}
		
		internal static void InternalSetDesignInfo(Component AComponent, int Value)
		{
			GetSiteObject(AComponent).FDesignInfo = Value;
		}
		
		/// <summary>
		/// Finds a field on the owner whose name equals the component's Name and stores the
		/// component there, or null when Enable is false. Nothing happens if there is no owner or
		/// no such field.
		/// </summary>
		internal static void SetOwnerVar(Component AComponent, bool Enable)
		{
			FieldInfo Fld;
			if (get_Owner(AComponent) != null)
			{
				Fld = TObjectHelper.FieldAddress(get_Owner(AComponent), get_Name(AComponent)) as FieldInfo;
				if (Fld != null)
					if (Enable)
						Fld.SetValue(get_Owner(AComponent), AComponent);
					else
						Fld.SetValue(get_Owner(AComponent), null);
			}
		}
		
		/// <summary>
		/// The unsigned shift stops the high half from being sign-extended. For 0xFFFF0005, a
		/// signed shift would give -1, but this gives 65535, so Left is always written as 0..65535.
		/// </summary>
		internal static void InternalWriteLeft(Component AComponent, TWriter Writer)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			Writer.WriteInteger((int)((uint)TC.FDesignInfo >> 16));
		}
		
		internal static void InternalWriteTop(Component AComponent, TWriter Writer)
		{
			TComponentSite TC = GetSiteObject(AComponent);
			Writer.WriteInteger(TC.FDesignInfo & 0xFFFF);
		}
		
		/// <summary>
		/// These SpecialName accessors map property get and set names onto the site-backed helpers
		/// and add no logic of their own.
		/// </summary>
		[SpecialName]
		internal static TComponentState _GetComponentState(Component Self)
		{
			return ComponentState(Self);
		}
		
		[SpecialName]
		internal static void _SetComponentState(Component Self, TComponentState Value)
		{
			SetComponentState(Self, Value);
		}
		
		[SpecialName]
		internal static TList _GetFreeNotifies(Component Self)
		{
			return FFreeNotifies(Self);
		}
		
		[SpecialName]
		internal static void _SetFreeNotifies(Component Self, TList Value)
		{
			InternalSetFreeNotifies(Self, Value);
		}
		
		[SpecialName]
		public static TComponentStyle get_FComponentStyle(Component Self)
		{
			return ComponentStyle(Self);
		}
		
		[SpecialName]
		public static void set_FComponentStyle(Component Self, TComponentStyle Value)
		{
			SetComponentStyle(Self, Value);
		}
		
		/// <summary>
		/// Writes the site's Name directly, with none of SetName's identifier check, rename
		/// validation or owner-field update.
		/// </summary>
		public static void ChangeName(Component Self, [In, TComponentName()]string NewName)
		{
			GetSiteObject(Self).Name = NewName;
		}
		
		/// <summary>
		/// Left and Top are each written only when their half of DesignInfo differs from the
		/// ancestor's, which counts as 0 when Filer.Ancestor is not a Component. With 0x00140008
		/// against an ancestor of 0x00140002, Left (20) is equal and skipped, and Top (8 against 2)
		/// is written. The callbacks are the helper's ReadLeft, WriteLeft, ReadTop and WriteTop.
		/// </summary>
		public static void DefineProperties(Component Self, TFiler Filer)
		{
			int AncestorDesignInfo = 0, DesignInfo = GetSiteObject(Self).FDesignInfo;
			Component Ancestor = Filer.Ancestor as Component;
			if (Ancestor != null)
				AncestorDesignInfo = GetSiteObject(Ancestor).FDesignInfo;
			Filer.DefineProperty("Left", new TReaderProc(((TComponentHelper)Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper))).ReadLeft), new TWriterProc(((TComponentHelper)Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper))).WriteLeft), (int)((uint)DesignInfo >> 16) != (int)((uint)AncestorDesignInfo >> 16));
			Filer.DefineProperty("Top", new TReaderProc(((TComponentHelper)Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper))).ReadTop), new TWriterProc(((TComponentHelper)Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper))).WriteTop), (DesignInfo & 0xFFFF) != (AncestorDesignInfo & 0xFFFF));
		}
		
		/// <summary>
		/// The base behaviour reports no streamed children, no child owner, and the component
		/// itself as child parent.
		/// </summary>
		public static void GetChildren(Component Self, TGetChildProc Proc, Component Root)
		{
		}
		
		public static Component GetChildOwner(Component Self)
		{
			return null;
		}
		
		public static Component GetChildParent(Component Self)
		{
			return Self;
		}
		
		[return: TComponentName()]
		public static string GetName(Component Self)
		{
			return GetSiteObject(Self).FName;
		}
		
		public static MarshalByRefObject GetOwner(Component Self)
		{
			return get_Owner(Self);
		}
		
		/// <summary>
		/// On first access this installs a TComponentSite into Self.Site, and every per-component
		/// value in this class is read from or written to it. If Site already holds some other kind
		/// of site, each call builds a new TComponentSite for Self and does not store it.
		/// </summary>
		public static TComponentSite GetSiteObject(Component Self)
		{
			if (Self.Site == null)
				Self.Site = new TComponentSite(Self, null);
			if (Self.Site is TComponentSite)
				return (TComponentSite)Self.Site;
			else
				return new TComponentSite(Self, null);
		}
		
		[return: Variant()]
		public static object GetTag(Component Self)
		{
			return GetSiteObject(Self).FTag;
		}
		
		/// <summary>
		/// Destroying runs first, so the whole owned tree carries csDestroying before any partner
		/// is told. Owned children are freed next, and only after that is the component detached
		/// from its owner, which also sends the owner's opRemove broadcast.
		/// </summary>
		public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
		{
			Destroying(Self);
			// Each partner's Notification(opRemove) (its own where it implements it) calls
			// RemoveFreeNotification, which takes the partner out of this list. That shrinking is
			// what ends the loop. The list is re-read every pass because it is set to null once empty.
			if (FFreeNotifies(Self) != null)
				while (FFreeNotifies(Self) != null && FFreeNotifies(Self).Count > 0)
					((FFreeNotifies(Self).Last() as IVclComponent) ?? Elrevia.Delphi.Units.System.GetHelperInterface(FFreeNotifies(Self).Last() as Component, typeof(TComponentHelper)) as IVclComponent).Notification(Self, TOperation.opRemove);
			// Runs after the partners have been released, so the children are freed while Self
			// still has its owner.
			DestroyComponents(Self);
			if (get_Owner(Self) != null)
				RemoveComponent(get_Owner(Self), Self);
		}
		
		/// <summary>
		/// Clears only csLoading and leaves every other state flag as it was.
		/// </summary>
		public static void Loaded(Component Self)
		{
			SetComponentState(Self, ComponentState(Self) & ~ TComponentState.csLoading);
		}
		
		/// <summary>
		/// An opRemove first drops the link in both directions. The event is then forwarded to each
		/// owned component from the last to the first.
		/// </summary>
		public static void Notification(Component Self, Component AComponent, TOperation Operation)
		{
			if (Operation == TOperation.opRemove && AComponent != null)
				RemoveFreeNotification(Self, AComponent);
			int Cnt;
			TComponentSite TC = GetSiteObject(Self);
			if (TC.Components != null)
			{
				Cnt = TC.Components.Count - 1;
				if (Cnt >= 0)
					do
					{
						(Elrevia.Delphi.Units.System.GetHelperInterface(TC.Components[Cnt] as Component, typeof(TComponentHelper)) as IVclComponent).Notification(AComponent, Operation);
						Cnt--;
						// A child's handler can shrink the owner's list, so the index is clamped
						// after each step. With 5 children, if child 4 removes two components, Cnt
						// goes 4 to 3 and is clamped to 2.
						if (Cnt >= TC.Components.Count)
							Cnt = TC.Components.Count - 1;
					} while (!(Cnt < 0));
			}
		}
		
		public static void PaletteCreated(Component Self)
		{
		}
		
		/// <summary>
		/// Loading and saving are handed to TReader.ReadData and TWriter.WriteData with the
		/// component itself.
		/// </summary>
		public static void ReadState(Component Self, TReader Reader)
		{
			Reader.ReadData(Self);
		}
		
		/// <summary>
		/// Sets or clears csAncestor on Self and then recursively on every owned component, depth
		/// first.
		/// </summary>
		public static void SetAncestor(Component Self, bool Value)
		{
			if (Value)
				SetComponentState(Self, ComponentState(Self) | TComponentState.csAncestor);
			else
				SetComponentState(Self, ComponentState(Self) & ~ TComponentState.csAncestor);
			// Runs as a for-loop over 0..count-1. With no children cnt starts at -1, so the
			// do-while is skipped, and the count is read only once before the loop.
			int idx = 0, cnt = get_ComponentCount(Self) - 1;
			if (cnt >= idx)
			{
				cnt++;
				do
				{
					SetAncestor(get_Components(Self, idx), Value);
					idx++;
				} while (!(idx == cnt));
			}
		}
		
		/// <summary>
		/// Works like SetAncestor for csDesigning, but passing false for SetChildren limits the
		/// change to Self.
		/// </summary>
		public static void SetDesigning(Component Self, bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			if (Value)
				SetComponentState(Self, ComponentState(Self) | TComponentState.csDesigning);
			else
				SetComponentState(Self, ComponentState(Self) & ~ TComponentState.csDesigning);
			if (SetChildren)
			{
				int idx = 0, cnt = get_ComponentCount(Self) - 1;
				if (cnt >= idx)
				{
					cnt++;
					do
					{
						SetDesigning(get_Components(Self, idx), Value, true);
						idx++;
					} while (!(idx == cnt));
				}
			}
		}
		
		public static void SetInline(Component Self, bool Value)
		{
			if (Value)
				SetComponentState(Self, ComponentState(Self) | TComponentState.csInline);
			else
				SetComponentState(Self, ComponentState(Self) & ~ TComponentState.csInline);
		}
		
		public static void SetDesignInstance(Component Self, bool Value)
		{
			if (Value)
				SetComponentState(Self, ComponentState(Self) | TComponentState.csDesignInstance);
			else
				SetComponentState(Self, ComponentState(Self) & ~ TComponentState.csDesignInstance);
		}
		
		/// <summary>
		/// Nothing happens when the name is unchanged. The comparison is case-sensitive, so
		/// renaming Button1 to button1 still goes through validation. An empty name is accepted,
		/// and any other name must be a valid identifier or EComponentError is thrown.
		/// </summary>
		public static void SetName(Component Self, [In, TComponentName()]string NewName)
		{
			if (Elrevia.Delphi.Units.System.WStrCmp(get_Name(Self), NewName) != 0)
			{
				if (Elrevia.Delphi.Units.System.WStrCmp(NewName, "") != 0 && !Elrevia.Vcl.Units.SysUtils.IsValidIdent(NewName, false))
					throw EComponentError.CreateFmt(EComponentError.MetaEComponentError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidName"), new object[] { NewName });
				// With an owner, the owner checks the new name against its children. Without one,
				// Self validates with a null component, which skips the duplicate check.
				if (get_Owner(Self) != null)
					(Elrevia.Delphi.Units.System.GetHelperInterface(get_Owner(Self), typeof(TComponentHelper)) as IVclComponent).ValidateRename(Self, get_Name(Self), NewName);
				else
					(Elrevia.Delphi.Units.System.GetHelperInterface(Self, typeof(TComponentHelper)) as IVclComponent).ValidateRename(null, get_Name(Self), NewName);
				// The owner field named after the old name is cleared before the rename, and the
				// field matching the new name is filled afterwards.
				SetOwnerVar(Self, false);
				ChangeName(Self, NewName);
				SetOwnerVar(Self, true);
			}
		}
		
		public static void SetChildOrder(Component Self, Component Child, int Order)
		{
		}
		
		public static void SetTag(Component Self, [Variant()]object Value)
		{
			GetSiteObject(Self).FTag = Value;
		}
		
		public static void Updating(Component Self)
		{
			SetComponentState(Self, ComponentState(Self) | TComponentState.csUpdating);
		}
		
		public static void Updated(Component Self)
		{
			SetComponentState(Self, ComponentState(Self) & ~ TComponentState.csUpdating);
		}
		
		public static void UpdateRegistry(TClass Self, bool Register, [In]string ClassID, [In]string ProgID)
		{
		}
		
		/// <summary>
		/// The duplicate check runs only when AComponent is given and owned by Self, the names
		/// differ other than by case, and a child already has NewName. Renaming Edit1 to EDIT1
		/// skips it, and an empty NewName never matches because FindComponent returns null for it.
		/// </summary>
		public static void ValidateRename(Component Self, Component AComponent, [In]string CurName, [In]string NewName)
		{
			if (AComponent != null && !Elrevia.Vcl.Units.SysUtils.SameText(CurName, NewName) && object.Equals(get_Owner(AComponent), Self) && FindComponent(Self, NewName) != null)
				throw EComponentError.CreateFmt(EComponentError.MetaEComponentError.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SDuplicateName"), new object[] { NewName });
			// In design mode the check is passed up the owner chain with the same arguments.
			if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0 && get_Owner(Self) != null)
				(Elrevia.Delphi.Units.System.GetHelperInterface(get_Owner(Self), typeof(TComponentHelper)) as IVclComponent).ValidateRename(AComponent, CurName, NewName);
		}
		
		/// <summary>
		/// This is the child side of an insert: Self is the child and AComponent the prospective
		/// owner, whose ValidateInsert is asked to accept Self. The base ValidateInsert accepts
		/// anything.
		/// </summary>
		public static void ValidateContainer(Component Self, Component AComponent)
		{
			(Elrevia.Delphi.Units.System.GetHelperInterface(AComponent, typeof(TComponentHelper)) as IVclComponent).ValidateInsert(Self);
		}
		
		public static void ValidateInsert(Component Self, Component AComponent)
		{
		}
		
		public static void WriteState(Component Self, TWriter Writer)
		{
			Writer.WriteData(Self);
		}
		
		/// <summary>
		/// The owner link is made before the Disposed hook is attached, so an exception from the
		/// insert validation leaves no hook. Self is returned so CreateInstance can hand it back.
		/// </summary>
		public static Component Create(Component Self, Component AOwner)
		{
			set_FComponentStyle(Self, TComponentStyle.csInheritable);
			if (AOwner != null)
				InsertComponent(AOwner, Self);
			Self.Disposed += new EventHandler(((TComponentHelper)Elrevia.Delphi.Units.System.GetClassHelper(Self, typeof(TComponentHelper))).HandleDisposed);
			return Self;
		}
		
		/// <summary>
		/// Loops until the list becomes null, which relies on each removal setting it to null once
		/// the last child is gone. A child that has free notifications, or an owner that is both
		/// designing and inline, gets the full RemoveComponent path with validation, opRemove and
		/// the owner-field clear. Otherwise only the links are cut, and the child is freed in both
		/// cases.
		/// </summary>
		public static void DestroyComponents(Component Self)
		{
			Component Component;
			TComponentSite TC = GetSiteObject(Self);
			while (TC.Components != null)
			{
				Component = TC.Components.Last() as Component;
				if ((ComponentState(Component) & TComponentState.csFreeNotification) != 0 || (TC.FComponentState & (TComponentState.csDesigning | TComponentState.csInline)) == (TComponentState.csDesigning | TComponentState.csInline))
					RemoveComponent(Self, Component);
				else
					InternalRemoveComponent(Self, Component);
				TObjectHelper.Free(Component);
			}
		}
		
		/// <summary>
		/// The csDestroying flag guards against re-entry, so a second call, or a cycle reached
		/// through children, returns at once. The flag is set before recursing into owned
		/// components in list order.
		/// </summary>
		public static void Destroying(Component Self)
		{
			int idx;
			if ((ComponentState(Self) & TComponentState.csDestroying) == 0)
			{
				SetComponentState(Self, ComponentState(Self) | TComponentState.csDestroying);
				TComponentSite TC = GetSiteObject(Self);
				if (TC.Components != null)
				{
					idx = 0;
					int cnt = TC.Components.Count - 1;
					if (cnt >= idx)
					{
						cnt++;
						do
						{
							Destroying(TC.Components[idx] as Component);
							idx++;
						} while (!(idx == cnt));
					}
				}
			}
		}
		
		public static bool ExecuteAction(Component Self, TBasicAction Action)
		{
			bool ret = Action.HandlesTarget(Self);
			if (ret)
				Action.ExecuteTarget(Self);
			return ret;
		}
		
		/// <summary>
		/// Searches only direct children, in list order, with a case-insensitive comparison, and
		/// returns the first match. An empty name always gives null.
		/// </summary>
		public static Component FindComponent(Component Self, [In]string AName)
		{
			Component ret;
			if (Elrevia.Delphi.Units.System.WStrCmp(AName, "") != 0)
			{
				int idx;
				TComponentSite TC = GetSiteObject(Self);
				if (TC.Components != null)
				{
					idx = 0;
					int cnt = TC.Components.Count - 1;
					if (cnt >= idx)
					{
						cnt++;
						do
						{
							ret = TC.Components[idx] as Component;
							if (Elrevia.Vcl.Units.SysUtils.SameText(get_Name(ret), AName))
								return ret;
							idx++;
						} while (!(idx == cnt));
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// A link is recorded only when Self has no owner or the two components have different
		/// owners. Siblings under one owner already hear of removals through the owner's
		/// Notification broadcast.
		/// </summary>
		public static void FreeNotification(Component Self, Component AComponent)
		{
			if (get_Owner(Self) == null || !object.Equals(get_Owner(AComponent), get_Owner(Self)))
			{
				if (((get_ComponentState(Self) | get_ComponentState(AComponent)) & TComponentState.csDestroying) != 0)
					Elrevia.Delphi.Units.System.AssertError("Assertion failure", "C:\\Builds\\TP\\clr\\rtl\\Elrevia.Vcl.Classes.pas", 11861);
				if (FFreeNotifies(Self) == null)
					_SetFreeNotifies(Self, new TList());
				if (FFreeNotifies(Self).IndexOf(AComponent) < 0)
				{
					FFreeNotifies(Self).Add(AComponent);
					// The recursive call adds the reverse link and stops when it sees Self already
					// in its own list. So A to B adds B to A's list, then A to B's list, and the
					// third call finds B and stops.
					FreeNotification(AComponent, Self);
				}
			}
			// Set in every case, even when no link was recorded. DestroyComponents uses this flag
			// to pick the full removal path.
			SetComponentState(Self, ComponentState(Self) | TComponentState.csFreeNotification);
		}
		
		/// <summary>
		/// Cuts the link in both directions, and either side may already lack the entry.
		/// </summary>
		public static void RemoveFreeNotification(Component Self, Component AComponent)
		{
			InternalRemoveFreeNotification(Self, AComponent);
			InternalRemoveFreeNotification(AComponent, Self);
		}
		
		public static Component GetParentComponent(Component Self)
		{
			return null;
		}
		
		/// <summary>
		/// Reads Site.Name directly instead of going through GetSiteObject.
		/// </summary>
		public static string GetNamePath(Component Self)
		{
			return Self.Site.Name;
		}
		
		public static bool HasParent(Component Self)
		{
			return false;
		}
		
		/// <summary>
		/// Both validations run before any state changes, so a rejected insert leaves both
		/// components untouched. The empty current name makes ValidateRename check the child's
		/// existing name for duplicates.
		/// </summary>
		public static void InsertComponent(Component Self, Component AComponent)
		{
			(Elrevia.Delphi.Units.System.GetHelperInterface(AComponent, typeof(TComponentHelper)) as IVclComponent).ValidateContainer(Self);
			(Elrevia.Delphi.Units.System.GetHelperInterface(Self, typeof(TComponentHelper)) as IVclComponent).ValidateRename(AComponent, "", get_Name(AComponent));
			InternalInsertComponent(Self, AComponent);
			SetOwnerVar(AComponent, true);
			if ((get_ComponentState(Self) & TComponentState.csDesigning) != 0)
				SetDesigning(AComponent, true, true);
			((Self as IVclComponent) ?? Elrevia.Delphi.Units.System.GetHelperInterface(Self, typeof(TComponentHelper)) as IVclComponent).Notification(AComponent, TOperation.opInsert);
		}
		
		/// <summary>
		/// The empty NewName lets designing owners see the removal without ever hitting the
		/// duplicate error. opRemove is sent while the child is still in the list, and the links
		/// are cut last.
		/// </summary>
		public static void RemoveComponent(Component Self, Component AComponent)
		{
			(Elrevia.Delphi.Units.System.GetHelperInterface(Self, typeof(TComponentHelper)) as IVclComponent).ValidateRename(AComponent, get_Name(AComponent), "");
			((Self as IVclComponent) ?? Elrevia.Delphi.Units.System.GetHelperInterface(Self, typeof(TComponentHelper)) as IVclComponent).Notification(AComponent, TOperation.opRemove);
			SetOwnerVar(AComponent, false);
			InternalRemoveComponent(Self, AComponent);
		}
		
		public static void SetParentComponent(Component Self, Component Value)
		{
		}
		
		/// <summary>
		/// Toggles only csSubComponent and leaves the other style bits unchanged.
		/// </summary>
		public static void SetSubComponent(Component Self, bool IsSubComponent)
		{
			if (IsSubComponent)
				SetComponentStyle(Self, ComponentStyle(Self) | TComponentStyle.csSubComponent);
			else
				SetComponentStyle(Self, ComponentStyle(Self) & ~ TComponentStyle.csSubComponent);
		}
		
		/// <summary>
		/// UpdateTarget runs only when the action reports that it handles this component, and the
		/// result says whether it did. ExecuteAction above follows the same pattern.
		/// </summary>
		public static bool UpdateAction(Component Self, TBasicAction Action)
		{
			bool ret = Action.HandlesTarget(Self);
			if (ret)
				Action.UpdateTarget(Self);
			return ret;
		}
		
		public static bool IsImplementorOf(Component Self, [In]object I)
		{
			return object.Equals(I, Self);
		}
		
		public static bool ReferenceInterface(Component Self, [In]object I, TOperation Operation)
		{
			bool ret = I is Component;
			if (ret)
				if (Operation == TOperation.opInsert)
					FreeNotification(I as Component, Self);
				else
					RemoveFreeNotification(I as Component, Self);
			return ret;
		}
		
		
		#region VCL members
		/// <summary>
		/// Renames through ChangeName, so there is no validation and no owner-field update.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In]string NewName)
		{
			ChangeName(Instance, NewName);
		}
		
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			(Elrevia.Delphi.Units.System.GetHelperInterface(Instance, typeof(TComponentHelper)) as IVclComponent).SetParentComponent(Parent);
		}
		
		/// <summary>
		/// Returns a TComponentEnumerator constructed from this component.
		/// </summary>
		public static TComponentEnumerator GetEnumerator(Component Self)
		{
			return new TComponentEnumerator(Self);
		}
		
		[SpecialName]
		public static Component get_Components(Component Self, int Index)
		{
			return Components(Self, Index);
		}
		
		[SpecialName]
		public static int get_ComponentCount(Component Self)
		{
			return ComponentCount(Self);
		}
		
		[SpecialName]
		public static int get_ComponentIndex(Component Self)
		{
			return ComponentIndex(Self);
		}
		
		[SpecialName]
		public static void set_ComponentIndex(Component Self, int Value)
		{
			SetComponentIndex(Self, Value);
		}
		
		[SpecialName]
		public static TComponentState get_ComponentState(Component Self)
		{
			return ComponentState(Self);
		}
		
		[SpecialName]
		public static TComponentStyle get_ComponentStyle(Component Self)
		{
			return ComponentStyle(Self);
		}
		
		[SpecialName]
		public static int get_DesignInfo(Component Self)
		{
			return DesignInfo(Self);
		}
		
		[SpecialName]
		public static void set_DesignInfo(Component Self, int Value)
		{
			InternalSetDesignInfo(Self, Value);
		}
		
		[SpecialName]
		public static Component get_Owner(Component Self)
		{
			return FOwner(Self);
		}
		
		[SpecialName]
		[return: TComponentName()]
		public static string get_Name(Component Self)
		{
			return GetName(Self);
		}
		
		[SpecialName]
		public static void set_Name(Component Self, [In, TComponentName()]string NewName)
		{
			SetName(Self, NewName);
		}
		
		/// <summary>
		/// Always reports Name as not stored.
		/// </summary>
		public static bool stored_Name(Component Self)
		{
			return false;
		}
		
		[SpecialName]
		[return: Variant()]
		public static object get_Tag(Component Self)
		{
			return GetTag(Self);
		}
		
		[SpecialName]
		public static void set_Tag(Component Self, [Variant()]object Value)
		{
			SetTag(Self, Value);
		}
		#endregion
		
		#region VCL members
		/// <summary>
		/// For the base Component class, or a plain ClassReference, a parameterless instance is
		/// built and then wired to its owner and disposal hook by Create. Any other class is
		/// constructed with AOwner as its single argument, and the owner wiring is left to that
		/// constructor.
		/// </summary>
		public static Component CreateInstance(TClass Self, Component AOwner)
		{
			if (object.Equals(Self, Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(Component).TypeHandle)) || object.Equals(Self.GetType(), typeof(TClass)))
				return Create(Activator.CreateInstance(Self.InstanceType()) as Component, AOwner);
			else
				return Activator.CreateInstance(Self.InstanceType(), new object[] { AOwner }) as Component;
		}
		
		/// <summary>
		/// The explicit implementations answer IVclComponent and IVclInterface calls by forwarding
		/// the wrapped component to the static members above.
		/// </summary>
		void IVclComponent.set_Name([In, TComponentName()]string NewName)
		{
			set_Name(Self, NewName);
		}
		
		/// <summary>
		/// These internal instance methods back the delegates and helper calls above, such as
		/// ReadLeft and WriteLeft in DefineProperties and HandleDisposed in Create.
		/// </summary>
		internal bool ReferenceInterface([In]object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(Self, I, Operation);
		}
		
		internal bool IsImplementorOf([In]object I)
		{
			return TComponentHelper.IsImplementorOf(Self, I);
		}
		
		bool IVclComponent.UpdateAction(TBasicAction Action)
		{
			return UpdateAction(Self, Action);
		}
		
		internal void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(Self, IsSubComponent);
		}
		
		void IVclComponent.SetParentComponent(Component Value)
		{
			SetParentComponent(Self, Value);
		}
		
		internal void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(Self, AComponent);
		}
		
		internal void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(Self, AComponent);
		}
		
		bool IVclComponent.HasParent()
		{
			return HasParent(Self);
		}
		
		string IVclInterface.GetNamePath()
		{
			return GetNamePath(Self);
		}
		
		Component IVclComponent.GetParentComponent()
		{
			return GetParentComponent(Self);
		}
		
		internal void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(Self, AComponent);
		}
		
		internal void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(Self, AComponent);
		}
		
		internal Component FindComponent([In]string AName)
		{
			return TComponentHelper.FindComponent(Self, AName);
		}
		
		bool IVclComponent.ExecuteAction(TBasicAction Action)
		{
			return ExecuteAction(Self, Action);
		}
		
		internal void Destroying()
		{
			TComponentHelper.Destroying(Self);
		}
		
		internal void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(Self);
		}
		
		void IVclComponent.WriteState(TWriter Writer)
		{
			WriteState(Self, Writer);
		}
		
		void IVclComponent.ValidateInsert(Component AComponent)
		{
			ValidateInsert(Self, AComponent);
		}
		
		void IVclComponent.ValidateContainer(Component AComponent)
		{
			ValidateContainer(Self, AComponent);
		}
		
		void IVclComponent.ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
		{
			ValidateRename(Self, AComponent, CurName, NewName);
		}
		
		void IVclComponent.Updated()
		{
			Updated(Self);
		}
		
		void IVclComponent.Updating()
		{
			Updating(Self);
		}
		
		internal void SetTag([Variant()]object Value)
		{
			TComponentHelper.SetTag(Self, Value);
		}
		
		void IVclComponent.SetChildOrder(Component Child, int Order)
		{
			SetChildOrder(Self, Child, Order);
		}
		
		void IVclComponent.SetName([In, TComponentName()]string NewName)
		{
			SetName(Self, NewName);
		}
		
		internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(Self, Value);
		}
		
		internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(Self, Value);
		}
		
		internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
		{
			TComponentHelper.SetDesigning(Self, Value, SetChildren);
		}
		
		internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(Self, Value);
		}
		
		void IVclComponent.ReadState(TReader Reader)
		{
			ReadState(Self, Reader);
		}
		
		void IVclComponent.PaletteCreated()
		{
			PaletteCreated(Self);
		}
		
		void IVclComponent.Notification(Component AComponent, TOperation Operation)
		{
			Notification(Self, AComponent, Operation);
		}
		
		void IVclComponent.Loaded()
		{
			Loaded(Self);
		}
		
		/// <summary>
		/// This is the handler Create subscribes to the component's Disposed event.
		/// </summary>
		internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(Self, Sender, Args);
		}
		
		[return: Variant()]
		internal object GetTag()
		{
			return TComponentHelper.GetTag(Self);
		}
		
		internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(Self);
		}

		MarshalByRefObject IVclInterface.GetOwner()
		{
			return GetOwner(Self);
		}
		
		[return: TComponentName()]
		internal string GetName()
		{
			return TComponentHelper.GetName(Self);
		}

		Component IVclComponent.GetChildParent()
		{
			return GetChildParent(Self);
		}
		
		Component IVclComponent.GetChildOwner()
		{
			return GetChildOwner(Self);
		}
		
		void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Self, Proc, Root);
		}
		
		void IVclInterface.DefineProperties(TFiler Filer)
		{
			DefineProperties(Self, Filer);
		}
		
		internal void ChangeName([In, TComponentName()]string NewName)
		{
			TComponentHelper.ChangeName(Self, NewName);
		}
		
		/// <summary>
		/// WriteLeft and WriteTop are the writer callbacks that DefineProperties registers for Left
		/// and Top.
		/// </summary>
		internal void WriteLeft(TWriter Writer)
		{
			TComponentHelper.InternalWriteLeft(Self, Writer);
		}
		
		internal void WriteTop(TWriter Writer)
		{
			TComponentHelper.InternalWriteTop(Self, Writer);
		}
		
		internal void SetOwnerVar(bool Enable)
		{
			TComponentHelper.SetOwnerVar(Self, Enable);
		}
		
		internal void InternalSetDesignInfo(int Value)
		{
			TComponentHelper.InternalSetDesignInfo(Self, Value);
		}
		
		internal void InternalSetFreeNotifies(TList Value)
		{
			TComponentHelper.InternalSetFreeNotifies(Self, Value);
		}
		
		internal void SetComponentIndex(int Value)
		{
			TComponentHelper.SetComponentIndex(Self, Value);
		}
		
		internal void SetComponentState(TComponentState Value)
		{
			TComponentHelper.SetComponentState(Self, Value);
		}
		
		internal void SetComponentStyle(TComponentStyle Value)
		{
			TComponentHelper.SetComponentStyle(Self, Value);
		}
		
		internal void InternalRemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.InternalRemoveFreeNotification(Self, AComponent);
		}
		
		internal void InternalRemoveComponent(Component AChild)
		{
			TComponentHelper.InternalRemoveComponent(Self, AChild);
		}
		
		/// <summary>
		/// ReadLeft and ReadTop are the reader callbacks that DefineProperties registers, and each
		/// replaces one 16-bit half of DesignInfo.
		/// </summary>
		internal void ReadLeft(TReader Reader)
		{
			TComponentHelper.InternalReadLeft(Self, Reader);
		}
		
		internal void ReadTop(TReader Reader)
		{
			TComponentHelper.InternalReadTop(Self, Reader);
		}
		
		internal void InternalInsertComponent(Component AChild)
		{
			TComponentHelper.InternalInsertComponent(Self, AChild);
		}
		
		/// <summary>
		/// These field-style accessors read the current site values on each call and cache nothing.
		/// </summary>
		internal Component FOwner()
		{
			return TComponentHelper.FOwner(Self);
		}
		
		internal TList FFreeNotifies()
		{
			return TComponentHelper.FFreeNotifies(Self);
		}
		
		internal int DesignInfo()
		{
			return TComponentHelper.DesignInfo(Self);
		}
		
		internal TComponentStyle ComponentStyle()
		{
			return TComponentHelper.ComponentStyle(Self);
		}
		
		internal TComponentState ComponentState()
		{
			return TComponentHelper.ComponentState(Self);
		}
		
		internal int ComponentIndex()
		{
			return TComponentHelper.ComponentIndex(Self);
		}
		
		internal int ComponentCount()
		{
			return TComponentHelper.ComponentCount(Self);
		}
		
		internal Component Components(int Index)
		{
			return TComponentHelper.Components(Self, Index);
		}
		#endregion
	}
}
