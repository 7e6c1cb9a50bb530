/*
 * Wraps a design-time IProperty so that a host can work with it through the IInteropProperty
 * family of interfaces. Most calls pass straight through to FProperty. Optional features such as
 * descriptions, default state, kind, editing with a host and custom drawing are detected with
 * SysUtils.Supports, and a fixed fallback is used when the property lacks them. Enumeration works
 * through callbacks: a public method stores the caller's sink, or a fresh ArrayList, in a field,
 * passes one of the private callback methods to FProperty, and clears the field in a finally
 * block. The drawing methods wrap the host's device context in a temporary TCanvas, set its colors
 * from Interop.PropSettings(), let the property paint, and then detach the handle.
 */
namespace Elrevia.Vcl.Design
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;
    using Elrevia.Studio.Interop;
    using Elrevia.Studio.Host;
    using SysUtils = Elrevia.Vcl.Units.SysUtils;
    using Types = Elrevia.Vcl.Units.Types;
    using Interop = Elrevia.Vcl.Design.Units.Interop;

    [TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]  
    public partial class TInteropProperty : IInteropProperty , IInteropPropertyKind , IGetProperty , IInteropCustomPropertyDrawing , IInteropCustomPropertyListDrawing 
    {
        /// <summary>
        /// Callback that FProperty.GetProperties invokes once per sub-property. A property that
        /// supports IShowReferenceProperty is wrapped as a TInteropReferenceProperty; any other is
        /// wrapped as a plain TInteropProperty. The wrapper goes to the sink held in FGetPropProc.
        /// Outside GetProperties(IInteropGetProp) that field is null, so a call here does nothing.
        /// </summary>
        internal void GetPropProc([In] IProperty AProperty)
        {
            if (FGetPropProc != null)
            {
                IProperty property = AProperty;
                if (SysUtils.Supports(property, typeof(IShowReferenceProperty).TypeHandle))
                    FGetPropProc.GetPropProc(new TInteropReferenceProperty(AProperty)); 
                else
                    FGetPropProc.GetPropProc(new TInteropProperty(AProperty));
            }
        }
        
        /// <summary>
        /// Same wrapping rule as GetPropProc, but the wrapper is appended to FItemArray, which
        /// exists only while the array-returning GetProperties is running. If the list is absent,
        /// the sub-property is dropped.
        /// </summary>
        internal void GetPropArray([In] IProperty AProperty)
        {
            if (FItemArray != null)
            {
                IProperty property = AProperty;
                if (SysUtils.Supports(property, typeof(IShowReferenceProperty).TypeHandle))
                    FItemArray.Add(new TInteropReferenceProperty(AProperty)); 
                else
                    FItemArray.Add(new TInteropProperty(AProperty));
            }
        }
        
        /// <summary>
        /// Callback for FProperty.GetValues that forwards each value string to the sink stored by
        /// GetValues(IInteropGetStr). It is a no-op when no sink is set.
        /// </summary>
        internal void GetStrProc([In] string S)
        {
            if (FGetStrProc != null)
                FGetStrProc.GetStrProc(S);
        }
        
        /// <summary>
        /// Callback that appends each value string to FItemArray, the same list field that
        /// GetPropArray uses. It is used only by the array-returning GetValues.
        /// </summary>
        internal void GetStrArray([In] string S)
        {
            if (FItemArray != null)
                FItemArray.Add(S);
        }
        
        /// <summary>
        /// Returns the wrapped property itself, so a caller holding only the interop interface can
        /// reach the underlying IProperty through IGetProperty.
        /// </summary>
        protected internal IProperty GetProperty()
        {
            IProperty Result;
            Result = FProperty;
            return Result;
        }
        
        /// <summary>
        /// This and the other explicit interface members in this class hold no logic of their own;
        /// each calls the protected internal method of the same name.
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
            bool Result;
            Result = FProperty.AllEqual();
            return Result;
        }
        
        bool IInteropProperty.AllEqual()
        {
            return this.AllEqual();
        }
        
        protected internal bool AutoFill()
        {
            bool Result;
            Result = FProperty.AutoFill();
            return Result;
        }
        
        bool IInteropProperty.AutoFill()
        {
            return this.AutoFill();
        }
        
        /// <summary>
        /// Uses the richer IProperty80 edit when it is available, passing the host wrapped in a new
        /// TInteropPropertyHost together with the double-click flag. Without IProperty80, the plain
        /// parameterless Edit is called, and propertyHost and DblClick are ignored.
        /// </summary>
        protected internal void Edit(IInteropPropertyHost propertyHost, bool DblClick)
        {
            IProperty property = FProperty;
            object supported;
            if (SysUtils.Supports(property, typeof(IProperty80).TypeHandle, out supported) == true)
                ((IProperty80)supported).Edit(new TInteropPropertyHost(propertyHost), DblClick); 
            else
                FProperty.Edit();
        }
        
        void IInteropProperty.Edit(IInteropPropertyHost propertyHost, bool DblClick)
        {
            this.Edit(propertyHost, DblClick);
        }
        
        /// <summary>
        /// Translates the TPropertyAttributes set into a fixed integer bitmask, one bit per flag,
        /// in the order tested below. The host's bit values therefore do not depend on the numeric
        /// values of the enum. For example, paValueList plus paReadOnly gives 1 | 64 = 65. Any
        /// attribute flag not tested here is left out of the result.
        /// </summary>
        protected internal int GetAttributes()
        {
            int Result = 0;
            TPropertyAttributes attr;
            attr = FProperty.GetAttributes();
            if ((attr & TPropertyAttributes.paValueList) != 0)
                Result |= 1; 
            if ((attr & TPropertyAttributes.paSubProperties) != 0)
                Result |= 2; 
            if ((attr & TPropertyAttributes.paDialog) != 0)
                Result |= 4; 
            if ((attr & TPropertyAttributes.paMultiSelect) != 0)
                Result |= 8; 
            if ((attr & TPropertyAttributes.paAutoUpdate) != 0)
                Result |= 16; 
            if ((attr & TPropertyAttributes.paSortList) != 0)
                Result |= 32; 
            if ((attr & TPropertyAttributes.paReadOnly) != 0)
                Result |= 64; 
            if ((attr & TPropertyAttributes.paRevertable) != 0)
                Result |= 128; 
            if ((attr & TPropertyAttributes.paFullWidthName) != 0)
                Result |= 256; 
            if ((attr & TPropertyAttributes.paVolatileSubProperties) != 0)
                Result |= 512; 
            if ((attr & TPropertyAttributes.paVCL) != 0)
                Result |= 1024; 
            if ((attr & TPropertyAttributes.paNotNestable) != 0)
                Result |= 2048; 
            if ((attr & TPropertyAttributes.paDisplayReadOnly) != 0)
                Result |= 4096; 
            if ((attr & TPropertyAttributes.paCustomDropDown) != 0)
                Result |= 8192; 
            if ((attr & TPropertyAttributes.paValueEditable) != 0)
                Result |= 16384; 
            return Result;
        }
        
        int IInteropProperty.GetAttributes()
        {
            return this.GetAttributes();
        }
        
        /// <summary>
        /// Resolves the description in order of preference: IWidePropertyDescription first, then
        /// IPropertyDescription. If the property supports neither, the result is an empty string,
        /// so value is always assigned.
        /// </summary>
        protected internal void GetDescription(out string value)
        {
            IProperty property = FProperty;
            IWidePropertyDescription wideDescription;
            object supported;
            if (SysUtils.Supports(property, typeof(IWidePropertyDescription).TypeHandle, out supported) == true)
            {
                wideDescription = (IWidePropertyDescription)supported;
                value = wideDescription.GetDescription();
            }
            else
            {
                IProperty fallbackProperty = FProperty;
                IPropertyDescription description;
                object fallbackSupported;
                if (SysUtils.Supports(fallbackProperty, typeof(IPropertyDescription).TypeHandle, out fallbackSupported) == true)
                {
                    description = (IPropertyDescription)fallbackSupported;
                    value = description.GetDescription();
                }
                else
                    value = "";
            }
        }
        
        protected internal int GetEditLimit()
        {
            int Result;
            Result = FProperty.GetEditLimit();
            return Result;
        }
        
        int IInteropProperty.GetEditLimit()
        {
            return this.GetEditLimit();
        }
        
        /// <summary>
        /// Returns the success flag from FProperty.GetEditValue unchanged; value is whatever that
        /// call writes.
        /// </summary>
        protected internal bool GetEditValue(out string value)
        {
            bool Result;
            Result = FProperty.GetEditValue(out value);
            return Result;
        }
        
        protected internal void GetName(out string value)
        {
            value = FProperty.GetName();
        }
        
        /// <summary>
        /// The sink lives in FGetPropProc only for the duration of the enumeration. The finally
        /// block clears it even if FProperty throws, so a later stray call to GetPropProc does
        /// nothing.
        /// </summary>
        protected internal void GetProperties(IInteropGetProp getProp)
        {
            FGetPropProc = getProp;
            try
            {
                FProperty.GetProperties(this.GetPropProc);
            }
            finally
            {
                FGetPropProc = null;
            }
        }
        
        void IInteropProperty.GetProperties(IInteropGetProp getProp)
        {
            this.GetProperties(getProp);
        }
        
        /// <summary>
        /// Collects the sub-property wrappers into a temporary list and then copies them into an
        /// array sized to the list's count. A property with no sub-properties yields a zero-length
        /// array, not null.
        /// </summary>
        protected internal IInteropProperty[] GetProperties()
        {
            IInteropProperty[] Result;
            FItemArray = new ArrayList();
            object itemArray;
            try
            {
                FProperty.GetProperties(this.GetPropArray);
                Result = new IInteropProperty[FItemArray.Count];
                FItemArray.CopyTo(Result);
            }
            finally
            {
                // The field goes through an object-typed local because a ref argument must match
                // the parameter type exactly. The cast then stores whatever FreeAndNil left in the
                // local back into FItemArray.
                itemArray = FItemArray;
                SysUtils.FreeAndNil(ref itemArray);
                FItemArray = (ArrayList)itemArray;
            }
            return Result;
        }
        
        IInteropProperty[] IInteropProperty.GetProperties()
        {
            return this.GetProperties();
        }
        
        /// <summary>
        /// Returns the display string straight from FProperty.GetValue.
        /// </summary>
        protected internal void GetValue(out string value)
        {
            value = FProperty.GetValue();
        }
        
        /// <summary>
        /// Same pattern as the sink-based GetProperties. FGetStrProc holds the caller's sink only
        /// while FProperty.GetValues runs, and it is cleared in finally.
        /// </summary>
        protected internal void GetValues(IInteropGetStr getStr)
        {
            FGetStrProc = getStr;
            try
            {
                FProperty.GetValues(this.GetStrProc);
            }
            finally
            {
                FGetStrProc = null;
            }
        }
        
        void IInteropProperty.GetValues(IInteropGetStr getStr)
        {
            this.GetValues(getStr);
        }
        
        /// <summary>
        /// Collects the value strings through GetStrArray into a temporary list and copies them
        /// into a string array. A property with no value list gives an empty array. The list is
        /// released in finally, exactly as in GetProperties().
        /// </summary>
        protected internal string[] GetValues()
        {
            string[] Result;
            FItemArray = new ArrayList();
            object itemArray;
            try
            {
                FProperty.GetValues(this.GetStrArray);
                Result = new string[FItemArray.Count];
                FItemArray.CopyTo(Result);
            }
            finally
            {
                itemArray = FItemArray;
                SysUtils.FreeAndNil(ref itemArray);
                FItemArray = (ArrayList)itemArray;
            }
            return Result;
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
        /// A null value is replaced with an empty string, so FProperty.SetValue never receives
        /// null. An empty value passes through as an empty string.
        /// </summary>
        protected internal void SetValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                value = ""; 
            FProperty.SetValue(value);
        }
        
        void IInteropProperty.SetValue(string value)
        {
            this.SetValue(value);
        }
        
        protected internal bool ValueAvailable()
        {
            bool Result;
            Result = FProperty.ValueAvailable();
            return Result;
        }
        
        bool IInteropProperty.ValueAvailable()
        {
            return this.ValueAvailable();
        }
        
        /// <summary>
        /// Reports IProperty70.IsDefault when it is available. A property without IProperty70 is
        /// always treated as non-default.
        /// </summary>
        protected internal bool GetIsDefault()
        {
            bool Result;
            IProperty property = FProperty;
            object supported;
            if (SysUtils.Supports(property, typeof(IProperty70).TypeHandle, out supported) == true)
                Result = ((IProperty70)supported).IsDefault;
            else
                Result = false;
            return Result;
        }
        
        bool IInteropProperty.GetIsDefault()
        {
            return this.GetIsDefault();
        }
        
        /// <summary>
        /// True exactly when the property supports ICustomPropertyDrawing. That is the same check
        /// PropDrawName and PropDrawValue make before painting anything.
        /// </summary>
        protected internal bool GetIsCustomPaint()
        {
            bool Result;
            IProperty property = FProperty;
            Result = SysUtils.Supports(property, typeof(ICustomPropertyDrawing).TypeHandle);
            return Result;
        }
        
        bool IInteropProperty.GetIsCustomPaint()
        {
            return this.GetIsCustomPaint();
        }
        
        /// <summary>
        /// True when the property supports ICustomPropertyListDrawing, the interface that
        /// ListDrawValue and the two measuring methods need in order to do any work.
        /// </summary>
        protected internal bool get_CustomPropertyListDrawing()
        {
            bool Result;
            IProperty property = FProperty;
            Result = SysUtils.Supports(property, typeof(ICustomPropertyListDrawing).TypeHandle);
            return Result;
        }
        
        /// <summary>
        /// Returns the IPropertyKind.Kind value cast to int, or 0 when the property does not expose
        /// a kind.
        /// </summary>
        protected internal int get_Kind()
        {
            int Result;
            IProperty property = FProperty;
            object supported;
            if (SysUtils.Supports(property, typeof(IPropertyKind).TypeHandle, out supported) == true)
                Result = (int)((IPropertyKind)supported).Kind;
            else
                Result = 0;
            return Result;
        }
        
        /// <summary>
        /// Paints nothing unless the property supports ICustomPropertyDrawing. A new TCanvas is
        /// attached to the host's device context, and the brush, pen and font are set up before the
        /// property's own PropDrawName draws on it.
        /// </summary>
        protected internal virtual void PropDrawName(IntPtr hdc, Rectangle aRect, bool selected)
        {
            IProperty property = FProperty;
            ICustomPropertyDrawing drawing;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyDrawing).TypeHandle, out supported) == true)
            {
                drawing = (ICustomPropertyDrawing)supported;
                TCanvas Canvas = new TCanvas();

                try
                {
                    // The handle is passed through a 32-bit integer. IntPtr.ToInt32 throws
                    // OverflowException if the value does not fit in Int32.
                    Canvas.Handle = new IntPtr(hdc.ToInt32());
                    Canvas.Brush.Style = TBrushStyle.bsSolid;
                    Canvas.Pen.Style = TPenStyle.psSolid;
                    Canvas.Pen.Color = (TColor)Interop.PropSettings().PropNameColor;
                    // A selected row uses the highlight brush and font colors. Otherwise the font
                    // color is chosen in this order: ReferenceColor for an IReferenceProperty,
                    // then ReadOnlyColor if paReadOnly or paDisplayReadOnly is set, and
                    // PropNameColor in every other case. A reference property that is also
                    // read-only is therefore drawn in ReferenceColor.
                    if (selected == true)
                    {
                        Canvas.Brush.Color = (TColor)Interop.PropSettings().HighlightColor;
                        Canvas.Font.Color = (TColor)Interop.PropSettings().HighlightFontColor;
                    }
                    else
                    {
                        Canvas.Brush.Color = (TColor)Interop.PropSettings().BackgroundColor;
                        Canvas.Font.Color = (TColor)Interop.PropSettings().PropNameColor;
                        TPropertyAttributes Attributes;
                        Attributes = FProperty.GetAttributes();
                        if (SysUtils.Supports(FProperty, typeof(IReferenceProperty).TypeHandle) == true)
                            Canvas.Font.Color = (TColor)Interop.PropSettings().ReferenceColor; 
                        else
                        if ((Attributes & TPropertyAttributes.paReadOnly) != 0 || (Attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
                            Canvas.Font.Color = (TColor)Interop.PropSettings().ReadOnlyColor; 
                        else
                            Canvas.Font.Color = (TColor)Interop.PropSettings().PropNameColor;
                    }
                    // The System.Drawing rectangle becomes a TRect with the same left, top, right
                    // and bottom edges, so the drawn area is unchanged.
                    drawing.PropDrawName(Canvas, Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom), selected);
                }
                finally
                {
                    // Detaching the handle in finally leaves the device context to the caller even
                    // if the property's drawing throws.
                    Canvas.Handle = IntPtr.Zero;
                }
            }
        }
        
        void IInteropCustomPropertyDrawing.PropDrawName(IntPtr hdc, Rectangle aRect, bool selected)
        {
            this.PropDrawName(hdc, aRect, selected);
        }
        
        /// <summary>
        /// Draws the value cell only for properties with ICustomPropertyDrawing. The brush is the
        /// highlight color when the row is selected and the background color otherwise. Pen and
        /// font colors depend on read-only state, then on selection, then on whether the value is
        /// the default.
        /// </summary>
        protected internal virtual void PropDrawValue(IntPtr hdc, Rectangle aRect, bool selected)
        {
            IProperty property = FProperty;
            ICustomPropertyDrawing drawing;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyDrawing).TypeHandle, out supported) == true)
            {
                drawing = (ICustomPropertyDrawing)supported;
                TCanvas Canvas = new TCanvas();

                try
                {
                    Canvas.Handle = new IntPtr(hdc.ToInt32());
                    Canvas.Brush.Style = TBrushStyle.bsSolid;
                    Canvas.Brush.Color = (TColor)Interop.PropSettings().BackgroundColor;
                    Canvas.Pen.Style = TPenStyle.psSolid;
                    Canvas.Pen.Color = (TColor)Interop.PropSettings().PropNameColor;
                    if (selected == true)
                    {
                        Canvas.Brush.Color = (TColor)Interop.PropSettings().HighlightColor;
                    }
                    else
                    {
                        Canvas.Brush.Color = (TColor)Interop.PropSettings().BackgroundColor;
                    }
                    TPropertyAttributes Attributes;
                    Attributes = FProperty.GetAttributes();
                    bool ReadOnly;
                    // The value counts as read-only when either paReadOnly or paDisplayReadOnly is
                    // set.
                    if (((Attributes & TPropertyAttributes.paReadOnly) == 0) && ((Attributes & TPropertyAttributes.paDisplayReadOnly) == 0))
                        ReadOnly = false; 
                    else
                        ReadOnly = true;
                    // Read-only takes precedence over selection. A selected read-only value still
                    // gets ReadOnlyColor text and a background-colored pen. A selected writable
                    // value gets PropValueColor text and an EditBackgroundColor pen.
                    if (ReadOnly == true || selected == true)
                    {
                        if (ReadOnly == true)
                        {
                            Canvas.Pen.Color = (TColor)Interop.PropSettings().BackgroundColor;
                            Canvas.Font.Color = (TColor)Interop.PropSettings().ReadOnlyColor;
                        }
                        else
                        {
                            Canvas.Pen.Color = (TColor)Interop.PropSettings().EditBackgroundColor;
                            Canvas.Font.Color = (TColor)Interop.PropSettings().PropValueColor;
                        }
                    }
                    else
                    {
                        // An unselected, writable value is colored by its default state when
                        // IProperty70 is available. A default value uses PropValueColor. A
                        // non-default value uses NonDefaultColor and may also be made bold.
                        IProperty defaultProperty = FProperty;
                        IProperty70 property70;
                        object defaultSupported;
                        if (SysUtils.Supports(defaultProperty, typeof(IProperty70).TypeHandle, out defaultSupported) == true)
                        {
                            property70 = (IProperty70)defaultSupported;
                            if (property70.IsDefault == true || (Attributes & TPropertyAttributes.paDisplayReadOnly) != 0)
                            {
                                if (((Attributes & TPropertyAttributes.paDisplayReadOnly) != 0))
                                    Canvas.Font.Color = (TColor)Interop.PropSettings().ReadOnlyColor;
                                else
                                    Canvas.Font.Color = (TColor)Interop.PropSettings().PropValueColor;
                            }
                            else
                            {
                                // Bold is added to the font's existing style rather than replacing
                                // it, and only when the BoldNonDefault setting is on.
                                if (Interop.PropSettings().BoldNonDefault == true)
                                {
                                    Canvas.Font.Style = Canvas.Font.Style | TFontStyles.fsBold;
                                }
                                Canvas.Font.Color = (TColor)Interop.PropSettings().NonDefaultColor;
                            }
                        }
                        else
                        if ((Attributes & TPropertyAttributes.paDisplayReadOnly) == 0)
                            Canvas.Font.Color = (TColor)Interop.PropSettings().PropValueColor; 
                        else
                            Canvas.Font.Color = (TColor)Interop.PropSettings().ReadOnlyColor;
                    }
                    // The property paints with the canvas exactly as configured above; nothing is
                    // reset before the call.
                    TRect Rct;
                    Rct = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
                    drawing.PropDrawValue(Canvas, Rct, selected);
                }
                finally
                {
                    Canvas.Handle = IntPtr.Zero;
                }
            }
        }
        
        void IInteropCustomPropertyDrawing.PropDrawValue(IntPtr hdc, Rectangle aRect, bool selected)
        {
            this.PropDrawValue(hdc, aRect, selected);
        }
        
        /// <summary>
        /// Lets a property that supports ICustomPropertyDrawing80 adjust the rectangle used for its
        /// name; otherwise the input is returned unchanged. The conversion goes through left, top,
        /// right and bottom both ways. For example, Rectangle(10, 20, 100, 16) becomes TRect(10,
        /// 20, 110, 36), and a returned TRect(12, 20, 110, 36) comes back as Rectangle(12, 20, 98,
        /// 16).
        /// </summary>
        protected internal Rectangle PropDrawNameRect(Rectangle aRect)
        {
            Rectangle Result;
            IProperty property = FProperty;
            ICustomPropertyDrawing80 drawing80;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyDrawing80).TypeHandle, out supported) == true)
            {
                drawing80 = (ICustomPropertyDrawing80)supported;
                TRect Rct;
                Rct = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
                TRect tmpRect;
                tmpRect = drawing80.PropDrawNameRect(Rct);
                Result = (System.Drawing.Rectangle.FromLTRB(tmpRect.Left, tmpRect.Top, tmpRect.Right, tmpRect.Bottom));
            }
            else
                Result = aRect;
            return Result;
        }
        
        Rectangle IInteropCustomPropertyDrawing.PropDrawNameRect(Rectangle aRect)
        {
            return this.PropDrawNameRect(aRect);
        }
        
        /// <summary>
        /// Counterpart of PropDrawNameRect for the value area, with the same fallback of returning
        /// aRect unchanged and the same edge-based conversion.
        /// </summary>
        protected internal Rectangle PropDrawValueRect(Rectangle aRect)
        {
            Rectangle Result;
            IProperty property = FProperty;
            ICustomPropertyDrawing80 drawing80;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyDrawing80).TypeHandle, out supported) == true)
            {
                drawing80 = (ICustomPropertyDrawing80)supported;
                TRect Rct;
                Rct = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
                TRect tmpRect;
                tmpRect = drawing80.PropDrawValueRect(Rct);
                Result = System.Drawing.Rectangle.FromLTRB(tmpRect.Left, tmpRect.Top, tmpRect.Right, tmpRect.Bottom);
            }
            else
                Result = aRect;
            return Result;
        }
        
        Rectangle IInteropCustomPropertyDrawing.PropDrawValueRect(Rectangle aRect)
        {
            return this.PropDrawValueRect(aRect);
        }
        
        /// <summary>
        /// Draws one entry of a drop-down value list through ICustomPropertyListDrawing. Unlike
        /// PropDrawName and PropDrawValue, no colors are set, so the property sees the canvas state
        /// that comes with the attached handle.
        /// </summary>
        protected internal virtual void ListDrawValue(string value, IntPtr hdc, Rectangle aRect, bool aSelected)
        {
            IProperty property = FProperty;
            ICustomPropertyListDrawing listDrawing;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyListDrawing).TypeHandle, out supported) == true)
            {
                listDrawing = (ICustomPropertyListDrawing)supported;
                TCanvas Canvas = new TCanvas();

                try
                {
                    Canvas.Handle = new IntPtr(hdc.ToInt32());
                    TRect Rct;
                    Rct = Types.Rect(aRect.Left, aRect.Top, aRect.Right, aRect.Bottom);
                    listDrawing.ListDrawValue(value, Canvas, Rct, aSelected);
                }
                finally
                {
                    Canvas.Handle = IntPtr.Zero;
                }
            }
        }
        
        void IInteropCustomPropertyListDrawing.ListDrawValue(string value, IntPtr hdc, Rectangle aRect, bool aSelected)
        {
            this.ListDrawValue(value, hdc, aRect, aSelected);
        }
        
        /// <summary>
        /// aHeight comes in with the host's proposed height and may be changed by the property. If
        /// the property lacks ICustomPropertyListDrawing, the host's value is left untouched.
        /// </summary>
        protected internal void ListMeasureHeight(string value, IntPtr hdc, ref int aHeight)
        {
            IProperty property = FProperty;
            ICustomPropertyListDrawing listDrawing;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyListDrawing).TypeHandle, out supported) == true)
            {
                listDrawing = (ICustomPropertyListDrawing)supported;
                TCanvas Canvas = new TCanvas();

                try
                {
                    Canvas.Handle = new IntPtr(hdc.ToInt32());
                    listDrawing.ListMeasureHeight(value, Canvas, ref aHeight);
                }
                finally
                {
                    Canvas.Handle = IntPtr.Zero;
                }
            }
        }
        
        /// <summary>
        /// Same contract as ListMeasureHeight, applied to the width of a list entry.
        /// </summary>
        protected internal void ListMeasureWidth(string value, IntPtr hdc, ref int aWidth)
        {
            IProperty property = FProperty;
            ICustomPropertyListDrawing listDrawing;
            object supported;
            if (SysUtils.Supports(property, typeof(ICustomPropertyListDrawing).TypeHandle, out supported) == true)
            {
                listDrawing = (ICustomPropertyListDrawing)supported;
                TCanvas Canvas = new TCanvas();

                try
                {
                    Canvas.Handle = new IntPtr(hdc.ToInt32());
                    listDrawing.ListMeasureWidth(value, Canvas, ref aWidth);
                }
                finally
                {
                    Canvas.Handle = IntPtr.Zero;
                }
            }
        }
        
        /// <summary>
        /// Stores the property to wrap without checking it for null. Every member that reads
        /// FProperty depends on it being set.
        /// </summary>
        public TInteropProperty([In] IProperty AProperty)
        {
            FProperty = AProperty;
        }
        
        /// <summary>
        /// Free and the other object-style members below delegate directly to TObjectHelper,
        /// passing this instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members such as this one take the factory as Self instead of an instance.
        /// They forward it to TObjectHelper to answer questions about the class.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TInteropProperty.InteropPropertyFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TInteropProperty.InteropPropertyFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(TInteropProperty.InteropPropertyFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(TInteropProperty.InteropPropertyFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TInteropProperty.InteropPropertyFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TInteropProperty.InteropPropertyFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(TInteropProperty.InteropPropertyFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Instance-level helper that passes this object and the field name to
        /// TObjectHelper.FieldAddress and returns its result.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Passes the message by reference to TObjectHelper.Dispatch with this instance, so any
        /// change that call makes to Message reaches the caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Class-reference object for TInteropProperty. It records the instance type handle and can
        /// build new wrappers through CreateInstance, which derived factories may override.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class InteropPropertyFactory : ClassReference
        {
                
            public InteropPropertyFactory()
            {
                FInstanceTypeHandle = typeof(TInteropProperty).TypeHandle;
            }

            /// <summary>
            /// Builds a new wrapper around the given property, returned as object.
            /// </summary>
            public virtual object CreateInstance([In] IProperty AProperty)
            {
                object Result;
                Result = new TInteropProperty(AProperty);
                return Result;
            }

            /// <summary>
            /// Runs once per process. It stores a factory instance in ahi and forces
            /// TInteropProperty's static constructor to run, so the class is initialized before the
            /// factory is used.
            /// </summary>
            static InteropPropertyFactory()
            {
                ahi = new TInteropProperty.InteropPropertyFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropProperty).TypeHandle);
            }

        }

        /// <summary>
        /// Forces the static constructor of Units.Interop to run before this class is used. The
        /// drawing methods read their colors from that unit's PropSettings().
        /// </summary>
        static TInteropProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
        }
    }
}
