namespace Elrevia.Vcl.StdActns
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Selects the text in an edit control.</summary>
/// <remarks>Selects the text in an edit control.</remarks>
public partial class TEditSelectAll
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).SelectAll();
	}
	public override void UpdateTarget(Object Target)
	{
		string text;
		text = GetControl(Target).Text;
		// A null Text counts as length 0, so the action is disabled.
		Enabled = (text != null ? text.Length : 0) > 0;
	}
	static TEditSelectAll()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditSelectAll(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit undo command.</summary>
/// <remarks>Performs the edit undo command.</remarks>
public partial class TEditUndo
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).Undo();
	}
	public override void UpdateTarget(Object Target)
	{
		Enabled = GetControl(Target).CanUndo;
	}
	static TEditUndo()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditUndo(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit delete command</summary>
/// <remarks>Performs the edit delete command</remarks>
public partial class TEditDelete
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).ClearSelection();
	}
	public override void UpdateTarget(Object Target)
	{
		// Enabled only when there is a selection to delete.
		Enabled = GetControl(Target).SelLength > 0;
	}
	static TEditDelete()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditDelete(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Supports notification of a window list of a MDI form</summary>
/// <remarks>Supports notification of a window list of a MDI form</remarks>
public partial class TWindowAction
	: TAction
{
	internal void SetForm(TCustomForm Value)
	{
		if (!(Equals(Value, this.btj)))
		{
			this.btj = Value;
			if (Value != null)
			{
				{ Value.FreeNotification((this)); };
			}
		}
	}

	protected internal virtual TForm GetForm(Object Target)
	{
	TForm result;
		// The hard cast throws InvalidCastException for a target that is not a TForm. A null
		// target yields null.
		result = (TForm)(Target);
	return result;
	}
	/// <summary>
	/// Clears Form when that form is removed, pairing with the FreeNotification registered in
	/// SetForm.
	/// </summary>
	protected override void Notification(Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		if (Operation == TOperation.opRemove && (Equals(AComponent, this.Form)))
		{
			this.Form = null;
		}
	}

	public TWindowAction(System.ComponentModel.Component AOwner) : base(AOwner)
	{
		this.DisableIfNoHandler = false;
		// Starts enabled only when a component-state bit is set. DisableIfNoHandler is off so the
		// action is not disabled for lacking an OnExecute handler.
		this.Enabled = ((((int)TComponentHelper.get_ComponentState(this) & 16)) != 0);
	}
		public override bool HandlesTarget(Object Target)
		{
		bool result;
		int handles;
			// Handles the target when it is the assigned Form, or any TForm when no Form is set.
			// In either case the target must also be an MDI parent form.
			handles = ((this.Form == null || !(Equals(Target, this.Form))) && (this.Form != null || !(Target is TForm)) || (Target as TForm).FormStyle != TFormStyle.fsMDIForm) ? 0 : 1;
			result = (handles != 0);
		return result;
		}
		public override void UpdateTarget(Object Target)
		{
			// The base rule enables the action only while MDI children exist. TWindowClose
			// overrides it to require an active child.
			this.Enabled = this.GetForm(Target).MDIChildCount > 0;
		}
		[Browsable(false)]
	public TCustomForm Form
	{
		set
		{
			this.SetForm(value);
		}
		get
		{
		TCustomForm result;
			result = this.btj;
		return result;
		}
	}
	static TWindowAction()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}

/// <summary>Closes the active MDI child window.</summary>
/// <remarks>Closes the active MDI child window.</remarks>
public partial class TWindowClose
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
	TForm form;
		form = this.GetForm(Target);
		if (form.ActiveMDIChild != null)
		{
			{ form.ActiveMDIChild.Close(); };
		}
	}
	public override void UpdateTarget(Object Target)
	{
		this.Enabled = this.GetForm(Target).ActiveMDIChild != null;
	}
	static TWindowClose()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowClose(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Cascades a MDI window.</summary>
/// <remarks>Cascades a MDI window.</remarks>
public partial class TWindowCascade
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
		this.GetForm(Target).Cascade();
	}
	static TWindowCascade()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowCascade(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Tiles MDI windows horizontally</summary>
/// <remarks>Tiles MDI windows horizontally</remarks>
public partial class TWindowTileHorizontal
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
		Unit.ArrangeMDIChildWindows(this.GetForm(Target), TTileMode.tbHorizontal);
	}
	static TWindowTileHorizontal()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowTileHorizontal(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Tiles MDI windows vertically</summary>
/// <remarks>Tiles MDI windows vertically</remarks>
public partial class TWindowTileVertical
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
		Unit.ArrangeMDIChildWindows(this.GetForm(Target), TTileMode.tbVertical);
	}
	static TWindowTileVertical()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowTileVertical(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Minimizes all MDI child windows.</summary>
/// <remarks>Minimizes all MDI child windows.</remarks>
public partial class TWindowMinimizeAll
	: TWindowAction
{
	public override void ExecuteTarget(Object Target)
	{
	TForm form;
	int index;
		form = this.GetForm(Target);
		// Walks from the last child down to index 0. For example, 3 children give indices 2, 1, 0.
		// With no children the index starts at -1 and the loop is skipped.
		index = form.MDIChildCount - 1;
		if (index >= 0)
		{
			do
			{
				form[index].WindowState = TWindowState.wsMinimized;
				index--;
			} while (index != -1);
		}
	}
	static TWindowMinimizeAll()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TWindowMinimizeAll(System.ComponentModel.Component AOwner) : base(AOwner) { }
}
/// <summary>Supports notification of a edit control of a Framework</summary>
/// <remarks>Supports notification of a edit control of a Framework</remarks>
public partial class TEditAction
	: TAction
{
	internal void SetControl(TCustomEdit Value)
	{
		if (!(Equals(Value, this.bti)))
		{
			this.bti = Value;
			if (Value != null)
			{
				{ Value.FreeNotification((this)); };
			}
		}
	}

	protected internal virtual TCustomEdit GetControl(Object Target)
	{
	TCustomEdit result;
		// The hard cast throws InvalidCastException for a target that is not a TCustomEdit.
		result = (TCustomEdit)(Target);
	return result;
	}
	protected override void Notification(Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		if (Operation == TOperation.opRemove && (Equals(AComponent, this.Control)))
		{
			this.Control = null;
		}
	}
	public override void Destroy()
	{
		if (!this.Disposed_)
		{
			if (this.bti != null)
			{
				// Undoes the FreeNotification registered in SetControl before the action itself is
				// destroyed.
				this.bti.RemoveFreeNotification((this));
			}
			{ base.Destroy(); };
			this.Disposed_ = true;
		}
	}
		public override bool HandlesTarget(Object Target)
		{
		bool result;
		int handles;
			// The target must be the assigned Control, or any TCustomEdit when none is assigned.
			// It must also have focus.
			handles = ((this.Control != null && Equals(Target, this.Control) || this.Control == null && Target is TCustomEdit) && (Target as TCustomEdit).Focused() ? 1 : 0);
			result = (handles != 0);
		return result;
		}
		public override void UpdateTarget(Object Target)
		{
			// Only cut and copy get selection-based enabling here. Other edit actions override
			// UpdateTarget with their own rule.
			if (this is TEditCut || this is TEditCopy)
			{
				this.Enabled = this.GetControl(Target).SelLength > 0;
			}
		}
		[Browsable(false)]
	public TCustomEdit Control
	{
		set
		{
			this.SetControl(value);
		}
		get
		{
		TCustomEdit result;
			result = this.bti;
		return result;
	}
	}
	static TEditAction()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditAction(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit cut command.</summary>
/// <remarks>Performs the edit cut command.</remarks>
public partial class TEditCut
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).CutToClipboard();
	}
	static TEditCut()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditCut(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit copy command.</summary>
/// <remarks>Performs the edit copy command.</remarks>
public partial class TEditCopy
	: TEditAction
{
	public override void ExecuteTarget(Object Target)
	{
		this.GetControl(Target).CopyToClipboard();
	}
	static TEditCopy()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditCopy(System.ComponentModel.Component AOwner) : base(AOwner) { }
}

/// <summary>Performs the edit paste command</summary>
/// <remarks>Performs the edit paste command</remarks>
public partial class TEditPaste
	: TEditAction
{
	public override void UpdateTarget(Object Target)
	{
		// Depends only on the clipboard, not on the target. Enabled when either of the two formats
		// is available.
		Enabled = Elrevia.Vcl.Windows.Unit.IsClipboardFormatAvailable(1) || Elrevia.Vcl.Windows.Unit.IsClipboardFormatAvailable(13);
	}
	public override void ExecuteTarget(Object Target)
	{
		GetControl(Target).PasteFromClipboard();
	}
	static TEditPaste()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public TEditPaste(System.ComponentModel.Component AOwner) : base(AOwner) { }
}
}
