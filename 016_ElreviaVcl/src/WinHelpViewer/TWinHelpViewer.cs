/*
 * Sends help requests to WinHelp through the WinHelp API on behalf of a help manager. Each display
 * method first calls CanShowHelp, which locates the help windows with Unit.FindHelpWinAPI and may
 * restart WinHelp. It then resolves the file with HelpFile and asks IsNewQuery whether the request
 * differs from the last one; FLastCommandType, FLastCommand and FLastContext are updated just
 * before each call, so an exact repeat is skipped. When Unit.WinHelpTester is set, it answers the
 * Understands* queries and supplies the default file and path; without it every query is accepted.
 * HelpManager supplies the window handle and the default file.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.HelpIntfs;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinHelpViewer
{
	internal partial class TWinHelpViewer : ICustomHelpViewer, IExtendedHelpViewer, ISpecialWinHelpViewer, IDisposable
	{
		internal int FViewerID;
		internal TWHCommandType FLastCommandType;
		internal string FLastCommand;
		internal int FLastContext;
		public IHelpManager FHelpManager;
		protected internal bool Disposed_;
		internal bool IsNewQuery(TWHCommandType commandType, string command, int context)
		{
			TWinHelpFinder finder;
			bool result = true;
			finder = Unit.FindHelpWinAPI();
			// A request is new unless the main help window was found and the command type matches
			// the last one. In that case a command is new only if its text differs
			// case-sensitively from FLastCommand, a context only if its ID differs from
			// FLastContext, and any other type is always new.
			if (finder.FFoundMainWindow && commandType == this.FLastCommandType)
			{
				if (commandType != TWHCommandType.twhContext)
				{
					if (commandType == TWHCommandType.twhCommand)
					{
						result = (Elrevia.Vcl.Units.SysUtils.CompareStr(command, this.FLastCommand) != 0);
					}
				}
				else
				{
					result = (context != this.FLastContext);
				}
			}
			return result;
		}

		internal bool CanShowHelp()
		{
			TWinHelpFinder finder;
			bool result = false;
			finder = Unit.FindHelpWinAPI();
			if (finder.FFoundMainWindow)
			{
				// Enumerates the windows of the help window's thread with DialogEnumerationTester,
				// so FFoundDialog is set on this same finder before CouldBeUnstable reads it.
				Elrevia.Vcl.Windows.Unit.EnumThreadWindows(Elrevia.Vcl.Windows.Unit.GetWindowThreadProcessId(finder.FHelpWnd, IntPtr.Zero), new TFNWndEnumProc(finder.DialogEnumerationTester), 0);
			}
			if (!this.IsBusyWindow(finder))
			{
				// When no "#32770" window was found, WinHelp is restarted before the request goes
				// out.
				if (this.CouldBeUnstable(finder))
				{
					this.RestartWinHelp();
				}
				result = true;
			}
			return result;
		}

		internal bool IsBusyWindow(TWinHelpFinder finder)
		{
			return false;
		}

		internal bool CouldBeUnstable(TWinHelpFinder finder)
		{
			return !finder.FFoundDialog;
		}

		internal void RestartWinHelp()
		{
			this.SoftShutDown();
			// Busy-waits, yielding with Sleep(0), until more than 1000 ms of tick count have
			// passed; the unsigned subtraction still gives the elapsed time if the tick count
			// wraps around.
			uint startTime = Elrevia.Vcl.Windows.Unit.GetTickCount();
			do
			{
				Elrevia.Vcl.Windows.Unit.Sleep(0u);
			}
			while (Elrevia.Vcl.Windows.Unit.GetTickCount() - startTime <= 1000u);
			// WinHelp is reopened only when a help file resolves; otherwise it stays shut down.
			string h = this.HelpFile("");
			if (!string.IsNullOrEmpty(h))
			{
				Elrevia.Vcl.Windows.Unit.WinHelp((uint)this.HelpManager.GetHandle(), h, 9u, 0u);
			}
		}

		public TWinHelpViewer()
		{
			// Registers this instance in Unit.WinHelpViewerInt. Dispose clears Unit.WinHelpViewer,
			// and the Disposed_ flag makes later Dispose calls do nothing.
			Unit.WinHelpViewerInt = (this as ICustomHelpViewer);
		}

		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				Unit.WinHelpViewer = null;
				this.Disposed_ = true;
			}
		}

		public string HelpFile([In] string Name)
		{
			string result = "";
			string text;
			// An explicit Name takes precedence over the manager's file, and the tester's default
			// fills an empty result. When a tester exists, its path and PathDelim are always
			// prefixed, so path "docs" and file "a.hlp" become "docs" + PathDelim + "a.hlp".
			if (string.IsNullOrEmpty(Name) && this.FHelpManager != null)
			{
				text = this.HelpManager.GetHelpFile();
			}
			else
			{
				text = Name;
			}
			if (string.IsNullOrEmpty(text) && Unit.WinHelpTester != null)
			{
				text = Unit.WinHelpTester.GetDefaultHelpFile();
			}
			if (Unit.WinHelpTester != null)
			{
				text = Unit.WinHelpTester.GetHelpPath() + Elrevia.Vcl.Units.SysUtils.PathDelim.ToString() + text;
			}
			result = text;
			return result;
		}

		public void InternalShutDown()
		{
			// Unlike ShutDown, this releases the viewer from the manager by ViewerID before
			// dropping the reference.
			this.SoftShutDown();
			if (this.FHelpManager != null)
			{
				this.HelpManager.Release(this.ViewerID);
				this.HelpManager = null;
			}
		}

		public string GetViewerName()
		{
			return Unit.ViewerName;
		}

		public int UnderstandsKeyword([In] string HelpString)
		{
			if (Unit.WinHelpTester != null)
			{
				// The int result is 1 when the keyword can be shown and 0 when the tester rejects
				// it.
				if (!Unit.WinHelpTester.CanShowALink(HelpString, this.HelpFile("")))
				{
					return 0;
				}
				return 1;
			}
			else
			{
				return 1;
			}
		}

		public TStringList GetHelpStrings([In] string HelpString)
		{
			TStringList result;
			if (Unit.WinHelpTester != null)
			{
				result = Unit.WinHelpTester.GetHelpStrings(HelpString);
			}
			else
			{
				// Without a tester, the list holds one entry made of the viewer name, ": " and the
				// keyword.
				result = new TStringList();
				result.Add(this.GetViewerName() + ": " + HelpString);
			}
			return result;
		}

		public bool CanShowTableOfContents()
		{
			return true;
		}

		public void ShowTableOfContents()
		{
			if (this.CanShowHelp())
			{
				// Contents requests skip IsNewQuery. Setting the type here means the next command
				// or context request has a different type and counts as new.
				this.FLastCommandType = TWHCommandType.twhContents;
				string text = this.HelpFile(this.HelpManager.GetHelpFile());
				if (!string.IsNullOrEmpty(text))
				{
					Elrevia.Vcl.Windows.Unit.WinHelp((uint)this.HelpManager.GetHandle(), text, 3u, 0u);
				}
			}
		}

		public void ShowHelp([In] string HelpString)
		{
			if (string.IsNullOrEmpty(HelpString))
			{
				// An empty keyword is rejected before any help window is checked.
				throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.WinHelpViewer:hNoKeyword"));
			}
			// Builds a macro string in which the keyword appears three times and the resolved help
			// file once; the same string is both the request and the IsNewQuery key.
			string text = Elrevia.Vcl.Units.SysUtils.Format("IE(AL(\"%s\",4),\"AL(\\\"%0:s\\\",3)\",\"JK(\\\"%1:s\\\",\\\"%0:s\\\")\")", new object[]
			{
				HelpString,
				this.HelpFile("")
			});
			if (this.CanShowHelp())
			{
				string text2 = this.HelpFile("");
				if (this.IsNewQuery(TWHCommandType.twhCommand, text, 0) && !string.IsNullOrEmpty(text2))
				{
					this.FLastCommandType = TWHCommandType.twhCommand;
					this.FLastCommand = text;
					Elrevia.Vcl.Windows.Unit.WinHelp((uint)this.HelpManager.GetHandle(), text2, 258u, text);
				}
			}
		}

		public void NotifyID([In] int ViewerID)
		{
			this.FViewerID = ViewerID;
		}

		public void SoftShutDown()
		{
			// Recording twhQuit makes the next request of any other type count as new in
			// IsNewQuery.
			this.FLastCommandType = TWHCommandType.twhQuit;
			Elrevia.Vcl.Windows.Unit.WinHelp(0u, "", 2u, 0u);
		}

		public void ShutDown()
		{
			this.SoftShutDown();
			if (this.FHelpManager != null)
			{
				this.HelpManager = null;
			}
			if (Unit.WinHelpTester != null)
			{
				// Drops the manager and tester references without the Release call that
				// InternalShutDown makes.
				Unit.WinHelpTester = null;
			}
		}

		public bool UnderstandsTopic([In] string Topic)
		{
			bool result = true;
			if (Unit.WinHelpTester != null)
			{
				result = Unit.WinHelpTester.CanShowTopic(Topic, this.HelpFile(""));
			}
			return result;
		}

		public void DisplayTopic([In] string Topic)
		{
			string text = Elrevia.Vcl.Units.SysUtils.Format("JumpID(\"\",\"%s\")", new object[]
			{
				Topic
			});
			string text2 = this.HelpFile("");
			// CanShowHelp runs first and may restart WinHelp; the && chain then stops on a repeat
			// of the last topic or on an empty help file.
			if (this.CanShowHelp() && this.IsNewQuery(TWHCommandType.twhCommand, text, 0) && !string.IsNullOrEmpty(text2))
			{
				this.FLastCommandType = TWHCommandType.twhCommand;
				this.FLastCommand = text;
				Elrevia.Vcl.Windows.Unit.WinHelp((uint)this.HelpManager.GetHandle(), text2, 258u, text);
			}
		}

		public bool UnderstandsContext([In] int ContextID, [In] string HelpFileName)
		{
			bool result = true;
			if (Unit.WinHelpTester != null)
			{
				result = Unit.WinHelpTester.CanShowContext(ContextID, this.HelpFile(HelpFileName));
			}
			return result;
		}

		public void DisplayHelpByContext([In] int ContextID, [In] string HelpFileName)
		{
			string text = this.HelpFile(HelpFileName);
			// Context requests are deduplicated by ID through FLastContext, not by command text.
			if (this.CanShowHelp() && this.IsNewQuery(TWHCommandType.twhContext, "", ContextID) && !string.IsNullOrEmpty(text))
			{
				this.FLastCommandType = TWHCommandType.twhContext;
				this.FLastContext = ContextID;
				Elrevia.Vcl.Windows.Unit.WinHelp((uint)this.HelpManager.GetHandle(), text, 1u, (uint)ContextID);
			}
		}

		public bool CallWinHelp(int Handle, [In] string HelpFileName, ushort Command, int Data)
		{
			bool result = false;
			if (this.CanShowHelp())
			{
				bool value;
				switch (Command)
				{
				// For these codes, a repeat of the code last sent while the help window is open is
				// skipped, using the code as a decimal string for the IsNewQuery key; any other
				// code is always sent.
				case 258:
				case 261:
				case 513:
				case 10:
				case 8:
				case 1:
				case 257:
					value = this.IsNewQuery(TWHCommandType.twhCommand, Elrevia.Vcl.Units.SysUtils.IntToStr((int)Command), 0);
					break;
				default:
					value = true;
					break;
				}
				if (value)
				{
					this.FLastCommandType = TWHCommandType.twhCommand;
					this.FLastCommand = Elrevia.Vcl.Units.SysUtils.IntToStr((int)Command);
					// Returns true only when WinHelp returns nonzero; a skipped request, or one
					// that CanShowHelp refuses, returns false.
					result = ((int)Elrevia.Vcl.Windows.Unit.WinHelp((uint)Handle, this.HelpFile(HelpFileName), (uint)Command, (uint)Data) != 0);
				}
			}
			return result;
		}

		static TWinHelpViewer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinHelpViewer.Unit).TypeHandle);
		}

		/// <summary>
		/// Read-only; its value comes only from NotifyID.
		/// </summary>
		[Browsable(false)]
		public int ViewerID
		{
			get
			{
				return this.FViewerID;
			}
		}

		[Browsable(false)]
		public IHelpManager HelpManager
		{
			get
			{
				return this.FHelpManager;
			}

			set
			{
				this.FHelpManager = value;
			}
		}

		/// <summary>
		/// This and the members below forward to TObjectHelper, passing this instance or the ju
		/// argument cast to ClassReference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ju Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(ju Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ju Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(ju Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(ju Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(ju Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(ju Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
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
