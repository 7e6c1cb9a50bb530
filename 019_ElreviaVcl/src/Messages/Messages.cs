/*
 * These classes are typed views over one raw Windows message. Each class wraps a TMessage and
 * exposes its WParam and LParam as named properties of a fixed width and kind. Scalar properties
 * only forward to accessor pairs inherited from TWMNoParams, such as GetWParamHWND/SetWParamHWND
 * or GetLParamLo/SetLParamLo, so reads and writes go straight to the wrapped message. Properties
 * that stand for a structure treat LParam as an address. The getter copies the unmanaged structure
 * out with Marshal.PtrToStructure, and the setter copies a value back to the memory at
 * OriginalMessage.LParam with Marshal.StructureToPtr. Every class has a static constructor that
 * forces the class constructor of Unit to run before the class is first used.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using Elrevia.Delphi;


namespace Elrevia.Vcl.Messages
{
    /// <summary>
    /// Reads WParam as a window handle named From and treats LParam as the address of a
    /// tagCOPYDATASTRUCT.
    /// </summary>
    public class TWMCopyData : TWMNoParams
    {
        /// <summary>
        /// Forces Unit's static constructor to have run before this type is used;
        /// RunClassConstructor does nothing more if it already ran, so repeating this in every
        /// class costs only that check.
        /// </summary>
        static TWMCopyData() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        /// <summary>
        /// Builds the wrapper through the base parameterless constructor, with no TMessage supplied
        /// here.
        /// </summary>
        public TWMCopyData() : base()
        {
        }

        /// <summary>
        /// Wraps an existing TMessage; every property below then reads and writes that message's
        /// parameters through the base accessors.
        /// </summary>
        public TWMCopyData(TMessage Message) : base(Message)
        {
        }

        /// <summary>
        /// Browsable(false) hides the property from designers and property grids, as on every
        /// property in these classes. From stays a uint, and the HWND attribute on the getter's
        /// return value and the setter's parameter tags it as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint From
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            // The In attribute only marks the setter's value parameter for interop marshaling; it
            // changes nothing for an ordinary managed call.
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
            
        }

        /// <summary>
        /// A by-value view of the structure LParam points to: each get re-reads unmanaged memory,
        /// so changing a field of the returned value changes nothing until the whole value is
        /// assigned back.
        /// </summary>
        [Browsable(false)]
        public tagCOPYDATASTRUCT CopyDataStruct
        {
          get => GetCopyDataStruct();
            [param: In]
            set => SetCopyDataStruct(value);
        }
        
        /// <summary>
        /// Turns LParam into an IntPtr and copies the tagCOPYDATASTRUCT found at that address into
        /// a new managed value, which the cast then unwraps.
        /// </summary>
        protected internal tagCOPYDATASTRUCT GetCopyDataStruct()
        {
            
            return (tagCOPYDATASTRUCT) Marshal.PtrToStructure( new IntPtr(LParam), typeof(tagCOPYDATASTRUCT) );
        }
        /// <summary>
        /// Copies every marshaled field of Value into the memory at OriginalMessage.LParam, so that
        /// memory must already hold at least the marshaled size of tagCOPYDATASTRUCT. The false
        /// argument tells StructureToPtr not to free anything the old contents referred to.
        /// </summary>
        protected internal void SetCopyDataStruct( [In] tagCOPYDATASTRUCT Value )
        {
            
            Marshal.StructureToPtr(Value, new IntPtr(OriginalMessage.LParam), false );
        }
    }

    /// <summary>
    /// Treats LParam as the address of a tagCREATESTRUCT, with the same copy-out and copy-back
    /// pattern as TWMCopyData.
    /// </summary>
    public class TWMCreate : TWMNoParams
    {
        /// <summary>
        /// Each class repeats the Unit guard, so whichever wrapper is touched first still triggers
        /// Unit's class constructor.
        /// </summary>
        static TWMCreate() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMCreate() : base()
        {
        }

        public TWMCreate(TMessage Message) : base(Message)
        {
        }
        
        /// <summary>
        /// To change one field, read CreateStruct, edit the copy, and assign it back; the
        /// assignment rewrites the whole structure in place.
        /// </summary>
        [Browsable(false)]
        public tagCREATESTRUCT CreateStruct
        {
          get => GetCreateStruct();
            [param: In]
            set => SetCreateStruct(value);
        }
        
        /// <summary>
        /// Reads through LParam, while SetCreateStruct writes through OriginalMessage.LParam.
        /// </summary>
        protected internal tagCREATESTRUCT GetCreateStruct()
        {
            
            return (tagCREATESTRUCT) Marshal.PtrToStructure( new IntPtr(LParam), typeof(tagCREATESTRUCT) );
        }
        /// <summary>
        /// Writes all marshaled bytes of Value, so every field is replaced, not only the one a
        /// caller changed.
        /// </summary>
        protected internal void SetCreateStruct( [In] tagCREATESTRUCT Value )
        {
            
            Marshal.StructureToPtr(Value, new IntPtr(OriginalMessage.LParam), false );
        }
    }

    /// <summary>
    /// Pairs a device-context handle from WParam with a window handle from LParam. The two live in
    /// different parameters, so setting one never disturbs the other.
    /// </summary>
    public class TWMCtlColor : TWMNoParams
    {
        static TWMCtlColor() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMCtlColor() : base()
        {
        }

        public TWMCtlColor(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// ChildDC goes through the HDC-tagged WParam accessors and is kept as a uint.
        /// </summary>
        [Browsable(false)]
        public uint ChildDC
        {
          [return: Elrevia.Vcl.Windows.HDC] get => GetWParamHDC();
            [param: In]
            [param: Elrevia.Vcl.Windows.HDC] set => SetWParamHDC(value);
        }

        /// <summary>
        /// ChildWnd reads LParam, not WParam, as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint ChildWnd
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetLParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetLParamHWND(value);
        }

    }

    /// <summary>
    /// Base for the DDE wrappers below. It supplies PostingApp from WParam, and each derived class
    /// adds only its own views of LParam.
    /// </summary>
    public class TWMDDEMessage : TWMNoParams
    {
        static TWMDDEMessage() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDDEMessage() : base()
        {
        }

        public TWMDDEMessage(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// PostingApp is WParam read as a window handle; no derived class here redefines WParam.
        /// </summary>
        [Browsable(false)]
        public uint PostingApp
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }

    }

    /// <summary>
    /// Gives three views of LParam: App through the Lo accessors, Topic through the Hi accessors,
    /// and PackedVal through the whole-LParam int accessors. All three address the same parameter,
    /// so a write through one can change what the others return.
    /// </summary>
    public class TWMDDE_Ack : TWMDDEMessage
    {
        static TWMDDE_Ack() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDDE_Ack() : base()
        {
        }

        public TWMDDE_Ack(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// App is a ushort, so it holds 0 to 65535.
        /// </summary>
        [Browsable(false)]
        public ushort App
        {
            get => GetLParamLo();
            [param: In]
            set => SetLParamLo(value);
        }

        /// <summary>
        /// Topic uses the Hi accessors of the same LParam that App reads through the Lo accessors.
        /// </summary>
        [Browsable(false)]
        public ushort Topic
        {
            get => GetLParamHi();
            [param: In]
            set => SetLParamHi(value);
        }

        /// <summary>
        /// PackedVal reads and writes LParam as one int for code that handles it as a single packed
        /// value rather than split.
        /// </summary>
        [Browsable(false)]
        public int PackedVal
        {
            get => GetLParam();
            [param: In]
            set => SetLParam(value);
        }
        
    }

    /// <summary>
    /// Leaves LParam unsplit: PackedVal is its only view, read and written as one int alongside the
    /// inherited PostingApp.
    /// </summary>
    public class TWMDDEDataMessage : TWMDDEMessage
    {
        static TWMDDEDataMessage() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDDEDataMessage() : base()
        {
        }

        public TWMDDEDataMessage(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        [Browsable(false)]
        public int PackedVal
        {
            get => GetLParam();
            [param: In]
            set => SetLParam(value);
        }
    }

    /// <summary>
    /// Reads LParam through the handle accessors as the Command value.
    /// </summary>
    public class TWMDDE_Execute : TWMDDEMessage
    {
        static TWMDDE_Execute() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDDE_Execute() : base()
        {
        }

        public TWMDDE_Execute(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// Command comes back as a plain int from GetLParamHandle, not as a handle-tagged uint like
        /// the HWND properties.
        /// </summary>
        [Browsable(false)]
        public int Command
        {
            get => GetLParamHandle();
            [param: In]
            set => SetLParamHandle(value);
        }
    }

    /// <summary>
    /// Has the same App and Topic split of LParam as TWMDDE_Ack, but no whole-value view.
    /// </summary>
    public class TWMDDE_Initiate : TWMDDEMessage
    {
        static TWMDDE_Initiate() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDDE_Initiate() : base()
        {
        }

        public TWMDDE_Initiate(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// App uses the Lo ushort accessors of LParam.
        /// </summary>
        [Browsable(false)]
        public ushort App
        {
            get => GetLParamLo();
            [param: In]
            set => SetLParamLo(value);
        }

        /// <summary>
        /// Topic uses the Hi ushort accessors of the same LParam.
        /// </summary>
        [Browsable(false)]
        public ushort Topic
        {
            get => GetLParamHi();
            [param: In]
            set => SetLParamHi(value);
        }

    }

    /// <summary>
    /// Splits LParam into Format and Item through the Lo and Hi ushort accessors.
    /// </summary>
    public class TWMDDEDataRequest : TWMDDEMessage
    {
        static TWMDDEDataRequest() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDDEDataRequest() : base()
        {
        }

        public TWMDDEDataRequest(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// Format uses the Lo accessors; writing it goes through SetLParamLo, which the Item setter
        /// does not call.
        /// </summary>
        [Browsable(false)]
        public ushort Format
        {
            get => GetLParamLo();
            [param: In]
            set => SetLParamLo(value);
        }
        /// <summary>
        /// Item uses the Hi accessors of the same LParam.
        /// </summary>
        [Browsable(false)]
        public ushort Item
        {
            get => GetLParamHi();
            [param: In]
            set => SetLParamHi(value);
        }
    }

    /// <summary>
    /// Combines a control window handle in WParam with a tagDELETEITEMSTRUCT reached through
    /// LParam.
    /// </summary>
    public class TWMDeleteItem : TWMNoParams
    {
        static TWMDeleteItem() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDeleteItem() : base()
        {
        }

        public TWMDeleteItem(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Ctl is WParam read as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint Ctl
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
        
        
        
        /// <summary>
        /// This setter's parameter carries no In attribute, unlike the copy-data and create
        /// properties; a managed caller sees no difference.
        /// </summary>
        [Browsable(false)]
        public tagDELETEITEMSTRUCT DeleteItemStruct
        {
          get => GetDeleteItemStruct();
            set => SetDeleteItemStruct(value);
        }
        
        /// <summary>
        /// Copies the tagDELETEITEMSTRUCT at the address held in LParam into a managed value.
        /// </summary>
        protected internal tagDELETEITEMSTRUCT GetDeleteItemStruct()
        {
            
            return (tagDELETEITEMSTRUCT) Marshal.PtrToStructure( new IntPtr(LParam), typeof(tagDELETEITEMSTRUCT) );
        }
        /// <summary>
        /// Overwrites the structure at OriginalMessage.LParam in place without freeing old
        /// contents; the target must be large enough for the marshaled structure.
        /// </summary>
        protected internal void SetDeleteItemStruct( tagDELETEITEMSTRUCT Value )
        {
            
            Marshal.StructureToPtr(Value, new IntPtr(OriginalMessage.LParam), false );
        }
    }

    /// <summary>
    /// Exposes LParam as text under the name Device.
    /// </summary>
    public class TWMDevModeChange : TWMNoParams
    {
        static TWMDevModeChange() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDevModeChange() : base()
        {
        }

        public TWMDevModeChange(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// Device reads LParam through the LPSTR accessors; how the text is decoded and where a
        /// written string is stored are left to those base accessors.
        /// </summary>
        [Browsable(false)]
        public String Device
        {
            get => GetLParamLPSTR();
            [param: In]
            set => SetLParamLPSTR(value);
        }
    }

    /// <summary>
    /// Pairs a control window handle in WParam with a tagDRAWITEMSTRUCT reached through LParam.
    /// </summary>
    public class TWMDrawItem : TWMNoParams
    {
        static TWMDrawItem() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDrawItem() : base()
        {
        }

        public TWMDrawItem(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Ctl is WParam read as a window handle, as in TWMDeleteItem.
        /// </summary>
        [Browsable(false)]
        public uint Ctl
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
        
        
        
        
        /// <summary>
        /// Each get re-reads the structure, so reads taken before and after a set return different
        /// values.
        /// </summary>
        [Browsable(false)]
        public tagDRAWITEMSTRUCT DrawItemStruct
        {
          get => GetDrawItemStruct();
            set => SetDrawItemStruct(value);
        }
        
        /// <summary>
        /// Copies the tagDRAWITEMSTRUCT at LParam into a new managed value.
        /// </summary>
        protected internal tagDRAWITEMSTRUCT GetDrawItemStruct()
        {
            
            return (tagDRAWITEMSTRUCT) Marshal.PtrToStructure( new IntPtr(LParam), typeof(tagDRAWITEMSTRUCT) );
        }
        /// <summary>
        /// Writes Value back to OriginalMessage.LParam in full without freeing what the old
        /// contents pointed to.
        /// </summary>
        protected internal void SetDrawItemStruct( tagDRAWITEMSTRUCT Value )
        {
            
            Marshal.StructureToPtr(Value, new IntPtr(OriginalMessage.LParam), false );
        }
    }

    /// <summary>
    /// Exposes LParam as a handle under the name Drop.
    /// </summary>
    public class TWMDropFiles : TWMNoParams
    {
        static TWMDropFiles() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDropFiles() : base()
        {
        }

        public TWMDropFiles(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// Drop goes through the LParam handle accessors and comes back as an int.
        /// </summary>
        [Browsable(false)]
        public int Drop
        {
            get => GetLParamHandle();
            [param: In]
            set => SetLParamHandle(value);
        }
    }

    /// <summary>
    /// Reads WParam as a LongBool under the name Enabled.
    /// </summary>
    public class TWMEnable : TWMNoParams
    {
        static TWMEnable() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMEnable() : base()
        {
        }

        public TWMEnable(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// Enabled uses the base bool accessors for WParam.
        /// </summary>
        [Browsable(false)]
        public LongBool Enabled
        {
            get => GetWParamBool();
            [param: In]
            set => SetWParamBool(value);
        }
    }

    /// <summary>
    /// Reads WParam as a LongBool under the name EndSession.
    /// </summary>
    public class TWMEndSession : TWMNoParams
    {
        static TWMEndSession() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMEndSession() : base()
        {
        }

        public TWMEndSession(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// EndSession uses the same WParam bool accessors as TWMEnable.Enabled.
        /// </summary>
        [Browsable(false)]
        public LongBool EndSession
        {
            get => GetWParamBool();
            [param: In]
            set => SetWParamBool(value);
        }
    }

    /// <summary>
    /// Splits a raw WParam integer and an LParam window handle into two independent properties.
    /// </summary>
    public class TWMEnterIdle : TWMNoParams
    {
        static TWMEnterIdle() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMEnterIdle() : base()
        {
        }

        public TWMEnterIdle(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Source is WParam as a plain int, with no handle tagging.
        /// </summary>
        [Browsable(false)]
        public int Source
        {
            get => GetWParam();
            [param: In]
            set => SetWParam(value);
        }
        
        
        /// <summary>
        /// Idle reads LParam as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint Idle
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetLParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetLParamHWND(value);
        }
    }

    /// <summary>
    /// Reads WParam as a LongBool under the name IsTrackPopup.
    /// </summary>
    public class TWMMenuLoop : TWMNoParams
    {
        static TWMMenuLoop() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMenuLoop() : base()
        {
        }

        public TWMMenuLoop(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// IsTrackPopup uses the base WParam bool accessors.
        /// </summary>
        [Browsable(false)]
        public LongBool IsTrackPopup
        {
            get => GetWParamBool();
            [param: In]
            set => SetWParamBool(value);
        }
    }

    /// <summary>
    /// Exposes WParam as a device-context handle named DC.
    /// </summary>
    public class TWMEraseBkgnd : TWMNoParams
    {
        static TWMEraseBkgnd() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMEraseBkgnd() : base()
        {
        }

        public TWMEraseBkgnd(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// DC is kept as a uint and tagged with the HDC attribute.
        /// </summary>
        [Browsable(false)]
        public uint DC
        {
          [return: Elrevia.Vcl.Windows.HDC] get => GetWParamHDC();
            [param: In]
            [param: Elrevia.Vcl.Windows.HDC] set => SetWParamHDC(value);
        }
    }

    /// <summary>
    /// Reads WParam as a LongBool under the name BigIcon.
    /// </summary>
    public class TWMGetIcon : TWMNoParams
    {
        static TWMGetIcon() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMGetIcon() : base()
        {
        }

        public TWMGetIcon(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// BigIcon uses the base WParam bool accessors.
        /// </summary>
        [Browsable(false)]
        public LongBool BigIcon
        {
            get => GetWParamBool();
            [param: In]
            set => SetWParamBool(value);
        }
    }

    /// <summary>
    /// Treats LParam as the address of a tagMINMAXINFO.
    /// </summary>
    public class TWMGetMinMaxInfo : TWMNoParams
    {
        static TWMGetMinMaxInfo() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMGetMinMaxInfo() : base()
        {
        }

        public TWMGetMinMaxInfo(TMessage Message) : base(Message)
        {
        }
        
        /// <summary>
        /// To change values, read MinMaxInfo, adjust the copy, and assign it back so the new values
        /// land in the structure LParam points to.
        /// </summary>
        [Browsable(false)]
        public tagMINMAXINFO MinMaxInfo
        {
          get => GetMinMaxInfo();
            set => SetMinMaxInfo(value);
        }
        
        /// <summary>
        /// Copies the tagMINMAXINFO at LParam into a managed value.
        /// </summary>
        protected internal tagMINMAXINFO GetMinMaxInfo()
        {
            
            return (tagMINMAXINFO) Marshal.PtrToStructure( new IntPtr(LParam), typeof(tagMINMAXINFO) );
        }
        /// <summary>
        /// Overwrites the structure at OriginalMessage.LParam with Value, without freeing old
        /// contents.
        /// </summary>
        protected internal void SetMinMaxInfo( tagMINMAXINFO Value )
        {
            
            Marshal.StructureToPtr(Value, new IntPtr(OriginalMessage.LParam), false );
        }
    }

    /// <summary>
    /// Pairs a length-like integer in WParam with text reached through LParam.
    /// </summary>
    public class TWMGetText : TWMNoParams
    {
        static TWMGetText() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMGetText() : base()
        {
        }

        public TWMGetText(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// TextMax is WParam as a plain int.
        /// </summary>
        [Browsable(false)]
        public int TextMax
        {
            get => GetWParam();
            [param: In]
            set => SetWParam(value);
        }
        
        /// <summary>
        /// Text reads LParam through the string accessors. Nothing here ties it to TextMax or cuts
        /// Text to TextMax characters.
        /// </summary>
        [Browsable(false)]
        public String Text
        {
            get => GetLParamLPSTR();
            [param: In]
            set => SetLParamLPSTR(value);
        }
    }

    /// <summary>
    /// Exposes WParam as an int under the name HotKey.
    /// </summary>
    public class TWMHotKey : TWMNoParams
    {
        static TWMHotKey() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMHotKey() : base()
        {
        }

        public TWMHotKey(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// HotKey is the raw WParam value with no splitting.
        /// </summary>
        [Browsable(false)]
        public int HotKey
        {
            get => GetWParam();
            [param: In]
            set => SetWParam(value);
        }
    }

    /// <summary>
    /// Combines a WParam window handle with an LParam split into ScrollCode and Pos.
    /// </summary>
    public class TWMHScrollClipboard : TWMNoParams
    {
        static TWMHScrollClipboard() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMHScrollClipboard() : base()
        {
        }

        public TWMHScrollClipboard(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Viewer is WParam read as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint Viewer
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
        
        
        /// <summary>
        /// ScrollCode uses the Lo ushort accessors of LParam.
        /// </summary>
        [Browsable(false)]
        public ushort ScrollCode
        {
            get => GetLParamLo();
            [param: In]
            set => SetLParamLo(value);
        }
        
        /// <summary>
        /// Pos uses the Hi ushort accessors of the same LParam; as a ushort it cannot be negative.
        /// </summary>
        [Browsable(false)]
        public ushort Pos
        {
            get => GetLParamHi();
            [param: In]
            set => SetLParamHi(value);
        }
    }

    /// <summary>
    /// Pairs a WParam window handle with a raw LParam integer.
    /// </summary>
    public class TWMInitDialog : TWMNoParams
    {
        static TWMInitDialog() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMInitDialog() : base()
        {
        }

        public TWMInitDialog(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Focus is WParam read as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint Focus
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
        
        
        /// <summary>
        /// InitParam is the whole LParam as an int, left unsplit.
        /// </summary>
        [Browsable(false)]
        public int InitParam
        {
            get => GetLParam();
            [param: In]
            set => SetLParam(value);
        }

    }

    /// <summary>
    /// Exposes WParam as a menu handle; TWMInitMenuPopup derives from this class.
    /// </summary>
    public class TWMInitMenu : TWMNoParams
    {
        static TWMInitMenu() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMInitMenu() : base()
        {
        }

        public TWMInitMenu(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Menu goes through the HMENU-tagged WParam accessors and is kept as a uint.
        /// </summary>
        [Browsable(false)]
        public uint Menu
        {
          [return: Elrevia.Vcl.Windows.HMENU] get => GetWParamHMENU();
            [param: In]
            [param: Elrevia.Vcl.Windows.HMENU] set => SetWParamHMENU(value);
        }
    }

    /// <summary>
    /// Adds LParam views to the inherited Menu: a signed Pos from the low part and a WordBool
    /// SystemMenu from the high part.
    /// </summary>
    public class TWMInitMenuPopup : TWMInitMenu
    {
        static TWMInitMenuPopup() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMInitMenuPopup() : base()
        {
        }

        public TWMInitMenuPopup(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// MenuPopup uses the same WParam HMENU accessors as the inherited Menu, so both names read
        /// and write one value.
        /// </summary>
        [Browsable(false)]
        public uint MenuPopup
        {
          [return: Elrevia.Vcl.Windows.HMENU] get => GetWParamHMENU();
            [param: In]
            [param: Elrevia.Vcl.Windows.HMENU] set => SetWParamHMENU(value);
        }
        
        
        /// <summary>
        /// Pos uses the signed Lo accessors, so it ranges from -32768 to 32767, unlike the ushort
        /// views elsewhere.
        /// </summary>
        [Browsable(false)]
        public short Pos
        {
            get => GetLParamLoSmall();
            [param: In]
            set => SetLParamLoSmall(value);
        }
        
        /// <summary>
        /// SystemMenu reads the high part of LParam as a WordBool rather than a number.
        /// </summary>
        [Browsable(false)]
        public WordBool SystemMenu
        {
            get => GetLParamHiWordBool();
            [param: In]
            set => SetLParamHiWordBool(value);
        }
    }

    /// <summary>
    /// Exposes WParam as a window handle under the name FocusedWnd.
    /// </summary>
    public class TWMKillFocus : TWMNoParams
    {
        static TWMKillFocus() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMKillFocus() : base()
        {
        }

        public TWMKillFocus(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// FocusedWnd uses the base WParam HWND accessors.
        /// </summary>
        [Browsable(false)]
        public uint FocusedWnd
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
    }

    /// <summary>
    /// Reads WParam as a window handle under two names and LParam as a third handle.
    /// </summary>
    public class TWMMDIActivate : TWMNoParams
    {
        static TWMMDIActivate() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDIActivate() : base()
        {
        }

        public TWMMDIActivate(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// ChildWnd is WParam read as a window handle.
        /// </summary>
        [Browsable(false)]
        public uint ChildWnd
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
        
        /// <summary>
        /// DeactiveWnd is a second name for the same WParam handle as ChildWnd, so assigning either
        /// overwrites the other.
        /// </summary>
        [Browsable(false)]
        public uint DeactiveWnd
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
        
        
        
        /// <summary>
        /// ActiveWnd is the only property here that reads LParam.
        /// </summary>
        [Browsable(false)]
        public uint ActiveWnd
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetLParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetLParamHWND(value);
        }
    }

    /// <summary>
    /// Exposes WParam as an int under the name Cascade.
    /// </summary>
    public class TWMMDICascade : TWMNoParams
    {
        static TWMMDICascade() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDICascade() : base()
        {
        }

        public TWMMDICascade(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        /// <summary>
        /// Cascade is the raw WParam value.
        /// </summary>
        [Browsable(false)]
        public int Cascade
        {
            get => GetWParam();
            [param: In]
            set => SetWParam(value);
        }
    }

    /// <summary>
    /// Treats LParam as the address of a tagMDICREATESTRUCT.
    /// </summary>
    public class TWMMDICreate : TWMNoParams
    {
        static TWMMDICreate() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDICreate() : base()
        {
        }

        public TWMMDICreate(TMessage Message) : base(Message)
        {
        }
        
        /// <summary>
        /// Read, edit the copy, then assign back; only the assignment reaches the structure in
        /// memory.
        /// </summary>
        [Browsable(false)]
        public tagMDICREATESTRUCT MDICreateStruct
        {
          get => GetMDICreateStruct();
            set => SetMDICreateStruct(value);
        }
        
        /// <summary>
        /// Copies the tagMDICREATESTRUCT at LParam into a managed value.
        /// </summary>
        protected internal tagMDICREATESTRUCT GetMDICreateStruct()
        {
            
            return (tagMDICREATESTRUCT) Marshal.PtrToStructure( new IntPtr(LParam), typeof(tagMDICREATESTRUCT) );
        }
        /// <summary>
        /// Writes Value over the structure at OriginalMessage.LParam without freeing old contents.
        /// </summary>
        protected internal void SetMDICreateStruct( tagMDICREATESTRUCT Value )
        {
            
            Marshal.StructureToPtr(Value, new IntPtr(OriginalMessage.LParam), false );
        }
    }

    /// <summary>
    /// Exposes WParam as a window handle named Child.
    /// </summary>
    public class TWMMDIDestroy : TWMNoParams
    {
        static TWMMDIDestroy() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDIDestroy() : base()
        {
        }

        public TWMMDIDestroy(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        [Browsable(false)]
        public uint Child
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
    }

    /// <summary>
    /// Exposes WParam as a window handle named Maximize, stored as a uint rather than a bool.
    /// </summary>
    public class TWMMDIMaximize : TWMNoParams
    {
        static TWMMDIMaximize() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDIMaximize() : base()
        {
        }

        public TWMMDIMaximize(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        [Browsable(false)]
        public uint Maximize
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
    }

    /// <summary>
    /// Exposes WParam as a window handle named Child, as TWMMDIDestroy does.
    /// </summary>
    public class TWMMDINext : TWMNoParams
    {
        static TWMMDINext() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDINext() : base()
        {
        }

        public TWMMDINext(TMessage Message) : base(Message)
        {
        }
        
        
        
        
        [Browsable(false)]
        public uint Child
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }

    }

    /// <summary>
    /// Exposes WParam as a window handle named IDChild.
    /// </summary>
    public class TWMMDIRestore : TWMNoParams
    {
        static TWMMDIRestore() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDIRestore() : base()
        {
        }

        public TWMMDIRestore(TMessage Message) : base(Message)
        {
        }
        
        
        [Browsable(false)]
        public uint IDChild
        {
          [return: Elrevia.Vcl.Windows.HWND] get => GetWParamHWND();
            [param: In]
            [param: Elrevia.Vcl.Windows.HWND] set => SetWParamHWND(value);
        }
    }

    /// <summary>
    /// Reads menu handles from both parameters: MenuFrame from WParam and MenuWindow from LParam.
    /// </summary>
    public class TWMMDISetMenu : TWMNoParams
    {
        static TWMMDISetMenu() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDISetMenu() : base()
        {
        }

        public TWMMDISetMenu(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// MenuFrame uses the HMENU-tagged WParam accessors.
        /// </summary>
        [Browsable(false)]
        public uint MenuFrame
        {
          [return: Elrevia.Vcl.Windows.HMENU] get => GetWParamHMENU();
            [param: In]
            [param: Elrevia.Vcl.Windows.HMENU] set => SetWParamHMENU(value);
        }
        
        /// <summary>
        /// MenuWindow uses the HMENU-tagged LParam accessors, independent of MenuFrame.
        /// </summary>
        [Browsable(false)]
        public uint MenuWindow
        {
          [return: Elrevia.Vcl.Windows.HMENU] get => GetLParamHMENU();
            [param: In]
            [param: Elrevia.Vcl.Windows.HMENU] set => SetLParamHMENU(value);
        }
    }

    /// <summary>
    /// Exposes WParam as an int under the name Tile.
    /// </summary>
    public class TWMMDITile : TWMNoParams
    {
        static TWMMDITile() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMMDITile() : base()
        {
        }

        public TWMMDITile(TMessage Message) : base(Message)
        {
        }
        
        
        /// <summary>
        /// Tile is the raw WParam value, handled like TWMMDICascade.Cascade.
        /// </summary>
        [Browsable(false)]
        public int Tile
        {
            get => GetWParam();
            [param: In]
            set => SetWParam(value);
        }

    }
}
