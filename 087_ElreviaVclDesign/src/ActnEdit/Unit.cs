/*
 * Opens design-time editor forms: action list designers, collection editors, and modal editors for
 * list view columns, list view items and input masks. The two non-modal paths first search a
 * static TList for a form already bound to the same designer and target, and bring that form
 * forward; otherwise they create a form owned by Application, set its properties and show it,
 * freeing it if setup throws. The modal paths fill a new form from the caller's data, run
 * ShowModal and free the form in a finally block; on mrOk the list view editors call ApplyClick
 * when Apply is enabled, and the mask editor copies the mask text back. Each Unit's static
 * constructor first forces the class constructors it depends on to run; ActnEdit and ColnEdit
 * register a Finalization that releases their list, and ActnEdit also hooks NotifyDesigners into
 * VCLEditors.NotifyActionListChange so that every listed designer refreshes through UpdateView.
 */
namespace Elrevia.Vcl.Design.ActnEdit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.ActnDrag;
    using Elrevia.Vcl.Design.DesignConst;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignWindows;
    using Elrevia.Vcl.Design.LibHelp;
    using Elrevia.Vcl.Design.NewStdAc;
    using Elrevia.Vcl.Design.StdConst;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.StdActns;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    /// <summary>
    /// Holds the static registry of action list designers and the entry points that open or refresh
    /// them.
    /// </summary>
    public class Unit
    {
        public const System.UInt16 AM_DeferUpdate = 1124;
        /// <summary>
        /// List searched by ShowActionListDesignerClass and walked by NotifyDesigners; it stays
        /// null until the first show request creates it, and Finalization frees it and sets it back
        /// to null.
        /// </summary>
        internal static TList hk;
        
        /// <summary>
        /// Clears hk, then forces each listed dependency's class constructor to run before this
        /// unit's own setup, so their static state is ready when Finalization is registered and hl
        /// runs.
        /// </summary>
        static Unit()
        {
            Unit.hk = null;
            // RunClassConstructor runs a type's static constructor at most once, so repeating
            // these calls across several units is harmless and only fixes the order.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignWindows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ToolWnds.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnPopup.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NewStdAc.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ActnDrag.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StdConst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
            // Queues Finalization with the runtime's finalization list, so the designer list is
            // released and the notify hook is cleared at shutdown.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Unit.Finalization));
            // hl runs last, after VCLEditors.Unit has been initialized at the line above, so the
            // hook it writes into that unit's NotifyActionListChange field lands in
            // already-initialized state.
            Unit.hl();
        }
        
        /// <summary>
        /// Returns the designer for ADesigner and AActions, reusing a listed one when both match
        /// and otherwise building a new instance of DesignerClass; a reused designer is shown and
        /// brought to the front instead of being duplicated.
        /// </summary>
        public static TActionListDesigner ShowActionListDesignerClass([In] IDesigner ADesigner, [Elrevia.Delphi.TAliasType(typeof(TActionListDesignerClass))] TActionListDesigner.r DesignerClass, TCustomActionList AActions)
        {
            // Lazily creates the registry on the first request, so callers never need an init step
            // first.
            if (Unit.hk == null)
                Unit.hk = new TList();
            TActionListDesigner designer;
            int count = Unit.hk.Count;
            for (int index = 0; index < count; index++)
            {
                designer = Unit.hk[index] as TActionListDesigner;
                // A match needs the same IDesigner by reference and an action list equal under
                // object.Equals; two designers on the same action list in different designers are
                // kept apart.
                if ((object)designer.Designer == (object)ADesigner && object.Equals(designer.Actions, AActions))
                {
                    // Only when the action list has an image list is the listener unregistered and
                    // registered again on that Images instance before the form is reshown.
                    if (designer.Actions.Images != null)
                    {
                        designer.Actions.Images.UnRegisterChanges((Elrevia.Vcl.ImgList.TChangeLink)designer.FImageListListener);
                        designer.Actions.Images.RegisterChanges((Elrevia.Vcl.ImgList.TChangeLink)designer.FImageListListener);
                    }
                    ((TCustomForm)designer).Show();
                    ((TControl)designer).BringToFront();
                    return designer;
                }
            }
            // Builds the form through the class argument, with Application as owner, so callers
            // can pass a descendant designer class.
            designer = DesignerClass.__n44d8890f883820620ec58307((System.ComponentModel.Component)Elrevia.Vcl.Forms.Unit.Application) as TActionListDesigner;
            // The properties are assigned before UpdateView, ReadSettings and Show run, so those
            // calls see Designer, Actions, the listener and FIniSection already in place.
            try
            {
                designer.Designer = ADesigner;
                designer.Actions = AActions;
                designer.FImageListListener = new TActionImageListListener(designer);
                // FIniSection takes the runtime class name of the action list; for a TActionList
                // instance it becomes "TActionList", so settings are grouped by action list class.
                designer.FIniSection = Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(AActions));
                designer.UpdateView();
                designer.ReadSettings();
                ((TCustomForm)designer).Show();
            }
            catch (System.Exception exception)
            {
                // RuntimeWrappedException wraps objects thrown that do not derive from Exception;
                // unwrapping it gives CurrentException the object actually thrown.
                object raised = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                Elrevia.Delphi.Units.System.CurrentException = raised;
                // CurrentException holds the raised object only while the half-built designer is
                // freed and is cleared right after; the exception is not rethrown, and control
                // falls through to the return below.
                Elrevia.Delphi.TObjectHelper.Free(designer);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return designer;
        }
        
        /// <summary>
        /// Shorthand that opens a designer using the class TActionListDesigner.r.ey.
        /// </summary>
        public static void ShowActionListDesigner([In] IDesigner ADesigner, TCustomActionList AActions)
        {
            Unit.ShowActionListDesignerClass(ADesigner, TActionListDesigner.r.ey, AActions);
        }
        
        /// <summary>
        /// Callback installed in VCLEditors.NotifyActionListChange; it calls UpdateView on each
        /// designer in hk, and does nothing while hk is still null.
        /// </summary>
        internal static void NotifyDesigners()
        {
            if (Unit.hk != null)
            {
                // The count is read once before the loop, so the loop runs over the entries
                // present when it starts.
                int count = Unit.hk.Count;
                for (int index = 0; index < count; index++)
                    (Unit.hk[index] as TActionListDesigner).UpdateView();
            }
        }
        
        /// <summary>
        /// Runs at shutdown through AddFinalization: it removes the hook first so nothing can call
        /// NotifyDesigners on a freed list, then releases hk.
        /// </summary>
        public static void Finalization()
        {
            Elrevia.Vcl.Design.VCLEditors.Unit.NotifyActionListChange = null;
            // FreeAndNil takes its argument by ref as object, so the typed field is copied to a
            // local, passed in, and the resulting value is written back to hk.
            object list = Unit.hk;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
            Unit.hk = list as TList;
        }
        
        /// <summary>
        /// Points VCLEditors' NotifyActionListChange at NotifyDesigners; Finalization sets it back
        /// to null.
        /// </summary>
        public static void hl()
        {
            Elrevia.Vcl.Design.VCLEditors.Unit.NotifyActionListChange = new TNotifyActionListChange(Unit.NotifyDesigners);
        }
    }
}
namespace Elrevia.Vcl.Design.ActnRes
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.ActnRes;
    using Elrevia.Vcl.Design.DesignConst;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignWindows;
    using Elrevia.Vcl.Design.LibHelp;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtActns;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.StdActns;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    
    /// <summary>
    /// Exposes the StandardActions field and makes sure its dependencies are initialized.
    /// </summary>
    public class Unit
    {
        public static TStandardActions StandardActions;
        
        /// <summary>
        /// Forces the dependent units' class constructors to run in the listed order before hm,
        /// whose body is empty.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtActns.Unit).TypeHandle);
            Unit.hm();
        }
        
        public static void hm()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.ColEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.ColnEdit;
    using Elrevia.Vcl.Design.DesignConst;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignWindows;
    using Elrevia.Vcl.Design.LibHelp;
    using Elrevia.Vcl.Design.StdConst;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Windows;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    public class Unit
    {
        /// <summary>
        /// Only fixes the initialization order of the listed units; hn has an empty body.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            Unit.hn();
        }
        
        /// <summary>
        /// Runs a modal editor over AColumns and returns true only when the dialog closes with
        /// mrOk; the editor is freed in every case by the finally block.
        /// </summary>
        public static bool EditListViewColumns(TListColumns AColumns)
        {
            // Application owns the form, but it is freed explicitly below rather than left to its
            // owner.
            TListViewColumns editor = new TListViewColumns((System.ComponentModel.Component)Elrevia.Vcl.Forms.Unit.Application);
            bool result;
            try
            {
                editor.FColumns = AColumns;
                int count = ((TCollection)editor.Columns).Count;
                for (int index = 0; index < count; index++)
                {
                    // The new TColInfo is not kept in a local; the next line reads it back as
                    // InfoList[index], so the loop depends on each constructed TColInfo landing at
                    // its column's index. With 3 columns, InfoList holds 3 entries and the list
                    // box gets 3 lines.
                    new TColInfo(editor.InfoList, editor.Columns[index]);
                    editor.ColumnListBox.Items.Add(editor.GetItemText(editor.InfoList[index] as TColInfo));
                }
                // With zero columns nothing is selected; otherwise the first entry is selected and
                // ColumnListBoxClick is called directly, because setting ItemIndex in code does
                // not go through a user click.
                if (editor.InfoList.Count > 0)
                {
                    ((TCustomListControl)editor.ColumnListBox).ItemIndex = 0;
                    editor.ColumnListBoxClick(null);
                }
                // Button states are set from the loaded data before the dialog is shown.
                editor.UpdateButtons();
                // ShowModal blocks until the form closes; any result other than mrOk, such as
                // Cancel, makes result false.
                result = editor.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk;
                // When OK is pressed while Apply is still enabled, ApplyClick is run so the
                // pending edits are written before the form is freed.
                if (result && editor.Apply.Enabled)
                    editor.ApplyClick(null);
            }
            finally
            {
                Elrevia.Delphi.TObjectHelper.Free(editor);
            }
            return result;
        }
        
        /// <summary>
        /// Focuses the edit, then selects all its text; the selection is made after focus is set.
        /// </summary>
        internal static void a(TEdit edit)
        {
            ((TWinControl)edit).SetFocus();
            ((TCustomEdit)edit).SelectAll();
        }
        
        public static void hn()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.ColnEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignConst;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignWindows;
    using Elrevia.Vcl.Design.LibHelp;
    using Elrevia.Vcl.Design.StdConst;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    /// <summary>
    /// Holds the registry of collection editors and the entry points that open them.
    /// </summary>
    public class Unit
    {
        public const System.UInt16 AM_DeferUpdate = 1124;
        /// <summary>
        /// Searched by ShowCollectionEditorClass and released by Finalization; it is null until the
        /// first show request.
        /// </summary>
        internal static TList a;
        
        /// <summary>
        /// Clears a, forces dependent class constructors to run, and registers Finalization for
        /// shutdown.
        /// </summary>
        static Unit()
        {
            Unit.a = null;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignWindows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ToolWnds.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnPopup.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignConst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Unit.Finalization));
            Unit.ho();
        }
        
        /// <summary>
        /// Returns the editor for one collection property, reusing a listed one that matches and
        /// otherwise creating one from CollectionEditorClass; ColOptions defaults to coAdd,
        /// coDelete and coMove.
        /// </summary>
        public static TCollectionEditor ShowCollectionEditorClass(IDesigner ADesigner, [Elrevia.Delphi.TAliasType(typeof(TCollectionEditorClass))] TCollectionEditor.w CollectionEditorClass, System.ComponentModel.Component AComponent, TCollection ACollection, [In]System.String PropertyName, [DefaultParameterValue(TColOptions.coAdd | TColOptions.coDelete | TColOptions.coMove)] TColOptions ColOptions)
        {
            // Lazily created on the first request.
            if (Unit.a == null)
                Unit.a = new TList();
            TCollectionEditor editor;
            int count = Unit.a.Count;
            for (int index = 0; index < count; index++)
            {
                editor = Unit.a[index] as TCollectionEditor;
                // All four must match: designer by reference, component and collection by
                // object.Equals, and property name case-insensitively through CompareText, so
                // "Items" and "ITEMS" find the same editor.
                if ((object)editor.Designer == (object)ADesigner && object.Equals(editor.Component, AComponent) && object.Equals(editor.Collection, ACollection) && Elrevia.Vcl.Units.SysUtils.CompareText(editor.CollectionPropertyName, PropertyName) == 0)
                {
                    ((TCustomForm)editor).Show();
                    ((TControl)editor).BringToFront();
                    return editor;
                }
            }
            // Creates the editor through the class argument with Application as owner, allowing
            // descendant editor classes.
            editor = CollectionEditorClass.__n44d8890f883820620ec58307((System.ComponentModel.Component)Elrevia.Vcl.Forms.Unit.Application) as TCollectionEditor;
            try
            {
                editor.Options = ColOptions;
                editor.Designer = ADesigner;
                editor.Collection = ACollection;
                // mRegSection becomes the runtime class name of ACollection, so stored settings
                // are split by collection class.
                editor.mRegSection = TCollection.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(ACollection) as TCollection.MetaTCollection);
                editor.Component = AComponent;
                editor.CollectionPropertyName = PropertyName;
                // UpdateListbox is called after Collection, Component and CollectionPropertyName
                // are assigned, and before the form is shown.
                editor.UpdateListbox();
                ((TCustomForm)editor).Show();
            }
            catch (System.Exception exception)
            {
                // Same cleanup as the action list path: the thrown object is unwrapped, recorded
                // as CurrentException while the editor is freed, then cleared, and it is not
                // rethrown.
                object raised = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
                Elrevia.Delphi.Units.System.CurrentException = raised;
                Elrevia.Delphi.TObjectHelper.Free(editor);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return editor;
        }
        
        /// <summary>
        /// Opens an editor with the class TCollectionEditor.w.fd and the same three options as the
        /// default.
        /// </summary>
        public static void ShowCollectionEditor(IDesigner ADesigner, System.ComponentModel.Component AComponent, TCollection ACollection, [In]System.String PropertyName)
        {
            Unit.ShowCollectionEditorClass(ADesigner, TCollectionEditor.w.fd, AComponent, ACollection, PropertyName, TColOptions.coAdd | TColOptions.coDelete | TColOptions.coMove);
        }
        
        /// <summary>
        /// Frees the list only when it exists, then sets it to null.
        /// </summary>
        public static void Finalization()
        {
            if (Unit.a != null)
                Unit.a.Free();
            Unit.a = null;
        }
        
        public static void ho()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.ItemEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignConst;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignWindows;
    using Elrevia.Vcl.Design.ItemEdit;
    using Elrevia.Vcl.Design.LibHelp;
    using Elrevia.Vcl.Design.StdConst;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    /// <summary>
    /// Hosts the modal list view item editor and a focus helper for edit boxes.
    /// </summary>
    public class Unit
    {
        public const System.UInt16 UM_TREEEDIT = 1024;
        internal static System.Int32 hp;
        internal static System.Int32 b;
        internal static System.Int32 c;
        internal static System.Int32 d;
        
        /// <summary>
        /// Forces the listed dependencies' class constructors to run before hq, whose body is
        /// empty.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            Unit.hq();
        }
        
        /// <summary>
        /// Runs a modal editor over AItems, returning true only on mrOk; it mirrors
        /// EditListViewColumns but loads a tree of items and sub items.
        /// </summary>
        public static bool EditListViewItems(TListItems AItems)
        {
            TListViewItems editor = new TListViewItems((System.ComponentModel.Component)Elrevia.Vcl.Forms.Unit.Application);
            bool result;
            try
            {
                // FItems is set before the loop reads editor.Items, which it walks.
                editor.FItems = AItems;
                int itemCount = editor.Items.Count;
                for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
                {
                    // Each list item becomes a top-level tree node whose data object is its
                    // TItemInfo, and each sub item string becomes a child of that node. An item
                    // "A" with sub items "x" and "y" yields node A with children x and y.
                    TItemInfo info = new TItemInfo(((TListItem)editor.Items[itemIndex]));
                    TTreeNode node = editor.TreeView.Items.AddObject((TTreeNode)null, info.Caption, info);
                    TStrings subItems = (TStrings)info.SubItems;
                    // Objects[i] of the sub item list is set to the child node made for string i,
                    // linking each sub item to its tree node.
                    int subItemCount = subItems.Count;
                    for (int subItemIndex = 0; subItemIndex < subItemCount; subItemIndex++)
                        subItems.set_Objects(subItemIndex, editor.TreeView.Items.AddChild(node, subItems[subItemIndex]));
                }
                TTreeView treeView = (TTreeView)editor.TreeView;
                // With no items nothing is selected; otherwise the first node is selected and
                // TreeViewChange is called directly, so the editor fields reflect it before the
                // dialog opens.
                if (treeView.Items.Count > 0)
                {
                    ((TCustomTreeView)treeView).Selected = treeView.Items.GetFirstNode();
                    editor.TreeViewChange(null, ((TCustomTreeView)treeView).Selected);
                }
                editor.UpdateControls();
                // Any close other than mrOk leaves result false and skips applying.
                result = editor.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk;
                // Pressing OK while Apply is enabled commits the pending changes through
                // ApplyClick first.
                if (result && editor.Apply.Enabled)
                    editor.ApplyClick(null);
            }
            finally
            {
                // Frees the form whether ShowModal returned or an exception was thrown.
                Elrevia.Delphi.TObjectHelper.Free(editor);
            }
            return result;
        }
        
        /// <summary>
        /// Focuses the edit, then selects all of its text.
        /// </summary>
        internal static void a(TEdit edit)
        {
            ((TWinControl)edit).SetFocus();
            ((TCustomEdit)edit).SelectAll();
        }
        
        public static void hq()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.MaskProp
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignConst;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.LibHelp;
    using Elrevia.Vcl.Design.MaskProp;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Mask;
    using Elrevia.Vcl.MaskUtils;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    /// <summary>
    /// Hosts the modal input mask editor and the MaskForm field.
    /// </summary>
    public class Unit
    {
        public static TMaskForm MaskForm;
        
        /// <summary>
        /// Forces dependent units' class constructors to run in order before hr, whose body is
        /// empty.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Mask.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MaskUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            Unit.hr();
        }
        
        /// <summary>
        /// Edits InputMask in a modal form, writing back to the ref argument only on mrOk; on any
        /// other close InputMask keeps the caller's value.
        /// </summary>
        public static bool EditInputMask(ref System.String InputMask, [In]System.String InitialDir)
        {
            TMaskForm form = new TMaskForm((System.ComponentModel.Component)Elrevia.Vcl.Forms.Unit.Application);
            bool result;
            try
            {
                // The mask is loaded into the text control first, and the test edit then takes its
                // mask from that control.
                form.InputMask.Text = InputMask;
                form.TestEdit.EditMask = form.InputMask.Text;
                // A null or empty InitialDir leaves the open dialog's starting folder as the form
                // set it.
                if (!string.IsNullOrEmpty(InitialDir))
                    form.OpenDialog1.InitialDir = InitialDir;
                result = form.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk;
                if (result)
                {
                    InputMask = form.InputMask.Text;
                    // A non-empty mask for which MaskGetFldSeparator returns a negative value is
                    // passed through BlanksChange, and the text is read again; an empty mask skips
                    // this step.
                    if (!string.IsNullOrEmpty(InputMask) && MaskUtils.Unit.MaskGetFldSeparator(InputMask) < 0)
                    {
                        form.BlanksChange(form);
                        InputMask = form.InputMask.Text;
                    }
                }
            }
            finally
            {
                // Frees the form after the result has been read, in every case.
                Elrevia.Delphi.TObjectHelper.Free(form);
            }
            return result;
        }
        
        public static void hr()
        {
        }
    }
}
