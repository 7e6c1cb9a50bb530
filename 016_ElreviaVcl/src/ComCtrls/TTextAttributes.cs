/*
 * Exposes the character formatting of a rich edit control as font-like properties. Each getter
 * fills a CHARFORMAT2 through GetAttributes, which sends EM_GETCHARFORMAT, and each setter builds
 * a CHARFORMAT2 whose dwMask names only the attribute being changed, then sends it through
 * SetAttributes with EM_SETCHARFORMAT. FType decides whether the messages act on the current
 * selection or on the control's default formatting. Nothing is cached, so every property read or
 * write talks to the control's window. Assign and AssignTo copy values to and from a TFont through
 * the properties, and the remaining members forward persistence and class queries to
 * TPersistentHelper and TObjectHelper.
 */
namespace Elrevia.Vcl.ComCtrls
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.RichEdit;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Windows;
	
	
	
	public partial class TTextAttributes : MarshalByRefObject, IPersistentHelper
	{
		/// <summary>
		/// Fills Format from the control: wParam is 1 (selection) for atSelected and 0 (default
		/// formatting) otherwise. With no window handle only cbSize is set, so callers passing a
		/// new CHARFORMAT2 read back zero-filled fields.
		/// </summary>
		internal void  GetAttributes(ref  CHARFORMAT2 Format)
		{
			InitFormat(ref Format);
			if (FRichEdit.HandleAllocated())
			{
				// The send helper takes the structure as a ref object, so it is boxed here and
				// unboxed after the call; without the copy back the caller would never see the
				// returned fields.
				object Boxed = Format;
				UInt32 tmpWindow = FRichEdit.Handle;
				const int CONST_EM_GETCHARFORMAT = Elrevia.Vcl.RichEdit.Unit.EM_GETCHARFORMAT;
				Elrevia.Vcl.Messages.Unit.SendGetStructMessage(tmpWindow, (UInt32) CONST_EM_GETCHARFORMAT, ((FType == TAttributeType.atSelected))?1:0, ref Boxed, true);
				Format = (CHARFORMAT2) Boxed;
			}
		}
		
		/// <summary>
		/// Returns the bCharSet byte as a TFontCharset, with no range check.
		/// </summary>
		internal TFontCharset GetCharset()
		{
			TFontCharset Result = default(TFontCharset);
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			Result = unchecked((TFontCharset)Format.bCharSet);
			return Result;
		}
		
		/// <summary>
		/// The auto-color effect bit wins over crTextColor and is reported as clWindowText, the
		/// same value SetColor turns back into auto-color.
		/// </summary>
		internal TColor GetColor()
		{
			TColor Result = default(TColor);
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			if (((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_AUTOCOLOR) != 0))
				Result = Elrevia.Vcl.Graphics.Unit.clWindowText;
			else
				Result = unchecked((TColor)Format.crTextColor);
			return Result;
		}
		
		/// <summary>
		/// On return from EM_GETCHARFORMAT for a selection, each dwMask bit marks an attribute that
		/// is the same across the whole selection, so the result is the set of uniform attributes.
		/// It is empty for default attributes or when the control has no handle.
		/// </summary>
		internal TConsistentAttributes GetConsistentAttributes()
		{
			TConsistentAttributes Result = default(TConsistentAttributes);
			Result = (TConsistentAttributes)0;
			if (FRichEdit.HandleAllocated() && (FType == TAttributeType.atSelected))
			{
				CHARFORMAT2 Format = new CHARFORMAT2();
				InitFormat(ref Format);
				object Boxed = Format;
				UInt32 tmpWindow1 = FRichEdit.Handle;
				const int CONST_EM_GETCHARFORMAT = Elrevia.Vcl.RichEdit.Unit.EM_GETCHARFORMAT;
				Elrevia.Vcl.Messages.Unit.SendGetStructMessage(tmpWindow1, (UInt32) CONST_EM_GETCHARFORMAT, ((FType == TAttributeType.atSelected))?1:0, ref Boxed, true);
				Format = (CHARFORMAT2) Boxed;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_BOLD) != 0) Result |= TConsistentAttributes.caBold;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_COLOR) != 0) Result |= TConsistentAttributes.caColor;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_FACE) != 0) Result |= TConsistentAttributes.caFace;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_ITALIC) != 0) Result |= TConsistentAttributes.caItalic;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_SIZE) != 0) Result |= TConsistentAttributes.caSize;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_STRIKEOUT) != 0) Result |= TConsistentAttributes.caStrikeOut;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_UNDERLINE) != 0) Result |= TConsistentAttributes.caUnderline;
				if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_PROTECTED) != 0) Result |= TConsistentAttributes.caProtected;
			}
			return Result;
		}
		
		/// <summary>
		/// Derived from Size as Size * FRichEdit.bnm / 72, so it reads the control twice over; for
		/// example Size 12 with bnm 96 gives 16.
		/// </summary>
		internal Int32 GetHeight()
		{
			return Elrevia.Vcl.Windows.Unit.MulDiv(Size, FRichEdit.bnm, 72);
		}
		
		[return: Elrevia.Vcl.Graphics.TFontName]
		internal string GetName()
		{
			string Result = default(string);
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			Result = (string) (Format.szFaceName);
			return Result;
		}
		
		/// <summary>
		/// Only the low two bits of bPitchAndFamily carry the pitch; the family bits above them are
		/// ignored.
		/// </summary>
		internal TFontPitch GetPitch()
		{
			TFontPitch Result = default(TFontPitch);
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			// For example 0x31 masks to 1 and gives fpFixed; 3 is not a known pitch and falls to
			// fpDefault.
			switch ((Format.bPitchAndFamily & 0x3))
			{
				case 0 : 
					Result = TFontPitch.fpDefault;
					break;
				case 2 : 
					Result = TFontPitch.fpVariable;
					break;
				case 1 : 
					Result = TFontPitch.fpFixed;
					break;
				default : 
					Result = TFontPitch.fpDefault;
					break;
				
			}
			return Result;
		}
		
		internal bool GetProtected()
		{
			bool Result = default(bool);
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_PROTECTED) != 0)
				Result = true;
			else
				Result = false;
			return Result;
		}
		
		/// <summary>
		/// yHeight is in twentieths of a point, so 240 becomes 12; integer division drops any half
		/// point, so 250 also gives 12.
		/// </summary>
		internal Int32 GetSize()
		{
			Int32 Result = default(Int32);
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			Result = (Int32) (((Format.yHeight) / (2 * 10)));
			return Result;
		}
		
		internal TFontStyles GetStyle()
		{
			TFontStyles Result = default(TFontStyles);
			Result = (TFontStyles)0;
			CHARFORMAT2 Format = new CHARFORMAT2();
			GetAttributes(ref Format);
			if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_BOLD) != 0) Result |= TFontStyles.fsBold;
			if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_ITALIC) != 0) Result |= TFontStyles.fsItalic;
			if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_UNDERLINE) != 0) Result |= TFontStyles.fsUnderline;
			if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_STRIKEOUT) != 0) Result |= TFontStyles.fsStrikeOut;
			return Result;
		}
		
		/// <summary>
		/// Does nothing when the window handle is not allocated, so writes made before the handle
		/// exists are lost rather than queued.
		/// </summary>
		internal void  SetAttributes(ref  CHARFORMAT2 Format)
		{
			Int32 WParam = 0;
			if ((FType == TAttributeType.atSelected))
				WParam = 1;
			else
				WParam = 0;
			if (FRichEdit.HandleAllocated())
				Elrevia.Vcl.Messages.Unit.SendStructMessage(FRichEdit.Handle, (UInt32) Elrevia.Vcl.RichEdit.Unit.EM_SETCHARFORMAT, ((Int32) WParam), (object) Format);
		}
		
		internal void  SetCharset(TFontCharset Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_CHARSET;
			Format.bCharSet = (Byte) Value;
			SetAttributes(ref Format);
		}
		
		/// <summary>
		/// dwMask CFM_COLOR covers both the text color and the auto-color effect, so leaving
		/// dwEffects at zero in the else branch also clears auto-color.
		/// </summary>
		internal void  SetColor(TColor Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_COLOR;
			if (Value == Elrevia.Vcl.Graphics.Unit.clWindowText)
				Format.dwEffects = Elrevia.Vcl.RichEdit.Unit.CFE_AUTOCOLOR;
			else
				Format.crTextColor = (UInt32) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Value);
			SetAttributes(ref Format);
		}
		
		/// <summary>
		/// Inverse of GetHeight: Value * 72 / bnm is stored through Size, so Height 16 with bnm 96
		/// gives Size 12.
		/// </summary>
		internal void  SetHeight(Int32 Value)
		{
			Size = Elrevia.Vcl.Windows.Unit.MulDiv(Value, 72, FRichEdit.bnm);
		}
		
		internal void  SetName([Elrevia.Vcl.Graphics.TFontName] string Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_FACE;
			Format.szFaceName = (string) (Value);
			SetAttributes(ref Format);
		}
		
		internal void  SetPitch(TFontPitch Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			// The control takes the pitch only along with the face, so the current face name is
			// sent with it.
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_FACE;
			Format.szFaceName = Name;
			// The codes written are the ones GetPitch decodes: 2 for variable, 1 for fixed, 0
			// otherwise; the family bits are sent as zero.
			switch (Value)
			{
				
				case TFontPitch.fpVariable : 
					Format.bPitchAndFamily = 2;
					break;
				
				case TFontPitch.fpFixed : 
					Format.bPitchAndFamily = 1;
					break;
				
				default : 
					Format.bPitchAndFamily = 0;
					break;
				
			}
			SetAttributes(ref Format);
		}
		
		/// <summary>
		/// dwEffects stays zero when Value is false; because the mask still names CFM_PROTECTED,
		/// that clears protection instead of leaving it unchanged.
		/// </summary>
		internal void  SetProtected(bool Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_PROTECTED;
			if (Value)
				Format.dwEffects = Elrevia.Vcl.RichEdit.Unit.CFE_PROTECTED;
			SetAttributes(ref Format);
		}
		
		/// <summary>
		/// Scales points to twentieths of a point, so 12 becomes 240; GetSize divides by the same
		/// factor.
		/// </summary>
		internal void  SetSize(Int32 Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_SIZE;
			Format.yHeight = (Int32) (Value * 2 * 10);
			SetAttributes(ref Format);
		}
		
		/// <summary>
		/// All four style bits are in dwMask, so any style absent from Value is switched off; for
		/// example [fsBold] sets bold and clears italic, underline and strikeout.
		/// </summary>
		internal void  SetStyle(TFontStyles Value)
		{
			CHARFORMAT2 Format = new CHARFORMAT2();
			InitFormat(ref Format);
			Format.dwMask = Elrevia.Vcl.RichEdit.Unit.CFM_BOLD | Elrevia.Vcl.RichEdit.Unit.CFM_ITALIC | Elrevia.Vcl.RichEdit.Unit.CFM_UNDERLINE | Elrevia.Vcl.RichEdit.Unit.CFM_STRIKEOUT;
			if ((Value & (TFontStyles.fsBold)) != 0) Format.dwEffects |= Elrevia.Vcl.RichEdit.Unit.CFE_BOLD;
			if ((Value & (TFontStyles.fsItalic)) != 0) Format.dwEffects |= Elrevia.Vcl.RichEdit.Unit.CFE_ITALIC;
			if ((Value & (TFontStyles.fsUnderline)) != 0) Format.dwEffects |= Elrevia.Vcl.RichEdit.Unit.CFE_UNDERLINE;
			if ((Value & (TFontStyles.fsStrikeOut)) != 0) Format.dwEffects |= Elrevia.Vcl.RichEdit.Unit.CFE_STRIKEOUT;
			SetAttributes(ref Format);
		}
		
		/// <summary>
		/// Sets only cbSize, which the control reads to tell which structure version it received;
		/// every message send here first passes the structure through this method.
		/// </summary>
		protected internal void  InitFormat(ref CHARFORMAT2 Format)
		{
			Format.cbSize = (UInt32) System.Runtime.InteropServices.Marshal.SizeOf(typeof(CHARFORMAT2));
		}
		
		/// <summary>
		/// Copies through the property getters, so each value is read from the control at the time
		/// of the call; any other destination type falls back to TPersistentHelper.
		/// </summary>
		protected internal virtual void  AssignTo(MarshalByRefObject Dest)
		{
			if (Dest is TFont)
			{
				(Dest as TFont).Color = Color;
				(Dest as TFont).Name = Name;
				(Dest as TFont).Charset = Charset;
				(Dest as TFont).Style = Style;
				(Dest as TFont).Size = Size;
				(Dest as TFont).Pitch = Pitch;
			} else if (Dest is TTextAttributes) {
				(Dest as TTextAttributes).Color = Color;
				(Dest as TTextAttributes).Name = Name;
				(Dest as TTextAttributes).Charset = Charset;
				(Dest as TTextAttributes).Style = Style;
				(Dest as TTextAttributes).Pitch = Pitch;
			} else {
				TPersistentHelper.AssignTo(this, Dest);
			}
		}
		
		void  IPersistentHelper.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		
		/// <summary>
		/// Binds the attributes to one control and one target; FRichEdit and FType are never
		/// changed afterwards in this class.
		/// </summary>
		public TTextAttributes(TCustomRichEdit AOwner, TAttributeType AttributeType) : base ()
		{
			TPersistentHelper.Create(this);
			FRichEdit = AOwner;
			FType = AttributeType;
		}
		
		/// <summary>
		/// Name is written before Pitch because SetPitch sends the face name read back through
		/// Name; reversing them would pair the pitch with the old face.
		/// </summary>
		public virtual void  Assign(MarshalByRefObject Source)
		{
			if (Source is TFont)
			{
				Color = (Source as TFont).Color;
				Name = (Source as TFont).Name;
				Charset = (Source as TFont).Charset;
				Style = (Source as TFont).Style;
				Size = (Source as TFont).Size;
				Pitch = (Source as TFont).Pitch;
			} else if (Source is TTextAttributes) {
				Color = (Source as TTextAttributes).Color;
				Name = (Source as TTextAttributes).Name;
				Charset = (Source as TTextAttributes).Charset;
				Style = (Source as TTextAttributes).Style;
				Pitch = (Source as TTextAttributes).Pitch;
				Size = (Source as TTextAttributes).Size;
			} else {
				// Sources other than a TFont or TTextAttributes are passed to TPersistentHelper.
				TPersistentHelper.Assign(this, Source);
			}
		}
		
		[Browsable(false)]
		public TFontCharset Charset
		{
			get
			{
				return GetCharset();
			}
			set
			{
				SetCharset(value);
			}
		}
		
		[Browsable(false)]
		public TColor Color
		{
			get
			{
				return GetColor();
			}
			set
			{
				SetColor(value);
			}
		}
		
		/// <summary>
		/// Read-only, because it only reports which attributes the control says are uniform across
		/// the selection.
		/// </summary>
		[Browsable(false)]
		public TConsistentAttributes ConsistentAttributes
		{
			get
			{
				return GetConsistentAttributes();
			}
		}
		
		[Browsable(false)]
		public string Name
		{
			[return: Elrevia.Vcl.Graphics.TFontName]
			get
			{
				return GetName();
			}
			[param: Elrevia.Vcl.Graphics.TFontName]
			set
			{
				SetName(value);
			}
		}
		
		[Browsable(false)]
		public TFontPitch Pitch
		{
			get
			{
				return GetPitch();
			}
			set
			{
				SetPitch(value);
			}
		}
		
		[Browsable(false)]
		public bool Protected
		{
			get
			{
				return GetProtected();
			}
			set
			{
				SetProtected(value);
			}
		}
		
		[Browsable(false)]
		public int Size
		{
			get
			{
				return GetSize();
			}
			set
			{
				SetSize(value);
			}
		}
		
		[Browsable(false)]
		public TFontStyles Style
		{
			get
			{
				return GetStyle();
			}
			set
			{
				SetStyle(value);
			}
		}
		
		/// <summary>
		/// Computed from Size and FRichEdit.bnm, so setting Height changes Size and the two always
		/// agree up to integer truncation.
		/// </summary>
		[Browsable(false)]
		public int Height
		{
			get
			{
				return GetHeight();
			}
			set
			{
				SetHeight(value);
			}
		}
		
		protected internal virtual void  DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		/// <summary>
		/// The explicit interface members forward to the virtual methods so that overrides in
		/// derived classes are the ones reached through IPersistentHelper.
		/// </summary>
		void  IPersistentHelper.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public TClassRef ClassType()
		{
			TClassRef Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		public static  string ClassName(of Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		public static  bool ClassNameIs(of Self, [In]string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static  TClassRef ClassParent(of Self)
		{
			TClassRef Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		public static  Type ClassInfo(of Self)
		{
			Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		public static  bool InheritsFrom(of Self, TClassRef AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		public static  System.Reflection.MemberInfo MethodAddress(of Self, [In]string AName)
		{
			System.Reflection.MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		public static  string MethodName(of Self, System.Reflection.MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public object FieldAddress([In]string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void  Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
#region TTextAttributes.of
		
		/// <summary>
		/// Forces the Unit class constructor to run before this type is first used.
		/// </summary>
		static  TTextAttributes()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class of : TClassRef
		{
			public of() : base ()
			{
				FInstanceTypeHandle = typeof(TTextAttributes).TypeHandle;
			}
			
			/// <summary>
			/// Creates the single FInstance for this class reference and then makes sure the
			/// TTextAttributes class constructor has run.
			/// </summary>
			static of()
			{
				FInstance = new of();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTextAttributes).TypeHandle);
			}
			
			/// <summary>
			/// Lets code that holds only the class reference construct an instance with the same
			/// arguments as the public constructor.
			/// </summary>
			public virtual object Create(TCustomRichEdit AOwner, TAttributeType AttributeType)
			{
				return new TTextAttributes(AOwner, AttributeType);
			}
		}

#endregion
	}
}
