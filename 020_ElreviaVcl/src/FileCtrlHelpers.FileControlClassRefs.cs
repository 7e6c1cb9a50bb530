/*
 * Supplies class-reference objects for the file list box, directory list box and drive combo box,
 * so code can create these controls without naming their types. Each reference records the
 * control's type handle and links to its base control's reference as parent. A static constructor
 * makes the single shared Instance and then runs the control's own class constructor.
 * CreateInstance then builds a new control for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl {
[TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public partial class TFileListBox : Elrevia.Vcl.TCustomListBox {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class TFileListBoxClassRef : Elrevia.Vcl.TCustomListBox.TCustomListBoxClassRef  {
    /// <summary>
    /// FClassParent links to the TCustomListBox reference, and instances are created with an owner.
    /// </summary>
    public TFileListBoxClassRef() : base() { this.FInstanceTypeHandle = typeof(TFileListBox).TypeHandle; this.FClassParent = TCustomListBox.TCustomListBoxClassRef.Instance; }
    /// <summary>
    /// Instance is assigned before TFileListBox's class constructor is run, so any code in that
    /// constructor that reads the reference already finds it set.
    /// </summary>
    static TFileListBoxClassRef() { Instance = new TFileListBoxClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileListBox).TypeHandle); }
    /// <summary>
    /// Returns the control as object, so callers holding only the class reference must cast it.
    /// </summary>
    public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TFileListBox(AOwner); }
}
}
[TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public partial class TDirectoryListBox : Elrevia.Vcl.TCustomListBox {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class TDirectoryListBoxClassRef : Elrevia.Vcl.TCustomListBox.TCustomListBoxClassRef  {
    /// <summary>
    /// Set up the same way as the file list box reference: FClassParent links to TCustomListBox and
    /// creation takes an owner.
    /// </summary>
    public TDirectoryListBoxClassRef() : base() { this.FInstanceTypeHandle = typeof(TDirectoryListBox).TypeHandle; this.FClassParent = TCustomListBox.TCustomListBoxClassRef.Instance; }
    /// <summary>
    /// Follows the same order as the file list box: Instance is set first, then TDirectoryListBox's
    /// static setup is run.
    /// </summary>
    static TDirectoryListBoxClassRef() { Instance = new TDirectoryListBoxClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDirectoryListBox).TypeHandle); }
    /// <summary>
    /// Returns object, so callers cast it to TDirectoryListBox.
    /// </summary>
    public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TDirectoryListBox(AOwner); }
}
}
[TUnitNameAttribute("Elrevia.Vcl.FileCtrl")]
public partial class TDriveComboBox : Elrevia.Vcl.TCustomComboBox {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class TDriveComboBoxClassRef : Elrevia.Vcl.TCustomComboBox.TCustomComboBoxClassRef  {
    /// <summary>
    /// FClassParent links to the TCustomComboBox reference, and creation requires an owning
    /// component.
    /// </summary>
    public TDriveComboBoxClassRef() : base() { this.FInstanceTypeHandle = typeof(TDriveComboBox).TypeHandle; this.FClassParent = TCustomComboBox.TCustomComboBoxClassRef.Instance; }
    /// <summary>
    /// Follows the same order: Instance is set before TDriveComboBox's class constructor runs.
    /// </summary>
    static TDriveComboBoxClassRef() { Instance = new TDriveComboBoxClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDriveComboBox).TypeHandle); }
    /// <summary>
    /// Returns object, so callers cast it to TDriveComboBox.
    /// </summary>
    public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TDriveComboBox(AOwner); }
}
}
}
