/*
 * Wraps the Windows page setup dialog. Execute fills the shared FPageSetupDlgRec record from the
 * page-size, margin, unit and option fields, shows the dialog through TaskModalDialog, and on
 * success copies paper size and margins back and passes the chosen printer handles on. GetDefaults
 * calls the same API in return-default mode on a local record, so it loads page size and margins
 * without showing anything; the constructor calls it once. While the dialog is open, PagePaint
 * receives page-paint messages, raising BeforePaint for the first one and routing the six drawing
 * messages through DrawPage to the matching OnDraw handler.
 */
using Elrevia.Vcl.CommDlg;

namespace Elrevia.Vcl.Dialogs
{
public partial class TPageSetupDialog : TCommonDialog
{
    /// <summary>
    /// Passes the caller's pointer straight to PageSetupDlg and returns its result unchanged as a
    /// LongBool.
    /// </summary>
    protected internal override Elrevia.Delphi.LongBool LaunchDialog(System.IntPtr DialogData)
    {
        return Elrevia.Vcl.CommDlg.Unit.PageSetupDlg(DialogData);
    }
    
    /// <summary>
    /// Page-paint hook that Execute installs only when psoDisablePagePainting is not set. MsgR
    /// starts with DoneDrawing false, so the method returns 0 for a message outside 1024 to 1030 or
    /// one with no handler. It returns 1 only when a handler sets DoneDrawing.
    /// </summary>
    protected internal uint PagePaint(uint Wnd, uint Message, int wParam, int lParam)
    {
        TPagePaintMessage MsgR;
        MsgR.lParam = lParam;
        MsgR.wParam = wParam;
        MsgR.DoneDrawing = false;
        // For message 1024 the low word of wParam is passed as a short, and the high word picks
        // entries from two lookup arrays. Example: wParam 0x000B0009 gives the short 9, and high
        // word 11 selects orientation index 1 and printable index 0, since 11 is not above 11.
        // High word 12 would give orientation index 0 and printable index 1.
        if (Message == 1024)
        {
            // The handler receives DoneDrawing by ref, which is how it controls this method's
            // return value.
            if (FBeforePaint != null)
                get_BeforePaint()((System.Object)(this), (short)(MsgR.wParam & 65535), Elrevia.Vcl.Dialogs.Unit.PageSetupDialogOrientation[((int)((uint)MsgR.wParam >> 16) == 1 || (int)((uint)MsgR.wParam >> 16) == 3 || (int)((uint)MsgR.wParam >> 16) == 11 || (int)((uint)MsgR.wParam >> 16) == 25) ? 1 : 0], Elrevia.Vcl.Dialogs.Unit.PageSetupDialogPaperPrintable[((int)((uint)MsgR.wParam >> 16) > 11) ? 1 : 0], ref MsgR.DoneDrawing);
        }
        else
            switch (Message)
            {
	            // Messages 1025 to 1030 each map to one drawing event field. The field is passed
	            // even when null, and DrawPage handles that case.
	            case 1025:
	                Elrevia.Vcl.Dialogs.TPageSetupDialog.DrawPage(this, ref MsgR, FOnDrawFullPage);
	                break;
	                
	            case 1026:
	                Elrevia.Vcl.Dialogs.TPageSetupDialog.DrawPage(this, ref MsgR, FOnDrawMinMargin);
	                break;
	                
	            case 1027:
	                Elrevia.Vcl.Dialogs.TPageSetupDialog.DrawPage(this, ref MsgR, FOnDrawMargin);
	                break;
	                
	            case 1028:
	                Elrevia.Vcl.Dialogs.TPageSetupDialog.DrawPage(this, ref MsgR, FOnDrawGreekText);
	                break;
	                
	            case 1029:
	                Elrevia.Vcl.Dialogs.TPageSetupDialog.DrawPage(this, ref MsgR, FOnDrawEnvStamp);
	                break;
	                
	            case 1030:
	                Elrevia.Vcl.Dialogs.TPageSetupDialog.DrawPage(this, ref MsgR, FOnDrawRetAddress);
	                break;
            }
        
        return (uint)(MsgR.DoneDrawing ? 1 : 0);
    }
    
    /// <summary>
    /// Options start as psoDefaultMinMargins alone. GetDefaults then tries to load page size and
    /// margins from the default printer. Its result is ignored, so if it fails the size and margin
    /// fields keep whatever values they already held.
    /// </summary>
    public TPageSetupDialog(System.ComponentModel.Component AOwner) : base(AOwner)
    {
        Options = Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDefaultMinMargins;
        GetDefaults();
    }

    /// <summary>
    /// Works on FPageSetupDlgRec through a fixed pointer, so its fields are set in place.
    /// PageSetupDlg is called twice: first directly with only flag 1024, then through
    /// TaskModalDialog with the flags built below. Returns true only when that second call reports
    /// success.
    /// </summary>
    public override bool Execute(uint ParentWnd)
    {
        unsafe
        {
            fixed (tagPSD* LPSD = &(FPageSetupDlgRec))
            {
            LPSD->lStructSize = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagPSD)));
            // A new redirector window is created on every call and linked back to this dialog and
            // to ParentWnd. Its handle, not ParentWnd, becomes the dialog owner.
            FRedirectorWindow = new Elrevia.Vcl.Dialogs.TRedirectorWindow((System.ComponentModel.Component)(null));
            Elrevia.Vcl.Dialogs.TRedirectorWindow TheRedirectorWindow = (Elrevia.Vcl.Dialogs.TRedirectorWindow)(FRedirectorWindow as Elrevia.Vcl.Dialogs.TRedirectorWindow);
            TheRedirectorWindow.FCommonDialog = this;
            TheRedirectorWindow.FParentWnd = (int)ParentWnd;
            LPSD->hwndOwner = FRedirectorWindow.Handle;
            LPSD->hInstance = (uint)Elrevia.Vcl.WinUtils.Unit.HInstance();
            LPSD->hDevNames = 0;
            LPSD->hDevMode = 0;
            LPSD->Flags = 1024;
            // With flag 1024 the API returns defaults without showing a window, filling the record
            // including its printer handles. The handles stay in the record for the shown dialog,
            // while size and margins are overwritten below from the component's fields.
            Elrevia.Vcl.CommDlg.Unit.PageSetupDlg(ref FPageSetupDlgRec);

            // 270336 is 0x42000: the page-setup hook and the page-paint hook. This
            // assignment replaces the 1024 flag, so the next call shows the dialog. Any option
            // flag must be added after this line, or it is lost.
            LPSD->Flags = 270336;
            // pmMillimeters adds 8 and pmInches adds 4. Any other Units value adds no unit flag.
            switch (Units)
            {
	            case Elrevia.Vcl.Dialogs.TPageMeasureUnits.pmMillimeters:
	                LPSD->Flags = LPSD->Flags + 8;
	                break;
	            case Elrevia.Vcl.Dialogs.TPageMeasureUnits.pmInches:
	                LPSD->Flags = LPSD->Flags + 4;
	                break;
            }
            
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDefaultMinMargins) != 0)
                LPSD->Flags = LPSD->Flags + 0;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisableMargins) != 0)
                LPSD->Flags = LPSD->Flags + 16;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisableOrientation) != 0)
                LPSD->Flags = LPSD->Flags + 256;
            // Either page painting is switched off with 524288 or the PagePaint hook is installed,
            // never both.
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisablePagePainting) != 0)
                LPSD->Flags = LPSD->Flags + 524288;
            else
                LPSD->lpfnPagePaintHook = new Elrevia.Vcl.CommDlg.TFNCommDlgHook(PagePaint);
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisablePaper) != 0)
                LPSD->Flags = LPSD->Flags + 512;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisablePrinter) != 0)
                LPSD->Flags = LPSD->Flags + 32;
            // Flags 2 and 1 make the dialog start from the rtMargin and rtMinMargin values set
            // below. GetDefaults never adds them.
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoMargins) != 0)
                LPSD->Flags = LPSD->Flags + 2;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoMinMargins) != 0)
                LPSD->Flags = LPSD->Flags + 1;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoShowHelp) != 0)
                LPSD->Flags = LPSD->Flags + 2048;
            // This test is inverted: 128 is added when psoWarning is absent.
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoWarning) == 0)
                LPSD->Flags = LPSD->Flags + 128;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoNoNetworkButton) != 0)
                LPSD->Flags = LPSD->Flags + 2097152;
            // These assignments replace the paper size and margins the first call returned. The
            // values are sent in whatever unit the flags above selected.
            LPSD->ptPaperSize = Elrevia.Vcl.Types.Unit.Point(FPageWidth, FPageHeight);
            LPSD->rtMinMargin = Elrevia.Vcl.Types.Unit.Rect(FMinMarginLeft, FMinMarginTop, FMinMarginRight, FMinMarginBottom);
            LPSD->rtMargin = Elrevia.Vcl.Types.Unit.Rect(FMarginLeft, FMarginTop, FMarginRight, FMarginBottom);
            // FNPageSetupHook is passed as is; the 0x2000 part of 270336 enables it.
            LPSD->lpfnPageSetupHook = FNPageSetupHook;
            System.IntPtr PTagPSD;
            // The dialog runs on an unmanaged copy: the record is marshaled into this block, the
            // call uses it, and the result is marshaled back. The finally block releases marshaled
            // field data and the block itself, even if the call throws.
            PTagPSD = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagPSD)));
            bool Result;
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(FPageSetupDlgRec, PTagPSD, false);
                Result = ((int)(this.TaskModalDialog(PTagPSD))) != 0;
                // LPSD points at FPageSetupDlgRec, so replacing the field here lets the reads
                // below see the dialog's output.
                FPageSetupDlgRec = (tagPSD)(System.Runtime.InteropServices.Marshal.PtrToStructure(PTagPSD, typeof(tagPSD)));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.DestroyStructure(PTagPSD, typeof(tagPSD));
                System.Runtime.InteropServices.Marshal.FreeHGlobal(PTagPSD);
            }
            
            // Only paper size and margins are copied back. The rtMinMargin returned by the dialog
            // never reaches the MinMargin fields.
            if (((System.Boolean)(Result)) != false)
            {
                {
                    FPageWidth = LPSD->ptPaperSize.X;
                    FPageHeight = LPSD->ptPaperSize.Y;
                    FMarginLeft = LPSD->rtMargin.Left;
                    FMarginTop = LPSD->rtMargin.Top;
                    FMarginRight = LPSD->rtMargin.Right;
                    FMarginBottom = LPSD->rtMargin.Bottom;
                    // On success the printer handles chosen in the dialog are passed on to
                    // SetPrinterHandles.
                    Elrevia.Vcl.Dialogs.Unit.SetPrinterHandles((int)LPSD->hDevMode, (int)LPSD->hDevNames);
                }
            }
            else
            {
                {
                    // On cancel or failure, any printer handles in the record are released with
                    // GlobalFree and zeroed, so the record holds no freed handle afterwards.
                    if (LPSD->hDevMode != 0)
                    {
                        Elrevia.Vcl.Windows.Unit.GlobalFree(LPSD->hDevMode);
                        LPSD->hDevMode = 0;
                    }
                    if (LPSD->hDevNames != 0)
                    {
                        Elrevia.Vcl.Windows.Unit.GlobalFree(LPSD->hDevNames);
                        LPSD->hDevNames = 0;
                    }
                }
            }
            
            return Result;
            }
        }
    }

    /// <summary>
    /// Loads page size and margins from the default printer without showing a dialog. It uses a
    /// local record, so FPageSetupDlgRec is left untouched. Returns false, with the fields
    /// unchanged, when reading the printer index throws or when PageSetupDlg fails.
    /// </summary>
    public bool GetDefaults()
    {
        bool _Result = false;
        try
        {
            // The value is never used. The read only checks that the printer can be queried, and
            // any exception ends the method with false.
            int LPrinterIndex = Elrevia.Vcl.Printers.Unit.Printer().PrinterIndex;
        }
        catch (System.Exception)
        {
            return _Result;
        }
        
        unsafe
        {
            // Flags start at zero in the new record. Unit and disable options are added as in
            // Execute, but no margin, help, warning, network or paint-hook settings.
            tagPSD PageSetupDlgTemp = new tagPSD();
            PageSetupDlgTemp.lStructSize = (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagPSD)));
            PageSetupDlgTemp.hwndOwner = (uint)(Elrevia.Vcl.Forms.Unit.Application.Handle);
            PageSetupDlgTemp.hInstance = (uint)Elrevia.Vcl.WinUtils.Unit.HInstance();
            switch (Units)
            {
	            case Elrevia.Vcl.Dialogs.TPageMeasureUnits.pmMillimeters:
	                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 8;
	                break;
	            case Elrevia.Vcl.Dialogs.TPageMeasureUnits.pmInches:
	                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 4;
	                break;
            }
            
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDefaultMinMargins) != 0)
                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 0;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisableMargins) != 0)
                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 16;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisableOrientation) != 0)
                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 256;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisablePagePainting) != 0)
                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 524288;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisablePaper) != 0)
                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 512;
            if ((FOptions & Elrevia.Vcl.Dialogs.TPageSetupDialogOptions.psoDisablePrinter) != 0)
                PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags + 32;
            PageSetupDlgTemp.ptPaperSize = Elrevia.Vcl.Types.Unit.Point(FPageWidth, FPageHeight);
            PageSetupDlgTemp.rtMinMargin = Elrevia.Vcl.Types.Unit.Rect(FMinMarginLeft, FMinMarginTop, FMinMarginRight, FMinMarginBottom);
            PageSetupDlgTemp.rtMargin = Elrevia.Vcl.Types.Unit.Rect(FMarginLeft, FMarginTop, FMarginRight, FMarginBottom);
            PageSetupDlgTemp.lpfnPageSetupHook = FNPageSetupHook;
            // Flag 1024 is ORed in last, so the API returns defaults instead of showing the
            // dialog. Both handles are zeroed so that no earlier handle is passed in.
            PageSetupDlgTemp.Flags = PageSetupDlgTemp.Flags | 1024;
            PageSetupDlgTemp.hDevNames = 0;
            PageSetupDlgTemp.hDevMode = 0;
            _Result = ((int)(Elrevia.Vcl.CommDlg.Unit.PageSetupDlg(ref (PageSetupDlgTemp)))) != 0;
            if (((System.Boolean)(_Result)) != false)
            {
                // The paper size and margins sent in are replaced by the values the API returned.
                FPageWidth = PageSetupDlgTemp.ptPaperSize.X;
                FPageHeight = PageSetupDlgTemp.ptPaperSize.Y;
                FMarginLeft = PageSetupDlgTemp.rtMargin.Left;
                FMarginTop = PageSetupDlgTemp.rtMargin.Top;
                FMarginRight = PageSetupDlgTemp.rtMargin.Right;
                FMarginBottom = PageSetupDlgTemp.rtMargin.Bottom;
                {
                    // The printer handles returned with the defaults are not kept; they are freed
                    // and zeroed here. This cleanup runs only on the success path.
                    if (PageSetupDlgTemp.hDevMode != 0)
                    {
                        Elrevia.Vcl.Windows.Unit.GlobalFree(PageSetupDlgTemp.hDevMode);
                        PageSetupDlgTemp.hDevMode = 0;
                    }
                    if (PageSetupDlgTemp.hDevNames != 0)
                    {
                        Elrevia.Vcl.Windows.Unit.GlobalFree(PageSetupDlgTemp.hDevNames);
                        PageSetupDlgTemp.hDevNames = 0;
                    }
                }
            }
        }
        
        return _Result;
    }

	/// <summary>
	/// tagPSD is a struct, so this returns a copy, and changing it has no effect on the dialog. It
	/// holds whatever the last Execute left in the field.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public Elrevia.Vcl.CommDlg.tagPSD PageSetupDlgRec
	{
		get
		{
			return this.FPageSetupDlgRec;
		}
	}

	/// <summary>
	/// Minimum margins are stored without range checks. Execute sends them as rtMinMargin, and
	/// nothing here updates them from a dialog result.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public int MinMarginLeft
	{
		get
		{
			return this.FMinMarginLeft;
		}
		set
		{
			this.FMinMarginLeft = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int MinMarginTop
	{
		get
		{
			return this.FMinMarginTop;
		}
		set
		{
			this.FMinMarginTop = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int MinMarginRight
	{
		get
		{
			return this.FMinMarginRight;
		}
		set
		{
			this.FMinMarginRight = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int MinMarginBottom
	{
		get
		{
			return this.FMinMarginBottom;
		}
		set
		{
			this.FMinMarginBottom = value;
		}
	}

	/// <summary>
	/// Margins are stored without checks and sent as rtMargin. Both Execute and GetDefaults
	/// overwrite them with the returned values on success.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public int MarginLeft
	{
		get
		{
			return this.FMarginLeft;
		}
		set
		{
			this.FMarginLeft = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int MarginTop
	{
		get
		{
			return this.FMarginTop;
		}
		set
		{
			this.FMarginTop = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int MarginRight
	{
		get
		{
			return this.FMarginRight;
		}
		set
		{
			this.FMarginRight = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int MarginBottom
	{
		get
		{
			return this.FMarginBottom;
		}
		set
		{
			this.FMarginBottom = value;
		}
	}

	/// <summary>
	/// A set of flags. Execute and GetDefaults test each member with a bitwise and, so options can
	/// be combined freely.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue(typeof(short), "1")]
	public Elrevia.Vcl.Dialogs.TPageSetupDialogOptions Options
	{
		get
		{
			return this.FOptions;
		}
		set
		{
			this.FOptions = value;
		}
	}

	/// <summary>
	/// Width and height are sent as ptPaperSize X and Y and replaced by the returned paper size on
	/// success. They are not converted when Units changes.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public int PageWidth
	{
		get
		{
			return this.FPageWidth;
		}
		set
		{
			this.FPageWidth = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public int PageHeight
	{
		get
		{
			return this.FPageHeight;
		}
		set
		{
			this.FPageHeight = value;
		}
	}

	/// <summary>
	/// Only pmMillimeters and pmInches add a unit flag. Changing Units does not convert the stored
	/// sizes or margins.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue(typeof(short), "0")]
	public Elrevia.Vcl.Dialogs.TPageMeasureUnits Units
	{
		get
		{
			return this.FUnits;
		}
		set
		{
			this.FUnits = value;
		}
	}

/// <summary>
/// Synchronized locks on this instance, so get and set of the single stored handler do not
/// interleave.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPageSetupBeforePaintEvent get_BeforePaint()
	{
		return this.FBeforePaint;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_BeforePaint(Elrevia.Vcl.Dialogs.TPageSetupBeforePaintEvent Value)
	{
		this.FBeforePaint = Value;
	}

	/// <summary>
	/// Add replaces the stored handler instead of combining delegates, so only the last subscriber
	/// is called. Remove clears it only when given that same delegate.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPageSetupBeforePaintEvent BeforePaint
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_BeforePaint(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_BeforePaint() == (System.Object)value)
				set_BeforePaint((Elrevia.Vcl.Dialogs.TPageSetupBeforePaintEvent)(null));
		}
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPaintPageEvent get_OnDrawFullPage()
	{
		return this.FOnDrawFullPage;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDrawFullPage(Elrevia.Vcl.Dialogs.TPaintPageEvent Value)
	{
		this.FOnDrawFullPage = Value;
	}

	/// <summary>
	/// Raised through DrawPage for message 1025, with the canvas and rectangle from that message.
	/// It holds one handler at a time, like BeforePaint.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPaintPageEvent OnDrawFullPage
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_OnDrawFullPage(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_OnDrawFullPage() == (System.Object)value)
				set_OnDrawFullPage((Elrevia.Vcl.Dialogs.TPaintPageEvent)(null));
		}
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPaintPageEvent get_OnDrawMinMargin()
	{
		return this.FOnDrawMinMargin;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDrawMinMargin(Elrevia.Vcl.Dialogs.TPaintPageEvent Value)
	{
		this.FOnDrawMinMargin = Value;
	}

	/// <summary>
	/// Raised through DrawPage for message 1026. Adding a handler replaces the previous one.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPaintPageEvent OnDrawMinMargin
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_OnDrawMinMargin(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_OnDrawMinMargin() == (System.Object)value)
				set_OnDrawMinMargin((Elrevia.Vcl.Dialogs.TPaintPageEvent)(null));
		}
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPaintPageEvent get_OnDrawMargin()
	{
		return this.FOnDrawMargin;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDrawMargin(Elrevia.Vcl.Dialogs.TPaintPageEvent Value)
	{
		this.FOnDrawMargin = Value;
	}

	/// <summary>
	/// Raised through DrawPage for message 1027. Adding a handler replaces the previous one.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPaintPageEvent OnDrawMargin
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_OnDrawMargin(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_OnDrawMargin() == (System.Object)value)
				set_OnDrawMargin((Elrevia.Vcl.Dialogs.TPaintPageEvent)(null));
		}
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPaintPageEvent get_OnDrawGreekText()
	{
		return this.FOnDrawGreekText;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDrawGreekText(Elrevia.Vcl.Dialogs.TPaintPageEvent Value)
	{
		this.FOnDrawGreekText = Value;
	}

	/// <summary>
	/// Raised through DrawPage for message 1028. Adding a handler replaces the previous one.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPaintPageEvent OnDrawGreekText
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_OnDrawGreekText(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_OnDrawGreekText() == (System.Object)value)
				set_OnDrawGreekText((Elrevia.Vcl.Dialogs.TPaintPageEvent)(null));
		}
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPaintPageEvent get_OnDrawEnvStamp()
	{
		return this.FOnDrawEnvStamp;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDrawEnvStamp(Elrevia.Vcl.Dialogs.TPaintPageEvent Value)
	{
		this.FOnDrawEnvStamp = Value;
	}

	/// <summary>
	/// Raised through DrawPage for message 1029. Adding a handler replaces the previous one.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPaintPageEvent OnDrawEnvStamp
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_OnDrawEnvStamp(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_OnDrawEnvStamp() == (System.Object)value)
				set_OnDrawEnvStamp((Elrevia.Vcl.Dialogs.TPaintPageEvent)(null));
		}
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Dialogs.TPaintPageEvent get_OnDrawRetAddress()
	{
		return this.FOnDrawRetAddress;
	}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDrawRetAddress(Elrevia.Vcl.Dialogs.TPaintPageEvent Value)
	{
		this.FOnDrawRetAddress = Value;
	}

	/// <summary>
	/// Raised through DrawPage for message 1030. Adding a handler replaces the previous one.
	/// </summary>
	public event Elrevia.Vcl.Dialogs.TPaintPageEvent OnDrawRetAddress
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			set_OnDrawRetAddress(value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			if ((System.Object)get_OnDrawRetAddress() == (System.Object)value)
				set_OnDrawRetAddress((Elrevia.Vcl.Dialogs.TPaintPageEvent)(null));
		}
	}

	/// <summary>
	/// Forces the static constructor of Elrevia.Vcl.Dialogs.Unit to run first, because PagePaint
	/// and Execute use that unit's members.
	/// </summary>
	static TPageSetupDialog()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
	}

	/// <summary>
	/// Wraps the handle in wParam in a temporary canvas and reads a rectangle from the pointer in
	/// lParam, then calls AEvent with both. When AEvent is null, lParam is never read and
	/// DoneDrawing keeps its value. The canvas is freed in the finally block even if the handler
	/// throws, so handlers must not keep it.
	/// </summary>
	private static void DrawPage([System.Runtime.InteropServices.In] Elrevia.Vcl.Dialogs.TPageSetupDialog Sender, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Dialogs.TPagePaintMessage MsgR, Elrevia.Vcl.Dialogs.TPaintPageEvent AEvent)
	{
		Elrevia.Vcl.Graphics.TCanvas LCanvas;
		LCanvas = new Elrevia.Vcl.Graphics.TCanvas();
		try
		{
			LCanvas.Handle = (uint)MsgR.wParam;
			if (AEvent != null)
			{
				Elrevia.Vcl.Types.TRect LRect;
				// lParam must point to readable rectangle memory whenever a handler is set.
				LRect = (Elrevia.Vcl.Types.TRect)(System.Runtime.InteropServices.Marshal.PtrToStructure((System.IntPtr)MsgR.lParam, typeof(Elrevia.Vcl.Types.TRect)));
				AEvent((System.Object)Sender, LCanvas, LRect, ref MsgR.DoneDrawing);
			}
		}
		finally
		{
			LCanvas.Free();
		}
	}
}
}
