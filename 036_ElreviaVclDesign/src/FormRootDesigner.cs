/*
 * Hosts a designed root (a form, another windowed control, or a non-visual module) in the design
 * environment and answers the studio's tool, edit and surface interfaces for it. Each explicit
 * interface member here forwards to the protected internal method of the same name.
 * InitCustomModule picks the host form (FForm) and the container (FContainer). InitializeDesigner
 * then builds the design surface and TDesigner from them. DeinitializeDesigner or
 * ClearRootReferences drops them again. Tab-order, creation-order, edit and clipboard operations
 * read the current selection or parent, change components, and then call Modified.
 */
namespace Elrevia.Vcl.Design
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;

	internal partial class FormRootDesigner
	{
		/// <summary>
		/// Results of GetAlignAffectState: the first is returned when a command may run, the second
		/// otherwise.
		/// </summary>
		private const Elrevia.Studio.ToolsAPI.OTAAlignableState AffectEnabled = (Elrevia.Studio.ToolsAPI.OTAAlignableState)0;
		private const Elrevia.Studio.ToolsAPI.OTAAlignableState AffectDisabled = (Elrevia.Studio.ToolsAPI.OTAAlignableState)1;
		/// <summary>
		/// The only three affect codes GetAlignAffectState can report as enabled; every other
		/// affect stays disabled.
		/// </summary>
		private const Elrevia.Studio.ToolsAPI.OTAAffect FormLevelAffect1 = (Elrevia.Studio.ToolsAPI.OTAAffect)19;
		private const Elrevia.Studio.ToolsAPI.OTAAffect FormLevelAffect2 = (Elrevia.Studio.ToolsAPI.OTAAffect)20;
		private const Elrevia.Studio.ToolsAPI.OTAAffect FormLevelAffect3 = (Elrevia.Studio.ToolsAPI.OTAAffect)17;

		/// <summary>
		/// Values compared against the MessageDlg result in QueryRedirectLinks and
		/// NonAncestorDeleteWarning.
		/// </summary>
		private const int DialogYes = 6;
		private const int DialogNo = 7;
		private const int DialogCancel = 2;
		private const int RedirectLinksHelpContext = 25030;
		/// <summary>
		/// Button set shown by both confirmation dialogs in this class.
		/// </summary>
		private static readonly TMsgDlgButtons YesNoCancelButtons = (TMsgDlgButtons)11;

		/// <summary>
		/// FormReadError results that RootReadError maps to named outcomes; any other value becomes
		/// rerCancel.
		/// </summary>
		private const TModalResult FormReadOK = (TModalResult)1;
		private const TModalResult FormReadIgnoreAll = (TModalResult)42;

		/// <summary>
		/// Clipboard formats CanPaste checks for text that PossibleStream may accept as a streamed
		/// component.
		/// </summary>
		private const ushort TextClipboardFormat = 1;
		private const ushort UnicodeTextClipboardFormat = 13;

		/// <summary>
		/// Returns the first windowed child of AParent whose TabOrder equals Order, or null when
		/// AParent is null or no child matches. Non-windowed controls are skipped because they have
		/// no tab order here. GetTabCompCount depends on the null result to find the end of the
		/// sequence: with children at TabOrder 0, 1 and 2, asking for Order 3 returns null.
		/// </summary>
		internal Elrevia.Vcl.TWinControl GetTabComponent(Elrevia.Vcl.TWinControl AParent, int Order)
		{
			Elrevia.Vcl.TWinControl result;
			if (AParent != null)
			{
				// With no children LastIndex is -1, so the loop does not run and the method falls
				// through to null.
				int LastIndex = AParent.ControlCount - 1;
				for (int I = 0; I <= LastIndex; I++)
				{
					if (AParent.get_Controls(I) is Elrevia.Vcl.TWinControl && (int)(AParent.get_Controls(I) as Elrevia.Vcl.TWinControl).TabOrder == Order)
					{
						result = AParent.get_Controls(I) as Elrevia.Vcl.TWinControl;
						return result;
					}
				}
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Finds the control whose windowed children make up the tab-order list. It starts from
		/// FindCurrentParent and walks up the Parent chain. It stops at the first control that
		/// accepts controls and holds at least one windowed child. If the walk reaches the host's
		/// form, that form is returned whether or not it has such children; if the chain runs out
		/// first, the result is null. Example: a panel with only labels inside the form fails the
		/// child test, so the form is returned.
		/// </summary>
		internal Elrevia.Vcl.TWinControl GetTabParent()
		{
			Elrevia.Vcl.TWinControl result;
			System.ComponentModel.Component Parent = FindCurrentParent();
			result = null;
			// A non-windowed current parent yields null, and tab-order queries then report no
			// components.
			if (Parent is Elrevia.Vcl.TWinControl)
			{
				result = Parent as Elrevia.Vcl.TWinControl;
				while (result != null && !object.Equals(result, Form.GetForm()))
				{
					if ((result.ControlStyle & Elrevia.Vcl.TControlStyle.csAcceptsControls) != 0)
					{
						int LastIndex = result.ControlCount - 1;
						for (int I = 0; I <= LastIndex; I++)
						{
							if (result.get_Controls(I) is Elrevia.Vcl.TWinControl)
							{
								return result;
							}
						}
					}
					result = result.Parent;
				}
			}
			return result;
		}

        /// <summary>
        /// The host form that InitCustomModule assigns. DeinitializeDesigner and
        /// ClearRootReferences set it back to null. Show, ShowAs, GetState and Activate use it
        /// without a null test, so they presume InitCustomModule has run.
        /// </summary>
        protected internal IHostForm Form
        {
            get
            {
                IHostForm result = FForm;
                return result;
            }

        }


        /// <summary>
        /// The windowed control that holds the designed controls. Depending on the branch taken in
        /// InitCustomModule, it is the root itself, a container supplied by a module, or the host's
        /// form.
        /// </summary>
        protected internal TWinControl Container
        {
            get
            {
                TWinControl result = FContainer;
                return result;
            }

        }


        /// <summary>
        /// The class implements IDesigner itself, so the designer handed out is this object.
        /// </summary>
        protected internal IDesigner GetDesigner()
		{
			IDesigner result = this;
			return result;
		}

		IDesigner IRoot.GetDesigner()
		{
			return this.GetDesigner();
		}

		protected internal Object GetInteropRoot()
		{
			Object result = FInteropRoot;
			return result;
		}

		Object IRoot.GetInteropRoot()
		{
			return this.GetInteropRoot();
		}

		protected internal TDesignerState GetState()
		{
			// The state comes from the host form and is not stored in this class.
			TDesignerState result = Form.GetDesignerState();
			return result;
		}

		TDesignerState IRoot.GetState()
		{
			return this.GetState();
		}

		protected internal void Hide()
		{
			if (Form != null)
			{
				Form.HideWindow();
			}
		}

		void IRoot.Hide()
		{
			this.Hide();
		}

		protected internal void SetInteropRoot(Object AInteropRoot)
		{
			FInteropRoot = AInteropRoot;
		}

		void IRoot.SetInteropRoot(Object AInteropRoot)
		{
			this.SetInteropRoot(AInteropRoot);
		}

		protected internal void Show()
		{
			// Resurrect runs before the window is shown. Activate(true) takes its full path only
			// when Form.Visible is true, so it is called after Show.
			Resurrect();
			Form.Show();
			Activate(true);
		}

		void IRoot.Show()
		{
			this.Show();
		}

		protected internal void ShowAs(TShowState ShowState)
		{
			Resurrect();
			Form.ShowWindow(ShowState);
			// A minimized window is shown but not activated, so the module and the studio are not
			// told it became active.
			if (ShowState != TShowState.ssMinimized)
			{
				Activate(true);
			}
		}

		void IRoot.ShowAs(TShowState ShowState)
		{
			this.ShowAs(ShowState);
		}

		/// <summary>
		/// Opens help only for a selected control other than the root. If nothing is selected, the
		/// root is selected or the selection is non-visual, the method only cancels any drag in
		/// progress.
		/// </summary>
		protected internal void ShowComponentHelp()
		{
			// Cancelling the drag first keeps a drag operation from running on while help is
			// opened.
			SurfaceDesigner.CancelDragging();
			System.ComponentModel.Component AComponent = SelectedComponent();
			if (AComponent != null && !Object.Equals(AComponent, Root))
			{
                if (AComponent is TControl)
				{
					ShowControlHelp(AComponent);
				}
			}
		}

		void IRoot.ShowComponentHelp()
		{
			this.ShowComponentHelp();
		}

		/// <summary>
		/// Hides the host window and records whether it was visible and in what window state, so
		/// DesignerShow can restore it. If the window was already hidden, FVisible becomes false
		/// and DesignerShow later does nothing. Dormant roots are skipped by both methods.
		/// </summary>
		protected internal void DesignerHide()
		{
			if (!IsDormant())
			{
				FVisible = (bool)Form.Visible;
				if (FVisible)
				{
					FWindowState = Form.GetWindowState();
					Form.HideWindow();
				}
			}
		}

		void IInternalRoot.DesignerHide()
		{
			this.DesignerHide();
		}

		protected internal void DesignerShow()
		{
			// Relies on FVisible and FWindowState recorded by a prior DesignerHide; without that
			// call FVisible keeps its earlier value.
			if (!IsDormant() && FVisible)
			{
				Form.ShowWindow(FWindowState);
			}
		}

		void IInternalRoot.DesignerShow()
		{
			this.DesignerShow();
		}

		/// <summary>
		/// The parameterless form passes false, so it only reports the root to
		/// Designer.RootActivated without activating the module.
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
		/// Reads the whole 256-byte keyboard state and converts it to shift flags. If
		/// GetKeyboardState reports failure, an empty shift state is returned rather than partial
		/// data.
		/// </summary>
		protected internal TShiftState GetShiftState()
		{
			TShiftState result;
			Byte[] KeyState = new Byte[256];
			if (Elrevia.Vcl.Units.Windows.GetKeyboardState(KeyState) != (Elrevia.Delphi.LongBool)0)
			{
				result = Elrevia.Vcl.Units.Forms.KeyboardStateToShiftState(KeyState);
			}
			else
			{
				result = (TShiftState)0;
			}
			return result;
		}

		TShiftState IDesigner60.GetShiftState()
		{
			return this.GetShiftState();
		}

		protected internal void Scale(int Factor)
		{
			// Scaling is applied only when the root is its own container, that is, designed
			// directly rather than placed inside a host form.
			if (Object.Equals(Root, Container))
			{
				// Factor is a percentage over 100: a Factor of 150 scales the container by
				// 150/100, one and a half times.
				Container.ScaleBy(Factor, 100);
				Modified();
			}
		}

		void Elrevia.Studio.ToolsAPI.IOTAScaleable.Scale(Int32 Factor)
		{
			this.Scale(Factor);
		}

		/// <summary>
		/// Counts tab positions starting at 0 until the first gap. With TabOrders 0, 1 and 3 the
		/// loop finds 0 and 1, fails at 2, and returns 2. A null tab parent gives 0, since
		/// GetTabComponent returns null for it.
		/// </summary>
		protected internal Int32 GetTabCompCount()
		{
			Int32 result = 0;
			Elrevia.Vcl.TWinControl AParent = GetTabParent();
			while (GetTabComponent(AParent, result) != null)
			{
				result++;
			}
			return result;
		}

		Int32 Elrevia.Studio.ToolsAPI.IOTATabOrderable.GetTabCompCount()
		{
			return this.GetTabCompCount();
		}

		/// <summary>
		/// All out values start as null and the result as false. They are filled only when the tab
		/// parent has a windowed child at exactly this tab order. The class name is read through
		/// the component's class reference, not from the .NET type.
		/// </summary>
		protected internal Boolean GetTabCompInfo(Int32 Order, out String Name, out String ClassName, out Object Comp)
		{
			Boolean result = false;
			Name = null;
			ClassName = null;
			Comp = null;
			Elrevia.Vcl.TWinControl AParent = GetTabParent();
			if (AParent != null)
			{
				Elrevia.Vcl.TWinControl AComponent = GetTabComponent(AParent, Order);
				if (AComponent != null)
				{
					result = true;
					Name = AComponent.Name;
					ClassName = TControl.ClassName((TControl.__n4ca8c4fc9c8d6b046098b255)(Elrevia.Delphi.Units.System.ClassOfObject(AComponent) as TWinControl.WinControlFactoryBase));
					Comp = AComponent;
				}
			}
			return result;
		}

		protected internal void SetTabCompOrder(Object Comp, Int32 Order)
		{
			if (Comp != null)
			{
				(Comp as Elrevia.Vcl.TWinControl).TabOrder = (TTabOrder)(short)Order;
				// Marks the module changed so the new order is saved.
				Modified();
			}
		}

		void Elrevia.Studio.ToolsAPI.IOTATabOrderable.SetTabCompOrder(Object Comp, Int32 Order)
		{
			this.SetTabCompOrder(Comp, Order);
		}

		/// <summary>
		/// An alignment command is enabled only when it is one of the three form-level affects and
		/// either nothing is selected or the root is among the selection. Example: affect 19 with
		/// only a button selected is reported disabled.
		/// </summary>
		protected internal Elrevia.Studio.ToolsAPI.OTAAlignableState GetAlignAffectState(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
		{
			Elrevia.Studio.ToolsAPI.OTAAlignableState result = AffectDisabled;
			if (Affect == FormLevelAffect1 || Affect == FormLevelAffect2 || Affect == FormLevelAffect3)
			{
				if (Selections.Count == 0 || IsRootSelected())
				{
					result = AffectEnabled;
				}
			}
			return result;
		}

		Elrevia.Studio.ToolsAPI.OTAAlignableState Elrevia.Studio.ToolsAPI.IOTAAlignableState.GetAlignAffectState(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
		{
			return this.GetAlignAffectState(Affect);
		}

		protected internal Elrevia.Studio.ToolsAPI.OTAAlignableState GetSizeAffectState(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect)
		{
			// Every size affect is reported disabled for this root.
			Elrevia.Studio.ToolsAPI.OTAAlignableState result = AffectDisabled;
			return result;
		}

		Elrevia.Studio.ToolsAPI.OTAAlignableState Elrevia.Studio.ToolsAPI.IOTAAlignableState.GetSizeAffectState(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect)
		{
			return this.GetSizeAffectState(Affect);
		}

        /// <summary>
        /// Returns the window handle of the container, not of the host form; the two differ when
        /// the root is placed inside a separate host window.
        /// </summary>
        [return: THandle]
        protected internal nint GetHandle()
        {
            nint result = FContainer.Handle;
            return result;
        }

        nint IWindowsSurface.GetHandle()
        {
            return this.GetHandle();
        }

        [THandle]
        protected internal nint Handle
        {
            [return: THandle]
            get
            {
                nint result = GetHandle();
                return result;
            }

        }


        /// <summary>
        /// Maps a creation-order index to a component. Controls and components marked as having no
        /// icon give null, so only non-visual components with an icon are offered for creation
        /// ordering.
        /// </summary>
        protected internal object GetNVComp(int Index)
        {
            object result;
            System.ComponentModel.Component AComponent = CompIndexToComponent(Index);
            if (AComponent is TControl || Elrevia.Vcl.Design.Units.ComponentDesigner.IsNoIconComponent(AComponent))
            {
                result = null;
            }
            else
            {
                result = AComponent;
            }
            return result;
        }

		object Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetNVComp(Int32 Index)
		{
			return this.GetNVComp(Index);
		}

		/// <summary>
		/// Moves the component to position Order in its owner's component list, which sets its
		/// creation order, then marks the module changed. A null Comp leaves everything unchanged.
		/// </summary>
		protected internal void SetNVComp(Object Comp, Int32 Order)
		{
            if (Comp != null)
            {
                TComponentHelper.set_ComponentIndex(Comp as System.ComponentModel.Component, Order);
                Modified();
            }

        }

        void Elrevia.Studio.ToolsAPI.IOTACreateOrderable.SetNVComp(Object Comp, Int32 Order)
		{
			this.SetNVComp(Comp, Order);
		}

        /// <summary>
        /// Dispatches a standard edit command to the matching selection operation. The result is
        /// true for every action, including ones not listed in the switch, which are ignored. Undo
        /// here restores deleted components through DoUndelete.
        /// </summary>
        protected internal Boolean EditAction(TEditAction Action)
		{
			Boolean result = true;
			switch (Action)
			{
				case TEditAction.eaUndo:
					DoUndelete();
					return result;

				case TEditAction.eaCut:
					CutSelection();
					return result;

				case TEditAction.eaCopy:
					CopySelection();
					return result;

				case TEditAction.eaPaste:
					PasteSelection();
					return result;

				case TEditAction.eaDelete:
					DeleteSelection(false);
					return result;

				case TEditAction.eaSelectAll:
					SelectAll();
					return result;

				case TEditAction.eaPrint:
					Print();
					return result;
			}
			return result;
		}

		Boolean IEditHandler.EditAction(TEditAction Action)
		{
			return this.EditAction(Action);
		}

        /// <summary>
        /// Builds the set of enabled edit commands. With no container it returns the empty default.
        /// Print comes from the host form. Cut, copy and delete require a selection that does not
        /// include the root. Cut and copy also need a copyable selection. Create-template is added
        /// only when copy is allowed and the selection qualifies as a template.
        /// </summary>
        protected internal TEditState GetEditState()
        {
			TEditState result = default;
			if (Container != null)
			{
				if (Form.GetCanPrint())
				{
					result = TEditState.esCanPrint;
				}
				else
				{
					result = (TEditState)0;
				}
				// The root is not counted as a component, so it is removed from the selection
				// count before comparing. With the root and 2 of 5 components selected, I = 3 - 1
				// = 2 < 5 and select-all stays enabled; with the root and all 5 selected, I = 5
				// and it is not.
				Int32 I = Selections.Count;
				if (IsRootSelected())
				{
					I -= 1;
				}
				if (I < TComponentHelper.get_ComponentCount(Root))
				{
					result |= TEditState.esCanSelectAll;
				}
				if (CanUndelete())
				{
					result |= TEditState.esCanUndo;
				}
				if (Selections.Count > 0 && !IsRootSelected())
				{
					if (SelectionCanBeCopied(this))
					{
						result |= TEditState.esCanCut;
						result |= TEditState.esCanCopy;
					}
					result |= TEditState.esCanDelete;
				}
				if (CanPaste())
				{
					result |= TEditState.esCanPaste;
				}
				if ((result & TEditState.esCanCopy) != 0 && SelectionCanBeTemplate(this))
				{
					result |= TEditState.esCanCreateTemplate;
				}
			}
			return result;
        }

        TEditState IEditHandler.GetEditState()
        {
            return this.GetEditState();
        }

        /// <summary>
        /// Passes the message to the design surface when it supports IHintMessage; otherwise the
        /// message is not treated as a hint.
        /// </summary>
        protected internal bool IsHintMsg(ref tagMSG Msg)
        {
            bool result;
            object Intf;
            if (Elrevia.Vcl.Units.SysUtils.Supports(Surface, typeof(IHintMessage).TypeHandle, out Intf))
            {
                result = (Intf as IHintMessage).IsHintMsg(ref Msg);
            }
            else
            {
                result = false;
            }
            return result;
        }

        bool IHintMessage.IsHintMsg(ref tagMSG Msg)
        {
            return this.IsHintMsg(ref Msg);
        }

        /// <summary>
        /// The image list comes from the environment when it provides one, and is null otherwise.
        /// </summary>
        protected internal TCustomImageList GetImageList()
        {
            TCustomImageList result;
            object Intf;
            if (Elrevia.Vcl.Units.SysUtils.Supports(Environment, typeof(IImageListProvider).TypeHandle, out Intf))
            {
                result = (Intf as IImageListProvider).GetImageList();
            }
            else
            {
                result = null;
            }
            return result;
        }

        TCustomImageList IImageListProvider.GetImageList()
        {
            return this.GetImageList();
        }

        /// <summary>
        /// Adds the classes Obj needs to ClassList, skipping any class already present. For a
        /// picture holding a graphic, the graphic's class is added. Obj's own class is added when
        /// it is not a MarshalByRefObject and has class info, so one picture can add two entries.
        /// </summary>
        protected internal override void AddClassProp(TList ClassList, Object Obj)
        {
            if (Obj is TPicture && (Obj as TPicture).Graphic != null)
            {
                if (ClassList.IndexOf((object)(Obj as TPicture).Graphic.ClassType()) < 0)
                {
                    ClassList.Add((object)(Obj as TPicture).Graphic.ClassType());
                }
            }
            if (Obj != null && !(Obj is MarshalByRefObject) && (object)Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Obj)) != null)
            {
                if (ClassList.IndexOf((object)Elrevia.Delphi.TObjectHelper.ClassType(Obj)) < 0)
                {
                    ClassList.Add((object)Elrevia.Delphi.TObjectHelper.ClassType(Obj));
                }
            }
        }

        /// <summary>
        /// Positions a newly placed control. Only controls that already have a parent are adjusted.
        /// If either rectangle is empty, the control goes to a free position. Otherwise it is
        /// fitted to the given rectangle and bounds. Non-visual components and parentless controls
        /// are left as they are.
        /// </summary>
        protected internal override void AdjustComponent(System.ComponentModel.Component Component, [System.Runtime.InteropServices.In] TRect AdjustmentRect, [System.Runtime.InteropServices.In] TRect AdjustmentBounds)
        {
            AdjustmentBoundsState State = new AdjustmentBoundsState();
            State.AdjustmentBounds = AdjustmentBounds;
            State.AdjustmentRect = AdjustmentRect;
            if (Component is TControl && (Component as TControl).Parent != null)
            {
                if (Elrevia.Vcl.Units.Windows.IsRectEmpty(ref State.AdjustmentRect) != (Elrevia.Delphi.LongBool)0 || Elrevia.Vcl.Units.Windows.IsRectEmpty(ref State.AdjustmentBounds) != (Elrevia.Delphi.LongBool)0)
                {
                    PlaceAtFreePosition(this, Component);
                }
                else
                {
                    AdjustToBounds(ref State, Component);
                }
            }
        }

        /// <summary>
        /// Any class that inherits from TWinControl may serve as a frame.
        /// </summary>
        protected internal override bool CanClassBeFrame([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference Cls)
        {
            bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Cls, (Elrevia.Delphi.ClassReference)TWinControl.WinControlFactoryBase.Instance);
            return result;
        }

        /// <summary>
        /// Pairs with EnableAlignments; only a windowed root takes part, other roots are left
        /// alone.
        /// </summary>
        protected internal override void DisableAlignments()
        {
            if (Root is TWinControl)
            {
                (Root as TWinControl).DisableAlign();
            }
        }

        /// <summary>
        /// Tears down the host in a fixed order. The container is cleared first. The root is marked
        /// as destroying before the host form deinitializes it. The host is disposed when it
        /// supports IDisposable. Only then is the reference dropped, so the host is still reachable
        /// during its own deinitialization.
        /// </summary>
        protected internal override void DeinitializeDesigner()
        {
            FContainer = null;
            TComponentHelper.Destroying(Root);
            if (FForm != null)
            {
                FForm.DeinitializeDesigner(Root);
            }
            object Intf;
            if (Elrevia.Vcl.Units.SysUtils.Supports(FForm, typeof(IDisposable).TypeHandle, out Intf))
            {
                (Intf as IDisposable).Dispose();
            }
            FForm = null;
        }

        /// <summary>
        /// Frees the root passed in, which shadows the Root property inside this method.
        /// </summary>
        protected internal override void FreeRoot(System.ComponentModel.Component Root)
        {
            Elrevia.Delphi.TObjectHelper.Free(Root);
        }

        protected internal override void EnableAlignments()
        {
            if (Root is TWinControl)
            {
                (Root as TWinControl).EnableAlign();
            }
        }

        /// <summary>
        /// Gives the new root's name to the host window caption and, when the container is itself a
        /// form, to that form's caption too.
        /// </summary>
        protected internal override void FinalizeNewRoot(System.ComponentModel.Component Component, [System.Runtime.InteropServices.In] System.String RootName)
        {
            if (FForm != null)
            {
                FForm.Caption = RootName;
            }
            if (FContainer != null && FContainer is TCustomForm)
            {
                (FContainer as TCustomForm).Caption = RootName;
            }
        }

        protected internal override TRecoveryResult InheritenceRecovery([System.Runtime.InteropServices.In] System.String RootName, [System.Runtime.InteropServices.In] System.String AncestorName, ref System.String ComponentName, [System.Runtime.InteropServices.In] System.String Names, bool RecoveringFrame)
        {
            TRecoveryResult result = Elrevia.Vcl.Design.Units.FIRecov.FormInheritenceRecovery(RootName, AncestorName, ref ComponentName, Names, RecoveringFrame);
            return result;
        }

        /// <summary>
        /// Presumes InitCustomModule has set FForm. If no container was chosen for a windowed root,
        /// the host's form is used. The surface must exist before TDesigner, which wraps it
        /// together with the selection list. Unmodify runs last so that setting up the designer
        /// does not leave the module marked changed.
        /// </summary>
        protected internal override void InitializeDesigner()
        {
            if (FContainer == null && Root is TWinControl)
            {
                FContainer = (TWinControl)(object)FForm.GetForm();
            }
            Surface = Elrevia.Vcl.Design.Units.VCLSurface.GetVCLDesignSurface(FForm, FContainer, Root, this, this, this);
            SurfaceDesigner = new TDesigner(Surface, Selections.Items, new TEnvironmentTools(Environment));
            Form.Unmodify();
        }

        protected internal override bool IsBlankNameInheritenceException(System.ComponentModel.Component Component)
        {
            // Menu items are the one kind of component excepted from blank-name inheritance
            // checks.
            bool result = Component is TMenuItem;
            return result;
        }

        /// <summary>
        /// Asks in an error dialog whether links to the named component should be redirected. The
        /// message is the resource format filled with the root and component names. Yes maps to
        /// qrYes, No to qrNo, and any other result, such as cancel or closing the dialog, to
        /// qrCancel.
        /// </summary>
        protected internal override TQueryRedirectLinksResult QueryRedirectLinks([System.Runtime.InteropServices.In] System.String RootName, [System.Runtime.InteropServices.In] System.String ComponentName)
        {
            String MessageFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.VclFormDesigner), "Elrevia.Vcl.Design.VclFormDesigner:sRedirectLinks");
            Object[] ARguments = new Object[] { RootName, ComponentName };
            TQueryRedirectLinksResult result;
            switch (Elrevia.Vcl.Units.Dialogs.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(MessageFormat, ARguments), TMsgDlgType.mtError, YesNoCancelButtons, RedirectLinksHelpContext))
            {
                case DialogYes:
                    result = TQueryRedirectLinksResult.qrYes;
                    break;

                case DialogNo:
                    result = TQueryRedirectLinksResult.qrNo;
                    break;

                default:
                    result = TQueryRedirectLinksResult.qrCancel;
                    break;
            }
            return result;
        }

        protected internal override void RedirectLinks(System.ComponentModel.Component Root, [System.Runtime.InteropServices.In] System.String LinkName)
        {
        }

        protected internal override TRootReadErrorResult RootReadError([System.Runtime.InteropServices.In] System.String Message)
        {
            TRootReadErrorResult result;
            // Lets the form reader show the error; OK continues, ignore-all suppresses later
            // errors, and anything else cancels the read.
            switch (Elrevia.Vcl.Design.Units.FormRead.FormReadError(Message))
            {
                case FormReadOK:
                    result = TRootReadErrorResult.rerOK;
                    break;

                case FormReadIgnoreAll:
                    result = TRootReadErrorResult.rerIgnoreAll;
                    break;

                default:
                    result = TRootReadErrorResult.rerCancel;
                    break;
            }
            return result;
        }

        protected internal override void SetDesignerListenerFor(System.ComponentModel.Component Component)
        {
        }

        /// <summary>
        /// Non-windowed roots get the first set of values passed to SetFormDefaults and windowed
        /// roots the second. In both cases the host form's font is then reset to the environment's
        /// default.
        /// </summary>
        protected internal override void SetRootDefaults(System.ComponentModel.Component Component, [System.Runtime.InteropServices.In] System.String RootName)
        {
            if (!(Root is TWinControl))
            {
                Form.SetFormDefaults(Root, RootName, 215, 150, false);
            }
            else
            {
                Form.SetFormDefaults(Root, RootName, 435, 300, true);
            }
            Elrevia.Vcl.Design.Units.VclFormDesigner.SetFontToDefault(Environment, (TFont)(object)FForm.GetFont());
        }

        /// <summary>
        /// Fills FForm and FContainer. A custom module is asked first through ICustomDesignForm80,
        /// which supplies a host form directly. Its ICustomDesignForm is tried next, and that form
        /// is wrapped in HostForm2. If neither gives a host, a default module matching the root's
        /// kind (form, other windowed control, or non-visual module) is tried the same way, with a
        /// built-in fallback form. If no container was chosen, the host's own form becomes the
        /// container.
        /// </summary>
        protected internal override void InitCustomModule()
        {
            TCustomForm TempForm;
            object Intf;
            if (CustomModule != null)
            {
                if (Elrevia.Vcl.Units.SysUtils.Supports(CustomModule, typeof(ICustomDesignForm80).TypeHandle, out Intf))
                {
                    (Intf as ICustomDesignForm80).CreateDesignerForm((IDesigner)this, Root, out FForm, out FContainer);
                }
                // The older interface is tried only when the newer one produced no host form.
                if (FForm == null && Elrevia.Vcl.Units.SysUtils.Supports(CustomModule, typeof(ICustomDesignForm).TypeHandle, out Intf))
                {
                    (Intf as ICustomDesignForm).CreateDesignerForm((IDesigner)this, Root, out TempForm, out FContainer);
                    FForm = new HostForm2(TempForm, Environment);
                }
            }
            if (FForm == null)
            {
                TempForm = null;
                ICustomDesignForm80 DefaultModule;
                if (Root is TWinControl)
                {
                    if (Root is TCustomForm)
                    {
                        DefaultModule = new TCustomFormCustomModule(Root, this);
                        DefaultModule.CreateDesignerForm((IDesigner)this, Root, out FForm, out FContainer);
                        if (FForm == null)
                        {
                            if (Elrevia.Vcl.Units.SysUtils.Supports(DefaultModule, typeof(ICustomDesignForm).TypeHandle, out Intf))
                            {
                                (Intf as ICustomDesignForm).CreateDesignerForm((IDesigner)this, Root, out TempForm, out FContainer);
                            }
                            else
                            {
                                // A form root hosts itself: it is both the form to wrap and the
                                // container.
                                TempForm = (TCustomForm)(object)Root;
                                FContainer = (TWinControl)(object)Root;
                            }
                        }
                    }
                    else
                    {
                        DefaultModule = new TWinControlCustomModule(Root, this);
                        DefaultModule.CreateDesignerForm((IDesigner)this, Root, out FForm, out FContainer);
                        if (FForm == null)
                        {
                            if (Elrevia.Vcl.Units.SysUtils.Supports(DefaultModule, typeof(ICustomDesignForm).TypeHandle, out Intf))
                            {
                                (Intf as ICustomDesignForm).CreateDesignerForm((IDesigner)this, Root, out TempForm, out FContainer);
                            }
                            else
                            {
                                // A non-form windowed root is placed inside a TWinControlForm. Its
                                // virtual-size option comes from the custom module's attributes,
                                // and the root stays the container.
                                TempForm = new TWinControlForm((IDesigner)this, (CustomModule.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
                                FContainer = (TWinControl)(object)Root;
                            }
                        }
                    }
                }
                else
                {
                    DefaultModule = new TDataModuleCustomModule(Root, this);
                    DefaultModule.CreateDesignerForm((IDesigner)this, Root, out FForm, out FContainer);
                    if (FForm == null)
                    {
                        if (Elrevia.Vcl.Units.SysUtils.Supports(DefaultModule, typeof(ICustomDesignForm).TypeHandle, out Intf))
                        {
                            (Intf as ICustomDesignForm).CreateDesignerForm((IDesigner)this, Root, out TempForm, out FContainer);
                        }
                        else
                        {
                            // A non-visual root is shown in a TDataModuleForm, whose own container
                            // holds the designed items.
                            TempForm = new TDataModuleForm(Root, (IDesigner)this);
                            FContainer = (TempForm as TDataModuleForm).Container;
                        }
                    }
                }
                // Only a form obtained through ICustomDesignForm or a fallback still needs
                // wrapping; a host from ICustomDesignForm80 is used as is.
                if (FForm == null && TempForm != null)
                {
                    FForm = new HostForm2(TempForm, Environment);
                }
            }
            // Any branch that did not choose a container falls back to the host's form.
            if (FContainer == null)
            {
                FContainer = (TWinControl)(object)FForm.GetForm();
            }
        }

        /// <summary>
        /// Finds the designed root that owns Instance. It asks the instance's persistent path for
        /// its root designer and takes the root from it when it supports IDesignerHook. A null
        /// instance, or a designer without that interface, gives null.
        /// </summary>
        protected internal override System.ComponentModel.Component FindRootOf(System.MarshalByRefObject Instance)
        {
            System.ComponentModel.Component result = null;
            if (Instance != null)
            {
                IDesignerNotify Notify = (Elrevia.Delphi.Units.System.GetClassHelper(Instance, typeof(TPersistentHelper)) as Elrevia.Vcl.IPersistentPath).GetRootDesigner();
                object Intf;
                if (Elrevia.Vcl.Units.SysUtils.Supports(Notify, typeof(IDesignerHook).TypeHandle, out Intf))
                {
                    result = (Intf as IDesignerHook).GetRoot();
                }
            }
            return result;
        }

        /// <summary>
        /// Warns before deleting components that do not come from an ancestor. The result starts as
        /// dwCancel, so any dialog result other than yes, no or cancel also cancels.
        /// </summary>
        protected internal override TDeleteWarnResult NonAncestorDeleteWarning([System.Runtime.InteropServices.In] System.String Name, [System.Runtime.InteropServices.In] System.String NonAncestors)
        {
            TDeleteWarnResult result = TDeleteWarnResult.dwCancel;
            String MessageFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner), "Elrevia.Vcl.Design.ComponentDesigner:sAncestorDeleteWarning");
            Object[] ARguments = new Object[] { Name, NonAncestors };
            switch (Elrevia.Vcl.Units.Dialogs.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(MessageFormat, ARguments), TMsgDlgType.mtWarning, YesNoCancelButtons, 0))
            {
                case DialogYes:
                    result = TDeleteWarnResult.dwYes;
                    break;

                case DialogNo:
                    result = TDeleteWarnResult.dwNo;
                    break;

                case DialogCancel:
                    result = TDeleteWarnResult.dwCancel;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only windowed controls report children; null and every other object count as having
        /// none.
        /// </summary>
        protected internal override int GetControlCount(MarshalByRefObject APersistent)
        {
            int result;
            if (APersistent != null && APersistent is TWinControl)
            {
                result = (APersistent as TWinControl).ControlCount;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        protected internal override System.ComponentModel.Component GetControl(MarshalByRefObject APersistent, int Index)
        {
            System.ComponentModel.Component result;
            if (APersistent != null && APersistent is TWinControl)
            {
                result = (APersistent as TWinControl).get_Controls(Index);
            }
            else
            {
                result = null;
            }
            return result;
        }

        protected internal override bool IsTControl(MarshalByRefObject APersistent)
        {
            bool result = APersistent is TControl;
            return result;
        }

        /// <summary>
        /// The design parent of a control is its Parent. For any other component it is the Owner,
        /// so a non-visual component reports the root or module that owns it.
        /// </summary>
        protected internal override System.ComponentModel.Component GetParent(MarshalByRefObject APersistent)
        {
            System.ComponentModel.Component result;
            if (APersistent is TControl)
            {
                result = (APersistent as TControl).Parent;
            }
            else if (APersistent is System.ComponentModel.Component)
            {
                result = TComponentHelper.get_Owner(APersistent as System.ComponentModel.Component);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Stops a windowed control from accepting children when its parent does not accept them
        /// either; ForceRefuseChildren below removes the flag without that test.
        /// </summary>
        protected internal override void RefuseChildren(System.ComponentModel.Component Component)
        {
            if (Component is TWinControl)
            {
                TWinControl AComponent = Component as TWinControl;
                if ((AComponent.Parent.ControlStyle & TControlStyle.csAcceptsControls) == 0)
                {
                    AComponent.ControlStyle = AComponent.ControlStyle & ~TControlStyle.csAcceptsControls;
                }
            }
        }

        protected internal override void ForceRefuseChildren(System.ComponentModel.Component Component)
        {
            if (Component is TWinControl)
            {
                TWinControl AComponent = Component as TWinControl;
                AComponent.ControlStyle = AComponent.ControlStyle & ~TControlStyle.csAcceptsControls;
            }
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        protected internal override Elrevia.Delphi.ClassReference GetActiveClassGroup()
        {
            // The class group for this designer is the one that TForm's class reference belongs
            // to.
            Elrevia.Delphi.ClassReference result = TForm.FormFactoryBase.Instance;
            return result;
        }

        protected internal override bool SendRootComponent()
        {
            // True when the root is not the host's form itself, that is, when the root is designed
            // inside a separate host window.
            bool result = !Object.Equals(Form.GetForm(), Root);
            return result;
        }

        /// <summary>
        /// Unlike DeinitializeDesigner, this drops both references without deinitializing or
        /// disposing the host.
        /// </summary>
        protected internal override void ClearRootReferences()
        {
            FForm = null;
            FContainer = null;
        }

        /// <summary>
        /// Parents the instance to the host's form; with no host the instance is left unparented.
        /// </summary>
        protected internal override void SetInstanceParent(System.ComponentModel.Component Instance)
        {
            if (Form != null)
            {
                TComponentHelper.SetComponentParent(Instance, Form.GetForm());
            }
        }

        /// <summary>
        /// With a selection and AllLevels false, only the selected items flip their children.
        /// Otherwise the whole container flips, and the surface updates its containers to match.
        /// Modified is called both before and after the flip in each case.
        /// </summary>
        protected internal override void FlipChildren(bool AllLevels)
        {
            if (Selections != null && Selections.Count > 0 && !AllLevels)
            {
                Modified();
                int LastIndex = Selections.Count - 1;
                for (int I = 0; I <= LastIndex; I++)
                {
                    ((IInternalItem)(object)Selections.Items[I]).FlipChildren();
                }
                Modified();
            }
            else if (Container != null)
            {
                Modified();
                Container.FlipChildren(AllLevels);
                Surface.FlipContainers();
                Modified();
            }
        }

        /// <summary>
        /// The full activation path runs only when Activating is true and the host is visible. It
        /// activates the module, reports the root to the designer, and notifies the form editor if
        /// one is attached. In every other case, including Activating true with a hidden host, only
        /// RootActivated is called.
        /// </summary>
        public void Activate(bool Activating)
        {
            if (Activating && Form.Visible)
            {
                Module.Activate(true);
                Designer.RootActivated(this);
                if (OTAFormEditor != null)
                {
                    OTAFormEditor.NotifyActivate();
                }
            }
            else
            {
                Designer.RootActivated(this);
            }
        }

        public void CopySelection()
        {
            if (Selections.Count > 0)
            {
                // The selection is forced under one common parent before streaming, so all copied
                // components are written relative to the same parent.
                ForceCommonParent();
                TMemoryStream Stream = new TMemoryStream();
                // The memory stream is freed in finally, so a failure while streaming or copying
                // to the clipboard does not leak it.
                try
                {
                    StreamSelection(Stream, false, false, null);
                    Elrevia.Vcl.Design.Units.VCLEditors.CopyStreamToClipboard(Stream);
                }
                finally
                {
                    ((TStream)Stream).Free();
                }
            }
        }

        public void CutSelection()
        {
            // Editing is validated first; if that throws, nothing is copied or deleted. Copying
            // comes before deleting so the clipboard holds the components that are removed.
            Module.ValidateEdit();
            CopySelection();
            DeleteSelection(false);
        }

        public bool CanPaste()
        {
            bool result;
            try
            {
                // Pasting is possible when the clipboard holds the component format, or holds
                // plain or Unicode text that PossibleStream accepts as streamed components.
                result = Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS)
                    || ((Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(TextClipboardFormat) || Elrevia.Vcl.Units.Clipbrd.Clipboard().HasFormat(UnicodeTextClipboardFormat))
                        && Elrevia.Vcl.Design.Units.DesignEditors.PossibleStream(Elrevia.Vcl.Units.Clipbrd.Clipboard().AsText));
            }
            catch (System.Exception)
            {
                result = false;
            }
            return result;
        }

        public void PasteSelection()
        {
            if (CanPaste())
            {
                Module.ValidateEdit();
                TStream Stream = Elrevia.Vcl.Design.Units.VCLEditors.GetClipboardStream();
                try
                {
                    // Pasted components are read into the current parent and selected, with an
                    // empty rectangle as their placement area, and the module is then marked
                    // changed.
                    SelectReadStream(Stream, FindCurrentParent(), true, Elrevia.Vcl.Design.Units.ComponentDesigner.EmptyRect);
                    Modified();
                }
                finally
                {
                    Stream.Free();
                }
            }
        }
    }
}
