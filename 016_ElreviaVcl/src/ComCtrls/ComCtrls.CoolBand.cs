/*
 * Holds one band of a cool bar: its layout and appearance settings, an optional hosted control,
 * and two bitmaps, FBitmap as set by the user and FNativeBitmap as derived from it. Each setter
 * compares the new value with the stored one and calls Changed only on a real change. The flag
 * passed to Changed varies by setter: FixedSize passes the new value, MinWidth passes FixedSize,
 * and HorizontalOnly passes whether the bar is vertical. The band reaches its bar through the
 * TCoolBands collection, and it is kept in that collection's hash table, keyed by GetHashCode,
 * from construction until Dispose. Two small alias classes at the end each return one nested type.
 */
namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.ComCtrls.TCoolBand class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.TCoolBand class</remarks>
public partial class TCoolBand : TCollectionItem
{
	internal TBorderStyle FBorderStyle;
	internal bool FBreak;
	internal bool FFixedSize;
	internal bool FVisible;
	internal bool FHorizontalOnly;
	internal int FImageIndex;
	internal bool FFixedBackground;
	internal int FMinHeight;
	internal int FMinWidth;
	internal TColor FColor;
	internal bool FParentColor;
	internal bool FParentBitmap;
	/// <summary>
	/// Compared with CompareStr in SetText and GetDisplayName; an empty value makes the display
	/// name fall back to the base one.
	/// </summary>
	internal string FText;
	internal int FWidth;
	internal int FID;

	/// <summary>
	/// Precondition: Collection must be a TCoolBands, otherwise the as-cast gives null and reading
	/// FCoolBar throws a NullReferenceException.
	/// </summary>
	internal TCoolBar GetCoolBar()
	{
	return ((this.Collection as TCoolBands).FCoolBar);
	}

	/// <summary>
	/// Color is written out only when the band does not inherit it, the same rule that stored_Color
	/// applies.
	/// </summary>
	internal bool IsColorStored()
	{
	return !this.ParentColor;
	}

	internal bool IsBitmapStored()
	{
	return !this.ParentBitmap;
	}

	/// <summary>
	/// Keeps FNativeBitmap in step with the band's own bitmap. When the band inherits its bitmap, FNativeBitmap is
	/// emptied. When it does not, FNativeBitmap copies FBitmap and is switched to a DDB handle, but only if the
	/// copy is non-empty.
	/// </summary>
	internal void BitmapChanged(Object Sender)
	{
		if (!this.ParentBitmap)
		{
			{ this.FNativeBitmap.Assign((FBitmap)); if (!this.FNativeBitmap.Empty) this.FNativeBitmap.HandleType = TBitmapHandleType.bmDDB; };
		}
		else
		{
			{ this.FNativeBitmap.Assign(null); };
		}
		// Runs in both branches, so a change to FBitmap or a toggle of ParentBitmap always ends in
		// Changed(false).
		base.Changed(false);
	}

	/// <summary>
	/// Height is not stored on the band; it is read from the owning cool bar by passing this band's
	/// Index.
	/// </summary>
	internal int GetHeight()
	{
	return (this.GetCoolBar().a(this.Index));
	}

	internal bool GetVisible()
	{
	int visible;
		// The band reads as hidden when FVisible is false, or when the bar is vertical and the
		// band is HorizontalOnly. For example, FVisible true, Vertical true and FHorizontalOnly
		// true give 0, so the result is false, while the stored FVisible stays true.
		visible = !(this.FVisible) || ((this.GetCoolBar().Vertical) && (this.FHorizontalOnly)) ? 0 : 1;
	return (visible != 0);
	}
		internal void SetBorderStyle(TBorderStyle Value)
		{
			if (this.FBorderStyle != Value)
			{
				this.FBorderStyle = Value;
				base.Changed(false);
			}
		}
		internal void SetBreak(bool Value)
		{
			if (this.FBreak != Value)
			{
				this.FBreak = Value;
				base.Changed(false);
			}
		}
		/// <summary>
		/// Turning FixedSize on also clears FBreak directly, without going through SetBreak.
		/// Turning it off leaves FBreak as it is.
		/// </summary>
		internal void SetFixedSize(bool Value)
		{
			if (this.FFixedSize != Value)
			{
				if (Value)
				{
					this.FBreak = false;
					this.FFixedSize = true;
					base.Changed(true);
				}
				else
				{
					this.FFixedSize = false;
					base.Changed(false);
				}
			}
		}
		internal void SetMinHeight(int Value)
		{
			if (this.FMinHeight != Value)
			{
				this.FMinHeight = Value;
				base.Changed(false);
			}
		}
		internal void SetMinWidth(int Value)
		{
			if (this.FMinWidth != Value)
			{
				this.FMinWidth = Value;
				// The flag follows FixedSize, so only a fixed-size band passes true when its
				// minimum width changes.
				base.Changed(this.FixedSize);
			}
		}
		internal void SetVisible(bool Value)
		{
			if (this.FVisible != Value)
			{
				this.FVisible = Value;
				base.Changed(true);
			}
		}
		internal void SetHorizontalOnly(bool Value)
		{
			if (this.FHorizontalOnly != Value)
			{
				this.FHorizontalOnly = Value;
				// Passes true only while the bar is vertical, the one orientation in which
				// HorizontalOnly alters GetVisible.
				base.Changed(this.GetCoolBar().Vertical);
			}
		}
		internal void SetImageIndex([TImageIndex]int Value)
		{
			if (this.FImageIndex != Value)
			{
				this.FImageIndex = Value;
				base.Changed(false);
			}
		}
		internal void SetFixedBackground(bool Value)
		{
			if (this.FFixedBackground != Value)
			{
				this.FFixedBackground = Value;
				base.Changed(false);
			}
		}
		internal void SetColor(TColor Value)
		{
			if (this.FColor != Value)
			{
				this.FColor = Value;
				// Any explicit colour, including one set by ParentColorChanged, clears
				// FParentColor. Setting the colour the band already has changes nothing,
				// FParentColor included.
				this.FParentColor = false;
				base.Changed(false);
			}
		}
		internal void SetControl(TWinControl Value)
		{
			if (!(Equals(this.FControl, Value)))
			{
				TWinControl oldControl;
				if (Value != null)
				{
					TCoolBand band;
					// A control sits in at most one band, so a band that already holds Value is
					// detached first through its own SetControl(null).
					band = (this.Collection as TCoolBands).FindBand(Value);
					if (band != null && (!(Equals(band, this))))
					{
						band.SetControl(null);
					}
				}
				// The old control is kept so the message can go to it only after FControl points at the
				// new value and Changed(true) has run.
				oldControl = this.FControl;
				this.FControl = Value;
				if (Value != null)
				{
					{ Value.FreeNotification((this.GetCoolBar())); };
				}
				{ base.Changed(true); };
				if (oldControl != null)
				{
					{ oldControl.Perform(45081, 0, 0); };
				}
			}
		}
		internal void SetParentColor(bool Value)
		{
			if (this.FParentColor != Value)
			{
				// Only the flag changes here. The colour is not fetched from the bar until
				// ParentColorChanged runs.
				this.FParentColor = Value;
				{ base.Changed(false); };
			}
		}
		internal void SetParentBitmap(bool Value)
		{
			if (this.FParentBitmap != Value)
			{
				this.FParentBitmap = Value;
				// ParentBitmapChanged calls BitmapChanged, so a toggle refills or empties
				// FNativeBitmap and leaves FBitmap untouched.
				this.ParentBitmapChanged();
			}
		}
		/// <summary>
		/// FParentBitmap is cleared before the Assign. BitmapChanged is wired to FBitmap.OnChange in
		/// the constructor, and it must see the band as owning its bitmap, or it would clear FNativeBitmap
		/// instead of copying into it.
		/// </summary>
		internal void SetBitmap(TBitmap Value)
		{
			{ this.FParentBitmap = false; this.FBitmap.Assign(Value); { base.Changed(true); }; };
		}
		internal void SetText([In]string Value)
		{
			// The string is stored and Changed(true) runs only when CompareStr reports a
			// difference.
			if (Elrevia.Delphi.Units.System.CompareStr(this.FText, Value) != 0)
			{
				this.FText = Value;
				{ base.Changed(true); };
			}
		}
		internal void SetWidth(int Value)
		{
			if (this.FWidth != Value)
			{
				this.FWidth = Value;
				{ base.Changed(false); };
			}
		}
		protected override string GetDisplayName()
		{
			string displayName;
			displayName = this.FText;
			// For example, Text "Tools" is shown as "Tools", while an empty Text shows the base
			// display name.
			if (Elrevia.Delphi.Units.System.CompareStr(displayName, "") == 0)
			{
				displayName = base.GetDisplayName();
			}
		return displayName;
		}
		protected internal virtual void ParentColorChanged()
		{
			if (this.FParentColor)
			{
				// SetColor clears FParentColor, so the next line sets it back. The band takes the
				// bar's current colour and goes on inheriting. When FParentColor is false, nothing
				// happens.
				this.SetColor(this.GetCoolBar().Color);
				this.FParentColor = true;
			}
		}
		protected internal virtual void ParentBitmapChanged()
		{
			{ this.BitmapChanged(this); };
		}
		/// <summary>
		/// The FUpdateSuppressed flag on the collection is held true while defaults are set, and cleared before
		/// Update. Defaults: Width 40, MinHeight 25, Break, FixedBackground, ParentColor and
		/// ParentBitmap all on.
		/// </summary>
		public TCoolBand(TCollection Collection)
			: base(Collection)
		{
			(Collection as TCoolBands).FUpdateSuppressed = true;
			this.FWidth = 40;
			this.FBreak = true;
			// This is only an initial value. Because FParentColor is true, the ParentColorChanged
			// call at the end replaces it with the bar's colour.
			this.FColor = (TColor)(-16777201);
			this.FFixedBackground = true;
			this.FImageIndex = -1;
			this.FMinHeight = 25;
			this.FParentColor = true;
			this.FParentBitmap = true;
			{ this.FBitmap = new TBitmap(); this.FBitmap.OnChange += new TNotifyEvent(this.BitmapChanged); };
			this.FVisible = true;
			{ this.FNativeBitmap = new TBitmap(); };
			{
				(Collection as TCoolBands).FCoolBandHashTable.Add((this.GetHashCode()), this);
			};
			(Collection as TCoolBands).FUpdateSuppressed = false;
			{ (Collection as TCoolBands).UpdateItem(null); };
			{ this.ParentColorChanged(); };
			{ this.ParentBitmapChanged(); };
		}
		public override void Dispose()
		{
			TWinControl oldControl;
			// Disposed_ makes a second call do nothing.
			if (!this.Disposed_)
			{
				this.FNativeBitmap.Free();
				this.FBitmap.Free();
				// The control is captured before FControl is cleared, so it can still be handled
				// after base.Dispose.
				oldControl = this.Control;
				this.FControl = null;
				{
					(this.Collection as TCoolBands).FCoolBandHashTable.Remove((this.GetHashCode()));
				};
				{ base.Dispose(); };
				// The released control is brought to front and messaged only if the flag with
				// value 8 is clear in its ComponentState and its handle is allocated.
				if (oldControl != null && (((int)TComponentHelper.get_ComponentState(oldControl) & 8) == 0) && oldControl.HandleAllocated())
				{
					{ oldControl.BringToFront(); };
					{ oldControl.Perform(45081, 0, 0); };
				}
				this.Disposed_ = true;
			}
		}
		public override void Assign(MarshalByRefObject Source)
		{
			// Control is not copied as a reference. FindOwnedControl looks for a component with
			// the same name under this bar's owner.
			if (Source is TCoolBand)
			{
				// Each value goes through its property setter, so the Changed calls above run.
				// Bitmap precedes ParentBitmap because SetBitmap clears FParentBitmap, and the
				// later assignment restores the source's flag. Color precedes ParentColor for the
				// same reason.
				this.Bitmap = (Source as TCoolBand).Bitmap;
				this.Break = (Source as TCoolBand).Break;
				this.Color = (Source as TCoolBand).Color;
				this.FixedBackground = (Source as TCoolBand).FixedBackground;
				this.FixedSize = (Source as TCoolBand).FixedSize;
				this.HorizontalOnly = (Source as TCoolBand).HorizontalOnly;
				this.ImageIndex = (Source as TCoolBand).ImageIndex;
				this.MinHeight = (Source as TCoolBand).MinHeight;
				this.MinWidth = (Source as TCoolBand).MinWidth;
				this.ParentBitmap = (Source as TCoolBand).ParentBitmap;
				this.ParentColor = (Source as TCoolBand).ParentColor;
				this.Text = (Source as TCoolBand).Text;
				this.Visible = (Source as TCoolBand).Visible;
				this.Width = (Source as TCoolBand).Width;
				{ this.Control = TCoolBand.FindOwnedControl(this, (Source as TCoolBand).Control); };
			}
			else
			{
				{ base.Assign(Source); };
			}
		}
		[Browsable(false)]
	public int Height
	{
		get
		{
		int result;
			result = this.GetHeight();
		return result;
		}
	}
	public TBitmap Bitmap
	{
		get
		{
		TBitmap result;
			result = this.FBitmap;
		return result;
		}
		set
		{
			{ this.SetBitmap(value); };
		}
	}
		/// <summary>
		/// Mirrors IsBitmapStored: the bitmap is stored only when it is not inherited.
		/// </summary>
		public bool stored_Bitmap()
		{
		bool result;
			result = !this.ParentBitmap;
		return result;
		}
		[DefaultValue(unchecked((short)0))]
		[Browsable(true)]
	public TBorderStyle BorderStyle
	{
		set
		{
			{ this.SetBorderStyle(value); };
		}
		get
		{
		TBorderStyle result;
			result = this.FBorderStyle;
		return result;
		}
	}
		[DefaultValue(unchecked((short)(-1)))]
		[Browsable(true)]
	public bool Break
	{
		set
		{
			{ this.SetBreak(value); };
		}
		get
		{
		bool result;
			result = this.FBreak;
		return result;
		}
	}
	public TColor Color
	{
		get
		{
		TColor result;
			result = this.FColor;
		return result;
		}
		set
		{
			{ this.SetColor(value); };
		}
	}
		public bool stored_Color()
		{
		bool result;
			result = !this.ParentColor;
		return result;
		}
		[Browsable(true)]
	public TWinControl Control
	{
		set
		{
			{ this.SetControl(value); };
		}
		get
		{
		TWinControl result;
			result = this.FControl;
		return result;
		}
	}
		[DefaultValue(unchecked((short)(-1)))]
		[Browsable(true)]
	public bool FixedBackground
	{
		set
		{
			this.SetFixedBackground(value);
		}
		get
		{
		bool result;
			result = this.FFixedBackground;
		return result;
		}
	}
		[Browsable(true)]
		[DefaultValue(unchecked((short)0))]
	public bool FixedSize
	{
		set
		{
			this.SetFixedSize(value);
		}
		get
		{
		bool result;
			result = this.FFixedSize;
		return result;
		}
	}
		[Browsable(true)]
		[DefaultValue(unchecked((short)0))]
	public bool HorizontalOnly
	{
		set
		{
			this.SetHorizontalOnly(value);
		}
		get
		{
		bool result;
			result = this.FHorizontalOnly;
		return result;
		}
	}
		[TImageIndex]
		[Browsable(true)]
	public int ImageIndex
	{
		[param: TImageIndex]set
		{
			this.SetImageIndex(value);
		}
		[return: TImageIndex]get
		{
		int result;
			result = this.FImageIndex;
		return result;
		}
	}
		[DefaultValue(unchecked((int)25))]
		[Browsable(true)]
	public int MinHeight
	{
		set
		{
			{ this.SetMinHeight(value); };
		}
		get
		{
		int result;
			result = this.FMinHeight;
		return result;
		}
	}
		[DefaultValue(unchecked((int)0))]
		[Browsable(true)]
	public int MinWidth
	{
		set
		{
			this.SetMinWidth(value);
		}
		get
		{
		int result;
			result = this.FMinWidth;
		return result;
		}
	}
		[DefaultValue(unchecked((short)(-1)))]
		[Browsable(true)]
	public bool ParentColor
	{
		set
		{
			this.SetParentColor(value);
		}
		get
		{
		bool result;
			result = this.FParentColor;
		return result;
		}
	}
		[Browsable(true)]
		[DefaultValue(unchecked((short)(-1)))]
	public bool ParentBitmap
	{
		set
		{
			this.SetParentBitmap(value);
		}
		get
		{
		bool result;
			result = this.FParentBitmap;
		return result;
		}
	}
		[Browsable(true)]
	public string Text
	{
		[param: In]set
		{
			this.SetText(value);
		}
		get
		{
		string result;
			result = this.FText;
		return result;
		}
	}
		[DefaultValue(unchecked((short)(-1)))]
		[Browsable(true)]
	public bool Visible
	{
		set
		{
			// The getter goes through GetVisible, so reading can give false right after true was
			// written, when the bar is vertical and the band is HorizontalOnly.
			this.SetVisible(value);
		}
		get
		{
		bool result;
			result = this.GetVisible();
		return result;
		}
	}
		[Browsable(true)]
	public int Width
	{
		set
		{
			this.SetWidth(value);
		}
		get
		{
		int result;
			result = this.FWidth;
		return result;
		}
	}
	static TCoolBand()
	{
	// Forces the class constructor of Unit to run before TCoolBand is first used.
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
	/// <summary>
	/// The match is by Name alone, among the components owned by the owner of Band's cool bar. A
	/// null AControl gives null without any lookup.
	/// </summary>
	static TWinControl FindOwnedControl([In]TCoolBand Band, TWinControl AControl)
	{
	TWinControl result;
		if (AControl != null)
		{
			result = (TWinControl)(TComponentHelper.FindComponent(TComponentHelper.get_Owner(Band.GetCoolBar()), AControl.Name));
		}
		else
		{
			{ result = null; };
		}
	return result;
	}
}
}


namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the TToolButtonActionLink class constants</summary>
/// <remarks>Represents the TToolButtonActionLink class constants</remarks>
public class TToolButtonActionLinkClass
	: TAliasTypeBase
{
	public TToolButtonActionLinkClass()
	{
	}
	/// <summary>
	/// Returns the Type of a type nested in TToolButtonActionLink and reads no instance state.
	/// </summary>
	public Type GetOriginalType() { return typeof(TToolButtonActionLink.ir); }
}
}




namespace Elrevia.Vcl.StdCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;

/// <summary>Represents the TButtonActionLink class constants</summary>
/// <remarks>Represents the TButtonActionLink class constants</remarks>
public class TButtonActionLinkClass
	: TAliasTypeBase
{
	public TButtonActionLinkClass()
	{
	}
	/// <summary>
	/// Returns the Type of a type nested in TButtonActionLink and reads no instance state.
	/// </summary>
	public Type GetOriginalType() { return typeof(TButtonActionLink.kp); }
}
}
