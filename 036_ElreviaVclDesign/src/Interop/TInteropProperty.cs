/*
 * Adapts one designer property editor (IProperty) to the Object Inspector's interop interfaces, so
 * the inspector can query, edit, enumerate and paint a property without using the editor's own
 * types. Most members pass straight through to the wrapped editor. Optional abilities are found at
 * run time with Supports, and a neutral default is used when the editor lacks them. The two
 * enumerations are callback based, and the sink or collecting list is kept in a field only while
 * the call runs. Painting wraps the caller's device context in a temporary TCanvas, picks colours
 * from PropInspSettings, hands the canvas to the editor, then detaches the handle.
 */
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SysUtilsUnit = Elrevia.Vcl.Units.SysUtils;
using TypesUnit = Elrevia.Vcl.Types.Unit;
using TClass = Elrevia.Delphi.ClassReference;


namespace Elrevia.Vcl.Design.Interop
{
	/// <summary>
	/// Every interop interface is implemented explicitly, and each explicit member only forwards to
	/// a protected internal method of the same name, so that method is the one to change.
	/// </summary>
	public class TInteropProperty : IInteropProperty, IInteropPropertyKind, IGetProperty, IInteropCustomPropertyDrawing, IInteropCustomPropertyListDrawing
	{
		/// <summary>
		/// The wrapped editor, set once by the constructor. No member checks it for null, so a null
		/// argument only fails later, with a NullReferenceException on first use.
		/// </summary>
		private IProperty FProperty;
		/// <summary>
		/// Set only while GetProperties(IInteropGetProp) runs and cleared in its finally block.
		/// GetPropCallback drops items whenever it is null.
		/// </summary>
		private IInteropGetProp FGetProp;
		/// <summary>
		/// Set only while GetValues(IInteropGetStr) runs. GetStrCallback ignores strings whenever
		/// it is null.
		/// </summary>
		private IInteropGetStr FGetStr;
		/// <summary>
		/// Shared collecting list for the array-returning GetProperties() and GetValues(). It holds
		/// wrappers or strings depending on the caller, so one of these calls must finish before
		/// another starts on the same instance.
		/// </summary>
		private ArrayList FList;

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TInteropPropertyClass : TClass
		{
			/// <summary>
			/// Single shared class reference, built by the static constructor below.
			/// </summary>
			internal static TInteropPropertyClass Instance;

			public TInteropPropertyClass()
			{
				FInstanceTypeHandle = typeof(TInteropProperty).TypeHandle;
			}

			/// <summary>
			/// Builds Instance, then forces TInteropProperty's static constructor to run, which in
			/// turn initialises the interop unit before any wrapper exists.
			/// </summary>
			static TInteropPropertyClass()
			{
				Instance = new TInteropPropertyClass();
				RuntimeHelpers.RunClassConstructor(typeof(TInteropProperty).TypeHandle);
			}
			
			/// <summary>
			/// Factory reached through the class reference. It returns a plain object wrapping
			/// AProperty.
			/// </summary>
			public virtual object Create([In] IProperty AProperty)
			{
				return new TInteropProperty(AProperty);
			}
		}
		
		/// <summary>
		/// Forces the interop unit's initialisation before any instance can use the inspector colours of Unit.PropInspSettings().
		/// </summary>
		static TInteropProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Interop.Unit).TypeHandle);
		}
		
		/// <summary>
		/// Receives each sub-property from FProperty.GetProperties and passes it to the stored sink
		/// at once. Editors that support IShowReferenceProperty get the TInteropReferenceProperty
		/// wrapper, and all others get a plain TInteropProperty.
		/// </summary>
		internal void GetPropCallback([In] IProperty c)
		{
			if ((object)FGetProp != null)
			{
				object value = c as object;
				if (SysUtilsUnit.Supports(value, typeof(IShowReferenceProperty).TypeHandle))
				{
					FGetProp.GetPropProc(new TInteropReferenceProperty(c) as IInteropProperty);
					return;
				}
				FGetProp.GetPropProc(new TInteropProperty(c) as IInteropProperty);
			}
		}
		
		/// <summary>
		/// Same wrapper choice as GetPropCallback, but each wrapper is appended to FList for the
		/// array-returning overload.
		/// </summary>
		internal void AddPropCallback([In] IProperty c)
		{
			if ((object)FList != null)
			{
				object value = c as object;
				if (SysUtilsUnit.Supports(value, typeof(IShowReferenceProperty).TypeHandle))
				{
					FList.Add(new TInteropReferenceProperty(c));
					return;
				}
				FList.Add(new TInteropProperty(c));
			}
		}
		
		/// <summary>
		/// Forwards each value string to the sink stored by GetValues(IInteropGetStr).
		/// </summary>
		internal void GetStrCallback([In] string c)
		{
			if (FGetStr != null)
			{
				FGetStr.GetStrProc(c);
			}
		}
		
		/// <summary>
		/// Appends each value string, unchanged, to FList for the array-returning GetValues().
		/// </summary>
		internal void AddStrCallback([In] string c)
		{
			if (FList != null)
			{
				FList.Add(c as object);
			}
		}
		
		protected internal IProperty GetProperty()
		{
			return FProperty;
		}
		
		/// <summary>
		/// Lets interop code recover the original editor from a wrapper it was given.
		/// </summary>
		IProperty IGetProperty.GetProperty()
		{
			return this.GetProperty();
		}

		protected internal void Activate()
		{
			FProperty.Activate();
		}
		
		void IInteropProperty.Activate()
		{
			this.Activate();
		}

		protected internal bool AllEqual()
		{
			return FProperty.AllEqual();
		}
		
		bool IInteropProperty.AllEqual()
		{
			return this.AllEqual();
		}

		protected internal bool AutoFill()
		{
			return FProperty.AutoFill();
		}
		
		bool IInteropProperty.AutoFill()
		{
			return this.AutoFill();
		}

		/// <summary>
		/// Editors supporting IProperty80 receive the host, wrapped as TInteropPropertyHost, and
		/// the double-click flag. Older editors get the parameterless Edit, and both arguments are
		/// discarded.
		/// </summary>
		protected internal void Edit(IInteropPropertyHost propertyHost, bool DblClick)
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(IProperty80).TypeHandle, out obj))
			{
				((IProperty80)obj).Edit(new TInteropPropertyHost(propertyHost) as IPropertyHost, DblClick);
				return;
			}
			FProperty.Edit();
		}
		
		void IInteropProperty.Edit(IInteropPropertyHost propertyHost, bool DblClick)
		{
			this.Edit(propertyHost, DblClick);
		}

		/// <summary>
		/// Converts the editor's attribute set into a fixed bit layout, one power of two per flag
		/// from 1 to 16384, so the interop side does not depend on the enum's own values. For
		/// example, paValueList, paDialog and paReadOnly give 1 | 4 | 64 = 69. Flags not tested
		/// here are dropped.
		/// </summary>
		protected internal int GetAttributes()
		{
			TPropertyAttributes attributes;
			// Starting at zero means an empty attribute set returns 0.
			int num = 0;


			attributes = FProperty.GetAttributes();
			if ((attributes & TPropertyAttributes.paValueList) != 0)
			{
				num = (num | 1);
			}
			if ((attributes & TPropertyAttributes.paSubProperties) != 0)
			{
				num = (num | 2);
			}
			if ((attributes & TPropertyAttributes.paDialog) != 0)
			{
				num = (num | 4);
			}
			if ((attributes & TPropertyAttributes.paMultiSelect) != 0)
			{
				num = (num | 8);
			}
			if ((attributes & TPropertyAttributes.paAutoUpdate) != 0)
			{
				num = (num | 16);
			}
			if ((attributes & TPropertyAttributes.paSortList) != 0)
			{
				num = (num | 32);
			}
			if ((attributes & TPropertyAttributes.paReadOnly) != 0)
			{
				num = (num | 64);
			}
			if ((attributes & TPropertyAttributes.paRevertable) != 0)
			{
				num = (num | 128);
			}
			if ((attributes & TPropertyAttributes.paFullWidthName) != 0)
			{
				num = (num | 256);
			}
			if ((attributes & TPropertyAttributes.paVolatileSubProperties) != 0)
			{
				num = (num | 512);
			}
			if ((attributes & TPropertyAttributes.paVCL) != 0)
			{
				num = (num | 1024);
			}
			if ((attributes & TPropertyAttributes.paNotNestable) != 0)
			{
				num = (num | 2048);
			}
			if ((attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
			{
				num = (num | 4096);
			}
			if ((attributes & TPropertyAttributes.paCustomDropDown) != 0)
			{
				num = (num | 8192);
			}
			if ((attributes & TPropertyAttributes.paValueEditable) != 0)
			{
				num = (num | 16384);
			}
			return num;
		}
		
		int IInteropProperty.GetAttributes()
		{
			return this.GetAttributes();
		}

		/// <summary>
		/// Editors without IPropertyDescription yield an empty string, never null.
		/// </summary>
		public void GetDescription(out string value)
		{
			object value2 = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value2, typeof(IPropertyDescription).TypeHandle, out obj))
			{
				value = ((IPropertyDescription)obj).GetDescription();
				return;
			}
			value = "";
		}

		protected internal int GetEditLimit()
		{
			return FProperty.GetEditLimit();
		}
		
		int IInteropProperty.GetEditLimit()
		{
			return this.GetEditLimit();
		}

		/// <summary>
		/// Passes both the out string and the editor's boolean result through unchanged.
		/// </summary>
		public bool GetEditValue(out string value)
		{
			return FProperty.GetEditValue(out value);
		}

		public void GetName(out string value)
		{
			value = FProperty.GetName();
		}

		/// <summary>
		/// The sink is stored before the editor starts calling back. The finally block clears it
		/// even if the editor throws, so later callbacks reach no stale sink.
		/// </summary>
		protected internal void GetProperties(IInteropGetProp getProp)
		{
			FGetProp = getProp;
			try
			{
				FProperty.GetProperties(new TGetPropProc(this.GetPropCallback));
			}
			finally
			{
				FGetProp = null;
			}
		}
		
		void IInteropProperty.GetProperties(IInteropGetProp getProp)
		{
			this.GetProperties(getProp);
		}

		/// <summary>
		/// Collects sub-properties into a fresh FList through AddPropCallback, then copies them
		/// into an array of exactly that length. An editor with no sub-properties yields an empty
		/// array, not null. If the editor throws, the list is still released and the exception
		/// propagates.
		/// </summary>
		protected internal IInteropProperty[] GetProperties()
		{
			IInteropProperty[] result = null;
			FList = new ArrayList();
			try
			{
				FProperty.GetProperties(new TGetPropProc(this.AddPropCallback));



				// The result array is sized to the number of collected wrappers.
				int count = FList.Count;
				Array oldArray = result;
				int length = count;
				if (count < 0)
				{
					length = 0;
				}
				IInteropProperty[] newArray = new IInteropProperty[length];
				IInteropProperty[] array = newArray;
				if (count > 0 && oldArray != null)
				{
					int length2;
					if ((length2 = oldArray.Length) > count)
					{
						length2 = count;
					}
					if (length2 > 0)
					{
						Array.Copy(oldArray, array, length2);
					}
				}
				result = newArray;
				// ArrayList.CopyTo into a typed array needs every element to be assignable to
				// IInteropProperty, otherwise it throws InvalidCastException.
				FList.CopyTo(result);
			}
			finally
			{
				// FreeAndNil takes a ref object, so the field goes through a local and is read
				// back afterwards.
				object value = FList as object;
				SysUtilsUnit.FreeAndNil(ref value);
				FList = (value as ArrayList);
			}
			return result;
		}
		
		IInteropProperty[] IInteropProperty.GetProperties()
		{
			return this.GetProperties();
		}

		public void GetValue(out string value)
		{
			value = FProperty.GetValue();
		}

		/// <summary>
		/// Same pattern as the sink overload of GetProperties, with FGetStr cleared in finally.
		/// </summary>
		protected internal void GetValues(IInteropGetStr getStr)
		{
			FGetStr = getStr;
			try
			{
				FProperty.GetValues(new TGetStrProc(this.GetStrCallback));
			}
			finally
			{
				FGetStr = null;
			}
		}
		
		void IInteropProperty.GetValues(IInteropGetStr getStr)
		{
			this.GetValues(getStr);
		}

		/// <summary>
		/// Same collect-then-copy steps as GetProperties(), filling a string array from
		/// AddStrCallback. No values gives an empty array.
		/// </summary>
		protected internal string[] GetValues()
		{
			string[] result = null;
			FList = new ArrayList();
			try
			{
				FProperty.GetValues(new TGetStrProc(this.AddStrCallback));



				int count = FList.Count;
				Array oldArray = result;
				int length = count;
				if (count < 0)
				{
					length = 0;
				}
				string[] array = new string[length];
				string[] array2 = array;
				if (count > 0 && oldArray != null)
				{
					int length2;
					if ((length2 = oldArray.Length) > count)
					{
						length2 = count;
					}
					if (length2 > 0)
					{
						Array.Copy(oldArray, array2, length2);
					}
				}
				result = array;
				FList.CopyTo(result);
			}
			finally
			{
				object value = FList as object;
				SysUtilsUnit.FreeAndNil(ref value);
				FList = (value as ArrayList);
			}
			return result;
		}
		
		string[] IInteropProperty.GetValues()
		{
			return this.GetValues();
		}

		protected internal void Revert()
		{
			FProperty.Revert();
		}
		
		void IInteropProperty.Revert()
		{
			this.Revert();
		}

		/// <summary>
		/// Only null is changed, becoming "", so the editor never receives null. An empty string
		/// passes through as is.
		/// </summary>
		protected internal void SetValue(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				value = "";
			}
			FProperty.SetValue(value);
		}
		
		void IInteropProperty.SetValue(string value)
		{
			this.SetValue(value);
		}

		protected internal bool ValueAvailable()
		{
			return FProperty.ValueAvailable();
		}
		
		bool IInteropProperty.ValueAvailable()
		{
			return this.ValueAvailable();
		}

		/// <summary>
		/// Editors without IProperty70 always report false, so they count as holding a non-default
		/// value.
		/// </summary>
		protected internal bool GetIsDefault()
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(IProperty70).TypeHandle, out obj))
			{
				return ((IProperty70)obj).IsDefault;
			}
			return false;
		}
		
		bool IInteropProperty.GetIsDefault()
		{
			return this.GetIsDefault();
		}

		/// <summary>
		/// Only a capability test. PropDrawName and PropDrawValue repeat the same Supports check
		/// before painting.
		/// </summary>
		protected internal bool GetIsCustomPaint()
		{
			object value = FProperty as object;
			return SysUtilsUnit.Supports(value, typeof(ICustomPropertyDrawing).TypeHandle);
		}
		
		bool IInteropProperty.GetIsCustomPaint()
		{
			return this.GetIsCustomPaint();
		}

		bool IInteropProperty.CustomPropertyListDrawing
		{
			get { return this.get_CustomPropertyListDrawing(); }
		}

		/// <summary>
		/// True only when the editor can owner-draw the items of its value drop-down list.
		/// </summary>
		protected internal bool get_CustomPropertyListDrawing()
		{
			object value = FProperty as object;
			return SysUtilsUnit.Supports(value, typeof(ICustomPropertyListDrawing).TypeHandle);
		}

		int IInteropPropertyKind.Kind
		{
			get { return this.get_Kind(); }
		}

		/// <summary>
		/// The TTypeKind is narrowed to sbyte and then widened to int for the interop side. Editors
		/// without IPropertyKind report 0.
		/// </summary>
		protected internal int get_Kind()
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(IPropertyKind).TypeHandle, out obj))
			{
                Elrevia.Vcl.TypInfo.TTypeKind kind = ((IPropertyKind)obj).GetKind();
				return (sbyte)kind;
			}
			return 0;
		}

		/// <summary>
		/// Does nothing unless the editor supports ICustomPropertyDrawing. When unselected, the
		/// font colour is chosen in this order: reference colour for IReferenceProperty, then
		/// ReadOnlyColor if paReadOnly or paDisplayReadOnly is set, otherwise PropNameColor. A
		/// selected row uses the highlight brush and font instead.
		/// </summary>
		protected internal void PropDrawName(IntPtr hdc, Rectangle aRect, bool selected)
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(ICustomPropertyDrawing).TypeHandle, out obj))
			{
				ICustomPropertyDrawing customPropertyDrawing = (ICustomPropertyDrawing)obj;
				TCanvas canvas = new TCanvas();
				try
				{
					// Attaching the caller's device context makes the temporary canvas draw
					// straight onto the inspector's surface.
					canvas.Handle = (uint)hdc.ToInt32();
					canvas.Brush.Style = TBrushStyle.bsSolid;
					canvas.Pen.Style = TPenStyle.psSolid;
					canvas.Pen.Color = (TColor)Unit.PropInspSettings().PropNameColor;
					if (selected)
					{
						canvas.Brush.Color = (TColor)Unit.PropInspSettings().HighlightColor;
						canvas.Font.Color = (TColor)Unit.PropInspSettings().HighlightFontColor;
					}
					else
					{
						canvas.Brush.Color = (TColor)Unit.PropInspSettings().BackgroundColor;
						canvas.Font.Color = (TColor)Unit.PropInspSettings().PropNameColor;
						// The attributes are read only on the unselected path, because only that
						// path needs them to pick the font colour.
						TPropertyAttributes attributes = FProperty.GetAttributes();
						if (SysUtilsUnit.Supports(FProperty as object, typeof(IReferenceProperty).TypeHandle))
						{
							canvas.Font.Color = (TColor)Unit.PropInspSettings().ReferenceColor;
						}
						else
						{
							if ((attributes & TPropertyAttributes.paReadOnly) != 0 || (attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
							{
								canvas.Font.Color = (TColor)Unit.PropInspSettings().ReadOnlyColor;
							}
							else
							{
								canvas.Font.Color = (TColor)Unit.PropInspSettings().PropNameColor;
							}
						}
					}
					// Converts edge by edge, so TRect and Rectangle describe the same pixels.
					TRect aRect2 = TypesUnit.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
					customPropertyDrawing.PropDrawName(canvas, aRect2, selected);
				}
				finally
				{
					// Resetting the handle in finally detaches the caller's DC from the temporary
					// canvas even if the editor throws.
					canvas.Handle = 0;
				}
			}
		}
		
		void IInteropCustomPropertyDrawing.PropDrawName(IntPtr hdc, Rectangle aRect, bool selected)
		{
			this.PropDrawName(hdc, aRect, selected);
		}

		/// <summary>
		/// Paints a value through ICustomPropertyDrawing after setting the colours: the brush
		/// follows the selection, and the font follows read-only state, default state and
		/// selection.
		/// </summary>
		protected internal void PropDrawValue(IntPtr hdc, Rectangle aRect, bool selected)
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(ICustomPropertyDrawing).TypeHandle, out obj))
			{
				ICustomPropertyDrawing customPropertyDrawing = (ICustomPropertyDrawing)obj;
				TCanvas canvas = new TCanvas();
				try
				{
					canvas.Handle = (uint)hdc.ToInt32();
					canvas.Brush.Style = TBrushStyle.bsSolid;
					canvas.Brush.Color = (TColor)Unit.PropInspSettings().BackgroundColor;
					canvas.Pen.Style = TPenStyle.psSolid;
					canvas.Pen.Color = (TColor)Unit.PropInspSettings().PropNameColor;
					if (selected)
					{
						canvas.Brush.Color = (TColor)Unit.PropInspSettings().HighlightColor;
					}
					else
					{
						canvas.Brush.Color = (TColor)Unit.PropInspSettings().BackgroundColor;
					}
					TPropertyAttributes attributes = FProperty.GetAttributes();
					int num;
					if ((attributes & TPropertyAttributes.paReadOnly) == 0)
					{
						num = (((attributes & TPropertyAttributes.paDisplayReadOnly) != 0) ? 1 : 0);
					}
					else
					{
						num = 1;
					}
					// flag is true when either paReadOnly or paDisplayReadOnly is set, and it
					// selects the read-only styling below.
					bool flag = num != 0;
					// Editable, unselected rows are styled by default state. For example, an
					// IProperty70 editor with IsDefault false and BoldNonDefault on draws in bold
					// with NonDefaultColor, while a default value, or an editor without
					// IProperty70, uses PropValueColor.
					if (!flag && !selected)
					{
						object propertyObj;
						if (SysUtilsUnit.Supports(FProperty as object, typeof(IProperty70).TypeHandle, out propertyObj))
						{
							IProperty70 property = (IProperty70)propertyObj;
							if (property.IsDefault || (attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
							{
								if ((attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
								{
									canvas.Font.Color = (TColor)Unit.PropInspSettings().ReadOnlyColor;
								}
								else
								{
									canvas.Font.Color = (TColor)Unit.PropInspSettings().PropValueColor;
								}
							}
							else
							{
								if (Unit.PropInspSettings().BoldNonDefault)
								{
									canvas.Font.Style = (canvas.Font.Style | TFontStyles.fsBold);
								}
								canvas.Font.Color = (TColor)Unit.PropInspSettings().NonDefaultColor;
							}
						}
						else
						{
							if ((attributes & TPropertyAttributes.paDisplayReadOnly) == 0)
							{
								canvas.Font.Color = (TColor)Unit.PropInspSettings().PropValueColor;
							}
							else
							{
								canvas.Font.Color = (TColor)Unit.PropInspSettings().ReadOnlyColor;
							}
						}
					}
					// Final overrides: a selected editable row gets the edit-background pen and
					// PropValueColor text. Any read-only row, selected or not, gets the background
					// pen and ReadOnlyColor, replacing earlier choices.
					if (!flag)
					{
						if (selected)
						{
							canvas.Pen.Color = (TColor)Unit.PropInspSettings().EditBackgroundColor;
							canvas.Font.Color = (TColor)Unit.PropInspSettings().PropValueColor;
						}
					}
					else
					{
						canvas.Pen.Color = (TColor)Unit.PropInspSettings().BackgroundColor;
						canvas.Font.Color = (TColor)Unit.PropInspSettings().ReadOnlyColor;
					}
					TRect aRect2 = TypesUnit.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
					customPropertyDrawing.PropDrawValue(canvas, aRect2, selected);
				}
				finally
				{
					canvas.Handle = 0;
				}
			}
		}
		
		void IInteropCustomPropertyDrawing.PropDrawValue(IntPtr hdc, Rectangle aRect, bool selected)
		{
			this.PropDrawValue(hdc, aRect, selected);
		}

		/// <summary>
		/// Editors supporting ICustomPropertyDrawing80 may adjust the name area. Otherwise the
		/// rectangle comes back unchanged.
		/// </summary>
		protected internal Rectangle PropDrawNameRect(Rectangle aRect)
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(ICustomPropertyDrawing80).TypeHandle, out obj))
			{
				ICustomPropertyDrawing80 customPropertyDrawing = (ICustomPropertyDrawing80)obj;
				TRect aRect2 = TypesUnit.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
				TRect nativeRect = customPropertyDrawing.PropDrawNameRect(aRect2);
				return Rectangle.FromLTRB(nativeRect.Left, nativeRect.Top, nativeRect.Right, nativeRect.Bottom);
			}
			return aRect;
		}
		
		Rectangle IInteropCustomPropertyDrawing.PropDrawNameRect(Rectangle aRect)
		{
			return this.PropDrawNameRect(aRect);
		}

		/// <summary>
		/// Same as PropDrawNameRect, but for the value area.
		/// </summary>
		protected internal Rectangle PropDrawValueRect(Rectangle aRect)
		{
			object value = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value, typeof(ICustomPropertyDrawing80).TypeHandle, out obj))
			{
				ICustomPropertyDrawing80 customPropertyDrawing = (ICustomPropertyDrawing80)obj;
				TRect aRect2 = TypesUnit.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
				TRect nativeRect = customPropertyDrawing.PropDrawValueRect(aRect2);
				return Rectangle.FromLTRB(nativeRect.Left, nativeRect.Top, nativeRect.Right, nativeRect.Bottom);
			}
			return aRect;
		}
		
		Rectangle IInteropCustomPropertyDrawing.PropDrawValueRect(Rectangle aRect)
		{
			return this.PropDrawValueRect(aRect);
		}

		/// <summary>
		/// Draws one drop-down list item. Unlike the property painters, it sets no colours, so the
		/// canvas keeps its defaults and styling is left to the editor.
		/// </summary>
		protected internal void ListDrawValue(string value, IntPtr hdc, Rectangle aRect, bool aSelected)
		{
			object value2 = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value2, typeof(ICustomPropertyListDrawing).TypeHandle, out obj))
			{
				ICustomPropertyListDrawing customPropertyListDrawing = (ICustomPropertyListDrawing)obj;
				TCanvas canvas = new TCanvas();
				try
				{
					canvas.Handle = (uint)hdc.ToInt32();
					TRect aRect2 = TypesUnit.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
					customPropertyListDrawing.ListDrawValue(value, canvas, aRect2, aSelected);
				}
				finally
				{
					canvas.Handle = 0;
				}
			}
		}
		
		void IInteropCustomPropertyListDrawing.ListDrawValue(string value, IntPtr hdc, Rectangle aRect, bool aSelected)
		{
			this.ListDrawValue(value, hdc, aRect, aSelected);
		}

		/// <summary>
		/// aHeight passes through by reference and stays unchanged when the editor lacks
		/// ICustomPropertyListDrawing, so the caller's default height stands.
		/// </summary>
		public void ListMeasureHeight(string value, IntPtr hdc, ref int aHeight)
		{
			object value2 = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value2, typeof(ICustomPropertyListDrawing).TypeHandle, out obj))
			{
				ICustomPropertyListDrawing customPropertyListDrawing = (ICustomPropertyListDrawing)obj;
				TCanvas canvas = new TCanvas();
				try
				{
					canvas.Handle = (uint)hdc.ToInt32();
					customPropertyListDrawing.ListMeasureHeight(value, canvas, ref aHeight);
				}
				finally
				{
					canvas.Handle = 0;
				}
			}
		}

		/// <summary>
		/// Same as ListMeasureHeight, but for the item width: an unsupported editor leaves aWidth
		/// unchanged.
		/// </summary>
		public void ListMeasureWidth(string value, IntPtr hdc, ref int aWidth)
		{
			object value2 = FProperty as object;
			object obj;
			if (SysUtilsUnit.Supports(value2, typeof(ICustomPropertyListDrawing).TypeHandle, out obj))
			{
				ICustomPropertyListDrawing customPropertyListDrawing = (ICustomPropertyListDrawing)obj;
				TCanvas canvas = new TCanvas();
				try
				{
					canvas.Handle = (uint)hdc.ToInt32();
					customPropertyListDrawing.ListMeasureWidth(value, canvas, ref aWidth);
				}
				finally
				{
					canvas.Handle = 0;
				}
			}
		}

		/// <summary>
		/// Stores the editor without copying or checking it, and every later call goes through this
		/// one reference.
		/// </summary>
		public TInteropProperty([In] IProperty AProperty)
		{
			FProperty = AProperty;
		}

		/// <summary>
		/// This and the following members give TObject-style behaviour by delegating to
		/// TObjectHelper. The static ones take the class reference as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TInteropPropertyClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TInteropPropertyClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static TClass ClassParent(TInteropPropertyClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TInteropPropertyClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TInteropPropertyClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(TInteropPropertyClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TInteropPropertyClass Self, MemberInfo ACode)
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
	}
}
