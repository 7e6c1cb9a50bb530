/*
 * Defines three URL actions. TURLAction holds a URL string, accepts any target and enables itself
 * only while that URL is non-empty. TBrowseURL and TDownLoadURL inherit the URL and differ in what
 * ExecuteTarget does with it. TBrowseURL hands the URL to ShellExecute between its BeforeBrowse
 * and AfterBrowse handlers. TDownLoadURL checks urlmon.dll once for URLDownloadToFileA, then
 * downloads the URL into Filename with itself as the IBindStatusCallback, so OnProgress can
 * forward progress to OnDownloadProgress and read back a stop flag. The events these classes add
 * hold a single handler each, and the remaining published members forward to inherited ones.
 */
using System;

namespace Elrevia.Vcl.ExtActns {
/// <summary>
/// Base for the URL actions; FURL is the only state it adds, read by UpdateTarget and exposed
/// through URL.
/// </summary>
public class TURLAction : Elrevia.Vcl.ActnList.TCustomAction {
/*private*/internal string FURL;
/*public*/public override bool HandlesTarget(object Target) {
		// Accepts every target object, null included, so no target type filters this action.
		return true;
	}
/*public*/public override void UpdateTarget(object Target) {
		// Re-evaluated on each update: a null or zero-length URL disables the action, and no
		// trimming is done, so a URL of a single space still enables it.
		Enabled = FURL != null && FURL.Length > 0;
	}
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Caption { get { return base.Caption; } set { base.Caption = value; } }
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute(0)]
/*published*/public Elrevia.Vcl.Classes.THelpContext HelpContext { get { return base.HelpContext; } set { base.HelpContext = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string HelpKeyword { get { return base.HelpKeyword; } set { base.HelpKeyword = value; } }
[System.ComponentModel.DefaultValueAttribute((short)0)]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public Elrevia.Vcl.Classes.THelpType HelpType { get { return base.HelpType; } set { base.HelpType = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Hint { get { return base.Hint; } set { base.Hint = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute(-1)]
[Elrevia.Vcl.ImgList.TImageIndex]
/*published*/public int ImageIndex {
	[return: Elrevia.Vcl.ImgList.TImageIndex]
	get { return base.ImageIndex; }
	[param: Elrevia.Vcl.ImgList.TImageIndex]
	set { base.ImageIndex = value; }
}
[System.ComponentModel.DefaultValueAttribute((short)0)]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public Elrevia.Vcl.Classes.TShortCut ShortCut { get { return base.ShortCut; } set { base.ShortCut = value; } }
/*published*/public Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() { return base.SecondaryShortCuts; }
/*published*/public void set_SecondaryShortCuts(/*const*/ Elrevia.Vcl.ActnList.TShortCutList Value) { base.SecondaryShortCuts = Value; }
/*published*/public bool stored_SecondaryShortCuts() { return base.stored_SecondaryShortCuts(); }
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public bool Visible { get { return base.Visible; } set { base.Visible = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string URL { get { return FURL; } set { FURL = value; } }
/*published*/public Elrevia.Vcl.ActnList.THintEvent get_OnHint() { return base.get_OnHint(); }
/*published*/public void set_OnHint(/*const*/ Elrevia.Vcl.ActnList.THintEvent Value) { base.set_OnHint(Value); }
/*published*/public event Elrevia.Vcl.ActnList.THintEvent OnHint {
	add { base.OnHint += value; }
	remove { base.OnHint -= value; }
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() { return base.get_OnUpdate(); }
/*published*/public void set_OnUpdate(/*const*/ Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnUpdate(Value); }
/*public*/public TURLAction(System.ComponentModel.Component AOwner) : base(AOwner) {
	}
}
public partial class TBrowseURL : TURLAction {
/*private*/internal Elrevia.Vcl.Classes.TNotifyEvent FAfterBrowse;
/*private*/internal Elrevia.Vcl.Classes.TNotifyEvent FBeforeBrowse;
/*public*/public override void ExecuteTarget(object Target) {
		// BeforeBrowse runs first and can still change URL, because URL is only read afterwards
		// when the shell call is made.
		if (FBeforeBrowse != null) {
			FBeforeBrowse(this);
		}
		// The shell call's return value is not inspected, so AfterBrowse runs whether or not the
		// URL opened. An exception from BeforeBrowse skips both the call and AfterBrowse.
		Elrevia.Vcl.ShellAPI.Unit.ShellExecute(0u, System.IntPtr.Zero, URL, "", "", 1);
		if (FAfterBrowse != null) {
			FAfterBrowse(this);
		}
	}
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Caption { get { return base.Caption; } set { base.Caption = value; } }
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
[System.ComponentModel.DefaultValueAttribute(0)]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public Elrevia.Vcl.Classes.THelpContext HelpContext { get { return base.HelpContext; } set { base.HelpContext = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string HelpKeyword { get { return base.HelpKeyword; } set { base.HelpKeyword = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)0)]
/*published*/public Elrevia.Vcl.Classes.THelpType HelpType { get { return base.HelpType; } set { base.HelpType = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Hint { get { return base.Hint; } set { base.Hint = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[Elrevia.Vcl.ImgList.TImageIndex]
[System.ComponentModel.DefaultValueAttribute(-1)]
/*published*/public int ImageIndex {
	[return: Elrevia.Vcl.ImgList.TImageIndex]
	get { return base.ImageIndex; }
	[param: Elrevia.Vcl.ImgList.TImageIndex]
	set { base.ImageIndex = value; }
}
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)0)]
/*published*/public Elrevia.Vcl.Classes.TShortCut ShortCut { get { return base.ShortCut; } set { base.ShortCut = value; } }
/*published*/public Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() { return base.SecondaryShortCuts; }
/*published*/public void set_SecondaryShortCuts(/*const*/ Elrevia.Vcl.ActnList.TShortCutList Value) { base.SecondaryShortCuts = Value; }
/*published*/public bool stored_SecondaryShortCuts() { return base.stored_SecondaryShortCuts(); }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
/*published*/public bool Visible { get { return base.Visible; } set { base.Visible = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string URL { get { return base.URL; } set { base.URL = value; } }
/*published*/public Elrevia.Vcl.ActnList.THintEvent get_OnHint() { return base.get_OnHint(); }
/*published*/public void set_OnHint(/*const*/ Elrevia.Vcl.ActnList.THintEvent Value) { base.set_OnHint(Value); }
/*published*/public event Elrevia.Vcl.ActnList.THintEvent OnHint {
	add { base.OnHint += value; }
	remove { base.OnHint -= value; }
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() { return base.get_OnUpdate(); }
/*published*/public void set_OnUpdate(/*const*/ Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnUpdate(Value); }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent OnUpdate {
	add { base.OnUpdate += value; }
	remove { base.OnUpdate -= value; }
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_BeforeBrowse() { return FBeforeBrowse; }
/*published*/public void set_BeforeBrowse(Elrevia.Vcl.Classes.TNotifyEvent Value) { FBeforeBrowse = Value; }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent BeforeBrowse {
	add { set_BeforeBrowse(value); }
	remove {
		if ((object)get_BeforeBrowse() == (object)value) {
			set_BeforeBrowse(null);
		}
	}
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_AfterBrowse() { return FAfterBrowse; }
/*published*/public void set_AfterBrowse(Elrevia.Vcl.Classes.TNotifyEvent Value) { FAfterBrowse = Value; }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent AfterBrowse {
	add { set_AfterBrowse(value); }
	remove {
		if ((object)get_AfterBrowse() == (object)value) {
			set_AfterBrowse(null);
		}
	}
}
/*public*/public TBrowseURL(System.ComponentModel.Component AOwner) : base(AOwner) {
	}
}
public partial class TDownLoadURL : TURLAction, Elrevia.Vcl.UrlMon.IBindStatusCallback {
/*private*/internal TDownloadProgressEvent FOnDownloadProgress;
/*private*/internal string FFilename;
/*private*/internal Elrevia.Vcl.Classes.TNotifyEvent FAfterDownload;
/*private*/internal Elrevia.Vcl.Classes.TNotifyEvent FBeforeDownload;
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int GetBindInfo(out uint grfBINDF, ref Elrevia.Vcl.UrlMon._tagBINDINFO bindinfo) {
		// An out parameter must be assigned before returning, so zero is written even though the
		// call reports E_NOTIMPL.
		grfBINDF = 0;
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int GetPriority(out int nPriority) {
		// As in GetBindInfo, the zero is written only to satisfy the out rule.
		nPriority = 0;
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int OnDataAvailable(uint grfBSCF, uint dwSize, ref Elrevia.Vcl.ActiveX.tagFORMATETC formatetc, ref Elrevia.Vcl.ActiveX.tagSTGMEDIUM stgmed) {
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int OnLowResource(uint reserved) {
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int OnObjectAvailable(System.Guid iid, nint punk) {
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int OnProgress(uint ulProgress, uint ulProgressMax, uint ulStatusCode, string szStatusText) {
		bool @stop;
		// Starting at false lets the download continue when no handler is attached or the handler
		// leaves the flag alone.
		@stop = false;
		if (FOnDownloadProgress != null) {
			// The handler gets ulProgress and ulProgressMax unchanged, the status text trimmed
			// with SysUtils.Trim, and stop by ref so it can set it. The status code goes through
			// Unit.a with Unit.dii before the byte cast to TURLDownloadStatus.
			FOnDownloadProgress(this, ulProgress, ulProgressMax, (TURLDownloadStatus)(byte)Unit.a(Unit.dii, ulStatusCode),
				Elrevia.Vcl.Units.SysUtils.Trim(szStatusText), ref @stop);
		}
		// The HRESULT is picked from dx.a by index: entry 1 when the handler set stop, entry 0
		// otherwise.
		return dx.a[@stop ? 1 : 0];
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int OnStartBinding(uint dwReserved, Elrevia.Vcl.UrlMon.IBinding pib) {
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
[return: Elrevia.Vcl.Windows.HRESULT]
protected internal int OnStopBinding([Elrevia.Vcl.Windows.HRESULT] int hresult, string szError) {
		return Elrevia.Vcl.Windows.Unit.E_NOTIMPL;
	}
/*public*/public override void ExecuteTarget(object Target) {
		int h;
		// The check runs once per process. Unit.dij is set before LoadLibrary, so even a failed
		// load is not retried on later executions, and every TDownLoadURL instance shares the
		// outcome.
		if (!Unit.dij) {
			Unit.dij = true;
			h = Elrevia.Vcl.Windows.Unit.LoadLibrary("urlmon.dll");
			if (h != 0) {
				try {
					// Only the result of the export lookup is kept. The library handle is released
					// in the finally block right after the lookup, even if the lookup throws.
					Unit.b = (nint)Elrevia.Vcl.Windows.Unit.GetProcAddress(h, "URLDownloadToFileA") != System.IntPtr.Zero;
				} finally {
					Elrevia.Vcl.Windows.Unit.FreeLibrary(h);
				}
			}
		}
		if (Unit.b) {
			// BeforeDownload fires before the download call, so it runs even if the download then
			// fails. It can still change URL or Filename, which are read afterwards.
			if (FBeforeDownload != null) {
				FBeforeDownload(this);
			}
			// Passing this as the callback routes progress notifications to OnProgress during the
			// call. Any result other than S_OK raises SErrorDownloadingURL formatted with the URL,
			// and AfterDownload is then skipped.
			if (Elrevia.Vcl.UrlMon.Unit.URLDownloadToFile(System.IntPtr.Zero, URL, Filename, 0u,
				this as Elrevia.Vcl.UrlMon.IBindStatusCallback) != Elrevia.Vcl.Windows.Unit.S_OK) {
				throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle),
					Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SErrorDownloadingURL"), new object[] { URL });
			}
			// Reached only when the download call returned S_OK.
			if (FAfterDownload != null) {
				FAfterDownload(this);
			}
		} else {
			// Raised with SUrlMonDllMissing formatted with the DLL name, and both BeforeDownload
			// and AfterDownload are skipped on this path.
			throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle),
				Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SUrlMonDllMissing"),
				new object[] { "urlmon.dll" });
		}
	}
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Caption { get { return base.Caption; } set { base.Caption = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
/*published*/public bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
[Elrevia.Vcl.SysUtils.TFileName]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Filename {
	[return: Elrevia.Vcl.SysUtils.TFileName]
	get { return FFilename; }
	[param: Elrevia.Vcl.SysUtils.TFileName]
	set { FFilename = value; }
}
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute(0)]
/*published*/public Elrevia.Vcl.Classes.THelpContext HelpContext { get { return base.HelpContext; } set { base.HelpContext = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string HelpKeyword { get { return base.HelpKeyword; } set { base.HelpKeyword = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)0)]
/*published*/public Elrevia.Vcl.Classes.THelpType HelpType { get { return base.HelpType; } set { base.HelpType = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Hint { get { return base.Hint; } set { base.Hint = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[Elrevia.Vcl.ImgList.TImageIndex]
[System.ComponentModel.DefaultValueAttribute(-1)]
/*published*/public int ImageIndex {
	[return: Elrevia.Vcl.ImgList.TImageIndex]
	get { return base.ImageIndex; }
	[param: Elrevia.Vcl.ImgList.TImageIndex]
	set { base.ImageIndex = value; }
}
[System.ComponentModel.DefaultValueAttribute((short)0)]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public Elrevia.Vcl.Classes.TShortCut ShortCut { get { return base.ShortCut; } set { base.ShortCut = value; } }
/*published*/public Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() { return base.SecondaryShortCuts; }
/*published*/public void set_SecondaryShortCuts(/*const*/ Elrevia.Vcl.ActnList.TShortCutList Value) { base.SecondaryShortCuts = Value; }
/*published*/public bool stored_SecondaryShortCuts() { return base.stored_SecondaryShortCuts(); }
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public bool Visible { get { return base.Visible; } set { base.Visible = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string URL { get { return base.URL; } set { base.URL = value; } }
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_BeforeDownload() { return FBeforeDownload; }
/*published*/public void set_BeforeDownload(Elrevia.Vcl.Classes.TNotifyEvent Value) { FBeforeDownload = Value; }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent BeforeDownload {
	add { set_BeforeDownload(value); }
	remove {
		if ((object)get_BeforeDownload() == (object)value) {
			set_BeforeDownload(null);
		}
	}
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_AfterDownload() { return FAfterDownload; }
/*published*/public void set_AfterDownload(Elrevia.Vcl.Classes.TNotifyEvent Value) { FAfterDownload = Value; }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent AfterDownload {
	add { set_AfterDownload(value); }
	remove {
		if ((object)get_AfterDownload() == (object)value) {
			set_AfterDownload(null);
		}
	}
}
/*published*/public Elrevia.Vcl.ActnList.THintEvent get_OnHint() { return base.get_OnHint(); }
/*published*/public void set_OnHint(/*const*/ Elrevia.Vcl.ActnList.THintEvent Value) { base.set_OnHint(Value); }
/*published*/public event Elrevia.Vcl.ActnList.THintEvent OnHint {
	add { base.OnHint += value; }
	remove { base.OnHint -= value; }
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() { return base.get_OnUpdate(); }
/*published*/public void set_OnUpdate(/*const*/ Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnUpdate(Value); }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent OnUpdate {
	add { base.OnUpdate += value; }
	remove { base.OnUpdate -= value; }
}
/*published*/public TDownloadProgressEvent get_OnDownloadProgress() { return FOnDownloadProgress; }
/*published*/public void set_OnDownloadProgress(TDownloadProgressEvent Value) { FOnDownloadProgress = Value; }
/*published*/public event TDownloadProgressEvent OnDownloadProgress {
	add { set_OnDownloadProgress(value); }
	remove {
		if ((object)get_OnDownloadProgress() == (object)value) {
			set_OnDownloadProgress(null);
		}
	}
}
/*public*/public TDownLoadURL(System.ComponentModel.Component AOwner) : base(AOwner) {
	}
	/// <summary>
	/// Each explicit interface member forwards to the protected internal method of the same name.
	/// COM callers using IBindStatusCallback and code in derived classes or this assembly therefore
	/// reach the same logic.
	/// </summary>
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.GetBindInfo(out uint grfBINDF, ref Elrevia.Vcl.UrlMon._tagBINDINFO bindinfo) {
		return GetBindInfo(out grfBINDF, ref bindinfo);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.GetPriority(out int nPriority) {
		return GetPriority(out nPriority);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.OnDataAvailable(uint grfBSCF, uint dwSize, ref Elrevia.Vcl.ActiveX.tagFORMATETC formatetc, ref Elrevia.Vcl.ActiveX.tagSTGMEDIUM stgmed) {
		return OnDataAvailable(grfBSCF, dwSize, ref formatetc, ref stgmed);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.OnProgress(uint ulProgress, uint ulProgressMax, uint ulStatusCode, string szStatusText) {
		return OnProgress(ulProgress, ulProgressMax, ulStatusCode, szStatusText);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.OnObjectAvailable(System.Guid iid, nint punk) {
		return OnObjectAvailable(iid, punk);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.OnLowResource(uint reserved) {
		return OnLowResource(reserved);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.OnStartBinding(uint dwReserved, Elrevia.Vcl.UrlMon.IBinding pib) {
		return OnStartBinding(dwReserved, pib);
	}
	int Elrevia.Vcl.UrlMon.IBindStatusCallback.OnStopBinding(int hresult, string szError) {
		return OnStopBinding(hresult, szError);
	}
}
}
