/*
 * Defines ready-made actions for printer setup, page setup, closing the application's main form,
 * and finding text in an edit control. The setup and search actions derive from a common dialog
 * action that keeps its dialog in the inherited FDialog field. Each of those actions names its
 * dialog class through GetDialogClass and reads FDialog back as that type for its typed Dialog
 * property. The search action stores the edit control it was last executed on in FControl and
 * connects the find dialog's find event to Search; free notification clears FControl when that
 * control is destroyed. Most other members re-declare inherited properties and events as browsable
 * and forward straight to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.StdActns
{
	public partial class TFilePrintSetup : TCommonDialogAction
	{
		/// <summary>
		/// Reads the inherited FDialog as a printer setup dialog; the as-cast gives null instead of
		/// throwing when FDialog is null or holds another dialog type.
		/// </summary>
		internal TPrinterSetupDialog GetDialog() => (FDialog as TPrinterSetupDialog);
		[return: Elrevia.Delphi.TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.iw GetDialogClass() => TPrinterSetupDialog.ke.cpb;
		/// <summary>
		/// Forces the class constructor of this namespace's Unit type to run before this class is
		/// first used, so that unit's static setup is done by then; every action class here repeats
		/// this line.
		/// </summary>
		static TFilePrintSetup() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		/// <summary>
		/// Only forwards the owner to the base constructor; this action adds no setup of its own.
		/// </summary>
		public TFilePrintSetup(Component AOwner) : base(AOwner)
		{
		}
		
		
		/// <summary>
		/// Hides the inherited Caption with new and marks it browsable so designers list it; both
		/// accessors forward to the base, so nothing is stored here. The properties after it follow
		/// the same pattern.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get => base.Caption;
			set => base.Caption = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public TPrinterSetupDialog Dialog
		{
			// Read-only, so callers change settings on the returned dialog object instead of
			// swapping it out; yields null if FDialog is not a printer setup dialog.
			get => FDialog as TPrinterSetupDialog;
		}
		
		/// <summary>
		/// DefaultValue tells designer serialization which value counts as the default and need not
		/// be written out.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get => base.HelpContext;
			set => base.HelpContext = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get => base.HelpKeyword;
			set => base.HelpKeyword = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new THelpType HelpType
		{
			get => base.HelpType;
			set => base.HelpType = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get => base.Hint;
			set => base.Hint = value;
		}
		
		/// <summary>
		/// The image index attribute tags this int for designers as an index into an image list;
		/// the declared default is -1.
		/// </summary>
		[Elrevia.Vcl.ImgList.TImageIndex]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((-1))]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get => base.ImageIndex;
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set => base.ImageIndex = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new TShortCut ShortCut
		{
			get => base.ShortCut;
			set => base.ShortCut = value;
		}
		
		/// <summary>
		/// Secondary shortcuts are exposed as a get/set method pair marked SpecialName instead of a
		/// C# property; both go to the base SecondaryShortCuts property.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TShortCutList get_SecondaryShortCuts() => base.SecondaryShortCuts;
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_SecondaryShortCuts([System.Runtime.InteropServices.In] TShortCutList Value) => base.SecondaryShortCuts = Value;
		
		/// <summary>
		/// Forwards the base decision on whether the secondary shortcut list is stored, without
		/// changing it.
		/// </summary>
		public new bool stored_SecondaryShortCuts() => base.stored_SecondaryShortCuts();
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		
		/// <summary>
		/// Synchronized makes the runtime lock on this instance for the call, so concurrent calls
		/// to synchronized members of one action run one after another.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute() => base.get_BeforeExecute();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value) => base.set_BeforeExecute(Value);
		
		/// <summary>
		/// Re-exposes the base event; add and remove are synchronized on the instance and hand each
		/// handler to the base event, so no handler list is kept here.
		/// </summary>
		public new event TNotifyEvent BeforeExecute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.BeforeExecute += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.BeforeExecute -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept() => base.get_OnAccept();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value) => base.set_OnAccept(Value);
		
		/// <summary>
		/// Same forwarding pattern as BeforeExecute, for the accept notification.
		/// </summary>
		public new event TNotifyEvent OnAccept
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnAccept += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnAccept -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel() => base.get_OnCancel();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value) => base.set_OnCancel(Value);
		
		/// <summary>
		/// Same forwarding pattern, for the cancel notification.
		/// </summary>
		public new event TNotifyEvent OnCancel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnCancel += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnCancel -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint() => base.get_OnHint();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value) => base.set_OnHint(Value);
		
		/// <summary>
		/// Hint handlers use THintEvent rather than TNotifyEvent but are forwarded the same way.
		/// </summary>
		public new event THintEvent OnHint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnHint += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnHint -= value;
			}
		}
		
		/// <summary>
		/// OnUpdate is reached only through this get/set pair; unlike the events above, no event
		/// declaration re-exposes it in this class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate() => base.get_OnUpdate();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value) => base.set_OnUpdate(Value);
	}
	public partial class TFilePageSetup : TCommonDialogAction
	{
		/// <summary>
		/// Reads FDialog as a page setup dialog, giving null when it is null or of another type.
		/// </summary>
		internal TPageSetupDialog GetDialog() => (FDialog as TPageSetupDialog);
		[return: Elrevia.Delphi.TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.iw GetDialogClass() => TPageSetupDialog.kg.cpd;
		static TFilePageSetup() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		/// <summary>
		/// Forwards the owner to the base constructor with no further setup.
		/// </summary>
		public TFilePageSetup(Component AOwner) : base(AOwner)
		{
		}
		
		
		/// <summary>
		/// Same browsable forwarding pattern as the print setup action; values live in the base
		/// class.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get => base.Caption;
			set => base.Caption = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public TPageSetupDialog Dialog
		{
			// Read-only access to the page setup dialog; null if FDialog holds another type.
			get => FDialog as TPageSetupDialog;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get => base.HelpContext;
			set => base.HelpContext = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get => base.HelpKeyword;
			set => base.HelpKeyword = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new THelpType HelpType
		{
			get => base.HelpType;
			set => base.HelpType = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get => base.Hint;
			set => base.Hint = value;
		}
		
		[Elrevia.Vcl.ImgList.TImageIndex]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((-1))]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get => base.ImageIndex;
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set => base.ImageIndex = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new TShortCut ShortCut
		{
			get => base.ShortCut;
			set => base.ShortCut = value;
		}
		
		/// <summary>
		/// Secondary shortcuts again go through a SpecialName method pair that forwards to the base
		/// property.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TShortCutList get_SecondaryShortCuts() => base.SecondaryShortCuts;
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_SecondaryShortCuts([System.Runtime.InteropServices.In] TShortCutList Value) => base.SecondaryShortCuts = Value;
		
		public new bool stored_SecondaryShortCuts() => base.stored_SecondaryShortCuts();
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		
		/// <summary>
		/// Synchronized on the instance, like every event accessor in these classes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute() => base.get_BeforeExecute();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value) => base.set_BeforeExecute(Value);
		
		public new event TNotifyEvent BeforeExecute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.BeforeExecute += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.BeforeExecute -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept() => base.get_OnAccept();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value) => base.set_OnAccept(Value);
		
		/// <summary>
		/// Accept handlers are added to and removed from the base event under the instance lock.
		/// </summary>
		public new event TNotifyEvent OnAccept
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnAccept += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnAccept -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel() => base.get_OnCancel();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value) => base.set_OnCancel(Value);
		
		public new event TNotifyEvent OnCancel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnCancel += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnCancel -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint() => base.get_OnHint();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value) => base.set_OnHint(Value);
		
		/// <summary>
		/// Hint handlers forwarded to the base event under the instance lock.
		/// </summary>
		public new event THintEvent OnHint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnHint += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnHint -= value;
			}
		}
		
		/// <summary>
		/// As in the print setup action, OnUpdate has only a get/set pair here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate() => base.get_OnUpdate();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value) => base.set_OnUpdate(Value);
	}
	public partial class TFileExit : TCustomAction
	{
		/// <summary>
		/// Claims every target, including null, so this action never depends on what control has
		/// focus.
		/// </summary>
		public override bool HandlesTarget(object Target) => true;
		/// <summary>
		/// Acts only when the application has a main form; with no main form the call does nothing.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			if (Elrevia.Vcl.Forms.Unit.Application.MainForm != null)
			{
				// Sends a help command with the arguments 2 and 0 before the form is closed, so it
				// runs while the main form still exists.
				Elrevia.Vcl.Forms.Unit.Application.HelpCommand(2, 0);
				// Closes the main form rather than ending the process directly, so the form's own
				// close handling runs.
				Elrevia.Vcl.Forms.Unit.Application.MainForm.Close();
			}
		}
		static TFileExit() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		/// <summary>
		/// Forwards the owner with no extra setup; this action creates no dialog.
		/// </summary>
		public TFileExit(Component AOwner) : base(AOwner)
		{
		}
		
		
		/// <summary>
		/// Browsable forwarding to the base, as in the dialog actions.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get => base.Caption;
			set => base.Caption = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get => base.HelpContext;
			set => base.HelpContext = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get => base.HelpKeyword;
			set => base.HelpKeyword = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new THelpType HelpType
		{
			get => base.HelpType;
			set => base.HelpType = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get => base.Hint;
			set => base.Hint = value;
		}
		
		[Elrevia.Vcl.ImgList.TImageIndex]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((-1))]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get => base.ImageIndex;
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set => base.ImageIndex = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new TShortCut ShortCut
		{
			get => base.ShortCut;
			set => base.ShortCut = value;
		}
		
		/// <summary>
		/// Same SpecialName forwarding pair for secondary shortcuts.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TShortCutList get_SecondaryShortCuts() => base.SecondaryShortCuts;
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_SecondaryShortCuts([System.Runtime.InteropServices.In] TShortCutList Value) => base.SecondaryShortCuts = Value;
		
		public new bool stored_SecondaryShortCuts() => base.stored_SecondaryShortCuts();
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		
		/// <summary>
		/// Only hint and update handlers are re-exposed for this action; it has no dialog, so there
		/// are no accept or cancel members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint() => base.get_OnHint();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value) => base.set_OnHint(Value);
		
		public new event THintEvent OnHint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnHint += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnHint -= value;
			}
		}
		
		/// <summary>
		/// Update handlers are again reached only through a synchronized get/set pair.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate() => base.get_OnUpdate();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value) => base.set_OnUpdate(Value);
	}
	public partial class TSearchAction : TCommonDialogAction
	{
		/// <summary>
		/// Keeps FControl from pointing at a destroyed edit: when the stored control reports its
		/// removal, the reference is dropped. The base runs first so its own notification handling
		/// is not skipped.
		/// </summary>
		protected override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (FControl as object == AComponent && Operation == TOperation.opRemove)
				FControl = null;
		}
		/// <summary>
		/// Relies on the base constructor having already put a find dialog into FDialog, since the
		/// cast result is used at once to hook Search to the find event.
		/// </summary>
		public TSearchAction(Component AOwner) : base(AOwner)
		{
			(FDialog as TFindDialog).set_OnFind(Search);
			// Search results start with FFindFirst off; it is passed on each call to SearchFind.
			FFindFirst = false;
		}
		static TSearchAction() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		/// <summary>
		/// The Disposed_ flag makes repeated Destroy calls harmless: cleanup and the base Destroy
		/// run once, and the flag is set only after both finish.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				// Undoes the free notification registered in ExecuteTarget, so the edit control no
				// longer notifies an action that is going away.
				if (FControl != null)
					FControl.RemoveFreeNotification(this);
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Judges by the screen's focused control, not by the Target argument: true only when that
		/// control is a TCustomEdit.
		/// </summary>
		public override bool HandlesTarget(object Target)
		{
			bool h;
			h = (Elrevia.Vcl.Forms.Unit.Screen.ActiveControl) is TCustomEdit;
			// Disables the action as a side effect when no edit control has focus, so the action
			// stays off until UpdateTarget turns it on again.
			if (!h)
				Enabled = false;
			return h;
		}
		/// <summary>
		/// Called by the find dialog's find event. With no stored control it does nothing;
		/// otherwise it searches with the dialog's text and options plus FFindFirst.
		/// </summary>
		public virtual void Search(object Sender)
		{
			// SearchFind returning false means no match, and a message built from the not-found
			// resource string and the search text is shown. For example, searching for "abc" with
			// no match shows that text with "abc" inserted.
			if ((FControl != null) && !Unit.SearchFind(FControl, (FDialog as TFindDialog).FindText, (FDialog as TFindDialog).Options, FFindFirst))
				Elrevia.Vcl.Dialogs.Unit.ShowMessage(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:STextNotFound"), new object[] { (FDialog as TFindDialog).FindText }));
		}
		/// <summary>
		/// Flag handed to SearchFind on every search; the constructor sets it to false.
		/// </summary>
		protected internal bool FFindFirst;
		/// <summary>
		/// Enables the action only for an edit control that holds text. An empty edit (length 0), a
		/// non-edit target or null all disable it.
		/// </summary>
		public override void UpdateTarget(object Target)
		{
			if ((Target is TCustomEdit) && (Target as TCustomEdit).GetTextLen() > 0)
				Enabled = true;
			else
				Enabled = false;
		}
		/// <summary>
		/// Stores the target as the control to search before the base runs, so Search has a control
		/// once the dialog fires its find event. A non-edit target stores null and later searches
		/// do nothing.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			FControl = Target as TCustomEdit;
			// Registers for free notification so Notification clears FControl if this edit is
			// destroyed while still stored.
			if (FControl != null)
				FControl.FreeNotification(this);
			// Hands over to the base only after FControl is set.
			base.ExecuteTarget(Target);
		}
	}
	public partial class TSearchFind : TSearchAction
	{
		/// <summary>
		/// Reads FDialog as a find dialog; null if it holds another type.
		/// </summary>
		internal TFindDialog GetDialog() => (FDialog as TFindDialog);
		[return: Elrevia.Delphi.TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.iw GetDialogClass() => TFindDialog.FindDialogMeta.cpf;
		static TSearchFind() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		/// <summary>
		/// All search setup happens in the TSearchAction constructor; this one only forwards the
		/// owner.
		/// </summary>
		public TSearchFind(Component AOwner) : base(AOwner)
		{
		}
		
		
		/// <summary>
		/// Same browsable forwarding pattern as the other actions.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get => base.Caption;
			set => base.Caption = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public TFindDialog Dialog
		{
			// Read-only access to the find dialog, whose text and options Search reads on each
			// find.
			get => FDialog as TFindDialog;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get => base.HelpContext;
			set => base.HelpContext = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get => base.HelpKeyword;
			set => base.HelpKeyword = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new THelpType HelpType
		{
			get => base.HelpType;
			set => base.HelpType = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get => base.Hint;
			set => base.Hint = value;
		}
		
		[Elrevia.Vcl.ImgList.TImageIndex]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((-1))]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get => base.ImageIndex;
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set => base.ImageIndex = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(0)))]
		public new TShortCut ShortCut
		{
			get => base.ShortCut;
			set => base.ShortCut = value;
		}
		
		/// <summary>
		/// Secondary shortcuts forwarded through the SpecialName method pair.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TShortCutList get_SecondaryShortCuts() => base.SecondaryShortCuts;
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_SecondaryShortCuts([System.Runtime.InteropServices.In] TShortCutList Value) => base.SecondaryShortCuts = Value;
		
		public new bool stored_SecondaryShortCuts() => base.stored_SecondaryShortCuts();
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(-1)))]
		public new bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute() => base.get_BeforeExecute();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value) => base.set_BeforeExecute(Value);
		
		/// <summary>
		/// Before-execute handlers are kept by the base event; add and remove hold the instance
		/// lock.
		/// </summary>
		public new event TNotifyEvent BeforeExecute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.BeforeExecute += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.BeforeExecute -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept() => base.get_OnAccept();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value) => base.set_OnAccept(Value);
		
		/// <summary>
		/// Accept handlers forwarded to the base event under the instance lock.
		/// </summary>
		public new event TNotifyEvent OnAccept
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnAccept += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnAccept -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel() => base.get_OnCancel();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value) => base.set_OnCancel(Value);
		
		/// <summary>
		/// Cancel handlers forwarded the same way.
		/// </summary>
		public new event TNotifyEvent OnCancel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnCancel += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnCancel -= value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint() => base.get_OnHint();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value) => base.set_OnHint(Value);
		
		/// <summary>
		/// Hint handlers forwarded under the instance lock.
		/// </summary>
		public new event THintEvent OnHint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				 base.OnHint += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				 base.OnHint -= value;
			}
		}
		
		/// <summary>
		/// Update handlers are again reached only through this get/set pair, with no event
		/// declaration in this class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate() => base.get_OnUpdate();
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value) => base.set_OnUpdate(Value);
	}
}
