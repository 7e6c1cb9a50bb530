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
	internal string FText;
	internal int FWidth;
	internal int FID;

	/// <summary>
	/// Throws NullReferenceException if the band's Collection is not a TCoolBands, because the "as"
	/// cast then yields null. Every method that reaches the cool bar depends on this.
	/// </summary>
	internal TCoolBar GetCoolBar()
	{
	return ((this.Collection as TCoolBands).brd);
	}

	internal bool IsColorStored()
	{
	return !this.ParentColor;
	}

	internal bool IsBitmapStored()
	{
	return !this.ParentBitmap;
	}

	/// <summary>
	/// Keeps bql in step with the band's own bitmap. When the band inherits its bitmap, bql is
	/// emptied. When it does not, bql copies bqi and is switched to a DDB handle, but only if the
	/// copy is non-empty.
	/// </summary>
	internal void BitmapChanged(Object Sender)
	{
		if (!this.ParentBitmap)
		{
			{ this.bql.Assign((bqi)); if (!this.bql.Empty) this.bql.HandleType = TBitmapHandleType.bmDDB; };
		}
		else
		{
			{ this.bql.Assign(null); };
		}
		base.Changed(false);
	}

	internal int GetHeight()
	{
	// Height is not stored in the band. It is read from the cool bar by this band's Index, so it
	// changes when the band moves.
	return (this.GetCoolBar().a(this.Index));
	}

	internal bool GetVisible()
	{
	int visible;
		// Reports hidden when the flag is off, or when the bar is vertical and the band is
		// HorizontalOnly. The getter can therefore return false after Visible was set to true.
		// SetVisible compares against the stored flag, not this result.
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
		/// Turning FixedSize on also clears FBreak directly, bypassing SetBreak, so only the single
		/// Changed(true) is raised. Turning it off leaves FBreak false.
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
				// Passes true to Changed only when the band is fixed size.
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
				// Passes true to Changed only while the cool bar is vertical, the only orientation
				// in which HorizontalOnly affects visibility.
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
		/// <summary>
		/// Any explicit color stops inheriting from the cool bar. ParentColorChanged relies on this
		/// and restores the flag itself.
		/// </summary>
		internal void SetColor(TColor Value)
		{
			if (this.FColor != Value)
			{
				this.FColor = Value;
				this.FParentColor = false;
				base.Changed(false);
			}
		}
		/// <summary>
		/// A control can sit on only one band. If another band already holds it, that band is
		/// detached first; the recursive call passes null, so it skips this lookup.
		/// </summary>
		internal void SetControl(TWinControl Value)
		{
			if (!(Equals(this.bqf, Value)))
			{
				TWinControl oldControl;
				if (Value != null)
				{
					TCoolBand band;
					band = (this.Collection as TCoolBands).FindBand(Value);
					if (band != null && (!(Equals(band, this))))
					{
						band.SetControl(null);
					}
				}
				// The old control is kept so the message can go to it only after bqf points at the
				// new value and Changed(true) has run.
				oldControl = this.bqf;
				this.bqf = Value;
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
				this.FParentColor = Value;
				{ base.Changed(false); };
			}
		}
		internal void SetParentBitmap(bool Value)
		{
			if (this.FParentBitmap != Value)
			{
				this.FParentBitmap = Value;
				this.ParentBitmapChanged();
			}
		}
		/// <summary>
		/// FParentBitmap is cleared before the Assign. BitmapChanged is wired to bqi.OnChange in
		/// the constructor, and it must see the band as owning its bitmap, or it would clear bql
		/// instead of copying into it.
		/// </summary>
		internal void SetBitmap(TBitmap Value)
		{
			{ this.FParentBitmap = false; this.bqi.Assign(Value); { base.Changed(true); }; };
		}
		internal void SetText([In]string Value)
		{
			// Changed(true) is raised only when the comparison reports a difference.
			if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FText, Value) != 0)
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
			// An empty Text falls back to the inherited display name.
			if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(displayName, "") == 0)
			{
				displayName = base.GetDisplayName();
			}
		return displayName;
		}
		/// <summary>
		/// Acts only while ParentColor is set. SetColor clears FParentColor, so it is put back
		/// right after.
		/// </summary>
		protected internal virtual void ParentColorChanged()
		{
			if (this.FParentColor)
			{
				this.SetColor(this.GetCoolBar().Color);
				this.FParentColor = true;
			}
		}
		protected internal virtual void ParentBitmapChanged()
		{
			{ this.BitmapChanged(this); };
		}
		/// <summary>
		/// The bre flag on the collection is held true while defaults are set, and cleared before
		/// Update. Defaults: Width 40, MinHeight 25, Break, FixedBackground, ParentColor and
		/// ParentBitmap all on.
		/// </summary>
		public TCoolBand(TCollection Collection)
			: base(Collection)
		{
			(Collection as TCoolBands).bre = true;
			this.FWidth = 40;
			this.FBreak = true;
			this.FColor = (TColor)(-16777201);
			this.FFixedBackground = true;
			this.FImageIndex = -1;
			this.FMinHeight = 25;
			this.FParentColor = true;
			this.FParentBitmap = true;
			{ this.bqi = new TBitmap(); this.bqi.OnChange = new TNotifyEvent(this.BitmapChanged); };
			this.FVisible = true;
			{ this.bql = new TBitmap(); };
			{
				(Collection as TCoolBands).FCoolBandHashTable.Add((this.GetHashCode()), this);
			};
			(Collection as TCoolBands).bre = false;
			{ (Collection as TCoolBands).Update(null); };
			{ this.ParentColorChanged(); };
			{ this.ParentBitmapChanged(); };
		}
		/// <summary>
		/// Disposed_ makes repeated calls no-ops. The bitmaps are freed and the control detached
		/// before base.Destroy. The old control is touched only afterwards, and only if a
		/// component-state bit is clear and it still has a window handle.
		/// </summary>
		public override void Dispose()
		{
			TWinControl oldControl;
			if (!this.Disposed_)
			{
				this.bql.Free();
				this.bqi.Free();
				oldControl = this.Control;
				this.bqf = null;
				{
					(this.Collection as TCoolBands).FCoolBandHashTable.Remove((this.GetHashCode()));
				};
				{ base.Dispose(); };
				if (oldControl != null && (((int)TComponentHelper.get_ComponentState(oldControl) & 8) == 0) && oldControl.HandleAllocated())
				{
					{ oldControl.BringToFront(); };
					{ oldControl.Perform(45081, 0, 0); };
				}
				this.Disposed_ = true;
			}
		}
		/// <summary>
		/// Copies through the public properties so each setter's side effects and Changed calls
		/// run. The order matters. Bitmap and Color clear ParentBitmap and ParentColor, so those
		/// two flags are copied afterwards to restore the source's values. FixedSize comes after
		/// Break, and turning FixedSize on clears Break, so a fixed-size source always gives Break
		/// false here.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TCoolBand)
			{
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
			result = this.bqi;
		return result;
		}
		set
		{
			{ this.SetBitmap(value); };
		}
	}
		/// <summary>
		/// The bitmap is streamed only when the band does not inherit it.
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
		/// <summary>
		/// The color is streamed only when the band does not inherit it.
		/// </summary>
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
			result = this.bqf;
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
	// Forces Unit's static initialization to run before this type is used. The same pattern
	// appears in every static constructor below.
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
	/// <summary>
	/// Returns null for a null control or when no owned component has that name. Throws
	/// InvalidCastException if the named component is not a TWinControl.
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
	public Type GetOriginalType() { return typeof(TToolButtonActionLink.ir); }
}
}


namespace Elrevia.Vcl.Controls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.Controls.TDate type</summary>
/// <remarks>Represents the Elrevia.Vcl.Controls.TDate type</remarks>
public class TDate
	: TUniqueTypeModifier
{
	/// <summary>
	/// TDate and TTime both map to TDateTime, so they share one underlying representation.
	/// </summary>
	public static new Type GetImplType() { return typeof(TDateTime); }
}
}


namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.ComCtrls.EMonthCalError class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.EMonthCalError class</remarks>
public class EMonthCalError
	: ECommonCalendarError
{
	static EMonthCalError()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public EMonthCalError()
	{
	}

	public EMonthCalError(string message) : base(message) {}

	public EMonthCalError(string message, Exception innerException) : base(message, innerException) {}
}

/// <summary>Represents the Elrevia.Vcl.ComCtrls.EDateTimeError class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.EDateTimeError class</remarks>
public class EDateTimeError
	: ECommonCalendarError
{
	static EDateTimeError()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public EDateTimeError()
	{
	}

	public EDateTimeError(string message) : base(message) {}

	public EDateTimeError(string message, Exception innerException) : base(message, innerException) {}
}
}


namespace Elrevia.Vcl.Controls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.Controls.TTime class</summary>
/// <remarks>Represents the Elrevia.Vcl.Controls.TTime class</remarks>
public class TTime
	: TUniqueTypeModifier
{
	public static new Type GetImplType() { return typeof(TDateTime); }
}
}


namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.ComCtrls.ECommonCalendarError class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.ECommonCalendarError class</remarks>
public partial class ECommonCalendarError
	: Exception
{
	public static Exception CreateFmt(oy Self, [In]string Msg, [In]params object[] Args)
	{
	Exception result;
		result = ExceptionHelper.CreateFmt((ClassReference)Self, Msg, Args);
	return result;
	}

	public static Exception CreateHelp(oy Self, [In]string Msg, int AHelpContext)
	{
	Exception result;
		result = ExceptionHelper.CreateHelp((ClassReference)Self, Msg, AHelpContext);
	return result;
	}

	public static Exception CreateFmtHelp(oy Self, [In]string Msg, [In]object[] Args, int AHelpContext)
	{
	Exception result;
		result = ExceptionHelper.CreateFmtHelp((ClassReference)Self, Msg, Args, AHelpContext);
	return result;
	}

	public int HResult()
	{
	int result;
		result = ExceptionHelper.HResult(this);
	return result;
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
public ClassReference ClassType()
{
	ClassReference result;
		result = TObjectHelper.ClassType(this);
	return result;
}
	public static string ClassName(oy Self)
	{
	string result;
		result = TObjectHelper.ClassName((ClassReference)Self);
	return result;
	}

	public static bool ClassNameIs(oy Self, [In]string Name)
	{
	bool result;
		result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	return result;
	}
	[return: TAliasType(typeof(TClass))]
public static ClassReference ClassParent(oy Self)
{
	ClassReference result;
		result = TObjectHelper.ClassParent((ClassReference)Self);
	return result;
}
	public static Type ClassInfo(oy Self)
	{
	Type result;
		result = TObjectHelper.ClassInfo((ClassReference)Self);
	return result;
	}

	public static bool InheritsFrom(oy Self, ClassReference AClass)
	{
	bool result;
		result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
	return result;
	}

	public static MemberInfo MethodAddress(oy Self, [In]string AName)
	{
	MemberInfo result;
		result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
	return result;
	}

	public static string MethodName(oy Self, MemberInfo ACode)
	{
	string result;
		result = TObjectHelper.MethodName((ClassReference)Self, ACode);
	return result;
	}

	public object FieldAddress([In]string AName)
	{
	object result;
		result = TObjectHelper.FieldAddress(this, AName);
	return result;
	}

	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
	static ECommonCalendarError()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public ECommonCalendarError()
	{
	}

	public ECommonCalendarError(string message) : base(message) {}

	public ECommonCalendarError(string message, Exception innerException) : base(message, innerException) {}
}

/// <summary>Represents the Elrevia.Vcl.ComCtrls.ECommonCalExceptClass class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.ECommonCalExceptClass class</remarks>
public class ECommonCalExceptClass
	: TAliasTypeBase
{
	public ECommonCalExceptClass()
	{
	}
	public Type GetOriginalType()
	{
	Type result;
		result = typeof(ClassReference);
	return result;
	}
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
	public Type GetOriginalType() { return typeof(TButtonActionLink.kp); }
}
}


namespace Elrevia.Vcl.StdActns
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Selects the text in an edit control.</summary>
/// <remarks>Selects the text in an edit control.</remarks>
public class TEditSelectAll
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).SelectAll();
	}
	public override void UpdateTarget(Object Target)
	{
		string text;
		text = GetControl(Target).Text;
		// A null Text counts as length 0, so the action is disabled.
		Enabled = (text != null ? text.Length : 0) > 0;
	}
	static TEditSelectAll()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditSelectAll(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit undo command.</summary>
/// <remarks>Performs the edit undo command.</remarks>
public class TEditUndo
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).Undo();
	}
	public override void UpdateTarget(Object Target)
	{
		Enabled = GetControl(Target).CanUndo;
	}
	static TEditUndo()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditUndo(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit delete command</summary>
/// <remarks>Performs the edit delete command</remarks>
public class TEditDelete
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).ClearSelection();
	}
	public override void UpdateTarget(Object Target)
	{
		// Enabled only when there is a selection to delete.
		Enabled = GetControl(Target).SelLength > 0;
	}
	static TEditDelete()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditDelete(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Supports notification of a window list of a MDI form</summary>
/// <remarks>Supports notification of a window list of a MDI form</remarks>
public partial class TWindowAction
	: TAction
{
	internal void SetForm(TCustomForm Value)
	{
		if (!(Equals(Value, this.btj)))
		{
			this.btj = Value;
			if (Value != null)
			{
				{ Value.FreeNotification((this)); };
			}
		}
	}

	protected internal virtual TForm GetForm(Object Target)
	{
	TForm result;
		// The hard cast throws InvalidCastException for a target that is not a TForm. A null
		// target yields null.
		result = (TForm)(Target);
	return result;
	}
	/// <summary>
	/// Clears Form when that form is removed, pairing with the FreeNotification registered in
	/// SetForm.
	/// </summary>
	protected override void Notification(Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		if (Operation == TOperation.opRemove && (Equals(AComponent, this.Form)))
		{
			this.Form = null;
		}
	}

	public TWindowAction(System.ComponentModel.Component AOwner) : base(AOwner)
	{
		this.DisableIfNoHandler = false;
		// Starts enabled only when a component-state bit is set. DisableIfNoHandler is off so the
		// action is not disabled for lacking an OnExecute handler.
		this.Enabled = ((((int)TComponentHelper.get_ComponentState(this) & 16)) != 0);
	}
		public override bool HandlesTarget(Object Target)
		{
		bool result;
		int handles;
			// Handles the target when it is the assigned Form, or any TForm when no Form is set.
			// In either case the target must also be an MDI parent form.
			handles = ((this.Form == null || !(Equals(Target, this.Form))) && (this.Form != null || !(Target is TForm)) || (Target as TForm).FormStyle != TFormStyle.fsMDIForm) ? 0 : 1;
			result = (handles != 0);
		return result;
		}
		public override void UpdateTarget(Object Target)
		{
			// The base rule enables the action only while MDI children exist. TWindowClose
			// overrides it to require an active child.
			this.Enabled = this.GetForm(Target).MDIChildCount > 0;
		}
		[Browsable(false)]
	public TCustomForm Form
	{
		set
		{
			this.SetForm(value);
		}
		get
		{
		TCustomForm result;
			result = this.btj;
		return result;
		}
	}
	static TWindowAction()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}

/// <summary>Closes the active MDI child window.</summary>
/// <remarks>Closes the active MDI child window.</remarks>
public class TWindowClose
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
	TForm form;
		form = this.GetForm(Target);
		if (form.ActiveMDIChild != null)
		{
			{ form.ActiveMDIChild.Close(); };
		}
	}
	public override void UpdateTarget(Object Target)
	{
		this.Enabled = this.GetForm(Target).ActiveMDIChild != null;
	}
	static TWindowClose()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowClose(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Cascades a MDI window.</summary>
/// <remarks>Cascades a MDI window.</remarks>
public class TWindowCascade
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
		this.GetForm(Target).Cascade();
	}
	static TWindowCascade()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowCascade(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Tiles MDI windows horizontally</summary>
/// <remarks>Tiles MDI windows horizontally</remarks>
public class TWindowTileHorizontal
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
		Unit.a(this.GetForm(Target), TTileMode.tbHorizontal);
	}
	static TWindowTileHorizontal()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowTileHorizontal(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Tiles MDI windows vertically</summary>
/// <remarks>Tiles MDI windows vertically</remarks>
public class TWindowTileVertical
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
		Unit.a(this.GetForm(Target), TTileMode.tbVertical);
	}
	static TWindowTileVertical()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowTileVertical(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Minimizes all MDI child windows.</summary>
/// <remarks>Minimizes all MDI child windows.</remarks>
public class TWindowMinimizeAll
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
	TForm form;
	int index;
		form = this.GetForm(Target);
		// Walks from the last child down to index 0. For example, 3 children give indices 2, 1, 0.
		// With no children the index starts at -1 and the loop is skipped.
		index = form.MDIChildCount - 1;
		if (index >= 0)
		{
			do
			{
				form[index].WindowState = TWindowState.wsMinimized;
				index--;
			} while (index != -1);
		}
	}
	static TWindowMinimizeAll()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowMinimizeAll(System.ComponentModel.Component AOwner) : base(AOwner) { }
}
/// <summary>Supports notification of a edit control of a Framework</summary>
/// <remarks>Supports notification of a edit control of a Framework</remarks>
public partial class TEditAction
	: TAction
{
	internal void SetControl(TCustomEdit Value)
	{
		if (!(Equals(Value, this.bti)))
		{
			this.bti = Value;
			if (Value != null)
			{
				{ Value.FreeNotification((this)); };
			}
		}
	}

	protected internal virtual TCustomEdit GetControl(Object Target)
	{
	TCustomEdit result;
		// The hard cast throws InvalidCastException for a target that is not a TCustomEdit.
		result = (TCustomEdit)(Target);
	return result;
	}
	protected override void Notification(Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		if (Operation == TOperation.opRemove && (Equals(AComponent, this.Control)))
		{
			this.Control = null;
		}
	}
	public override void Destroy()
	{
		if (!this.Disposed_)
		{
			if (this.bti != null)
			{
				// Undoes the FreeNotification registered in SetControl before the action itself is
				// destroyed.
				this.bti.RemoveFreeNotification((this));
			}
			{ base.Destroy(); };
			this.Disposed_ = true;
		}
	}
		public override bool HandlesTarget(Object Target)
		{
		bool result;
		int handles;
			// The target must be the assigned Control, or any TCustomEdit when none is assigned.
			// It must also have focus.
			handles = ((this.Control != null && Equals(Target, this.Control) || this.Control == null && Target is TCustomEdit) && (Target as TCustomEdit).Focused() ? 1 : 0);
			result = (handles != 0);
		return result;
		}
		public override void UpdateTarget(Object Target)
		{
			// Only cut and copy get selection-based enabling here. Other edit actions override
			// UpdateTarget with their own rule.
			if (this is TEditCut || this is TEditCopy)
			{
				this.Enabled = this.GetControl(Target).SelLength > 0;
			}
		}
		[Browsable(false)]
	public TCustomEdit Control
	{
		set
		{
			this.SetControl(value);
		}
		get
		{
		TCustomEdit result;
			result = this.bti;
		return result;
	}
	}
	static TEditAction()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditAction(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit cut command.</summary>
/// <remarks>Performs the edit cut command.</remarks>
public class TEditCut
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).CutToClipboard();
	}
	static TEditCut()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditCut(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit copy command.</summary>
/// <remarks>Performs the edit copy command.</remarks>
public class TEditCopy
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		this.GetControl(Target).CopyToClipboard();
	}
	static TEditCopy()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditCopy(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit paste command</summary>
/// <remarks>Performs the edit paste command</remarks>
public class TEditPaste
	: TEditAction
{
	public override void UpdateTarget(Object Target)
	{
		// Depends only on the clipboard, not on the target. Enabled when either of the two formats
		// is available.
		Enabled = Elrevia.Vcl.Windows.Unit.IsClipboardFormatAvailable(1) != (LongBool)0 || Elrevia.Vcl.Windows.Unit.IsClipboardFormatAvailable(13) != (LongBool)0;
	}
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).PasteFromClipboard();
	}
	static TEditPaste()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditPaste(System.ComponentModel.Component AOwner) : base(AOwner) { }
}
}
