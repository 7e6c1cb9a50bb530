/*
 * Hosts one designed root component (a form, another windowed control, or a non-windowed root)
 * inside the form designer. It pairs the root with an IHostForm window (FForm) and with the
 * windowed control the design surface edits (FContainer). InitCustomModule chooses or builds that
 * host pair, InitializeDesigner then creates the design surface and surface designer from it, and
 * DeinitializeDesigner or ClearRootReferences drop both fields again. Most interface members
 * forward through a protected internal wrapper to the TComponentRoot base. The local code handles
 * clipboard editing, tab and creation order, alignment availability, saving and restoring
 * visibility, and placing newly added or pasted controls.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TMetaClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Clipbrd;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignerTypes;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignInterfaces;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DMForm;
using Elrevia.Vcl.Design.WCtlForm;
using Elrevia.Vcl.Design.Update;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Design.VclFormDesigner;
using Elrevia.Vcl.Design.VCLSurface;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Windows;
using Elrevia.Studio.ToolsAPI;
namespace Elrevia.Vcl.Design.VclFormDesigner
{
	internal partial class TVCLRootDesigner : TComponentRoot, IFile, IRoot, IInternalRoot, IDesigner, ISurfaceHost, IOTAScaleable, IOTATabOrderable, IOTACreateOrderable, IEditHandler, IHintMessage, IImageListProvider, IOTAAlignable, IOTAAlignableState, IWindowsSurface, IDesigner60, IDesigner70
	{
		/// <summary>
		/// Window message that CancelModes sends to the window currently holding mouse capture.
		/// </summary>
		private const uint WM_CANCELMODE = 31u;
		/// <summary>
		/// Clipboard format ids that CanPaste checks, alongside the component format, to decide
		/// whether clipboard text might hold a component stream.
		/// </summary>
		private const ushort CF_TEXT = 1;
		private const ushort CF_UNICODETEXT = 13;
		/// <summary>
		/// Button set passed to both MessageDlg calls; their result switches map 6 to a yes result,
		/// 7 to a no result and treat the rest as cancel.
		/// </summary>
		private const TMsgDlgButtons YesNoCancelButtons = (TMsgDlgButtons)11;
		/// <summary>
		/// Modal result that RootReadError maps to rerIgnoreAll; it is matched in the same switch
		/// as TModalResult.mrOk.
		/// </summary>
		private const TModalResult ModalResultIgnoreAll = (TModalResult)42;

		/// <summary>
		/// Host window wrapper; null until InitCustomModule runs and null again after
		/// DeinitializeDesigner or ClearRootReferences. Several members, such as Show and GetState,
		/// dereference it without a null check, so they need it set.
		/// </summary>
		private IHostForm FForm;
		/// <summary>
		/// Windowed control that the design surface edits and that FlipChildren, GetHandle and
		/// Scale work on; InitCustomModule falls back to the host window's own form when nothing
		/// else supplies one.
		/// </summary>
		private TWinControl FContainer;
		/// <summary>
		/// Object stored and returned through IRoot.InteropRoot; no other code here reads it.
		/// </summary>
		private object FInteropRoot;
		/// <summary>
		/// Visibility captured by DesignerHide and checked by DesignerShow, so a window that was
		/// already hidden before DesignerHide is not shown again.
		/// </summary>
		private bool FWasVisible;
		/// <summary>
		/// Window state captured only when FWasVisible was set true; DesignerShow reapplies it.
		/// </summary>
		private TShowState FWasState;

		/// <summary>
		/// Returns the first windowed child of parent whose TabOrder equals tabOrder, scanning
		/// Controls in index order. A null parent, no children or no match give null; if two
		/// children share an order, the lower index wins.
		/// </summary>
		internal TWinControl FindTabControl(TWinControl parent, int tabOrder)
		{
			if (parent != null)
			{
				int first = 0;
				int i;
				int limit = parent.ControlCount - 1;
				i = first;
				if (limit >= i)
				{
					// limit is moved one past the last index, so the do-while covers i =
					// 0..ControlCount-1 and is skipped entirely when ControlCount is 0.
					limit++;
					do
					{
						if (parent.get_Controls(i) is TWinControl && (int)((TWinControl)parent.get_Controls(i)).TabOrder == tabOrder)
							return parent.get_Controls(i) as TWinControl;
						i++;
					} while (i != limit);
				}
			}
			return null;
		}
		/// <summary>
		/// Finds the control whose children tab ordering applies to. The search starts at the
		/// current parent and walks up Parent links, stopping at the first control that has bit 1
		/// set in ControlStyle and owns at least one windowed child, or at the host form. It
		/// returns null when the current parent is not windowed or the walk runs past the top of
		/// the parent chain.
		/// </summary>
		internal TWinControl FindTabContainer()
		{
			TWinControl container;
			Component parent = FindCurrentParent();
			container = null;
			if (parent is TWinControl)
			{
				container = parent as TWinControl;
				// The loop condition stops on the host form without testing its children, so the
				// form is returned whenever the walk reaches it.
				while ((object)container != null && !object.Equals(container, Form.GetForm()))
				{
					bool hasWinControl = false;
					// Children are scanned only when bit 1 of ControlStyle is set; a control
					// without that bit is passed over even if it has windowed children.
					if (((container.ControlStyle & (TControlStyle)1) != 0))
					{
						for (int i = 0; i < container.ControlCount; i++)
						{
							if (container.get_Controls(i) is TWinControl)
							{
								hasWinControl = true;
								break;
							}
						}
					}
					if (hasWinControl)
						break;
					// No qualifying child here, so the search moves one level up; a null Parent
					// ends the loop and the method returns null.
					container = container.Parent;
				}
			}
			return container;
		}
		protected internal IHostForm Form
		{
			get
			{
				return this.FForm;
			}
		}
		protected internal TWinControl Container
		{
			get
			{
				return this.FContainer;
			}
		}
		/// <summary>
		/// Returns this object viewed as IDesigner; IRoot.GetDesigner forwards here.
		/// </summary>
		protected internal IDesigner GetDesigner()
		{
			return this as IDesigner;
		}
		IDesigner IRoot.GetDesigner()
		{
			return this.GetDesigner();
		}
		protected internal object GetInteropRoot()
		{
			return FInteropRoot;
		}
		/// <summary>
		/// Both accessors go through the wrappers, so IRoot reads and writes the same FInteropRoot
		/// field.
		/// </summary>
		object IRoot.InteropRoot { get { return this.GetInteropRoot(); } set { this.SetInteropRoot(value); } }
		/// <summary>
		/// The designer state comes from the host form rather than from this object, so FForm must
		/// be set.
		/// </summary>
		protected internal TDesignerState GetState()
		{
			return Form.GetDesignerState();
		}
		TDesignerState IRoot.GetState()
		{
			return this.GetState();
		}
		/// <summary>
		/// Hide tolerates a missing host form; Show and ShowAs below do not check for one.
		/// </summary>
		protected internal void Hide()
		{
			if (Form != null)
				Form.HideWindow();
		}
		void IRoot.Hide()
		{
			this.Hide();
		}
		protected internal void SetInteropRoot(object AInteropRoot)
		{
			FInteropRoot = AInteropRoot;
		}
		/// <summary>
		/// Resurrect runs before the window is shown. Activation comes after showing because
		/// Activate(true) only does its full work when Form.Visible is true.
		/// </summary>
		protected internal void Show()
		{
			Resurrect();
			Form.Show();
			Activate(true);
		}
		void IRoot.Show()
		{
			this.Show();
		}
		/// <summary>
		/// Same order as Show, but with a chosen window state; only ssMinimized skips the
		/// Activate(true) call.
		/// </summary>
		protected internal void ShowAs(TShowState ShowState)
		{
			Resurrect();
			Form.ShowWindow(ShowState);
			if (ShowState != TShowState.ssMinimized)
				Activate(true);
		}
		void IRoot.ShowAs(TShowState ShowState)
		{
			this.ShowAs(ShowState);
		}
		/// <summary>
		/// Drag operations are cancelled first. For a selected non-root component, control help is
		/// tried for TControl instances and class help by class name is the fallback. With nothing
		/// selected or the root selected, help is shown for RootBaseClass when it is non-empty,
		/// otherwise for the root's own class name.
		/// </summary>
		protected internal void ShowComponentHelp()
		{
			SurfaceDesigner.CancelDragging();
			Component selected = SelectedComponent();
			if (selected != null && !object.Equals(selected, Root))
			{
				if (!(selected is TControl) || !ShowControlHelp(this, selected))
					Environment.ShowClassHelp(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(selected)));
			}
			else
			{
				String baseClass = RootBaseClass;
				// A null RootBaseClass counts as length 0, so null and empty both fall back to the
				// root's class name.
				if ((((baseClass != null) ? baseClass.Length : 0) > 0))
					Environment.ShowClassHelp(RootBaseClass);
				else
					Environment.ShowClassHelp(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(Root)));
			}
		}
		void IRoot.ShowComponentHelp()
		{
			this.ShowComponentHelp();
		}
		/// <summary>
		/// Sends WM_CANCELMODE to the capturing window (skipped when GetCapture returns 0), then
		/// cancels any drag in progress on the surface.
		/// </summary>
		protected internal void CancelModes()
		{
			if (Elrevia.Vcl.Windows.Unit.GetCapture() != 0u)
				Unit.SendMessage(Elrevia.Vcl.Windows.Unit.GetCapture(), WM_CANCELMODE, 0, 0);
			SurfaceDesigner.CancelDragging();
		}
		void IInternalRoot.CancelModes()
		{
			this.CancelModes();
		}
		/// <summary>
		/// Records whether the host window was visible and hides it. A dormant root is skipped
		/// entirely, and FWasVisible and FWasState then keep their earlier values.
		/// </summary>
		protected internal void DesignerHide()
		{
			if (!IsDormant())
			{
				FWasVisible = Form.Visible;
				if (FWasVisible)
				{
					FWasState = Form.GetWindowState();
					Form.HideWindow();
				}
			}
		}
		void IInternalRoot.DesignerHide()
		{
			this.DesignerHide();
		}
		/// <summary>
		/// Restores the window, using the saved state, only if DesignerHide found it visible; a
		/// dormant root is left alone.
		/// </summary>
		protected internal void DesignerShow()
		{
			if (!IsDormant() && FWasVisible)
				Form.ShowWindow(FWasState);
		}
		void IInternalRoot.DesignerShow()
		{
			this.DesignerShow();
		}
		/// <summary>
		/// Parameterless activation passes false, which in Activate(bool) only reports the root to
		/// the component designer and skips module activation.
		/// </summary>
		protected internal void Activate()
		{
			Activate(false);
		}
		void IDesigner60.Activate()
		{
			this.Activate();
		}
		/// <summary>
		/// Reads the full 256-entry keyboard state and converts it to a shift set; if
		/// GetKeyboardState fails, the empty set is returned.
		/// </summary>
		protected internal TShiftState GetShiftState()
		{
			Byte[] keys = new Byte[256];
			if (Elrevia.Vcl.Windows.Unit.GetKeyboardState(keys) != (LongBool)0)
				return Elrevia.Vcl.Forms.Unit.KeyboardStateToShiftState(keys);
			else
				return (TShiftState)0;
		}
		TShiftState IDesigner60.GetShiftState()
		{
			return this.GetShiftState();
		}
		/// <summary>
		/// Factor is a percentage: ScaleBy(Factor, 100) with Factor 150 makes the container one and
		/// a half times larger. Scaling only happens when the root itself is the container;
		/// otherwise nothing changes and Modified is not called.
		/// </summary>
		protected internal void Scale(Int32 Factor)
		{
			if (object.Equals(Root, Container))
			{
				Container.ScaleBy(Factor, 100);
				Modified();
			}
		}
		void IOTAScaleable.Scale(Int32 Factor)
		{
			this.Scale(Factor);
		}
		/// <summary>
		/// Counts tab orders from 0 upward until the first order with no matching control. With
		/// controls at tab orders 0, 1 and 3 the result is 2, because order 2 is missing. A null
		/// container gives 0, since FindTabControl returns null for it.
		/// </summary>
		protected internal int GetTabCompCount()
		{
			int count = 0;
			for (TWinControl container = FindTabContainer(); FindTabControl(container, count) != null; count++)
			{
			}
			return count;
		}
		int IOTATabOrderable.GetTabCompCount()
		{
			return this.GetTabCompCount();
		}
		/// <summary>
		/// Looks up the control holding tab order Order in the tab container and reports its name,
		/// its class name and the control itself. When there is no container or no control at that
		/// order, every output is null and false is returned.
		/// </summary>
		protected internal Boolean GetTabCompInfo(int Order, out String Name, out String ClassName, out Object Comp)
		{
			TWinControl container, control;
			Boolean found = false;
			Name = null;
			ClassName = null;
			Comp = null;
			container = FindTabContainer();
			if (container != null)
			{
				control = FindTabControl(container, Order);
				if (control != null)
				{
					found = true;
					Name = control.Name;
					ClassName = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(control) as ClassReference);
					Comp = control;
				}
			}
			return found;
		}
		/// <summary>
		/// Writes the new tab order through TWinControl.TabOrder after narrowing Order to short,
		/// then marks the root modified; a null Comp does nothing.
		/// </summary>
		protected internal void SetTabCompOrder(Object Comp, int Order)
		{
			if (Comp != null)
			{
				(Comp as TWinControl).TabOrder = (TTabOrder)(short)Order;
				Modified();
			}
		}
		void IOTATabOrderable.SetTabCompOrder(Object Comp, int Order)
		{
			this.SetTabCompOrder(Comp, Order);
		}
		/// <summary>
		/// Only horizontal and vertical window centering can be enabled, and only when nothing is
		/// selected or the root is among the selections; every other affect reports state 0.
		/// </summary>
		protected internal OTAAlignableState GetAlignAffectState(OTAAffect Affect)
		{
			OTAAlignableState state = 0;
			switch (Affect)
			{
				case OTAAffect.afHWinCenter:
				case OTAAffect.afVWinCenter:
				{
					if (Selections.Count == 0 || IsRootSelected())
						state = OTAAlignableState.asEnabled;
					break;
				}
			}
			return state;
		}
		OTAAlignableState IOTAAlignableState.GetAlignAffectState(OTAAffect Affect)
		{
			return this.GetAlignAffectState(Affect);
		}
		/// <summary>
		/// Returns 0 for every size affect.
		/// </summary>
		protected internal OTAAlignableState GetSizeAffectState(OTASizeAffect Affect)
		{
			return 0;
		}
		OTAAlignableState IOTAAlignableState.GetSizeAffectState(OTASizeAffect Affect)
		{
			return this.GetSizeAffectState(Affect);
		}
		/// <summary>
		/// Exposes the container's window handle narrowed to int; FContainer must be set.
		/// </summary>
		protected internal int GetHandle()
		{
			return (int)FContainer.Handle;
		}
		int IWindowsSurface.Handle { get { return this.GetHandle(); } }
		protected internal int Handle
		{
			get
			{
				return GetHandle();
			}
		}
		/// <summary>
		/// Index follows the numbering used by CompIndexToComponent. A control, or a component for
		/// which IsNoIconComponent is true, yields null, so only the remaining non-visual
		/// components are offered for creation ordering.
		/// </summary>
		protected internal object GetNVComp(int Index)
		{
			Component component = CompIndexToComponent(Index);
			if (component is TControl || Elrevia.Vcl.Design.ComponentDesigner.Unit.IsNoIconComponent(component))
				return null;
			else
				return component;
		}
		object IOTACreateOrderable.GetNVComp(int Index)
		{
			return this.GetNVComp(Index);
		}
		/// <summary>
		/// Sets the component's ComponentIndex to Order through set_ComponentIndex and marks the
		/// root modified; a null Comp is ignored.
		/// </summary>
		protected internal void SetNVComp(object Comp, int Order)
		{
			if (Comp != null)
			{
				TComponentHelper.set_ComponentIndex(Comp as Component, Order);
				Modified();
			}
		}
		void IOTACreateOrderable.SetNVComp(object Comp, int Order)
		{
			this.SetNVComp(Comp, Order);
		}
		/// <summary>
		/// Maps each edit action to the matching undelete, clipboard, delete, select-all or print
		/// operation. handled is never cleared, so true is returned for every action, including
		/// ones with no case here.
		/// </summary>
		protected internal bool EditAction(TEditAction Action)
		{
			bool handled = true;
			switch (Action)
			{
				case TEditAction.eaUndo:
				{
					DoUndelete();
					break;
				}
				case TEditAction.eaCut:
				{
					CutSelection();
					break;
				}
				case TEditAction.eaCopy:
				{
					CopySelection();
					break;
				}
				case TEditAction.eaPaste:
				{
					PasteSelection();
					break;
				}
				case TEditAction.eaDelete:
				{
					DeleteSelection(false);
					break;
				}
				case TEditAction.eaSelectAll:
				{
					SelectAll();
					break;
				}
				case TEditAction.eaPrint:
				{
					Print();
					break;
				}
			}
			return handled;
		}
		bool IEditHandler.EditAction(TEditAction Action)
		{
			return this.EditAction(Action);
		}
		/// <summary>
		/// Builds the set of enabled edit commands, and nothing is enabled while Container is null.
		/// Print follows the host form, Select All is offered while fewer components are selected
		/// than the root owns, Cut, Copy and Delete need a non-empty selection that excludes the
		/// root, and Create Template needs Copy to be enabled.
		/// </summary>
		protected internal TEditState GetEditState()
		{
			TEditState state = default(TEditState);
			if (Container != null)
			{
				if (Form.GetCanPrint())
					state = TEditState.esCanPrint;
				else
					state = (TEditState)0;
				// The root can be selected but is not one of its own owned components, so it is
				// subtracted before the comparison. Example: root plus 2 children selected gives 3
				// − 1 = 2; with 5 owned components, 2 < 5 sets esCanSelectAll.
				int selectedCount = Selections.Count;
				if (IsRootSelected())
					selectedCount--;
				if (selectedCount < TComponentHelper.get_ComponentCount(Root))
					state |= TEditState.esCanSelectAll;
				if (CanUndelete())
					state |= TEditState.esCanUndo;
				// Delete is enabled even when CanCopySelection rejects the selection; only Cut and
				// Copy depend on it.
				if (Selections.Count > 0 && !IsRootSelected())
				{
					if (CanCopySelection(this))
					{
						state |= TEditState.esCanCut;
						state |= TEditState.esCanCopy;
					}
					state |= TEditState.esCanDelete;
				}
				if (CanPaste())
					state |= TEditState.esCanPaste;
				// Template creation is tested only after Copy was granted. CanCreateTemplate is
				// also stricter, since it rejects selections holding non-Component items.
				if ((state & TEditState.esCanCopy) != 0 && CanCreateTemplate(this))
					state |= TEditState.esCanCreateTemplate;
			}
			return state;
		}
		TEditState IEditHandler.GetEditState()
		{
			return this.GetEditState();
		}
		/// <summary>
		/// Forwards to the design surface when it implements IHintMessage; otherwise the message is
		/// not treated as a hint.
		/// </summary>
		protected internal bool IsHintMsg(ref tagMSG Msg)
		{
			object hintIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports(this.Surface, typeof(IHintMessage).TypeHandle, out hintIntf))
				return (hintIntf as IHintMessage).IsHintMsg(ref Msg);
			else
				return false;
		}
		bool IHintMessage.IsHintMsg(ref tagMSG Msg)
		{
			return this.IsHintMsg(ref Msg);
		}
		/// <summary>
		/// The image list comes from the environment when it implements IImageListProvider, else
		/// null.
		/// </summary>
		protected internal TCustomImageList GetImageList()
		{
			object providerIntf;
			if (Elrevia.Vcl.Units.SysUtils.Supports(this.Environment, typeof(IImageListProvider).TypeHandle, out providerIntf))
				return (providerIntf as IImageListProvider).GetImageList();
			else
				return null;
		}
		TCustomImageList IImageListProvider.GetImageList()
		{
			return this.GetImageList();
		}

		protected internal override void AddClassProp(TList ClassList, object Obj)
		{
		}
		/// <summary>
		/// Places a control that has a parent. When either rectangle is empty, the control is
		/// cascaded clear of siblings sitting at the same corner; otherwise its bounds are mapped
		/// from AdjustmentBounds into AdjustmentRect. Non-controls and parentless controls are left
		/// as they are.
		/// </summary>
		protected internal override void AdjustComponent(Component Component, [In] TRect AdjustmentRect, [In] TRect AdjustmentBounds)
		{
			TFormAdjust adjust;
			adjust.AdjustmentBounds = AdjustmentBounds;
			adjust.AdjustmentRect = AdjustmentRect;
			if (Component is TControl && (object)(Component as TControl).Parent != null)
				if (Elrevia.Vcl.Types.Unit.IsRectEmpty(adjust.AdjustmentRect) || Elrevia.Vcl.Types.Unit.IsRectEmpty(adjust.AdjustmentBounds))
					CascadeComponent(this, Component);
				else
					AdjustComponentBounds(ref adjust, Component);
		}
		/// <summary>
		/// A class can be a frame only if it inherits from TWinControl.
		/// </summary>
		protected internal override bool CanClassBeFrame([TAliasType(typeof(TClass))] TMetaClass Cls)
		{
			return TObjectHelper.InheritsFrom(Cls, (TMetaClass)TWinControl.ga.cla);
		}
		/// <summary>
		/// DisableAlignments and EnableAlignments affect only a windowed root; a non-windowed root
		/// is ignored.
		/// </summary>
		protected internal override void DisableAlignments()
		{
			if (Root is TWinControl)
				(Root as TWinControl).DisableAlign();
		}
		/// <summary>
		/// Tear-down runs in a fixed order. The container reference is dropped, the root is marked
		/// as destroying, and the host form deinitializes for the root. The host form is then
		/// disposed if it implements IDisposable, and only after that is the reference cleared.
		/// </summary>
		protected internal override void DeinitializeDesigner()
		{
			FContainer = null;
			TComponentHelper.Destroying(Root);
			if (FForm != null)
				FForm.DeinitializeDesigner(Root);
			object disposable;
			if (Elrevia.Vcl.Units.SysUtils.Supports(FForm, typeof(IDisposable).TypeHandle, out disposable))
				(disposable as IDisposable).Dispose();
			FForm = null;
		}
		/// <summary>
		/// Frees the root object passed in, which need not be the Root property.
		/// </summary>
		protected internal override void FreeRoot(Component Root)
		{
			TObjectHelper.Free(Root);
		}
		protected internal override void EnableAlignments()
		{
			if (Root is TWinControl)
				(Root as TWinControl).EnableAlign();
		}
		/// <summary>
		/// The new root name becomes the caption of the host window and, when the container is a
		/// custom form, of that form as well.
		/// </summary>
		protected internal override void FinalizeNewRoot(Component Component, [In] string RootName)
		{
			if (FForm != null)
				FForm.Caption = RootName;
			if (FContainer != null && (((TWinControl)FContainer) is TCustomForm))
				((TWinControl)FContainer as TCustomForm).Caption = RootName;
		}
		/// <summary>
		/// Delegates to FormInheritenceRecovery, passing ComponentName by reference so the recovery
		/// can replace it.
		/// </summary>
		protected internal override TRecoveryResult InheritenceRecovery([In] string RootName, [In] string AncestorName, ref String ComponentName, [In] string Names, bool RecoveringFrame)
		{
			return Elrevia.Vcl.Design.FIRecov.Unit.FormInheritenceRecovery(RootName, AncestorName, ref ComponentName, Names, RecoveringFrame);
		}
		/// <summary>
		/// Needs FForm from InitCustomModule. When no container was chosen and the root is
		/// windowed, the host window's form becomes the container.
		/// </summary>
		protected internal override void InitializeDesigner()
		{
			if (FContainer == null && Root is TWinControl)
				FContainer = (TWinControl)FForm.GetForm();
			// The surface is built before SurfaceDesigner because the TDesigner constructor takes
			// it, together with the current selection items.
			Surface = Elrevia.Vcl.Design.VCLSurface.Unit.GetVCLDesignSurface(FForm, FContainer, Root, this as ISurfaceHost, this as IEditHandler, this as IDesigner);
			SurfaceDesigner = new TDesigner(Surface, Selections.Items, new TEnvironmentTools(Environment) as ITools) as ISurfaceDesigner;
			// Runs after setup, so the host form's modified state is cleared once the surface
			// exists.
			Form.Unmodify();
		}
		/// <summary>
		/// Menu items are the only components treated as blank-name inheritance exceptions here.
		/// </summary>
		protected internal override bool IsBlankNameInheritenceException(Component Component)
		{
			return Component is TMenuItem;
		}
		/// <summary>
		/// Asks whether links should be redirected, substituting the root and component names into
		/// the resource message. Result 6 maps to qrYes, 7 to qrNo, and any other result to
		/// qrCancel.
		/// </summary>
		protected internal override TQueryRedirectLinksResult QueryRedirectLinks([In] string RootName, [In] string ComponentName)
		{
			String message = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks");
			object[] args = new object[2];
			args[0] = RootName;
			args[1] = ComponentName;
			switch (Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(message, args), TMsgDlgType.mtError, YesNoCancelButtons, 25030))
			{
				case 6:
				{
					return TQueryRedirectLinksResult.qrYes;
				}
				case 7:
				{
					return TQueryRedirectLinksResult.qrNo;
				}
				default:
				{
					return TQueryRedirectLinksResult.qrCancel;
				}
			}
		}
		protected internal override void RedirectLinks(Component Root, [In] string LinkName)
		{
		}
		/// <summary>
		/// Shows the read-error dialog. mrOk maps to rerOK, ModalResultIgnoreAll maps to
		/// rerIgnoreAll, and every other result cancels.
		/// </summary>
		protected internal override TRootReadErrorResult RootReadError([In] string Message)
		{
			switch (Elrevia.Vcl.Design.FormRead.Unit.FormReadError(Message))
			{
				case TModalResult.mrOk:
				{
					return TRootReadErrorResult.rerOK;
				}
				case ModalResultIgnoreAll:
				{
					return TRootReadErrorResult.rerIgnoreAll;
				}
				default:
				{
					return TRootReadErrorResult.rerCancel;
				}
			}
		}
		protected internal override void SetDesignerListenerFor(Component Component)
		{
		}
		/// <summary>
		/// A non-windowed root gets a 215 by 150 default and a windowed root 435 by 300, each with
		/// a different final flag. Afterwards the environment's default font is applied to the host
		/// form's font.
		/// </summary>
		protected internal override void SetRootDefaults(Component Component, [In] string RootName)
		{
			if (!(Root is TWinControl))
				Form.SetFormDefaults(Root, RootName, 215, 150, false);
			else
				Form.SetFormDefaults(Root, RootName, 435, 300, true);
			Unit.GetDefaultFont(Environment, (TFont)FForm.GetFont());
		}
		/// <summary>
		/// Chooses the host window and container. It tries the custom module's ICustomDesignForm80
		/// first, then its ICustomDesignForm, whose plain form is wrapped in THostFormWrapper, and
		/// finally built-in fallbacks picked by root type. Each later step runs only while FForm is
		/// still null, so the first source that produces a host form wins.
		/// </summary>
		protected internal override void InitCustomModule()
		{
			ICustomDesignForm designForm;
			ICustomDesignForm80 designForm80;
			TCustomForm hostForm;
			object intf;
			if (CustomModule != null)
			{
				if (Elrevia.Vcl.Units.SysUtils.Supports(CustomModule, typeof(ICustomDesignForm80).TypeHandle, out intf))
				{
					designForm80 = intf as ICustomDesignForm80;
					designForm80.CreateDesignerForm(this as IDesigner, Root, out FForm, out FContainer);
				}
				// Reached when the custom module lacks ICustomDesignForm80 or its
				// CreateDesignerForm left FForm null.
				if (FForm == null)
				{
					if (Elrevia.Vcl.Units.SysUtils.Supports(CustomModule, typeof(ICustomDesignForm).TypeHandle, out intf))
					{
						designForm = intf as ICustomDesignForm;
						designForm.CreateDesignerForm(this as IDesigner, Root, out hostForm, out FContainer);
						FForm = new THostFormWrapper(hostForm, Environment) as IHostForm;
					}
				}
			}
			if (FForm == null)
			{
				if (Root is TWinControl)
				{
					// A form root is its own host window; FContainer is not set on this branch and
					// is filled by the final fallback if still null.
					if (Root is TCustomForm)
						FForm = new THostFormWrapper(Root as TCustomForm, Environment) as IHostForm;
					else
					{
						// Other windowed roots go through TWinControlCustomModule. If it yields no
						// host form, its ICustomDesignForm or a new TWinControlForm, with the root
						// as container, supplies one.
						designForm80 = new TWinControlCustomModule(Root, this as IDesigner) as ICustomDesignForm80;
						designForm80.CreateDesignerForm(this as IDesigner, Root, out FForm, out FContainer);
						if (FForm == null)
						{
							if (Elrevia.Vcl.Units.SysUtils.Supports(designForm80, typeof(ICustomDesignForm).TypeHandle, out intf))
							{
								designForm = intf as ICustomDesignForm;
								designForm.CreateDesignerForm(this as IDesigner, Root, out hostForm, out FContainer);
							}
							else
							{
								// Whether the new TWinControlForm gets virtual sizing follows the
								// cmaVirtualSize attribute of the custom module.
								hostForm = new TWinControlForm(this as IDesigner, (CustomModule.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
								FContainer = Root as TWinControl;
							}
							FForm = new THostFormWrapper(hostForm, Environment) as IHostForm;
						}
					}
				}
				else
				{
					// Non-windowed roots go through TDataModuleCustomModule. The fallback is a
					// TDataModuleForm whose Container becomes FContainer.
					designForm80 = new TDataModuleCustomModule(Root, this as IDesigner) as ICustomDesignForm80;
					designForm80.CreateDesignerForm(this as IDesigner, Root, out FForm, out FContainer);
					if (FForm == null)
					{
						if (Elrevia.Vcl.Units.SysUtils.Supports(designForm80, typeof(ICustomDesignForm).TypeHandle, out intf))
						{
							designForm = intf as ICustomDesignForm;
							designForm.CreateDesignerForm(this as IDesigner, Root, out hostForm, out FContainer);
						}
						else
						{
							hostForm = new TDataModuleForm(Root, this as IDesigner);
							FContainer = (hostForm as TDataModuleForm).Container;
						}
						FForm = new THostFormWrapper(hostForm, Environment) as IHostForm;
					}
				}
			}
			// Any path that left the container unset uses the host window's form as the container.
			if (FContainer == null)
				FContainer = (TWinControl)FForm.GetForm();
		}
		/// <summary>
		/// Finds the root designer for Instance and returns its root when that designer implements
		/// IDesignerHook; otherwise null.
		/// </summary>
		protected internal override Component FindRootOf(MarshalByRefObject Instance)
		{
			Component result = null;
			object hook;
			if (Elrevia.Vcl.Units.SysUtils.Supports(Elrevia.Vcl.Classes.Unit.FindRootDesigner(Instance), typeof(IDesignerHook).TypeHandle, out hook))
				result = (hook as IDesignerHook).GetRoot();
			return result;
		}
		/// <summary>
		/// Shows a warning built from Name and the NonAncestors string. result starts as dwCancel,
		/// so 6 becomes dwYes, 7 becomes dwNo, and any other result, not only 2, leaves dwCancel.
		/// </summary>
		protected internal override TDeleteWarnResult NonAncestorDeleteWarning([In] string Name, [In] string NonAncestors)
		{
			TDeleteWarnResult result = TDeleteWarnResult.dwCancel;
			String message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit), "Elrevia.Vcl.Design.ComponentDesigner:sAncestorDeleteWarning");
			object[] args = new object[2];
			args[0] = Name;
			args[1] = NonAncestors;
			switch (Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(message, args), TMsgDlgType.mtWarning, YesNoCancelButtons, 0))
			{
				case 6:
				{
					result = TDeleteWarnResult.dwYes;
					break;
				}
				case 7:
				{
					result = TDeleteWarnResult.dwNo;
					break;
				}
				case 2:
				{
					result = TDeleteWarnResult.dwCancel;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Only windowed controls have children here; anything else counts 0, and GetControl below
		/// returns null for it.
		/// </summary>
		protected internal override int GetControlCount(MarshalByRefObject APersistent)
		{
			if (APersistent != null && APersistent is TWinControl)
				return (APersistent as TWinControl).ControlCount;
			else
				return 0;
		}
		protected internal override Component GetControl(MarshalByRefObject APersistent, int Index)
		{
			if (APersistent != null && APersistent is TWinControl)
				return (APersistent as TWinControl).get_Controls(Index);
			else
				return null;
		}
		protected internal override bool IsTControl(MarshalByRefObject APersistent)
		{
			return APersistent is TControl;
		}
		/// <summary>
		/// Controls report their visual Parent, other components report their Owner, and anything
		/// else has no parent.
		/// </summary>
		protected internal override Component GetParent(MarshalByRefObject APersistent)
		{
			if (APersistent is TControl)
				return (APersistent as TControl).Parent;
			else if (APersistent is Component)
				return TComponentHelper.get_Owner(APersistent as Component);
			else
				return null;
		}
		/// <summary>
		/// Clears bit 1 of the control's ControlStyle only when its parent lacks that bit;
		/// ForceRefuseChildren below clears it regardless of the parent.
		/// </summary>
		protected internal override void RefuseChildren(Component Component)
		{
			if (Component is TWinControl)
			{
				TWinControl control = Component as TWinControl;
				if (((control.Parent.ControlStyle & (TControlStyle)1) == 0))
					control.ControlStyle = control.ControlStyle & unchecked((TControlStyle)~1);
			}
		}
		protected internal override void ForceRefuseChildren(Component Component)
		{
			if (Component is TWinControl)
			{
				TWinControl control = Component as TWinControl;
				control.ControlStyle = control.ControlStyle & unchecked((TControlStyle)~1);
			}
		}
		/// <summary>
		/// Returns the class reference held in TForm.gn.cln as the active class group.
		/// </summary>
		[return: TAliasType(typeof(TPersistentClass))]
		protected internal override TMetaClass GetActiveClassGroup()
		{
			return TForm.gn.cln;
		}
		/// <summary>
		/// The root is sent separately only when the host window is not the root itself, which it
		/// is for a form root.
		/// </summary>
		protected internal override bool SendRootComponent()
		{
			return !object.Equals(Form.GetForm(), Root);
		}
		/// <summary>
		/// Drops both references without the deinitialization and disposal steps of
		/// DeinitializeDesigner.
		/// </summary>
		protected internal override void ClearRootReferences()
		{
			FForm = null;
			FContainer = null;
		}
		/// <summary>
		/// Parents Instance to the host window's form; without a host form nothing happens.
		/// </summary>
		protected internal override void SetInstanceParent(Component Instance)
		{
			if (Form != null)
				TComponentHelper.SetComponentParent(Instance, Form.GetForm());
		}
		/// <summary>
		/// With a selection and AllLevels false, each selected item flips its own children.
		/// Otherwise the whole container is flipped to the requested depth and the surface updates
		/// its containers. Either path calls Modified both before and after the flip, and with no
		/// selection and no container nothing happens.
		/// </summary>
		protected internal override void FlipChildren(bool AllLevels)
		{
			if (Selections != null && Selections.Count > 0 && !AllLevels)
			{
				Modified();
				int first = 0;
				int limit = Selections.Count - 1;
				int i = first;
				if (limit >= i)
				{
					limit++;
					do
					{
						(Selections.Items[i] as IInternalItem).FlipChildren();
						i++;
					} while (i != limit);
				}
				Modified();
			}
			else if (FContainer != null)
			{
				Modified();
				FContainer.FlipChildren(AllLevels);
				Surface.FlipContainers();
				Modified();
			}
		}
		/// <summary>
		/// Full activation (module activation, designer notification and the form editor's
		/// NotifyActivate) happens only when activating a visible form; every other call only
		/// reports the root through RootActivated.
		/// </summary>
		public void Activate(bool Activating)
		{
			if (Activating && Form.Visible)
			{
				Module.Activate(true);
				Designer.RootActivated(this as IRoot);
				if (OTAFormEditor != null)
					OTAFormEditor.NotifyActivate();
			}
			else
				Designer.RootActivated(this as IRoot);
		}
		/// <summary>
		/// Acts only when something is selected, calling ForceCommonParent before streaming the
		/// selection to the clipboard. The memory stream is freed in finally, so it is released
		/// even if streaming or the clipboard copy throws.
		/// </summary>
		public void CopySelection()
		{
			if (Selections.Count > 0)
			{
				ForceCommonParent();
				TMemoryStream stream = new TMemoryStream();
				try
				{
					StreamSelection(stream, false, false, null);
					Elrevia.Vcl.Design.VCLEditors.Unit.CopyStreamToClipboard(stream);
				}
				finally
				{
					stream.Free();
				}
			}
		}
		/// <summary>
		/// ValidateEdit runs first, so copying and deletion start only once it returns. Deletion
		/// follows the copy, so the components still exist when they are streamed.
		/// </summary>
		public void CutSelection()
		{
			Module.ValidateEdit();
			CopySelection();
			DeleteSelection(false);
		}
		/// <summary>
		/// Pasting is possible when the clipboard holds the component format, or holds plain or
		/// Unicode text that PossibleStream accepts. Any exception while reading the clipboard
		/// counts as not pasteable.
		/// </summary>
		public bool CanPaste()
		{
			bool canPaste;
			try
			{
				canPaste = Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(Elrevia.Vcl.Design.VCLEditors.Unit.CF_COMPONENTS)
					|| ((Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(CF_TEXT) || Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(CF_UNICODETEXT))
						&& Elrevia.Vcl.Design.DesignEditors.Unit.PossibleStream(Elrevia.Vcl.Clipbrd.Unit.Clipboard().AsText));
			}
			catch (System.Exception)
			{
				canPaste = false;
			}
			return canPaste;
		}
		/// <summary>
		/// Does nothing when CanPaste is false. Otherwise it validates the edit, reads the
		/// clipboard stream into the current parent with an empty rectangle, and marks the root
		/// modified; the stream is freed in finally.
		/// </summary>
		public void PasteSelection()
		{
			if (CanPaste())
			{
				Module.ValidateEdit();
				TStream stream = Elrevia.Vcl.Design.VCLEditors.Unit.GetClipboardStream();
				try
				{
					SelectReadStream(stream, FindCurrentParent(), true, Elrevia.Vcl.Design.ComponentDesigner.Unit.EmptyRect);
					Modified();
				}
				finally
				{
					stream.Free();
				}
			}
		}
		/// <summary>
		/// All construction arguments go to the TComponentRoot base; the host form and container
		/// are assigned afterwards in InitCustomModule.
		/// </summary>
		public TVCLRootDesigner(IComponentDesigner Designer, IDesignerModule AModule, string AFileName, bool Existing, IDatedStream RootStream, IDatedStream DesignStream, string ARootName, string AAncestor, string AFileSystem)
			: base ( Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem)
		{
		}
		/// <summary>
		/// From here on, each protected internal method calls the TComponentRoot implementation of
		/// the same name, and each explicit interface member forwards to that method. A change to
		/// one wrapper therefore affects every interface routed through it.
		/// </summary>
		protected internal Component FindRootAncestor([In] string AClassName)
		{
			 return base.FindRootAncestor(AClassName);
		}
		Component IDesigner70.FindRootAncestor(String AClassName)
		{
			return this.FindRootAncestor(AClassName);
		}
		/// <summary>
		/// Reached through IInternalRoot, IDesigner60 and ISurfaceHost, so every modification
		/// report from those interfaces ends in base.Modified.
		/// </summary>
		protected internal void Modified()
		{
			 base.Modified();
		}
		void IInternalRoot.Modified()
		{
			this.Modified();
		}
		void IDesigner60.Modified()
		{
			this.Modified();
		}
		void ISurfaceHost.Modified()
		{
			this.Modified();
		}
		protected internal TMethod CreateMethod([In] string Name, TTypeData TypeData)
		{
			 return base.CreateMethod(Name, TypeData);
		}
		TMethod IDesigner60.CreateMethod(string Name, TTypeData TypeData)
		{
			return this.CreateMethod(Name, TypeData);
		}
		protected internal string GetMethodName([In] TMethod Method)
		{
			 return base.GetMethodName(Method);
		}
		string IDesigner60.GetMethodName(TMethod Method)
		{
			return this.GetMethodName(Method);
		}
		protected internal void GetMethods(TTypeData TypeData, TGetStrProc Proc)
		{
			 base.GetMethods(TypeData, Proc);
		}
		void IDesigner60.GetMethods(TTypeData TypeData, TGetStrProc Proc)
		{
			this.GetMethods(TypeData, Proc);
		}
		protected internal string GetPathAndBaseExeName()
		{
			 return base.GetPathAndBaseExeName();
		}
		string IDesigner60.GetPathAndBaseExeName()
		{
			return this.GetPathAndBaseExeName();
		}
		protected internal string GetPrivateDirectory()
		{
			 return base.GetPrivateDirectory();
		}
		string IDesigner60.GetPrivateDirectory()
		{
			return this.GetPrivateDirectory();
		}
		protected internal string GetBaseRegKey()
		{
			 return base.GetBaseRegKey();
		}
		string IDesigner60.GetBaseRegKey()
		{
			return this.GetBaseRegKey();
		}
		protected internal TCustomIniFile GetIDEOptions()
		{
			 return base.GetIDEOptions();
		}
		TCustomIniFile IDesigner60.GetIDEOptions()
		{
			return this.GetIDEOptions();
		}
		protected internal void GetSelections([In] IDesignerSelections List)
		{
			 base.GetSelections(List);
		}
		void IDesigner60.GetSelections(IDesignerSelections List)
		{
			this.GetSelections(List);
		}
		protected internal Boolean MethodExists([In] string Name)
		{
			 return base.MethodExists(Name);
		}
		Boolean IDesigner60.MethodExists(String Name)
		{
			return this.MethodExists(Name);
		}
		protected internal void RenameMethod([In] string CurName, [In] string NewName)
		{
			 base.RenameMethod(CurName, NewName);
		}
		void IDesigner60.RenameMethod(String CurName, String NewName)
		{
			this.RenameMethod(CurName, NewName);
		}
		protected internal void SelectComponent(MarshalByRefObject Instance)
		{
			 base.SelectComponent(Instance);
		}
		void IDesigner60.SelectComponent(MarshalByRefObject Instance)
		{
			this.SelectComponent(Instance);
		}
		protected internal void SetSelections([In] IDesignerSelections List)
		{
			 base.SetSelections(List);
		}
		void IDesigner60.SetSelections(IDesignerSelections List)
		{
			this.SetSelections(List);
		}
		protected internal void ShowMethod([In] string Name)
		{
			 base.ShowMethod(Name);
		}
		void IDesigner60.ShowMethod(String Name)
		{
			this.ShowMethod(Name);
		}
		protected internal void GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
		{
			 base.GetComponentNames(TypeData, Proc);
		}
		void IDesigner60.GetComponentNames(TTypeData TypeData, TGetStrProc Proc)
		{
			this.GetComponentNames(TypeData, Proc);
		}
		protected internal Component GetComponent([In] string Name)
		{
			 return base.GetComponent(Name);
		}
		Component IDesigner60.GetComponent(String Name)
		{
			return this.GetComponent(Name);
		}
		protected internal String GetComponentName(Component Component)
		{
			 return base.GetComponentName(Component);
		}
		String IDesigner60.GetComponentName(Component Component)
		{
			return this.GetComponentName(Component);
		}
		protected internal MarshalByRefObject GetObject([In] String Name)
		{
			 return base.GetObject(Name);
		}
		MarshalByRefObject IDesigner60.GetObject(String Name)
		{
			return this.GetObject(Name);
		}
		protected internal String GetObjectName(MarshalByRefObject Instance)
		{
			 return base.GetObjectName(Instance);
		}
		String IDesigner60.GetObjectName(MarshalByRefObject Instance)
		{
			return this.GetObjectName(Instance);
		}
		protected internal void GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
		{
			 base.GetObjectNames(TypeData, Proc);
		}
		void IDesigner60.GetObjectNames(TTypeData TypeData, TGetStrProc Proc)
		{
			this.GetObjectNames(TypeData, Proc);
		}
		protected internal Boolean MethodFromAncestor([In] TMethod Method)
		{
			 return base.MethodFromAncestor(Method);
		}
		Boolean IDesigner60.MethodFromAncestor(TMethod Method)
		{
			return this.MethodFromAncestor(Method);
		}
		protected internal Component CreateComponent([TAliasType(typeof(TComponentClass))] TMetaClass ComponentClass, Component Parent, Int32 Left, Int32 Top, Int32 Width, Int32 Height)
		{
			 return base.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
		}
		Component IDesigner60.CreateComponent(TMetaClass ComponentClass, Component Parent, Int32 Left, Int32 Top, Int32 Width, Int32 Height)
		{
			return this.CreateComponent(ComponentClass, Parent, Left, Top, Width, Height);
		}
		protected internal Component CreateCurrentComponent(Component Parent, [In] TRect Rect)
		{
			 return base.CreateCurrentComponent(Parent, Rect);
		}
		Component IDesigner60.CreateCurrentComponent(Component Parent, TRect Rect)
		{
			return this.CreateCurrentComponent(Parent, Rect);
		}
		protected internal Boolean IsComponentLinkable(Component Component)
		{
			 return base.IsComponentLinkable(Component);
		}
		Boolean IDesigner60.IsComponentLinkable(Component Component)
		{
			return this.IsComponentLinkable(Component);
		}
		protected internal Boolean IsComponentHidden(Component Component)
		{
			 return base.IsComponentHidden(Component);
		}
		Boolean IDesigner60.IsComponentHidden(Component Component)
		{
			return this.IsComponentHidden(Component);
		}
		protected internal void MakeComponentLinkable(Component Component)
		{
			 base.MakeComponentLinkable(Component);
		}
		void IDesigner60.MakeComponentLinkable(Component Component)
		{
			this.MakeComponentLinkable(Component);
		}
		/// <summary>
		/// IInternalRoot and IDesigner60 share this wrapper.
		/// </summary>
		protected internal void Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			 base.Revert(Instance, PropInfo);
		}
		void IInternalRoot.Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			this.Revert(Instance, PropInfo);
		}
		void IDesigner60.Revert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			this.Revert(Instance, PropInfo);
		}
		/// <summary>
		/// GetIsDormant backs IDesigner60.IsDormant. IsDormant further down calls a separate base
		/// method and serves IInternalRoot, DesignerHide and DesignerShow.
		/// </summary>
		protected internal Boolean GetIsDormant()
		{
			 return base.GetIsDormant();
		}
		Boolean IDesigner60.IsDormant { get { return this.GetIsDormant(); } }
		protected internal void GetProjectModules(TGetModuleProc Proc)
		{
			 base.GetProjectModules(Proc);
		}
		void IDesigner60.GetProjectModules(TGetModuleProc Proc)
		{
			this.GetProjectModules(Proc);
		}
		protected internal IDesigner GetAncestorDesigner()
		{
			 return base.GetAncestorDesigner();
		}
		IDesigner IDesigner60.AncestorDesigner { get { return this.GetAncestorDesigner(); } }
		protected internal Boolean IsSourceReadOnly()
		{
			 return base.IsSourceReadOnly();
		}
		Boolean IDesigner60.IsSourceReadOnly()
		{
			return this.IsSourceReadOnly();
		}
		protected internal TPoint GetScrollRanges([In] TPoint ScrollPosition)
		{
			 return base.GetScrollRanges(ScrollPosition);
		}
		TPoint IDesigner60.GetScrollRanges(TPoint ScrollPosition)
		{
			return this.GetScrollRanges(ScrollPosition);
		}
		protected internal void Edit([In] Component Component)
		{
			 base.Edit(Component);
		}
		void IInternalRoot.Edit(Component Component)
		{
			this.Edit(Component);
		}
		void IDesigner60.Edit(Component Component)
		{
			this.Edit(Component);
		}
		protected internal void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, TTypeData TypeData)
		{
			 base.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
		}
		void IDesigner60.ChainCall(String MethodName, String InstanceName, String InstanceMethod, TTypeData TypeData)
		{
			this.ChainCall(MethodName, InstanceName, InstanceMethod, TypeData);
		}
		protected internal void ChainCall([In] string MethodName, [In] string InstanceName, [In] string InstanceMethod, [In] IEventInfo AEventInfo)
		{
			 base.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
		}
		void IDesigner60.ChainCall(String MethodName, String InstanceName, String InstanceMethod, IEventInfo AEventInfo)
		{
			this.ChainCall(MethodName, InstanceName, InstanceMethod, AEventInfo);
		}
		/// <summary>
		/// Defaults to false; EditAction and CutSelection both call it with false.
		/// </summary>
		protected internal void DeleteSelection([DefaultParameterValue(false)] bool ADoAll)
		{
			 base.DeleteSelection(ADoAll);
		}
		void ISurfaceHost.DeleteSelection(Boolean ADoAll)
		{
			this.DeleteSelection(ADoAll);
		}
		void IDesigner60.DeleteSelection(Boolean ADoAll)
		{
			this.DeleteSelection(ADoAll);
		}
		protected internal void ClearSelection()
		{
			 base.ClearSelection();
		}
		void IDesigner60.ClearSelection()
		{
			this.ClearSelection();
		}
		protected internal void NoSelection()
		{
			 base.NoSelection();
		}
		void IDesigner60.NoSelection()
		{
			this.NoSelection();
		}
		protected internal void ModuleFileNames(ref string ImplFileName, ref String IntfFileName, ref String FormFileName)
		{
			 base.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
		}
		void IDesigner60.ModuleFileNames(ref string ImplFileName, ref String IntfFileName, ref String FormFileName)
		{
			this.ModuleFileNames(ref ImplFileName, ref IntfFileName, ref FormFileName);
		}
		protected internal string GetRootClassName()
		{
			 return base.GetRootClassName();
		}
		string IDesigner60.GetRootClassName()
		{
			return this.GetRootClassName();
		}
		protected internal String UniqueName([In] string ClassName)
		{
			 return base.UniqueName(ClassName);
		}
		string ISurfaceHost.UniqueName(String ClassName)
		{
			return this.UniqueName(ClassName);
		}
		String IDesigner60.UniqueName(String ClassName)
		{
			return this.UniqueName(ClassName);
		}
		/// <summary>
		/// Both IRoot.Root and IDesigner60.Root read through this wrapper.
		/// </summary>
		protected internal Component GetRoot()
		{
			 return base.GetRoot();
		}
		Component IRoot.Root { get { return this.GetRoot(); } }
		Component IDesigner60.Root { get { return this.GetRoot(); } }
		protected internal void ModalEdit(char EditKey, [In] IActivatable ReturnWindow)
		{
			 base.ModalEdit(EditKey, ReturnWindow);
		}
		void ISurfaceHost.ModalEdit(char EditKey, IActivatable ReturnWindow)
		{
			this.ModalEdit(EditKey, ReturnWindow);
		}
		void IDesigner60.ModalEdit(char EditKey, IActivatable ReturnWindow)
		{
			this.ModalEdit(EditKey, ReturnWindow);
		}
		protected internal void SelectItemName([In] string PropertyName)
		{
			 base.SelectItemName(PropertyName);
		}
		void ISurfaceHost.SelectItemName(String PropertyName)
		{
			this.SelectItemName(PropertyName);
		}
		void IDesigner60.SelectItemName(String PropertyName)
		{
			this.SelectItemName(PropertyName);
		}
		protected internal void Resurrect()
		{
			 base.Resurrect();
		}
		void IInternalRoot.Resurrect()
		{
			this.Resurrect();
		}
		void IDesigner60.Resurrect()
		{
			this.Resurrect();
		}
		protected internal void Align(OTAAffect Affect)
		{
			 base.Align(Affect);
		}
		void IOTAAlignable.Align(OTAAffect Affect)
		{
			this.Align(Affect);
		}
		protected internal void Size(OTASizeAffect Affect, int Value)
		{
			 base.Size(Affect, Value);
		}
		void IOTAAlignable.Size(OTASizeAffect Affect, int Value)
		{
			this.Size(Affect, Value);
		}
		protected internal int GetCompCount()
		{
			 return base.GetCompCount();
		}
		int IRoot.GetCompCount()
		{
			return this.GetCompCount();
		}
		int IOTACreateOrderable.GetCompCount()
		{
			return this.GetCompCount();
		}
		protected internal string GetCompName(Int32 Index)
		{
			 return base.GetCompName(Index);
		}
		string IRoot.GetCompName(Int32 Index)
		{
			return this.GetCompName(Index);
		}
		string IOTACreateOrderable.GetCompName(Int32 Index)
		{
			return this.GetCompName(Index);
		}
		protected internal string GetCompType(Int32 Index)
		{
			 return base.GetCompType(Index);
		}
		string IRoot.GetCompType(Int32 Index)
		{
			return this.GetCompType(Index);
		}
		string IOTACreateOrderable.GetCompType(Int32 Index)
		{
			return this.GetCompType(Index);
		}
		protected internal Component FindGlobalComponent([In] string Name)
		{
			 return base.FindGlobalComponent(Name);
		}
		Component ISurfaceHost.FindGlobalComponent(String Name)
		{
			return this.FindGlobalComponent(Name);
		}
		protected internal ICustomModule GetCustomModule()
		{
			 return base.GetCustomModule();
		}
		ICustomModule IInternalRoot.CustomModule { get { return this.GetCustomModule(); } }
		ICustomModule ISurfaceHost.GetCustomModule()
		{
			return this.GetCustomModule();
		}
		protected internal ISelectionEditorList GetSelectionEditors()
		{
			 return base.GetSelectionEditors();
		}
		ISelectionEditorList ISurfaceHost.GetSelectionEditors()
		{
			return this.GetSelectionEditors();
		}
		protected internal IComponentEditor GetComponentEditor()
		{
			 return base.GetComponentEditor();
		}
		IComponentEditor ISurfaceHost.GetComponentEditor()
		{
			return this.GetComponentEditor();
		}
		protected internal IItem FindSelection(MarshalByRefObject Instance)
		{
			 return base.FindSelection(Instance);
		}
		IItem ISurfaceHost.FindSelection(MarshalByRefObject Instance)
		{
			return this.FindSelection(Instance);
		}
		protected internal IInternalPaletteItem GetPaletteItem([TAliasType(typeof(TComponentClass))] TMetaClass ComponentClass)
		{
			 return base.GetPaletteItem(ComponentClass);
		}
		protected internal void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			 base.ValidateRename(AComponent, CurName, NewName);
		}
		void ISurfaceHost.ValidateRename(Component AComponent, String CurName, String NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal void InstanceInserted(MarshalByRefObject AInstance)
		{
			 base.InstanceInserted(AInstance);
		}
		void ISurfaceHost.InstanceInserted(MarshalByRefObject AInstance)
		{
			this.InstanceInserted(AInstance);
		}
		protected internal void InstanceRemoved(MarshalByRefObject AInstance)
		{
			 base.InstanceRemoved(AInstance);
		}
		void ISurfaceHost.InstanceRemoved(MarshalByRefObject AInstance)
		{
			this.InstanceRemoved(AInstance);
		}
		protected internal Boolean ModifiableFrame(Component AComponent)
		{
			 return base.ModifiableFrame(AComponent);
		}
		Boolean ISurfaceHost.ModifiableFrame(Component AComponent)
		{
			return this.ModifiableFrame(AComponent);
		}
		protected internal void ValidateModification()
		{
			 base.ValidateModification();
		}
		void ISurfaceHost.ValidateModification()
		{
			this.ValidateModification();
		}
		protected internal Boolean HasSelectableChildren(Component AComponent)
		{
			 return base.HasSelectableChildren(AComponent);
		}
		Boolean ISurfaceHost.HasSelectableChildren(Component AComponent)
		{
			return this.HasSelectableChildren(AComponent);
		}
		protected internal void EditComponent([In] Component Component)
		{
			 base.EditComponent(Component);
		}
		void ISurfaceHost.EditComponent(Component Component)
		{
			this.EditComponent(Component);
		}
		protected internal Boolean GetTextDFM()
		{
			 return base.GetTextDFM();
		}
		Boolean ISurfaceHost.GetTextDFM()
		{
			return this.GetTextDFM();
		}
		protected internal Boolean CanRevert()
		{
			 return base.CanRevert();
		}
		Boolean ISurfaceHost.CanRevert()
		{
			return this.CanRevert();
		}
		protected internal Boolean CanModify()
		{
			 return base.CanModify();
		}
		Boolean ISurfaceHost.CanModify()
		{
			return this.CanModify();
		}
		protected internal IDesignerSelections GetSelection()
		{
			 return base.GetSelection();
		}
		IDesignerSelections ISurfaceHost.GetSelection()
		{
			return this.GetSelection();
		}
		protected internal Boolean GetLocked()
		{
			 return base.GetLocked();
		}
		Boolean ISurfaceHost.GetLocked()
		{
			return this.GetLocked();
		}
		protected internal Boolean CanUndelete()
		{
			 return base.CanUndelete();
		}
		Boolean ISurfaceHost.CanUndelete()
		{
			return this.CanUndelete();
		}
		protected internal void Dialog(TDesignDialog Dialog)
		{
			 base.Dialog(Dialog);
		}
		void ISurfaceHost.Dialog(TDesignDialog Dialog)
		{
			this.Dialog(Dialog);
		}
		protected internal void Command(TDesignCommand Command)
		{
			 base.Command(Command);
		}
		void ISurfaceHost.Command(TDesignCommand Command)
		{
			this.Command(Command);
		}
		protected internal void DoUndelete()
		{
			 base.DoUndelete();
		}
		void ISurfaceHost.DoUndelete()
		{
			this.DoUndelete();
		}
		protected internal void ShowHelp()
		{
			 base.ShowHelp();
		}
		void ISurfaceHost.ShowHelp()
		{
			this.ShowHelp();
		}
		protected internal int GetSelectableComponentCount()
		{
			 return base.GetSelectableComponentCount();
		}
		int ISurfaceHost.SelectableComponentCount { get { return this.GetSelectableComponentCount(); } }
		protected internal Component GetSelectableComponents(int Index)
		{
			 return base.GetSelectableComponents(Index);
		}
		/// <summary>
		/// Indexer returning the Index-th selectable component; SelectableComponentCount gives the
		/// matching count.
		/// </summary>
		Component ISurfaceHost.this[Int32 Index] { get { return this.GetSelectableComponents(Index); } }
		protected internal TMethod CreateMethod([In] string Name, [In] IEventInfo AEventInfo)
		{
			 return base.CreateMethod(Name, AEventInfo);
		}
		TMethod IDesigner.CreateMethod(String Name, IEventInfo AEventInfo)
		{
			return this.CreateMethod(Name, AEventInfo);
		}
		protected internal void GetMethods([In] IEventInfo AEventInfo, TGetStrProc Proc)
		{
			 base.GetMethods(AEventInfo, Proc);
		}
		void IDesigner.GetMethods(IEventInfo AEventInfo, TGetStrProc Proc)
		{
			this.GetMethods(AEventInfo, Proc);
		}
		protected internal void SelectComponent([In] IDesignObject ADesignObject)
		{
			 base.SelectComponent(ADesignObject);
		}
		void IDesigner.SelectComponent(IDesignObject ADesignObject)
		{
			this.SelectComponent(ADesignObject);
		}
		protected internal bool CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			 return base.CanRevert(Instance, PropInfo);
		}
		bool IInternalRoot.CanRevert(MarshalByRefObject Instance, System.Reflection.MemberInfo PropInfo)
		{
			return this.CanRevert(Instance, PropInfo);
		}
		protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
		{
			 base.CopySelectionToStream(S, UnitDependencies);
		}
		void IInternalRoot.CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
		{
			this.CopySelectionToStream(S, UnitDependencies);
		}
		[return: TAliasType(typeof(TCustomModuleClass))]
		protected internal TBaseCustomModule.bw GetCustomModuleClass()
		{
			 return base.GetCustomModuleClass();
		}
		TBaseCustomModule.bw IInternalRoot.GetCustomModuleClass()
		{
			return this.GetCustomModuleClass();
		}
		protected internal String GetRootBaseClass()
		{
			 return base.GetRootBaseClass();
		}
		String IInternalRoot.RootBaseClass { get { return this.GetRootBaseClass(); } }
		[return: TAliasType(typeof(TClass))]
		protected internal TMetaClass GetRootClass()
		{
			 return base.GetRootClass();
		}
		protected internal IInternalComponentDesigner GetComponentDesigner()
		{
			 return base.GetComponentDesigner();
		}
		IInternalComponentDesigner IInternalRoot.Designer { get { return this.GetComponentDesigner(); } }
		protected internal IUpdateManager GetUpdateManager()
		{
			 return base.GetUpdateManager();
		}
		IUpdateManager IInternalRoot.UpdateManager { get { return this.GetUpdateManager(); } }
		protected internal TComponentRoot Implementor()
		{
			 return base.Implementor();
		}
		TComponentRoot IInternalRoot.Implementor()
		{
			return this.Implementor();
		}
		/// <summary>
		/// DesignerHide and DesignerShow test this before touching the host window.
		/// </summary>
		protected internal bool IsDormant()
		{
			 return base.IsDormant();
		}
		bool IInternalRoot.IsDormant()
		{
			return this.IsDormant();
		}
		protected internal bool IsFrame(MarshalByRefObject AInstance)
		{
			 return base.IsFrame(AInstance);
		}
		bool IInternalRoot.IsFrame(MarshalByRefObject AInstance)
		{
			return this.IsFrame(AInstance);
		}
		protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect)
		{
			 base.PasteSelectionFromStream(S, Parent, Rect);
		}
		void IInternalRoot.PasteSelectionFromStream(TMemoryStream S, Component Parent, TRect Rect)
		{
			this.PasteSelectionFromStream(S, Parent, Rect);
		}
		protected internal void RemoveDependenciesOn([In] Component Component)
		{
			 base.RemoveDependenciesOn(Component);
		}
		void IInternalRoot.RemoveDependenciesOn(Component Component)
		{
			this.RemoveDependenciesOn(Component);
		}
		protected internal void Select(MarshalByRefObject Component, bool Extend)
		{
			 base.Select(Component, Extend);
		}
		void IInternalRoot.Select(MarshalByRefObject Component, bool Extend)
		{
			this.Select(Component, Extend);
		}
		protected internal void SetActive(bool Value)
		{
			 base.SetActive(Value);
		}
		void IInternalRoot.SetActive(bool Value)
		{
			this.SetActive(Value);
		}
		protected internal void SetControlsLocked(bool Value)
		{
			 base.SetControlsLocked(Value);
		}
		void IInternalRoot.SetControlsLocked(bool Value)
		{
			this.SetControlsLocked(Value);
		}
		protected internal void UpdateDependencies()
		{
			 base.UpdateDependencies();
		}
		void IInternalRoot.UpdateDependencies()
		{
			this.UpdateDependencies();
		}
		protected internal void UpdateOptions()
		{
			 base.UpdateOptions();
		}
		void IInternalRoot.UpdateOptions()
		{
			this.UpdateOptions();
		}
		/// <summary>
		/// Forwards to the base without touching FForm or FContainer here.
		/// </summary>
		protected internal void Close()
		{
			 base.Close();
		}
		void IRoot.Close()
		{
			this.Close();
		}
		protected internal void CreateComponent(IInternalPaletteItem Item)
		{
			 base.CreateComponent(Item);
		}
		void IRoot.CreateComponent(IInternalPaletteItem Item)
		{
			this.CreateComponent(Item);
		}
		protected internal void CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
		{
			 base.CreateComponentPos(Item, X, Y);
		}
		void IRoot.CreateComponentPos(IInternalPaletteItem Item, int X, int Y)
		{
			this.CreateComponentPos(Item, X, Y);
		}
		protected internal string FindCompClass([In] string CompName)
		{
			 return base.FindCompClass(CompName);
		}
		string IRoot.FindCompClass(String CompName)
		{
			return this.FindCompClass(CompName);
		}
		protected internal string GetAncestorName()
		{
			 return base.GetAncestorName();
		}
		string IRoot.GetAncestorName()
		{
			return this.GetAncestorName();
		}
		protected internal void GetDependentRoots(TGetRootProc Proc)
		{
			 base.GetDependentRoots(Proc);
		}
		void IRoot.GetDependentRoots(TGetRootProc Proc)
		{
			this.GetDependentRoots(Proc);
		}
		protected internal string GetDesignClassName()
		{
			 return base.GetDesignClassName();
		}
		string IRoot.GetDesignClassName()
		{
			return this.GetDesignClassName();
		}
		protected internal void GetDependencies(TGetRootProc Proc)
		{
			 base.GetDependencies(Proc);
		}
		void IRoot.GetDependencies(TGetRootProc Proc)
		{
			this.GetDependencies(Proc);
		}
		protected internal ICompInfo GetCompInfo(int Index)
		{
			 return base.GetCompInfo(Index);
		}
		ICompInfo IRoot.GetCompInfo(int Index)
		{
			return this.GetCompInfo(Index);
		}
		protected internal IDesignerModule GetModule()
		{
			 return base.GetModule();
		}
		IDesignerModule IRoot.Module { get { return this.GetModule(); } }
		protected internal string GetFileSystem()
		{
			 return base.GetFileSystem();
		}
		string IRoot.GetFileSystem()
		{
			return this.GetFileSystem();
		}
		protected internal String GetRootName()
		{
			 return base.GetRootName();
		}
		string IRoot.GetRootName()
		{
			return this.GetRootName();
		}
		protected internal void GetUnits(TGetStrProc Proc)
		{
			 base.GetUnits(Proc);
		}
		void IRoot.GetUnits(TGetStrProc Proc)
		{
			this.GetUnits(Proc);
		}
		protected internal void GoDormant()
		{
			 base.GoDormant();
		}
		void IRoot.GoDormant()
		{
			this.GoDormant();
		}
		protected internal void RenameRootMethod([In] string CurName, [In] string NewName)
		{
			 base.RenameRootMethod(CurName, NewName);
		}
		void IRoot.RenameRootMethod(String CurName, String NewName)
		{
			this.RenameRootMethod(CurName, NewName);
		}
		protected internal Boolean RenameComponent([In] String CurName, [In] String NewName)
		{
			 return base.RenameComponent(CurName, NewName);
		}
		Boolean IRoot.RenameComponent(String CurName, String NewName)
		{
			return this.RenameComponent(CurName, NewName);
		}
		protected internal void RemoveDependentLinks()
		{
			 base.RemoveDependentLinks();
		}
		void IRoot.RemoveDependentLinks()
		{
			this.RemoveDependentLinks();
		}
		protected internal void SetFileSystem([In] string FileSystem)
		{
			 base.SetFileSystem(FileSystem);
		}
		void IRoot.SetFileSystem(String FileSystem)
		{
			this.SetFileSystem(FileSystem);
		}
		protected internal void SetRootName([In] string AName)
		{
			 base.SetRootName(AName);
		}
		void IRoot.SetRootName(String AName)
		{
			this.SetRootName(AName);
		}
		protected internal void SetSelection([In] string Name)
		{
			 base.SetSelection(Name);
		}
		void IRoot.SetSelection(String Name)
		{
			this.SetSelection(Name);
		}
		protected internal IOTAFormEditor GetFormEditor()
		{
			 return base.GetFormEditor();
		}
		IOTAFormEditor IRoot.GetFormEditor()
		{
			return this.GetFormEditor();
		}
		protected internal TStream FormFileOpen()
		{
			 return base.FormFileOpen();
		}
		TStream IFile.FormFileOpen()
		{
			return this.FormFileOpen();
		}
		protected internal string GetFileName()
		{
			 return base.GetFileName();
		}
		string IFile.FileName { get { return this.GetFileName(); } }
		protected internal Int32 GetTimeAtLoad()
		{
			 return base.GetTimeAtLoad();
		}
		Int32 IFile.TimeAtLoad { get { return this.GetTimeAtLoad(); } }
		protected internal Int32 GetModifyTime()
		{
			 return base.GetModifyTime();
		}
		Int32 IFile.ModifyTime { get { return this.GetModifyTime(); } }
		protected internal Boolean CheckFileDate()
		{
			 return base.CheckFileDate();
		}
		Boolean IFile.CheckFileDate()
		{
			return this.CheckFileDate();
		}
		protected internal void Rename([In] String NewFileName)
		{
			 base.Rename(NewFileName);
		}
		void IFile.Rename(String NewFileName)
		{
			this.Rename(NewFileName);
		}
		protected internal void Save()
		{
			 base.Save();
		}
		void IFile.Save()
		{
			this.Save();
		}
		/// <summary>
		/// Moves a newly placed control so its top-left corner does not land on a sibling's corner.
		/// The start point is first clamped inside the parent's client area. Whenever a sibling
		/// shares the corner, the point moves one grid step right and down, is clamped again, and
		/// the search restarts. Example: with an 8 by 8 grid, a control at (8,8) with a sibling
		/// also at (8,8) moves to (16,16).
		/// </summary>
		private static void CascadeComponent([In] TVCLRootDesigner designer, Component component)
		{
			TControl control = component as TControl;
			TControl _ctl;
			int i;
			int _curTop = control.Top;
			bool _yes;
			int _curLeft = control.Left;
			if (_curTop + control.Height > ((TControl)control.Parent).ClientHeight)
				_curTop = ((TControl)control.Parent).ClientHeight - control.Height;
			if (_curLeft + control.Width > ((TControl)control.Parent).ClientWidth)
				_curLeft = ((TControl)control.Parent).ClientWidth - control.Width;
			do
			{
				_yes = false;
				// Siblings are scanned from the last index down, and the scan stops at the first
				// one sharing the corner.
				for (i = control.Parent.ControlCount - 1; i >= 0; i--)
				{
					_ctl = control.Parent.get_Controls(i);
					if (_ctl.Top == _curTop && _ctl.Left == _curLeft && !object.Equals(_ctl, 
						    component))
					{
						int _prevTop = _curTop;
						int _prevLeft = _curLeft;
						_curTop += designer.SurfaceDesigner.GridSize.Y;
						_curLeft += designer.SurfaceDesigner.GridSize.X;
						if (_curTop + control.Height > ((TControl)control.Parent).ClientHeight)
							_curTop = ((TControl)control.Parent).ClientHeight - control.Height;
						if (_curLeft + control.Width > ((TControl)control.Parent).ClientWidth)
							_curLeft = ((TControl)control.Parent).ClientWidth - control.Width;
						// Another pass is made only if the step actually moved the point. Once
						// clamping pins it at the bottom-right limit, the loop ends even if a
						// sibling still shares the corner.
						_yes = (_curLeft != _prevLeft) || (_curTop != _prevTop);
						break;
					}
				}
			} while (_yes);
			// The size is kept; only the position changes.
			control.SetBounds(_curLeft, _curTop, control.Width, control.Height);
		}
		/// <summary>
		/// Maps a control from the AdjustmentBounds frame into AdjustmentRect by keeping its offset
		/// from the top-left corner. It also stretches the control when it touches the right or
		/// bottom edge of the bounds and the rectangle is larger in that direction. Example: bounds
		/// (0,0,100,50), rect (10,20,130,70), control at left 60 with width 40. It touches the
		/// right edge at 100, so it moves to left 70 and grows by 120 − 100 = 20 to width 60.
		/// </summary>
		private static void AdjustComponentBounds([In] ref TFormAdjust adjust, Component component)
		{
			TControl control = component as TControl;
			int _width, _height, _incr;
			int _curLeft = control.Left - adjust.AdjustmentBounds.Left + adjust.AdjustmentRect.Left;
			int _curTop = control.Top - adjust.AdjustmentBounds.Top + adjust.AdjustmentRect.Top;
			_width = control.Width;
			_height = control.Height;
			// The edge test uses the control's position before the move, since SetBounds runs only
			// at the end.
			if (control.Left + _width == adjust.AdjustmentBounds.Right)
			{
				_incr = adjust.AdjustmentRect.Right - adjust.AdjustmentRect.Left - (
					        adjust.AdjustmentBounds.Right - adjust.AdjustmentBounds.Left);
				// Only positive differences are added, so a smaller target rectangle never shrinks
				// the control.
				if (_incr > 0)
					_width += _incr;
			}
			if (control.Top + _height == adjust.AdjustmentBounds.Bottom)
			{
				_incr = adjust.AdjustmentRect.Bottom - adjust.AdjustmentRect.Top - (
					        adjust.AdjustmentBounds.Bottom - adjust.AdjustmentBounds.Top);
				if (_incr > 0)
					_height += _incr;
			}
			control.SetBounds(_curLeft, _curTop, _width, _height);
		}
		private static bool ShowControlHelp([In] TVCLRootDesigner designer, Component component)
		{
			int i;
			bool _found = false;
			int _ctx = default(int);
			String _helpFile = null;
			if (!_found || String.IsNullOrEmpty(_helpFile))
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.VclFormDesigner:sNoHelpFile"));
			i = 1;
			if (_ctx == 0)
				i = 11;
			designer.Environment.ShowContextHelp(_helpFile, i, _ctx);
			return _found;
		}
		/// <summary>
		/// Copying is refused when any selected Component satisfies IsNoIconComponent.
		/// Non-Component selections do not block it, and an empty selection returns true.
		/// </summary>
		private static bool CanCopySelection([In] TVCLRootDesigner designer)
		{
			for (int i = 0; i < designer.Selections.Count; i++)
			{
				if (designer.Selections[i] is Component && Elrevia.Vcl.Design.ComponentDesigner.Unit.IsNoIconComponent(designer.Selections[i] as Component))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Stricter than CanCopySelection: every selection must be a Component for which
		/// IsNoIconComponent is false. An empty selection returns true.
		/// </summary>
		private static bool CanCreateTemplate([In] TVCLRootDesigner designer)
		{
			for (int i = 0; i < designer.Selections.Count; i++)
			{
				if (!(designer.Selections[i] is Component) || Elrevia.Vcl.Design.ComponentDesigner.Unit.IsNoIconComponent(designer.Selections[i] as Component))
					return false;
			}
			return true;
		}
	}
}
