/*
 * Presents an in-memory list of identifiers as an IDE file system, where each identifier maps to a
 * TActiveTStringsProperty object stored alongside it in Strings. GetTStringsProperty is how
 * entries enter that list: it returns the existing object for an identifier, or creates one for
 * the given component and property, links the IDE module of that name and registers it. FileExists
 * and FileAge answer from that list, while rename, delete, read-only and temp or backup name
 * requests return fixed results without touching anything.
 */
namespace Elrevia.Vcl.Design {
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.StFilSys")]
public class TStringsFileSystem : IOTAFileSystem, IDisposable {
  #region Fields
   internal TStringList Strings;
  protected internal bool Disposed_;
  #endregion

  #region Constructors and destructors
  public TStringsFileSystem() 
    : base() {
    Strings = new TStringList();
  }
  
  public virtual void Dispose() {
    if (!Disposed_) {
      Strings.Free();
      Disposed_ = true;
    }
  }
  #endregion

  #region Methods
  public TActiveTStringsProperty GetTStringsProperty([In] string IDent, Component AComponent, [In] string APropertyName) {
     TActiveTStringsProperty Result;
    int I;
    // A result of -1 means the identifier has no entry yet, so a new property object is built.
    I = Strings.IndexOf(IDent);
    if (I > -1) {
      Result = Strings.get_Objects(I) as TActiveTStringsProperty;
    }
    else {
      
      Result = new TActiveTStringsProperty(Elrevia.Vcl.Units.Forms.Application, AComponent, APropertyName);
      // The module is looked up by the same identifier, and the index returned by AddObject is
      // kept in FFreeNotifyID.
      IOTAModuleServices ModuleServices = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
      {
        Result.Module = ModuleServices.FindModule(IDent);
        Result.FFreeNotifyID = Strings.AddObject(IDent, Result);
      }
    }
    return Result;
  }
  
  public Stream GetFileStream(string FileName, int Mode) {
     Stream Result = null;
    Component C = null;
    String P = null;
    FileNameHolder Holder = new FileNameHolder();
    Holder.FileName = FileName;
    // Resolves the path to a component and a property name; when no component is found, an error
    // naming the file is raised.
    Elrevia.Vcl.Design.Units.StFilSys.FindComponentByPath(Holder.FileName, ref C, ref P);
    if (C == null) 
      ThrowUnableToFindComponent(ref Holder);
    return Result;
  }
  
  public int FileAge(string FileName) {
     int Result;
    int I;
    TActiveTStringsProperty Item;
    // The age comes from the stored object's DiskAge, and a name not in the list gives -1.
    I = Strings.IndexOf(FileName);
    if (I > -1) {
      Item = Strings.get_Objects(I) as TActiveTStringsProperty;
      Result = Item.DiskAge;
    }
    else 
      Result = -1;
    return Result;
  }
  
  public bool RenameFile(string OldName, string NewName) {
     bool Result = true;
    return Result;
  }
  
  public bool IsReadonly(string FileName) {
     bool Result = false;
    return Result;
  }
  
  public bool IsFileBased() {
     bool Result = false;
    return Result;
  }
  
  public bool DeleteFile(string FileName) {
     bool Result = true;
    return Result;
  }
  
  public bool FileExists(string FileName) {
     bool Result = !(Strings.IndexOf(FileName) == -1);
    return Result;
  }
  
  /// <summary>
  /// Temp and backup names equal the given name, so no separate file name is produced.
  /// </summary>
  public string GetTempFileName(string FileName) {
     String Result = FileName;
    return Result;
  }
  
  public string GetBackupFileName(string FileName) {
     String Result = FileName;
    return Result;
  }
  
  public string GetIDString() {
     String Result = "Delphi.TStringsFileSystem";
    return Result;
  }
  
  public IOTAFileFilter GetFilter() {
     IOTAFileFilter Result = null;
    return Result;
  }
  #endregion

  #region Delphi Declarations
  static TStringsFileSystem() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.StFilSys).TypeHandle);
  }
  
  /// <summary>
  /// Builds the message from a resource string with the file name as its one format argument and
  /// throws it as an instance of the Exception class.
  /// </summary>
  private static void ThrowUnableToFindComponent([In] ref FileNameHolder Holder) {
    Elrevia.Delphi.ClassReference ExceptionClass = Elrevia.Delphi.Units.System.GetClassRef(typeof(Exception).TypeHandle);
    string Msg = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.StFilSys), "Elrevia.Vcl.Design.StFilSys:SUnableToFindComponent");
    object[] Args = new object[1];
    Args[0] = Holder.FileName;
    throw ExceptionHelper.CreateFmt(ExceptionClass, Msg, Args);
  }
  #endregion

}
}
