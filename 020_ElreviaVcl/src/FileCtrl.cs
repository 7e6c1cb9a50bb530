/*
 * Metaclasses for the file list box and the directory list box. Each constructor records its
 * control type and sets FClassParent to the list box metaclass singleton, chaining it under
 * TCustomListBox. Each type initializer creates the shared metaclass instance and then runs the
 * control's static constructor. CreateInstance passes the owner component straight to the
 * control's constructor.
 */
namespace Elrevia.Vcl {
  using System;
  using System.ComponentModel;
  using System.Security.Permissions;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.FileCtrl")]
  [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
  public partial class TFileListBox : TCustomListBox {

    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public partial class FileListBoxMetaclass : TCustomListBox.ListBoxMetaclass {
      
      public FileListBoxMetaclass() {
        FInstanceTypeHandle = typeof(TFileListBox).TypeHandle;
        FClassParent = TCustomListBox.ListBoxMetaclass.ListBoxMetaclassInstance;
      }

      /// <summary>
      /// A static constructor runs once, before first use of the metaclass. The singleton is stored
      /// first, and only then is TFileListBox's type initializer forced, so the control type is
      /// ready whenever its metaclass is.
      /// </summary>
      static FileListBoxMetaclass() {
        FileListBoxMetaclassInstance = new FileListBoxMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileListBox).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) {
        object Result = new TFileListBox(AOwner);
        return Result;
      }
    }
  }
  
  [TUnitName("Elrevia.Vcl.FileCtrl")]
  [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
  public partial class TDirectoryListBox : TCustomListBox {

    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DirectoryListBoxMetaclass : TCustomListBox.ListBoxMetaclass {
      
      public DirectoryListBoxMetaclass() {
        FInstanceTypeHandle = typeof(TDirectoryListBox).TypeHandle;
        FClassParent = TCustomListBox.ListBoxMetaclass.ListBoxMetaclassInstance;
      }

      static DirectoryListBoxMetaclass() {
        DirectoryListBoxMetaclassInstance = new DirectoryListBoxMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDirectoryListBox).TypeHandle);
      }

      /// <summary>
      /// This overrides the list box factory, so a caller holding only a ListBoxMetaclass reference
      /// gets a TDirectoryListBox here.
      /// </summary>
      public override object CreateInstance(Component AOwner) {
        object Result = new TDirectoryListBox(AOwner);
        return Result;
      }
    }
  }
}
