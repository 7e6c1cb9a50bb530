/*
 * Models one zone in a tree of dock zones and works out its on-screen rectangle from stored split
 * positions. Zones link through FParentZone, FChildZones and the FNextSibling/FPrevSibling list.
 * Each zone stores only FZoneLimit, the coordinate where it ends along the axis its parent
 * divides. Its start is the previous sibling's limit, or the adjusted client rectangle of FTree.yh
 * when there is no such sibling. Top, Left, Width and Height are recomputed on every read by
 * walking up toward FTree.yu, so they follow any change to a limit at once. ResetChildren and
 * ResetZoneLimits rewrite limits, and Update then pushes the computed bounds onto the asb control.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Controls
{
	public partial class TDockZone
	{
		/// <summary>
		/// Head of this zone's child list; the other children follow through FNextSibling, and null
		/// means the zone has no children.
		/// </summary>
		internal TDockZone FChildZones;
		internal TDockZone FNextSibling;
		internal TDockOrientation FOrientation;
		internal TDockZone FParentZone;
		internal TDockZone FPrevSibling;
		internal TDockTree FTree;
		/// <summary>
		/// End coordinate of this zone along its parent's axis; GetZoneLimit reports LimitBegin
		/// instead while an oriented zone is hidden.
		/// </summary>
		internal int FZoneLimit;
		internal int FOldLimit;
		[Browsable(false)]
		public int ChildCount
		{
			get
			{
				return this.GetChildCount();
			}
		}

		[Browsable(false)]
		public TControl ChildControl
		{
			get
			{
				return this.asb;
			}
		}

		[Browsable(false)]
		public int Height
		{
			get
			{
				// Height and Width pass 1 and 2, as do Top and Left; the helpers compare that
				// number with the byte value of a TDockOrientation to pick the axis.
				return this.GetHeightWidth(1);
			}
		}

		[Browsable(false)]
		public int Left
		{
			get
			{
				return this.GetTopLeft(2);
			}
		}

		[Browsable(false)]
		public int LimitBegin
		{
			get
			{
				return this.GetLimitBegin();
			}
		}

		[Browsable(false)]
		public int LimitSize
		{
			get
			{
				return this.GetLimitSize();
			}
		}

		[Browsable(false)]
		public int Top
		{
			get
			{
				return this.GetTopLeft(1);
			}
		}

		[Browsable(false)]
		public bool Visible
		{
			get
			{
				return this.GetVisible();
			}
		}

		[Browsable(false)]
		public int VisibleChildCount
		{
			get
			{
				return this.GetVisibleChildCount();
			}
		}

		[Browsable(false)]
		public int Width
		{
			get
			{
				return this.GetHeightWidth(2);
			}
		}

		[Browsable(false)]
		public int ZoneLimit
		{
			get
			{
				return this.GetZoneLimit();
			}

			[param: In]
			set
			{
				this.SetZoneLimit(value);
			}
		}

		/// <summary>
		/// Counts children by walking the sibling list from FChildZones; returns 0 when there are
		/// none.
		/// </summary>
		internal int GetChildCount()
		{
			TDockZone h;
			int num = 0;
			h = this.FChildZones;
			if (h != null)
			{
				do
				{
					h = h.FNextSibling;
					num++;
				}
				while (h != null);
			}
			return num;
		}

		internal string GetControlName()
		{
			string name = "";
			// A zone without asb yields an empty name; an asb with an empty Name makes this throw
			// with the resource message.
			if (this.asb != null)
			{
				if (string.IsNullOrEmpty(this.asb.Name))
				{
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDockedCtlNeedsName"));
				}
				name = this.asb.Name;
			}
			return name;
		}

		internal int GetLimitBegin()
		{
			TDockZone h;
			// The zone equal to FTree.yu uses its own orientation; any other zone is measured
			// along the axis its parent splits, giving Top for a horizontal split and Left for a
			// vertical one.
			if (object.Equals(this.FTree.yu, this))
			{
				h = this;
			}
			else
			{
				h = this.FParentZone;
			}
			if (h.FOrientation == TDockOrientation.doHorizontal)
			{
				return this.Top;
			}
			if (h.FOrientation == TDockOrientation.doVertical)
			{
				return this.Left;
			}
			throw new Exception("");
		}

		/// <summary>
		/// Same axis choice as GetLimitBegin, but returns Height or Width.
		/// </summary>
		internal int GetLimitSize()
		{
			TDockZone h;
			if (object.Equals(this.FTree.yu, this))
			{
				h = this;
			}
			else
			{
				h = this.FParentZone;
			}
			if (h.FOrientation == TDockOrientation.doHorizontal)
			{
				return this.Height;
			}
			if (h.FOrientation == TDockOrientation.doVertical)
			{
				return this.Width;
			}
			throw new Exception("");
		}

		internal int GetTopLeft(int h)
		{
			TDockZone i = this;
			// Climbs toward FTree.yu. The first zone on that path whose parent splits along axis h
			// and that has a previous sibling starts where the sibling ends; for example, a
			// sibling ZoneLimit of 120 gives a start of 120.
			while (!i.Equals(this.FTree.yu))
			{
				if ((byte)i.FParentZone.FOrientation == h && i.FPrevSibling != null)
				{
					return i.FPrevSibling.ZoneLimit;
				}
				i = i.FParentZone;
			}
			// With no such zone on the path, the start comes from FTree.yh's client rectangle
			// after AdjustClientRect; an h that matches neither orientation gives 0.
			Elrevia.Vcl.Types.TRect clientRect = this.FTree.yh.ClientRect;
			this.FTree.yh.AdjustClientRect(ref clientRect);
			TDockOrientation tDockOrientation = (TDockOrientation)((byte)h);
			if (tDockOrientation != TDockOrientation.doHorizontal)
			{
				if (tDockOrientation == TDockOrientation.doVertical)
				{
					return clientRect.Left;
				}
				return 0;
			}
			return clientRect.Top;
		}

		internal int GetHeightWidth(int h)
		{
			// The zone equal to FTree.yu, or a sole visible asb-holding child directly under it,
			// fills the adjusted client rectangle: h == 1 gives its height, any other value its
			// width.
			if (this.Equals(this.FTree.yu) || (object.Equals(this.FParentZone, this.FTree.yu) && this.asb != null && this.FTree.yu.VisibleChildCount == 1))
			{
				Elrevia.Vcl.Types.TRect clientRect = this.FTree.yh.ClientRect;
				this.FTree.yh.AdjustClientRect(ref clientRect);
				if ((byte)h == 1)
				{
					return clientRect.Bottom - clientRect.Top;
				}
				return clientRect.Right - clientRect.Left;
			}
			else
			{
				TDockZone tDockZone = this;
				while (!tDockZone.Equals(this.FTree.yu))
				{
					// The size is limit minus start for the first zone on the path whose parent
					// splits along h; for example, LimitBegin 100 and ZoneLimit 250 give 150.
					if ((byte)tDockZone.FParentZone.FOrientation == h)
					{
						return tDockZone.ZoneLimit - tDockZone.LimitBegin;
					}
					tDockZone = tDockZone.FParentZone;
				}
				// If FTree.yu is reached without a match, the extent is FTree.yv when FTree.yu's
				// own orientation matches h, and FTree.yu.ZoneLimit otherwise.
				if ((byte)this.FTree.yu.FOrientation == h)
				{
					return this.FTree.yv;
				}
				return this.FTree.yu.ZoneLimit;
			}
		}

		internal bool GetVisible()
		{
			TDockZone tDockZone;
			bool result;
			// A zone holding asb follows that control's Visible. A container is visible when any
			// child from the first visible one onward is visible, and a container with no children
			// counts as hidden.
			if (this.asb != null)
			{
				result = this.asb.Visible;
			}
			else
			{
				result = true;
				tDockZone = this.FirstVisibleChild();
				if (tDockZone != null)
				{
					do
					{
						if (tDockZone.Visible)
						{
							return result;
						}
						tDockZone = tDockZone.FNextSibling;
					}
					while (tDockZone != null);
				}
				result = false;
			}
			return result;
		}

		internal int GetVisibleChildCount()
		{
			TDockZone tDockZone;
			int num = 0;
			tDockZone = this.FirstVisibleChild();
			if (tDockZone != null)
			{
				do
				{
					tDockZone = tDockZone.NextVisible();
					num++;
				}
				while (tDockZone != null);
			}
			return num;
		}

		internal int GetZoneLimit()
		{
			// A hidden oriented zone reports its own start as its limit, so its ZoneLimit minus
			// LimitBegin is 0 and the next sibling starts where it starts. GetLimitBegin reads the
			// previous sibling's ZoneLimit, so this recursion runs back along the sibling list.
			if (!this.Visible && Unit.ZoneHasOrientation(this))
			{
				return this.GetLimitBegin();
			}
			return this.FZoneLimit;
		}

		internal bool SetControlName([In] string h)
		{
			TDockTree i;
			bool result;

			TControl control = null;
			i = this.FTree;
			// ReloadDockedControl resolves the name to a control; if it stays null, the method
			// returns false without docking.
			i.yh.ReloadDockedControl(h, ref control);
			result = (control != null);
			if (result)
			{
				// FTree.ym points at this zone only while ManualDock runs; the finally block
				// clears it even when ManualDock throws.
				i.ym = this;
				try
				{
					control.ManualDock(i.yh, null, TAlign.alNone);
				}
				finally
				{
					i.ym = null;
				}
			}
			return result;
		}

		internal void SetZoneLimit([In] int h)
		{
			this.FZoneLimit = h;
		}

		/// <summary>
		/// Only FTree is set, so a new zone has no parent, siblings or children, and FZoneLimit is
		/// 0.
		/// </summary>
		public TDockZone(TDockTree Tree)
		{
			this.FTree = Tree;
		}

		public void ExpandZoneLimit(int NewLimit)
		{
			// After setting its own limit, the method recurses, for each child that has children,
			// into that child's last child. Direct children with no children of their own keep
			// their limits.
			this.ZoneLimit = NewLimit;
			TDockZone h = this.FChildZones;
			if (h != null)
			{
				do
				{
					if (h.ChildCount > 0)
					{
						TDockZone tDockZone = FindLastChild(h);
						tDockZone.ExpandZoneLimit(NewLimit);
					}
					h = h.FNextSibling;
				}
				while (h != null);
			}
		}

		public TDockZone FirstVisibleChild()
		{
			return Elrevia.Vcl.Controls.Unit.FirstVisibleZone(this.FChildZones);
		}

		public TDockZone NextVisible()
		{
			return Elrevia.Vcl.Controls.Unit.FirstVisibleZone(this.FNextSibling);
		}

		public TDockZone PrevVisible()
		{
			TDockZone h = this.FPrevSibling;
			while (h != null && !h.Visible)
			{
				h = h.FPrevSibling;
			}
			return h;
		}

		public void ResetChildren()
		{
			TDockZone h;
			// Does nothing when there are no visible children or when FOrientation is 0.
			if (this.VisibleChildCount != 0 && this.FOrientation != 0)
			{
				h = this.FirstVisibleChild();
				int num;
				switch (this.FOrientation)
				{
				case TDockOrientation.doHorizontal:
					num = this.Height;
					break;
				case TDockOrientation.doVertical:
					num = this.Width;
					break;
				default:
					num = 0;
					break;
				}
				// Splits the extent evenly with integer division. For example, Height 301 with
				// three visible children starting at 0 gives limits 100 and 200, and the child
				// with no FNextSibling gets 301, taking the remainder.
				int num2 = num / this.VisibleChildCount;
				if (h != null)
				{
					do
					{
						if (h.FNextSibling == null)
						{
							h.ZoneLimit = num;
						}
						else
						{
							h.ZoneLimit = h.LimitBegin + num2;
						}
						// Children are handled in order because each LimitBegin is read from the
						// previous sibling's new ZoneLimit; Update then moves the child's control
						// to the new bounds.
						h.Update();
						h = h.NextVisible();
					}
					while (h != null);
				}
			}
		}

		public void ResetZoneLimits()
		{
			TDockZone h = this.FChildZones;
			if (h != null)
			{
				do
				{
					// A child whose limit lies before its own start or beyond this zone's
					// LimitSize triggers a fresh even split of this zone and a call to FTree.a.
					// The check runs for every child, and the method then recurses into that
					// child.
					if (h.ZoneLimit < h.LimitBegin || h.ZoneLimit > this.LimitSize)
					{
						this.ResetChildren();
						this.FTree.a(this, this.FTree.g);
					}
					h.ResetZoneLimits();
					h = h.FNextSibling;
				}
				while (h != null);
			}
		}

		public void Update()
		{
			// Only a visible asb is repositioned, and only while FTree.yw is 0.
			if (this.asb != null && this.asb.Visible && this.FTree.yw == 0)
			{
				this.asb.DockOrientation = this.FParentZone.FOrientation;
				int num = this.Width;
				int num2 = this.Height;
				// FTree.yf is taken off the width (horizontal parent) or the height (otherwise)
				// when any ancestor has a visible next sibling. It is taken off the other
				// dimension under the conditions that follow. For example, 200 by 100 with yf 4
				// under a horizontal parent, with both cases true, gives 196 by 96.
				if (ParentHasNextVisible(this))
				{
					if (this.FParentZone.FOrientation == TDockOrientation.doHorizontal)
					{
						num -= this.FTree.yf;
					}
					else
					{
						num2 -= this.FTree.yf;
					}
				}
				if (this.NextVisible() != null || (!object.Equals(this.FParentZone, this.FTree.yu) && this.FParentZone.FOrientation == this.FTree.yu.FOrientation && this.ZoneLimit < this.FTree.yv) || (this.FParentZone.FOrientation != this.FTree.yu.FOrientation && this.ZoneLimit < this.FTree.yu.ZoneLimit))
				{
					if (this.FParentZone.FOrientation == TDockOrientation.doHorizontal)
					{
						num2 -= this.FTree.yf;
					}
					else
					{
						num -= this.FTree.yf;
					}
				}
				Elrevia.Vcl.Types.TRect tRect = Elrevia.Vcl.Types.Unit.Bounds(this.Left, this.Top, num, num2);
				// FTree.AdjustDockRect may change the rectangle before it becomes asb's
				// BoundsRect.
				this.FTree.AdjustDockRect(this.asb, ref tRect);
				this.asb.BoundsRect = tRect;
			}
		}

		static TDockZone()
		{
			// Forces the class constructor of Elrevia.Vcl.Controls.Unit to run before TDockZone is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
		}

		/// <summary>
		/// Returns true when any ancestor, starting at the parent, has a visible next sibling.
		/// </summary>
		private static bool ParentHasNextVisible([In] TDockZone h)
		{
			TDockZone tDockZone;
			bool result = false;
			tDockZone = h.FParentZone;
			if (tDockZone != null)
			{
				do
				{
					if (tDockZone.NextVisible() != null)
					{
						result = true;
						break;
					}
					tDockZone = tDockZone.FParentZone;
				}
				while (tDockZone != null);
			}
			return result;
		}

		private static TDockZone FindLastChild(TDockZone h)
		{
			// Precondition: h has at least one child, because a null FChildZones would throw here;
			// ExpandZoneLimit checks ChildCount before calling.
			TDockZone i = h.FChildZones;
			while (i.FNextSibling != null)
			{
				i = i.FNextSibling;
			}
			return i;
		}

		/// <summary>
		/// This and the members below forward to TObjectHelper, passing this instance or the js
		/// argument cast to ClassReference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(js Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(js Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(js Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(js Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(js Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(js Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(js Self, System.Reflection.MemberInfo ACode)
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
	}
}
