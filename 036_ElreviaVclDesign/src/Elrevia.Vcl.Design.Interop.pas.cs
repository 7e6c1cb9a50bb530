/*
 * Adapts one design-time IProperty, held in FProperty, to the studio's interop property interfaces
 * so a property inspector can query, edit, enumerate and paint it. Most members forward to
 * FProperty. Optional abilities (extended editing, descriptions, default state, kind, custom
 * drawing) are probed with SysUtils.Supports, and a neutral default is used when the property
 * lacks them. Enumeration runs through callbacks that read the instance fields FGetProp, FGetStr
 * and FList; those fields are set only for the length of one enumeration call, so each instance
 * can run one enumeration at a time. Painting wraps the caller's device context in a temporary
 * TCanvas, sets colours from the property inspector settings, and hands the canvas to the
 * property's own drawing interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Elrevia.Vcl.Design
{
	
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public partial class TInteropProperty
	: Elrevia.Studio.Interop.IInteropProperty,
	Elrevia.Studio.Interop.IInteropPropertyKind,
	IGetProperty,
	Elrevia.Studio.Interop.IInteropCustomPropertyDrawing,
	Elrevia.Studio.Interop.IInteropCustomPropertyListDrawing
	{
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class InteropPropertyClass: ClassReference
		{
			/// <summary>
			/// Points the class reference at TInteropProperty's type handle, so this metaclass
			/// object stands for TInteropProperty.
			/// </summary>
			public InteropPropertyClass()
			{
				FInstanceTypeHandle = typeof(TInteropProperty).TypeHandle;
			}
			static InteropPropertyClass()
			{
				// The single shared class reference is created once, when the metaclass type is
				// first used.
				Instance = new TInteropProperty.InteropPropertyClass();
				// Forces TInteropProperty's static constructor to run, which in turn initialises
				// Units.Interop before any instance is made through this class reference.
				RuntimeHelpers.RunClassConstructor(typeof(TInteropProperty).TypeHandle);
			}
			
			/// <summary>
			/// Factory used through the class reference: wraps the given property in a new
			/// TInteropProperty and returns it as object.
			/// </summary>
			public virtual object NewProperty(
				[In] IProperty AProperty
			)
			{
				object Result = new TInteropProperty(AProperty);
				return Result;
			}
		}
		
		/// <summary>
		/// Callback handed to FProperty.GetProperties by the streaming GetProperties overload. Each
		/// child property is wrapped before it is passed to the studio: a child that supports
		/// IShowReferenceProperty gets a TInteropReferenceProperty, any other child gets a plain
		/// TInteropProperty. When FGetProp is null, that is outside GetProperties(getProp), the
		/// child is dropped.
		/// </summary>
		internal void ReportProperty(
			[In] IProperty prop
		)
		{
			if (FGetProp != null)
			{
				IProperty candidate = prop;
				if (SysUtils.Supports(candidate, typeof (IShowReferenceProperty).TypeHandle))
				{
					FGetProp.GetPropProc(
						(Studio.Interop.IInteropProperty) new TInteropReferenceProperty(prop)
					);
				}
				else
				{
					FGetProp.GetPropProc((Studio.Interop.IInteropProperty) new TInteropProperty(prop));
				}
			}
		}
		
		/// <summary>
		/// Array-building twin of ReportProperty. It makes the same wrapper choice but appends to
		/// FList. It does nothing when no GetProperties() call has a list open.
		/// </summary>
		internal void CollectProperty(
			[In] IProperty prop
		)
		{
			if (FList != null)
			{
				IProperty candidate = prop;
				if (SysUtils.Supports(candidate, typeof (IShowReferenceProperty).TypeHandle))
				{
					FList.Add(new TInteropReferenceProperty(prop));
				}
				else
				{
					FList.Add(new TInteropProperty(prop));
				}
			}
		}
		
		/// <summary>
		/// Callback for the streaming GetValues overload; forwards each value string to the
		/// studio's receiver while one is registered.
		/// </summary>
		internal void ReportValue(
			[In] string value
		)
		{
			if (FGetStr != null)
			{
				FGetStr.GetStrProc(value);
			}
		}
		
		/// <summary>
		/// Callback for the array GetValues overload; appends each value string to the open FList.
		/// </summary>
		internal void CollectValue(
			[In] string value
		)
		{
			if (FList != null)
			{
				FList.Add(value);
			}
		}
		
		/// <summary>
		/// Returns the wrapped property itself. The IGetProperty implementation below lets interop
		/// callers unwrap to the design-time property.
		/// </summary>
		protected internal IProperty GetProperty()
		{
			IProperty Result = FProperty;
			return Result;
		}
		
		IProperty IGetProperty.GetProperty()
		{
			return this.GetProperty();
		}
		
		protected internal void Activate()
		{
			FProperty.Activate();
		}
		
		/// <summary>
		/// Each explicit interface member in this class calls the protected internal method of the
		/// same name, so derived code can call or override the logic once for every interface.
		/// </summary>
		void Studio.Interop.IInteropProperty.Activate()
		{
			this.Activate();
		}
		
		protected internal System.Boolean AllEqual()
		{
			System.Boolean Result = FProperty.AllEqual(
			);
			return Result;
		}
		
		System.Boolean Studio.Interop.IInteropProperty.AllEqual()
		{
			return this.AllEqual();
		}
		
		protected internal System.Boolean AutoFill()
		{
			System.Boolean Result = FProperty.AutoFill(
			);
			return Result;
		}
		
		System.Boolean Studio.Interop.IInteropProperty.AutoFill()
		{
			return this.AutoFill();
		}
		
		/// <summary>
		/// Property editors that support IProperty80 receive the studio host, wrapped in
		/// TInteropPropertyHost, plus the double-click flag. Older editors fall back to the
		/// parameterless Edit, and both arguments are then ignored.
		/// </summary>
		protected internal void Edit(
			Studio.Interop.IInteropPropertyHost propertyHost, 
			System.Boolean DblClick
		)
		{
			IProperty prop = FProperty;
			bool supported;
			IProperty80 prop80;
			object intf;
			supported = SysUtils.Supports(prop, typeof (IProperty80).TypeHandle, out intf);
			prop80 = intf as IProperty80;
			if (supported == true)
			{
				prop80.Edit(new TInteropPropertyHost(propertyHost), DblClick);
			}
			else
			{
				FProperty.Edit();
			}
		}
		
		void Studio.Interop.IInteropProperty.Edit(
			Studio.Interop.IInteropPropertyHost propertyHost, 
			System.Boolean DblClick
		)
		{
			this.Edit(propertyHost, DblClick);
		}
		
		/// <summary>
		/// Translates the TPropertyAttributes flags into the integer bitmask the interop interface
		/// expects, one fixed bit per flag from 1 up to 16384. For example, paValueList plus
		/// paReadOnly gives 1 | 64 = 65. An empty attribute set yields 0, and any flag not tested
		/// here is not passed on.
		/// </summary>
		protected internal System.Int32 GetAttributes()
		{
			TPropertyAttributes attributes;
			int result = 0;
			attributes = FProperty.GetAttributes();
			if ((attributes & TPropertyAttributes.paValueList) != 0)
			{
				result = result | 1;
			}
			if ((attributes & TPropertyAttributes.paSubProperties) != 0)
			{
				result = result | 2;
			}
			if ((attributes & TPropertyAttributes.paDialog) != 0)
			{
				result = result | 4;
			}
			if ((attributes & TPropertyAttributes.paMultiSelect) != 0)
			{
				result = result | 8;
			}
			if ((attributes & TPropertyAttributes.paAutoUpdate) != 0)
			{
				result = result | 16;
			}
			if ((attributes & TPropertyAttributes.paSortList) != 0)
			{
				result = result | 32;
			}
			if ((attributes & TPropertyAttributes.paReadOnly) != 0)
			{
				result = result | 64;
			}
			if ((attributes & TPropertyAttributes.paRevertable) != 0)
			{
				result = result | 128;
			}
			if ((attributes & TPropertyAttributes.paFullWidthName) != 0)
			{
				result = result | 256;
			}
			if ((attributes & TPropertyAttributes.paVolatileSubProperties) != 0)
			{
				result = result | 512;
			}
			if ((attributes & TPropertyAttributes.paVCL) != 0)
			{
				result = result | 1024;
			}
			if ((attributes & TPropertyAttributes.paNotNestable) != 0)
			{
				result = result | 2048;
			}
			if ((attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
			{
				result = result | 4096;
			}
			if ((attributes & TPropertyAttributes.paCustomDropDown) != 0)
			{
				result = result | 8192;
			}
			if ((attributes & TPropertyAttributes.paValueEditable) != 0)
			{
				result = result | 16384;
			}
			return result;
		}
		
		System.Int32 Studio.Interop.IInteropProperty.GetAttributes()
		{
			return this.GetAttributes();
		}
		
		/// <summary>
		/// Tries the wide description interface first, then IPropertyDescription. When the property
		/// supports neither, value is set to an empty string rather than left unassigned.
		/// </summary>
		protected internal void GetDescription(
			out System.String value
		)
		{
			IProperty prop = FProperty;
			bool hasWide;
			bool hasDesc;
			IWidePropertyDescription wideDesc;
			IPropertyDescription desc;
			object wideIntf;
			hasWide = SysUtils.Supports(prop, typeof (IWidePropertyDescription).TypeHandle, out wideIntf);
			wideDesc = wideIntf as IWidePropertyDescription;
			if (hasWide == true)
			{
				value = wideDesc.GetDescription();
			}
			else
			{
				IProperty prop2 = FProperty;
				object descIntf;
				hasDesc = SysUtils.Supports(prop2, typeof (IPropertyDescription).TypeHandle, out descIntf);
				desc = descIntf as IPropertyDescription;
				if (hasDesc == true)
				{
					value = desc.GetDescription();
				}
				else
				{
					value = "";
				}
			}
		}
		
		protected internal System.Int32 GetEditLimit()
		{
			System.Int32 Result = FProperty.GetEditLimit(
			);
			return Result;
		}
		
		System.Int32 Studio.Interop.IInteropProperty.GetEditLimit()
		{
			return this.GetEditLimit();
		}
		
		/// <summary>
		/// Returns FProperty's own result and passes its string through unchanged in value.
		/// </summary>
		protected internal System.Boolean GetEditValue(
			out System.String value
		)
		{
			var Result = FProperty.GetEditValue(
				out value
			);
			return Result;
		}
		
		protected internal void GetName(
			out System.String value
		)
		{
			value = FProperty.GetName();
		}
		
		/// <summary>
		/// Registers the caller's receiver in FGetProp for exactly this call, so that
		/// ReportProperty can reach it. The finally block clears the field even if enumeration
		/// throws, which means stray callbacks after this returns are ignored. Because the receiver
		/// lives in an instance field, two overlapping enumerations on the same instance would
		/// share it.
		/// </summary>
		protected internal void GetProperties(
			Studio.Interop.IInteropGetProp getProp
		)
		{
			FGetProp = getProp;
			try
			{
				FProperty.GetProperties(
					new TGetPropProc(this.ReportProperty)
				);
			}
			finally
			{
				FGetProp = null;
			}
		}
		
		void Studio.Interop.IInteropProperty.GetProperties(
			Studio.Interop.IInteropGetProp getProp
		)
		{
			this.GetProperties(getProp);
		}
		
		/// <summary>
		/// Collects all child properties into a fresh FList through CollectProperty, then copies
		/// them into a typed array. FreeAndNil in finally releases the list and leaves FList null,
		/// so CollectProperty and CollectValue do nothing until the next call opens a list. If
		/// enumeration throws, the list is still released and the exception propagates.
		/// </summary>
		protected internal Studio.Interop.IInteropProperty[] GetProperties()
		{
			FList = new System.Collections.ArrayList();
			Studio.Interop.IInteropProperty[] Result = default;
			System.Object listObject;
			try
			{
				FProperty.GetProperties(
					new TGetPropProc(this.CollectProperty)
				);
				// The array length equals the number of collected children. For example, three
				// callbacks give a three-element array, and none gives an empty array rather than
				// null.
				Result = new Studio.Interop.IInteropProperty[System.Math.Max(FList.Count, 0)];
				FList.CopyTo(Result);
			}
			finally
			{
				listObject = FList;
				SysUtils.FreeAndNil(ref listObject);
				FList = listObject as System.Collections.ArrayList;
			}
			return Result;
		}
		
		Studio.Interop.IInteropProperty[] Studio.Interop.IInteropProperty.GetProperties()
		{
			return this.GetProperties();
		}
		
		protected internal void GetValue(
			out System.String value
		)
		{
			value = FProperty.GetValue();
		}
		
		/// <summary>
		/// Same pattern as the streaming GetProperties: FGetStr is valid only while
		/// FProperty.GetValues runs and is cleared in finally.
		/// </summary>
		protected internal void GetValues(
			Studio.Interop.IInteropGetStr getStr
		)
		{
			FGetStr = getStr;
			try
			{
				FProperty.GetValues(
					new TGetStrProc(this.ReportValue)
				);
			}
			finally
			{
				FGetStr = null;
			}
		}
		
		void Studio.Interop.IInteropProperty.GetValues(
			Studio.Interop.IInteropGetStr getStr
		)
		{
			this.GetValues(getStr);
		}
		
		/// <summary>
		/// Builds the value list through CollectValue. The array has one entry per string reported,
		/// in the order reported, and is empty when the property reports none.
		/// </summary>
		protected internal System.String[] GetValues()
		{
			FList = new System.Collections.ArrayList();
			System.String[] Result = default;
			System.Object listObject;
			try
			{
				FProperty.GetValues(
					new TGetStrProc(this.CollectValue)
				);
				Result = new System.String[System.Math.Max(FList.Count, 0)];
				FList.CopyTo(Result);
			}
			finally
			{
				listObject = FList;
				SysUtils.FreeAndNil(ref listObject);
				FList = listObject as System.Collections.ArrayList;
			}
			return Result;
		}
		
		System.String[] Studio.Interop.IInteropProperty.GetValues()
		{
			return this.GetValues();
		}
		
		protected internal void Revert()
		{
			FProperty.Revert();
		}
		
		void Studio.Interop.IInteropProperty.Revert()
		{
			this.Revert();
		}
		
		/// <summary>
		/// Null is turned into an empty string, so FProperty.SetValue never receives null from this
		/// path.
		/// </summary>
		protected internal void SetValue(
			System.String value
		)
		{
			if (value == null)
			{
				value = "";
			}
			FProperty.SetValue(value);
		}
		
		void Studio.Interop.IInteropProperty.SetValue(
			System.String value
		)
		{
			this.SetValue(value);
		}
		
		protected internal System.Boolean ValueAvailable()
		{
			System.Boolean Result = FProperty.ValueAvailable(
			);
			return Result;
		}
		
		System.Boolean Studio.Interop.IInteropProperty.ValueAvailable()
		{
			return this.ValueAvailable();
		}
		
		/// <summary>
		/// Only editors implementing IProperty70 can report default state; every other property is
		/// treated as non-default.
		/// </summary>
		protected internal System.Boolean GetIsDefault()
		{
			IProperty prop = FProperty;
			bool supported;
			bool isDefault;
			IProperty70 prop70;
			object intf;
			supported = SysUtils.Supports(prop, typeof (IProperty70).TypeHandle, out intf);
			prop70 = intf as IProperty70;
			if (supported == true)
			{
				isDefault = prop70.IsDefault;
			}
			else
			{
				isDefault = false;
			}
			return isDefault;
		}
		
		System.Boolean Studio.Interop.IInteropProperty.GetIsDefault()
		{
			return this.GetIsDefault();
		}
		
		/// <summary>
		/// Reports only whether the property can paint itself. The painting is done by PropDrawName
		/// and PropDrawValue.
		/// </summary>
		protected internal System.Boolean GetIsCustomPaint()
		{
			IProperty prop = FProperty;
			System.Boolean Result = SysUtils.Supports(prop, typeof (ICustomPropertyDrawing).TypeHandle);
			return Result;
		}
		
		System.Boolean Studio.Interop.IInteropProperty.GetIsCustomPaint()
		{
			return this.GetIsCustomPaint();
		}
		
		protected internal System.Boolean get_CustomPropertyListDrawing()
		{
			IProperty prop = FProperty;
			System.Boolean Result = SysUtils.Supports(prop, typeof (ICustomPropertyListDrawing).TypeHandle);
			return Result;
		}
		
		/// <summary>
		/// The property's kind is narrowed to sbyte and then widened to the int the interface
		/// returns. Properties without IPropertyKind report kind 0.
		/// </summary>
		protected internal System.Int32 get_Kind()
		{
			IProperty prop = FProperty;
			bool supported;
			sbyte kind;
			IPropertyKind kindIntf;
			object intf;
			supported = SysUtils.Supports(prop, typeof (IPropertyKind).TypeHandle, out intf);
			kindIntf = intf as IPropertyKind;
			if (supported == true)
			{
				kind = (sbyte) kindIntf.Kind;
			}
			else
			{
				kind = 0;
			}
			return kind;
		}
		
		/// <summary>
		/// Paints the name cell only when the property implements ICustomPropertyDrawing; otherwise
		/// nothing is drawn. A temporary TCanvas is pointed at the caller's device context and
		/// given inspector colours before the property's PropDrawName gets it. Selected rows use
		/// the highlight background and font colours. Unselected rows use the background colour,
		/// and the font colour is chosen in this order: reference properties, then read-only or
		/// display-read-only properties, then the normal name colour.
		/// </summary>
		protected internal virtual void PropDrawName(
			IntPtr hdc, 
			Rectangle aRect, 
			Boolean selected
		)
		{
			IProperty prop = FProperty;
			TCanvas canvas;
			bool supported;
			TPropertyAttributes attributes;
			ICustomPropertyDrawing drawing;
			TRect rect;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyDrawing).TypeHandle, out intf);
			drawing = intf as ICustomPropertyDrawing;
			if (supported == true)
			{
				{
					canvas = new TCanvas();
					try
					{
						canvas.Handle = new IntPtr(hdc.ToInt32());
						canvas.Brush.Style = TBrushStyle.bsSolid;
						canvas.Pen.Style = TPenStyle.psSolid;
						canvas.Pen.Color = ((TColor) Units.Interop.GetPropInspSettings().PropNameColor);
						if (selected == true)
						{
							canvas.Brush.Color = ((TColor) Units.Interop.GetPropInspSettings().HighlightColor);
							canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().HighlightFontColor);
						}
						else
						{
							canvas.Brush.Color = ((TColor) Units.Interop.GetPropInspSettings().BackgroundColor);
							canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().PropNameColor);
							attributes = FProperty.GetAttributes();
							if (SysUtils.Supports(prop, typeof (IReferenceProperty).TypeHandle) == true)
							{
								canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().ReferenceColor);
							}
							else
							{
								{
									if ((attributes & TPropertyAttributes.paReadOnly) != 0 || (attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
									{
										canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().ReadOnlyColor);
									}
									else
									{
										canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().PropNameColor);
									}
								}
							}
						}
						// Converts the System.Drawing rectangle to a TRect, keeping the same left,
						// top, right and bottom edges.
						rect = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
						drawing.PropDrawName(canvas, rect, selected);
					}
					finally
					{
						// Detaches the borrowed device context from the canvas whether or not
						// drawing raised, so the canvas does not keep using the caller's handle.
						canvas.Handle = IntPtr.Zero; ;
					}
				}
			}
		}
		
		void Studio.Interop.IInteropCustomPropertyDrawing.PropDrawName(
			IntPtr hdc, 
			Rectangle aRect, 
			Boolean selected
		)
		{
			this.PropDrawName(hdc, aRect, selected);
		}
		
		/// <summary>
		/// Paints the value cell through ICustomPropertyDrawing, choosing colours first. The value
		/// counts as read-only if it has paReadOnly or paDisplayReadOnly. Read-only values use the
		/// read-only font colour and a background-coloured pen. Selected editable values use the
		/// value colour and an edit-background pen. Other values are coloured by default state when
		/// IProperty70 is available: default values use the normal value colour, and non-default
		/// values use NonDefaultColor, also bold when BoldNonDefault is set.
		/// </summary>
		protected internal virtual void PropDrawValue(
			IntPtr hdc, 
			Rectangle aRect, 
			Boolean selected
		)
		{
			IProperty prop = FProperty;
			TCanvas canvas;
			bool supported;
			TPropertyAttributes attributes;
			bool readOnly;
			ICustomPropertyDrawing drawing;
			TRect rect;
			IProperty70 prop70;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyDrawing).TypeHandle, out intf);
			drawing = intf as ICustomPropertyDrawing;
			if (supported == true)
			{
				{
					canvas = new TCanvas();
					try
					{
						canvas.Handle = new IntPtr(hdc.ToInt32());
						canvas.Brush.Style = TBrushStyle.bsSolid;
						canvas.Brush.Color = ((TColor) Units.Interop.GetPropInspSettings().BackgroundColor);
						canvas.Pen.Style = TPenStyle.psSolid;
						canvas.Pen.Color = ((TColor) Units.Interop.GetPropInspSettings().PropNameColor);
						if (selected == true)
						{
							canvas.Brush.Color = ((TColor) Units.Interop.GetPropInspSettings().HighlightColor);
						}
						else
						{
							canvas.Brush.Color = ((TColor) Units.Interop.GetPropInspSettings().BackgroundColor);
						}
						attributes = FProperty.GetAttributes();
						if ((attributes & TPropertyAttributes.paReadOnly) != 0 || (attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
						{
							readOnly = true;
						}
						else
						{
							readOnly = false;
						}
						// Read-only takes priority over selection: a selected read-only value
						// still gets the read-only colours.
						if (
							readOnly == true ||
							selected == true
						)
						{
							if (readOnly)
							{
								canvas.Pen.Color = ((TColor) Units.Interop.GetPropInspSettings().BackgroundColor);
								canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().ReadOnlyColor);
							}
							else
							{
								canvas.Pen.Color = ((TColor) Units.Interop.GetPropInspSettings().EditBackgroundColor);
								canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().PropValueColor);
							}
						}
						else
						{
							IProperty prop2 = FProperty;
							bool has70;
							object intf70;
							has70 = SysUtils.Supports(prop2, typeof (IProperty70).TypeHandle, out intf70);
							prop70 = intf70 as IProperty70;
							if (has70 == true)
							{
								if (prop70.IsDefault || (attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
								{
									if ((attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
									{
										canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().ReadOnlyColor);
									}
									else
									{
										canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().PropValueColor);
									}
								}
								else
								{
									if (Units.Interop.GetPropInspSettings().BoldNonDefault)
									{
										// Adds bold to the canvas font's existing style set rather
										// than replacing it.
										canvas.Font.Style = canvas.Font.Style | TFontStyles.fsBold;
									}
									canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().NonDefaultColor);
								}
							}
							else
							{
								if ((attributes & TPropertyAttributes.paDisplayReadOnly) == 0)
								{
									canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().PropValueColor);
								}
								else
								{
									canvas.Font.Color = ((TColor) Units.Interop.GetPropInspSettings().ReadOnlyColor);
								}
							}
						}
						rect = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
						drawing.PropDrawValue(canvas, rect, selected);
					}
					finally
					{
						canvas.Handle = IntPtr.Zero; ;
					}
				}
			}
		}
		
		void Studio.Interop.IInteropCustomPropertyDrawing.PropDrawValue(
			IntPtr hdc, 
			Rectangle aRect, 
			Boolean selected
		)
		{
			this.PropDrawValue(hdc, aRect, selected);
		}
		
		/// <summary>
		/// Lets an ICustomPropertyDrawing80 editor change the rectangle used for the name, for
		/// example to reserve space for an icon. Without that interface, the rectangle given is
		/// returned unchanged.
		/// </summary>
		protected internal System.Drawing.Rectangle PropDrawNameRect(
			System.Drawing.Rectangle aRect
		)
		{
			IProperty prop = FProperty;
			bool supported;
			System.Drawing.Rectangle result;
			ICustomPropertyDrawing80 drawing80;
			TRect rect;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyDrawing80).TypeHandle, out intf);
			drawing80 = intf as ICustomPropertyDrawing80;
			if (supported == true)
			{
				rect = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
				TRect nameRect = drawing80.PropDrawNameRect(rect);
				// The adjusted TRect is converted back through FromLTRB, so width and height are
				// recomputed from the returned edges.
				result = System.Drawing.Rectangle.FromLTRB(nameRect.Left, nameRect.Top, nameRect.Right, nameRect.Bottom);
			}
			else
			{
				result = aRect;
			}
			return result;
		}
		
		System.Drawing.Rectangle Studio.Interop.IInteropCustomPropertyDrawing.PropDrawNameRect(
			System.Drawing.Rectangle aRect
		)
		{
			return this.PropDrawNameRect(aRect);
		}
		
		/// <summary>
		/// Value-cell counterpart of PropDrawNameRect, with the same fallback to the unchanged
		/// rectangle.
		/// </summary>
		protected internal System.Drawing.Rectangle PropDrawValueRect(
			System.Drawing.Rectangle aRect
		)
		{
			IProperty prop = FProperty;
			bool supported;
			System.Drawing.Rectangle result;
			ICustomPropertyDrawing80 drawing80;
			TRect rect;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyDrawing80).TypeHandle, out intf);
			drawing80 = intf as ICustomPropertyDrawing80;
			if (supported == true)
			{
				rect = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
				TRect valueRect = drawing80.PropDrawValueRect(rect);
				result = System.Drawing.Rectangle.FromLTRB(valueRect.Left, valueRect.Top, valueRect.Right, valueRect.Bottom);
			}
			else
			{
				result = aRect;
			}
			return result;
		}
		
		System.Drawing.Rectangle Studio.Interop.IInteropCustomPropertyDrawing.PropDrawValueRect(
			System.Drawing.Rectangle aRect
		)
		{
			return this.PropDrawValueRect(aRect);
		}
		
		/// <summary>
		/// Draws one entry of the value drop-down list through ICustomPropertyListDrawing. Unlike
		/// the cell painters, it sets no colours; the property's drawing code gets the canvas as
		/// the caller's context left it.
		/// </summary>
		protected internal virtual void ListDrawValue(
			System.String value, 
			IntPtr hdc, 
			Rectangle aRect, 
			Boolean aSelected
		)
		{
			IProperty prop = FProperty;
			bool supported;
			ICustomPropertyListDrawing listDrawing;
			TCanvas canvas;
			TRect rect;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyListDrawing).TypeHandle, out intf);
			listDrawing = intf as ICustomPropertyListDrawing;
			if (supported == true)
			{
				canvas = new TCanvas();
				try
				{
					canvas.Handle = new IntPtr(hdc.ToInt32());
					rect = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
					listDrawing.ListDrawValue(value, canvas, rect, aSelected);
				}
				finally
				{
					canvas.Handle = IntPtr.Zero; ;
				}
			}
		}
		
		void Studio.Interop.IInteropCustomPropertyListDrawing.ListDrawValue(
			System.String value, 
			IntPtr hdc, 
			Rectangle aRect, 
			Boolean aSelected
		)
		{
			this.ListDrawValue(value, hdc, aRect, aSelected);
		}
		
		/// <summary>
		/// aHeight comes in as the caller's default and is passed by reference to the property,
		/// which may change it. When list drawing is not supported, the caller's value is left
		/// untouched.
		/// </summary>
		protected internal void ListMeasureHeight(
			System.String value, 
			IntPtr hdc, 
			ref System.Int32 aHeight
		)
		{
			IProperty prop = FProperty;
			bool supported;
			ICustomPropertyListDrawing listDrawing;
			TCanvas canvas;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyListDrawing).TypeHandle, out intf);
			listDrawing = intf as ICustomPropertyListDrawing;
			if (supported == true)
			{
				canvas = new TCanvas();
				try
				{
					canvas.Handle = new IntPtr(hdc.ToInt32());
					listDrawing.ListMeasureHeight(value, canvas, ref aHeight);
				}
				finally
				{
					canvas.Handle = IntPtr.Zero; ;
				}
			}
		}
		
		/// <summary>
		/// Width counterpart of ListMeasureHeight; aWidth is likewise unchanged when the property
		/// cannot measure list entries.
		/// </summary>
		protected internal void ListMeasureWidth(
			System.String value, 
			IntPtr hdc, 
			ref System.Int32 aWidth
		)
		{
			IProperty prop = FProperty;
			bool supported;
			ICustomPropertyListDrawing listDrawing;
			TCanvas canvas;
			object intf;
			supported = SysUtils.Supports(prop, typeof (ICustomPropertyListDrawing).TypeHandle, out intf);
			listDrawing = intf as ICustomPropertyListDrawing;
			if (supported == true)
			{
				canvas = new TCanvas();
				try
				{
					canvas.Handle = new IntPtr(hdc.ToInt32());
					listDrawing.ListMeasureWidth(value, canvas, ref aWidth);
				}
				finally
				{
					canvas.Handle = IntPtr.Zero; ;
				}
			}
		}
		
		/// <summary>
		/// The wrapper keeps the given property for its whole lifetime; every interop call is
		/// answered through it.
		/// </summary>
		public TInteropProperty(
			[In] IProperty AProperty
		)
		{
			FProperty = AProperty;
		}
		
		/// <summary>
		/// This and the following members give the Delphi TObject surface by delegating to
		/// TObjectHelper. The class-level ones take the InteropPropertyClass metaclass as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof (ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4u)]
		public static System.String ClassName(
			InteropPropertyClass Self
		)
		{
			System.String Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Boolean ClassNameIs(
			InteropPropertyClass Self, 
			[In] System.String Name
		)
		{
			System.Boolean Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof (ClassReference))]
		public static ClassReference ClassParent(
			InteropPropertyClass Self
		)
		{
			ClassReference Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Type ClassInfo(
			InteropPropertyClass Self
		)
		{
			System.Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Boolean InheritsFrom(
			InteropPropertyClass Self, 
			ClassReference AClass
		)
		{
			System.Boolean Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(
			InteropPropertyClass Self, 
			[In] System.String AName
		)
		{
			System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.String MethodName(
			InteropPropertyClass Self, 
			System.Reflection.MemberInfo ACode
		)
		{
			System.String Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public System.Object FieldAddress(
			[In] System.String AName
		)
		{
			System.Object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(
			ref System.Object Message
		)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs Units.Interop's static constructor before TInteropProperty is first used, so the
		/// settings behind GetPropInspSettings are ready before any painting code reads them.
		/// </summary>
		static TInteropProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof (Units.Interop).TypeHandle);
		}
	}
}
