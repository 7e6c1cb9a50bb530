/*
 * Declares the common controls unit's enums and event signatures. Most option groups come in
 * pairs: a plain enum whose members count up from 0, and a [Flags] set enum whose TSetElementType
 * attribute names that plain enum. Each set member equals 1 shifted left by the matching ordinal,
 * a set value is the bitwise OR of its members, and 0 is the empty set. Each set uses the smallest
 * base type that holds its highest bit: byte for up to eight members, ushort beyond that.
 */
namespace Elrevia.Vcl.ComCtrls {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.GraphUtil;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.WinUtils;
    
    
    public enum TAddMode : byte {
        
        taAddFirst = 0,
        
        taAdd = 1,
        
        taInsert = 2,
    }
    
    public enum TAttributeType : byte {
        
        atSelected = 0,
        
        atDefaultText = 1,
    }
    
    /// <summary>
    /// Ordinals run from 0 to 6, and each maps to the bit 1 &lt;&lt; ordinal in
    /// TAutoCompleteOptions.
    /// </summary>
    public enum TAutoCompleteOption : byte {
        
        acoAutoSuggest = 0,
        
        acoAutoAppend = 1,
        
        acoSearch = 2,
        
        acoFilterPrefixes = 3,
        
        acoUseTab = 4,
        
        acoUpDownKeyDropsList = 5,
        
        acoRtlReading = 6,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(TAutoCompleteOption))]
    public enum TAutoCompleteOptions : byte {
        
        acoAutoSuggest = 1,
        
        acoAutoAppend = 2,
        
        acoSearch = 4,
        
        acoFilterPrefixes = 8,
        
        acoUseTab = 16,
        
        acoUpDownKeyDropsList = 32,
        
        acoRtlReading = 64,
    }
    
    public enum TCalDayOfWeek : byte {
        
        dowMonday = 0,
        
        dowTuesday = 1,
        
        dowWednesday = 2,
        
        dowThursday = 3,
        
        dowFriday = 4,
        
        dowSaturday = 5,
        
        dowSunday = 6,
        
        /// <summary>
        /// This value comes after the seven weekdays at 7, so code that treats 0 to 6 as days must
        /// handle it separately.
        /// </summary>
        dowLocaleDefault = 7,
    }
    
    public enum TComboBoxExStyle : byte {
        
        csExDropDown = 0,
        
        csExSimple = 1,
        
        csExDropDownList = 2,
    }
    
    public enum TComboBoxExStyleEx : byte {
        
        csExCaseSensitive = 0,
        
        csExNoEditImage = 1,
        
        csExNoEditImageIndent = 2,
        
        csExNoSizeLimit = 3,
        
        csExPathWordBreak = 4,
    }
    
    [Serializable()]
    [TSetElementType(typeof(TComboBoxExStyleEx))]
    [Flags()]
    public enum TComboBoxExStyles : byte {
        
        csExCaseSensitive = 1,
        
        csExNoEditImage = 2,
        
        csExNoEditImageIndent = 4,
        
        csExNoSizeLimit = 8,
        
        csExPathWordBreak = 16,
    }
    
    public enum TCommonAVI : byte {
        
        aviNone = 0,
        
        aviFindFolder = 1,
        
        aviFindFile = 2,
        
        aviFindComputer = 3,
        
        aviCopyFiles = 4,
        
        aviCopyFile = 5,
        
        aviRecycleFile = 6,
        
        aviEmptyRecycle = 7,
        
        aviDeleteFile = 8,
    }
    
    public enum TConsistentAttribute : byte {
        
        caBold = 0,
        
        caColor = 1,
        
        caFace = 2,
        
        caItalic = 3,
        
        caSize = 4,
        
        caStrikeOut = 5,
        
        caUnderline = 6,
        
        caProtected = 7,
    }
    
    [Serializable()]
    [TSetElementType(typeof(TConsistentAttribute))]
    [Flags()]
    public enum TConsistentAttributes : byte {
        
        caBold = 1,
        
        caColor = 2,
        
        caFace = 4,
        
        caItalic = 8,
        
        caSize = 16,
        
        caStrikeOut = 32,
        
        caUnderline = 64,
        
        caProtected = 128,
    }
    
    public enum TCoolBandMaximize : byte {
        
        bmNone = 0,
        
        bmClick = 1,
        
        bmDblClick = 2,
    }
    
    public enum TCustomDrawStage : byte {
        
        cdPrePaint = 0,
        
        cdPostPaint = 1,
        
        cdPreErase = 2,
        
        cdPostErase = 3,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(TCustomDrawState))]
    public enum TCustomDrawState : ushort {
        
        cdsSelected = 1,
        
        cdsGrayed = 2,
        
        cdsDisabled = 4,
        
        cdsChecked = 8,
        
        cdsFocused = 16,
        
        cdsDefault = 32,
        
        cdsHot = 64,
        
        cdsMarked = 128,
        
        cdsIndeterminate = 256,
    }
    
    public enum TCustomDrawTarget : byte {
        
        dtControl = 0,
        
        dtItem = 1,
        
        dtSubItem = 2,
    }
    
    public enum TDTCalAlignment : byte {
        
        dtaLeft = 0,
        
        dtaRight = 1,
    }
    
    public enum TDTDateFormat : byte {
        
        dfShort = 0,
        
        dfLong = 1,
    }
    
    public enum TDTDateMode : byte {
        
        dmComboBox = 0,
        
        dmUpDown = 1,
    }
    
    /// <summary>
    /// The handler receives the typed text and passes back the parsed value, and whether to accept
    /// it, through the ref parameters.
    /// </summary>
    public delegate void TDTParseInputEvent(object Sender, String UserString, ref TDateTime DateAndTime, ref bool AllowChange);
    
    public enum TDateTimeKind : byte {
        
        dtkDate = 0,
        
        dtkTime = 1,
    }
    
    public enum TDisplayCode : byte {
        
        drBounds = 0,
        
        drIcon = 1,
        
        drLabel = 2,
        
        drSelectBounds = 3,
    }
    
    /// <summary>
    /// Eight ordinals, 0 to 7, so the matching set THKInvalidKeys uses all eight bits of its byte.
    /// </summary>
    public enum THKInvalidKey : byte {
        
        hcNone = 0,
        
        hcShift = 1,
        
        hcCtrl = 2,
        
        hcAlt = 3,
        
        hcShiftCtrl = 4,
        
        hcShiftAlt = 5,
        
        hcCtrlAlt = 6,
        
        hcShiftCtrlAlt = 7,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(THKInvalidKey))]
    public enum THKInvalidKeys : byte {
        
        hcNone = 1,
        
        hcShift = 2,
        
        hcCtrl = 4,
        
        hcAlt = 8,
        
        hcShiftCtrl = 16,
        
        hcShiftAlt = 32,
        
        hcCtrlAlt = 64,
        
        hcShiftCtrlAlt = 128,
    }
    
    public enum THKModifier : byte {
        
        /// <summary>
        /// Ordinals run from 0 to 3; hkExt, ordinal 3, becomes 8 in THKModifiers.
        /// </summary>
        hkShift = 0,
        
        hkCtrl = 1,
        
        hkAlt = 2,
        
        hkExt = 3,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(THKModifier))]
    public enum THKModifiers : byte {
        
        hkShift = 1,
        
        hkCtrl = 2,
        
        hkAlt = 4,
        
        hkExt = 8,
    }
    
    public enum THeaderSectionStyle : byte {
        
        hsText = 0,
        
        hsOwnerDraw = 1,
    }
    
    public enum THeaderStyle : byte {
        
        hsButtons = 0,
        
        hsFlat = 1,
    }
    
    /// <summary>
    /// Twelve ordinals run from 0 to 11; the highest, htToRight, becomes 1 &lt;&lt; 11 = 2048 in
    /// THitTests.
    /// </summary>
    public enum THitTest : byte {
        
        htAbove = 0,
        
        htBelow = 1,
        
        htNowhere = 2,
        
        htOnItem = 3,
        
        htOnButton = 4,
        
        htOnIcon = 5,
        
        htOnIndent = 6,
        
        htOnLabel = 7,
        
        htOnRight = 8,
        
        htOnStateIcon = 9,
        
        htToLeft = 10,
        
        htToRight = 11,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(THitTest))]
    public enum THitTests : ushort {
        
        htAbove = 1,
        
        htBelow = 2,
        
        htNowhere = 4,
        
        htOnItem = 8,
        
        htOnButton = 16,
        
        htOnIcon = 32,
        
        htOnIndent = 64,
        
        htOnLabel = 128,
        
        htOnRight = 256,
        
        htOnStateIcon = 512,
        
        htToLeft = 1024,
        
        htToRight = 2048,
    }
    
    public enum TIconArrangement : byte {
        
        iaTop = 0,
        
        iaLeft = 1,
    }
    
    public enum TItemChange : byte {
        
        ctText = 0,
        
        ctImage = 1,
        
        ctState = 2,
    }
    
    public enum TItemFind : byte {
        
        ifData = 0,
        
        ifPartialString = 1,
        
        ifExactString = 2,
        
        ifNearest = 3,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(TItemRequests))]
    public enum TItemRequest : byte {
        
        irText = 1,
        
        irImage = 2,
        
        irParam = 4,
        
        irState = 8,
        
        irIndent = 16,
    }
    
    /// <summary>
    /// Ordinals run from 0 to 4, matching the bits 1 to 16 of TItemRequest.
    /// </summary>
    public enum TItemRequests : byte {
        
        irText = 0,
        
        irImage = 1,
        
        irParam = 2,
        
        irState = 3,
        
        irIndent = 4,
    }
    
    /// <summary>
    /// Ordinals run from 0 to 5, and each maps to the bit 1 &lt;&lt; ordinal in TItemStates, so
    /// isSelected, ordinal 4, becomes 16.
    /// </summary>
    public enum TItemState : byte {
        
        isNone = 0,
        
        isCut = 1,
        
        isDropHilited = 2,
        
        isFocused = 3,
        
        isSelected = 4,
        
        isActivating = 5,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(TItemState))]
    public enum TItemStates : byte {
        
        isNone = 1,
        
        isCut = 2,
        
        isDropHilited = 4,
        
        isFocused = 8,
        
        isSelected = 16,
        
        isActivating = 32,
    }
    
    /// <summary>
    /// The handler reports the position of the found item through the ref Index parameter.
    /// </summary>
    public delegate void TLVOwnerDataFindEvent(object Sender, TItemFind Find, String FindString, TPoint FindPosition, object FindData, int StartIndex, TSearchDirection Direction, bool Wrap, ref int Index);
    
    /// <summary>
    /// Gives a range of item indexes from StartIndex to EndIndex.
    /// </summary>
    public delegate void TLVOwnerDataHintEvent(object Sender, int StartIndex, int EndIndex);
    
    /// <summary>
    /// The old and new states are item state sets, so one notification can report several changed
    /// states across the StartIndex to EndIndex range.
    /// </summary>
    public delegate void TLVOwnerDataStateChangeEvent(object Sender, int StartIndex, int EndIndex, TItemStates OldState, TItemStates NewState);
    
    public enum TListArrangement : byte {
        
        arAlignBottom = 0,
        
        arAlignLeft = 1,
        
        arAlignRight = 2,
        
        arAlignTop = 3,
        
        arDefault = 4,
        
        arSnapToGrid = 5,
    }
    
    public enum TListHotTrackStyle : byte {
        
        htHandPoint = 0,
        
        htUnderlineCold = 1,
        
        htUnderlineHot = 2,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(TListHotTrackStyle))]
    public enum TListHotTrackStyles : byte {
        
        htHandPoint = 1,
        
        htUnderlineCold = 2,
        
        htUnderlineHot = 4,
    }
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(TMultiSelectStyles))]
    public enum TMultiSelectStyle : byte {
        
        msControlSelect = 1,
        
        msShiftSelect = 2,
        
        msVisibleOnly = 4,
        
        msSiblingOnly = 8,
    }
    
    /// <summary>
    /// Ordinals run from 0 to 3; msSiblingOnly, ordinal 3, becomes 8 in TMultiSelectStyle.
    /// </summary>
    public enum TMultiSelectStyles : byte {
        
        msControlSelect = 0,
        
        msShiftSelect = 1,
        
        msVisibleOnly = 2,
        
        msSiblingOnly = 3,
    }
    
    public enum TNodeAttachMode : byte {
        
        naAdd = 0,
        
        naAddFirst = 1,
        
        naAddChild = 2,
        
        naAddChildFirst = 3,
        
        naInsert = 4,
    }
    
    public enum TNodeState : byte {
        
        nsCut = 0,
        
        nsDropHilited = 1,
        
        nsFocused = 2,
        
        nsSelected = 3,
        
        nsExpanded = 4,
    }
    
    public enum TNumberingStyle : byte {
        
        nsNone = 0,
        
        nsBullet = 1,
    }
}
