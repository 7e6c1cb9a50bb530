/*
 * Holds the child pairings of one TPairing and fills them by enumerating a component's children
 * through TFilerAccess.GetChildren. AddChildren sets addingAncestors for the AddChild callback.
 * AddChild pairs each child with an existing pairing on the other side whose name matches
 * case-insensitively, or else appends a new pairing. The hasNew flag marks a branch that contains
 * a new pairing; setting it true walks up through the enclosing lists via owner and Parent. The
 * list owns its pairings, and Clear and Dispose free them.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;

namespace Elrevia.Vcl.Design.Update
{
	internal partial class TPairings : IDisposable
	{
		/// <summary>
		/// TPairing objects in the order their first side was enumerated.
		/// </summary>
		internal TList items;

		/// <summary>
		/// Side that AddChild assigns each enumerated child to: true for Ancestor, false for
		/// Component.
		/// </summary>
		internal bool addingAncestors;

		internal bool hasNew;

		internal TPairing owner;

		protected internal bool Disposed_;

		internal void AddChildren(Component parentComponent, Component root, bool ancestors)
		{
			bool oldAddingAncestors = addingAncestors;

			addingAncestors = ancestors;

			try
			{
				Component component = root;
				new TFilerAccess(parentComponent).GetChildren(AddChild, component);
			}
			finally
			{
				// Restored in finally, so the previous mode comes back even if enumeration throws.
				addingAncestors = oldAddingAncestors;
			}
		}

		internal void AddChild(Component child)
		{
			// Ancestor children are always taken; descendant children only when state bit 32 is
			// set.
			if (addingAncestors || ((int)TComponentHelper.get_ComponentState(child) & 32) != 0)
			{
				TPairing match = null;
				// A search is worth doing only when the owning pairing already has its other side,
				// because only then can the list hold pairings from that side.
				if ((addingAncestors && Pairing.Component != null) || (!addingAncestors && Pairing.Ancestor != null))
				{
					int last = items.Count - 1;
					for (int i = 0; i <= last; i++)
					{
						match = (items[i] as TPairing);
						if (addingAncestors)
						{
							// A match has its own side still empty and a same-named child on the
							// other side, compared case-insensitively by CompareText.
							if (match.Ancestor == null && Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(match.Component), TComponentHelper.get_Name(child)) == 0)
							{
								break;
							}
						}
						else if (match.Component == null && Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(match.Ancestor), TComponentHelper.get_Name(child)) == 0)
						{
							break;
						}
						// Reset so that a loop ending without a break leaves match null.
						match = null;
					}
				}
				// Example: with descendant pairings Button1 and Label1 already listed, ancestor
				// children Button1 and Edit1 fill the Button1 pairing and append a third pairing
				// for Edit1 with no Component.
				if (match == null)
				{
					match = new TPairing(this);
					items.Add(match);
				}
				if (addingAncestors)
				{
					match.Ancestor = child;
				}
				else
				{
					match.Component = child;
				}
				// Children of a new pairing are new as well, so a freshly created subtree is fully
				// flagged.
				if (Pairing.New)
				{
					match.New = true;
				}
			}
		}

		internal int GetCount()
		{
			return items.Count;
		}

		internal TPairing GetPairing(int index)
		{
			return items[index] as TPairing;
		}

		internal void SetHasNew(bool value)
		{
			// Setting true marks this list and every enclosing list up to the top pairing, whose
			// Parent is null; setting false clears only this list.
			if (value != hasNew)
			{
				if (value)
				{
					for (TPairings pairings = this; pairings != null; pairings = pairings.Pairing.Parent)
					{
						pairings.hasNew = true;
					}
				}
				else
				{
					hasNew = false;
				}
			}
		}

		public TPairings(TPairing APairing)
		{
			owner = APairing;
			items = new TList();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// The pairings are freed before the list that holds them.
				Clear();
				items.Free();
				Disposed_ = true;
			}
		}

		public void Clear()
		{
			int last = Count - 1;
			for (int i = 0; i <= last; i++)
			{
				// Freeing a pairing disposes its own Children, so the whole subtree is released.
				this[i].Free();
			}
			// Count becomes zero, so the list can be filled again.
			items.Clear();
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return GetCount();
			}
		}

		[Browsable(false)]
		public bool HasNew
		{
			get
			{
				return hasNew;
			}
			set
			{
				SetHasNew(value);
			}
		}

		[Browsable(false)]
		public TPairing Pairing
		{
			get
			{
				return owner;
			}
		}

		[IndexerName("Pairings")]
		[Browsable(false)]
		public TPairing this[int Index]
		{
			get
			{
				return GetPairing(Index);
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ec Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(ec Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ec Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(ec Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(ec Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static MemberInfo MethodAddress(ec Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(ec Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TPairings()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
