/*
 * Lets a handler read and write the structure that a notification message's LParam points to as a
 * typed value. Each class adds one Get/Set pair per structure layout and a public property that
 * forwards to that pair. Getters copy the native block into a new managed struct with
 * Marshal.PtrToStructure on LParam. Setters copy a struct back with Marshal.StructureToPtr onto
 * OriginalMessage.LParam. Several layouts share one pointer within a class, and no member checks
 * which one the pointer holds, so the handler must pick the property that matches the
 * notification.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace Elrevia.Vcl.CommCtrl
{
    /// <summary>
    /// Gives two views of the same pointer, one as NMPGCALCSIZE and one as NMPGSCROLL; a change
    /// made through one shows through the other only after it has been written back with a setter.
    /// </summary>
    public class TWMNotifyPS : global::Elrevia.Vcl.Messages.TWMNotify
    {
        /// <summary>
        /// Returns a snapshot. Later changes to the native memory are not reflected in it, and
        /// editing the returned value changes nothing until it is passed to the setter.
        /// </summary>
        protected internal NMPGCALCSIZE GetNMPGCalcSize() => (NMPGCALCSIZE)Marshal.PtrToStructure((IntPtr)LParam, typeof(NMPGCALCSIZE));
        /// <summary>
        /// With fDeleteOld false, the new bytes overwrite the old ones and nothing the previous
        /// contents referenced is freed. The pointer must address at least
        /// Marshal.SizeOf(typeof(NMPGCALCSIZE)) writable bytes.
        /// </summary>
        protected internal void SetNMPGCalcSize(NMPGCALCSIZE Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal NMPGSCROLL GetNMPGScroll() => (NMPGSCROLL)Marshal.PtrToStructure((IntPtr)LParam, typeof(NMPGSCROLL));
        protected internal void SetNMPGScroll(NMPGSCROLL Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        /// <summary>
        /// Browsable(false) hides the property from designer property lists. Because it is a struct
        /// copy, a field is changed by reading the struct, altering the field, then assigning the
        /// whole struct back.
        /// </summary>
        [System.ComponentModel.Browsable(false)] public NMPGCALCSIZE NMPGCalcSize { get => GetNMPGCalcSize(); set => SetNMPGCalcSize(value); }
        [System.ComponentModel.Browsable(false)] public NMPGSCROLL NMPGScroll { get => GetNMPGScroll(); set => SetNMPGScroll(value); }
        /// <summary>
        /// Forces Unit's type initializer to run before this type is first used; the runtime runs
        /// it at most once, so the same call in the other static constructors here does nothing
        /// after the first.
        /// </summary>
        static TWMNotifyPS() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TWMNotifyPS(){}
        /// <summary>
        /// Hands the raw message to the base, which provides the LParam and OriginalMessage that
        /// the accessors read and write.
        /// </summary>
        public TWMNotifyPS(global::Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }
    
    /// <summary>
    /// Treats LParam as a pointer to a TRect that is read and written in place, and WParam as a
    /// boolean flag; it derives from the no-parameter message base rather than the notify base.
    /// </summary>
    public class TTCMAdjustRect : global::Elrevia.Vcl.Messages.TWMNoParams
    {
        /// <summary>
        /// Copies the rectangle out; adjusting the copy has effect only once it is assigned back to
        /// Prc.
        /// </summary>
        protected internal global::Elrevia.Vcl.Types.TRect GetPrc() => (global::Elrevia.Vcl.Types.TRect)Marshal.PtrToStructure((IntPtr)LParam, typeof(global::Elrevia.Vcl.Types.TRect));
        /// <summary>
        /// Overwrites the rectangle at the address the message carries, so whatever owns that
        /// memory sees the new value.
        /// </summary>
        protected internal void SetPrc(global::Elrevia.Vcl.Types.TRect Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        /// <summary>
        /// Larger goes through the base's WParam boolean accessors. [param: In] marks only the
        /// setter's value parameter and does not change what is stored.
        /// </summary>
        [System.ComponentModel.Browsable(false)] public global::Elrevia.Delphi.LongBool Larger { get => GetWParamBool(); [param: In] set => SetWParamBool(value); }
        [System.ComponentModel.Browsable(false)] public global::Elrevia.Vcl.Types.TRect Prc { get => GetPrc(); set => SetPrc(value); }
        static TTCMAdjustRect() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TTCMAdjustRect(){}
        public TTCMAdjustRect(global::Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }
    
    /// <summary>
    /// Has a single view: the pointer is read and written as _NM_UPDOWN.
    /// </summary>
    public class TWMNotifyUD : Elrevia.Vcl.Messages.TWMNotify
    {
        protected internal _NM_UPDOWN GetNMUpDown() => (_NM_UPDOWN)Marshal.PtrToStructure((IntPtr)LParam, typeof(_NM_UPDOWN));
        protected internal void SetNMUpDown(_NM_UPDOWN Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        [System.ComponentModel.Browsable(false)] public _NM_UPDOWN NMUpDown { get => GetNMUpDown(); set => SetNMUpDown(value); }
        static TWMNotifyUD() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TWMNotifyUD(){}
        public TWMNotifyUD(Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }
    
    /// <summary>
    /// Exposes a date-time change layout and a date-time string layout over the same pointer.
    /// </summary>
    public class TWMNotifyDT : global::Elrevia.Vcl.Messages.TWMNotify
    {
        protected internal tagNMDATETIMECHANGE GetNMDateTimeChange() => (tagNMDATETIMECHANGE)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMDATETIMECHANGE));
        protected internal void SetNMDateTimeChange(tagNMDATETIMECHANGE Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMDATETIMESTRING GetNMDateTimeString() => (tagNMDATETIMESTRING)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMDATETIMESTRING));
        /// <summary>
        /// If this layout holds pointer or string fields, fDeleteOld false writes new values over
        /// them without releasing what they referenced.
        /// </summary>
        protected internal void SetNMDateTimeString(tagNMDATETIMESTRING Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        [global::System.ComponentModel.Browsable(false)] public global::Elrevia.Vcl.CommCtrl.tagNMDATETIMECHANGE NMDateTimeChange { get => GetNMDateTimeChange(); set => SetNMDateTimeChange(value); }
        [global::System.ComponentModel.Browsable(false)] public global::Elrevia.Vcl.CommCtrl.tagNMDATETIMESTRING NMDateTimeString { get => GetNMDateTimeString(); set => SetNMDateTimeString(value); }
        static TWMNotifyDT() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TWMNotifyDT(){}
        public TWMNotifyDT(global::Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }
    
    /// <summary>
    /// Exposes toolbar custom-draw and toolbar notification layouts over one pointer.
    /// </summary>
    public class TWMNotifyTLB : global::Elrevia.Vcl.Messages.TWMNotify
    {
        protected internal _NMTBCUSTOMDRAW GetNMTBCustomDraw() => (_NMTBCUSTOMDRAW)Marshal.PtrToStructure((IntPtr)LParam, typeof(_NMTBCUSTOMDRAW));
        protected internal void SetNMTBCustomDraw(_NMTBCUSTOMDRAW Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMTOOLBAR GetNMToolBar() => (tagNMTOOLBAR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTOOLBAR));
        protected internal void SetNMToolBar(tagNMTOOLBAR Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        [System.ComponentModel.Browsable(false)] public global::Elrevia.Vcl.CommCtrl._NMTBCUSTOMDRAW NMTBCustomDraw { get => GetNMTBCustomDraw(); set => SetNMTBCustomDraw(value); }
        [System.ComponentModel.Browsable(false)] public global::Elrevia.Vcl.CommCtrl.tagNMTOOLBAR NMToolBar { get => GetNMToolBar(); set => SetNMToolBar(value); }
        static TWMNotifyTLB() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TWMNotifyTLB(){}
        public TWMNotifyTLB(global::Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }
    
    /// <summary>
    /// Offers five layouts over the same pointer: generic custom draw, tree-view notification,
    /// tree-view custom draw, wide tooltip text and tree-view display info.
    /// </summary>
    public class TWMNotifyTV : Elrevia.Vcl.Messages.TWMNotify
    {
        protected internal tagNMCUSTOMDRAWINFO GetNMCustomDraw() => (tagNMCUSTOMDRAWINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMCUSTOMDRAWINFO));
        protected internal void SetNMCustomDraw(tagNMCUSTOMDRAWINFO Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMTREEVIEW GetNMTreeView() => (tagNMTREEVIEW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTREEVIEW));
        protected internal void SetNMTreeView(tagNMTREEVIEW Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMTVCUSTOMDRAW GetNMTVCustomDraw() => (tagNMTVCUSTOMDRAW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTVCUSTOMDRAW));
        protected internal void SetNMTVCustomDraw(tagNMTVCUSTOMDRAW Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMTTDISPINFOW GetToolTipTextW() => (tagNMTTDISPINFOW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMTTDISPINFOW));
        protected internal void SetToolTipTextW(tagNMTTDISPINFOW Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagTVDISPINFO GetTVDispInfo() => (tagTVDISPINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagTVDISPINFO));
        protected internal void SetTVDispInfo(tagTVDISPINFO Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        [System.ComponentModel.Browsable(false)] public tagNMCUSTOMDRAWINFO NMCustomDraw { get => GetNMCustomDraw(); set => SetNMCustomDraw(value); }
        [System.ComponentModel.Browsable(false)] public tagNMTREEVIEW NMTreeView { get => GetNMTreeView(); set => SetNMTreeView(value); }
        [System.ComponentModel.Browsable(false)] public tagNMTVCUSTOMDRAW NMTVCustomDraw { get => GetNMTVCustomDraw(); set => SetNMTVCustomDraw(value); }
        [System.ComponentModel.Browsable(false)] public tagNMTTDISPINFOW ToolTipTextW { get => GetToolTipTextW(); set => SetToolTipTextW(value); }
        [System.ComponentModel.Browsable(false)] public tagTVDISPINFO TVDispInfo { get => GetTVDispInfo(); set => SetTVDispInfo(value); }
        static TWMNotifyTV() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TWMNotifyTV(){}
        public TWMNotifyTV(Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }

    /// <summary>
    /// Offers eight list-view and header layouts over one pointer. Two of its setters differ from
    /// the rest in how they overwrite the block.
    /// </summary>
    public class TWMNotifyLV : global::Elrevia.Vcl.Messages.TWMNotify
    {
        protected internal tagNMHEADER GetHDNotify() => (tagNMHEADER)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMHEADER));
        /// <summary>
        /// Unlike most setters here, fDeleteOld true makes StructureToPtr first call
        /// Marshal.DestroyStructure on the existing block, which frees unmanaged memory that
        /// marshalled fields there refer to, before copying the new value. The block must therefore
        /// already hold a valid tagNMHEADER.
        /// </summary>
        protected internal void SetHDNotify(tagNMHEADER Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: true);
        protected internal tagLVDISPINFO GetLVDispInfo() => (tagLVDISPINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagLVDISPINFO));
        protected internal void SetLVDispInfo(tagLVDISPINFO Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMCUSTOMDRAWINFO GetNMCustomDraw() => (tagNMCUSTOMDRAWINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMCUSTOMDRAWINFO));
        protected internal void SetNMCustomDraw(tagNMCUSTOMDRAWINFO Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMLISTVIEW GetNMListView() => (tagNMLISTVIEW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMLISTVIEW));
        /// <summary>
        /// Also uses fDeleteOld true, so references held by the current tagNMLISTVIEW contents are
        /// released before the new struct is copied in.
        /// </summary>
        protected internal void SetNMListView(tagNMLISTVIEW Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: true);
        protected internal tagNMLVCACHEHINT GetNMLVCacheHint() => (tagNMLVCACHEHINT)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMLVCACHEHINT));
        protected internal void SetNMLVCacheHint(tagNMLVCACHEHINT Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMLVCUSTOMDRAW GetNMLVCustomDraw() => (tagNMLVCUSTOMDRAW)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMLVCUSTOMDRAW));
        protected internal void SetNMLVCustomDraw(tagNMLVCUSTOMDRAW Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        /// <summary>
        /// The layout read and written here is the ANSI find-item structure, tagNMLVFINDITEMA.
        /// </summary>
        protected internal tagNMLVFINDITEMA GetNMLVFindItem() => (tagNMLVFINDITEMA)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMLVFINDITEMA));
        protected internal void SetNMLVFindItem(tagNMLVFINDITEMA Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        protected internal tagNMLVODSTATECHANGE GetNMLVODStateChange() => (tagNMLVODSTATECHANGE)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMLVODSTATECHANGE));
        protected internal void SetNMLVODStateChange(tagNMLVODSTATECHANGE Value) => Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, fDeleteOld: false);
        [System.ComponentModel.Browsable(false)] public tagNMHEADER HDNotify { get => GetHDNotify(); set => SetHDNotify(value); }
        [System.ComponentModel.Browsable(false)] public tagLVDISPINFO LVDispInfo { get => GetLVDispInfo(); set => SetLVDispInfo(value); }
        [System.ComponentModel.Browsable(false)] public tagNMCUSTOMDRAWINFO NMCustomDraw { get => GetNMCustomDraw(); set => SetNMCustomDraw(value); }
        [System.ComponentModel.Browsable(false)] public tagNMLISTVIEW NMListView { get => GetNMListView(); set => SetNMListView(value); }
        [System.ComponentModel.Browsable(false)] public tagNMLVCACHEHINT NMLVCacheHint { get => GetNMLVCacheHint(); set => SetNMLVCacheHint(value); }
        [System.ComponentModel.Browsable(false)] public tagNMLVCUSTOMDRAW NMLVCustomDraw { get => GetNMLVCustomDraw(); set => SetNMLVCustomDraw(value); }
        [System.ComponentModel.Browsable(false)] public tagNMLVFINDITEMA NMLVFindItem { get => GetNMLVFindItem(); set => SetNMLVFindItem(value); }
        [System.ComponentModel.Browsable(false)] public tagNMLVODSTATECHANGE NMLVODStateChange { get => GetNMLVODStateChange(); set => SetNMLVODStateChange(value); }
        static TWMNotifyLV() 
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TWMNotifyLV(){}
        public TWMNotifyLV(global::Elrevia.Vcl.Messages.TMessage Message) : base(Message){}
    }
}
