/*
 * An IDE file system that serves TStrings properties as files. FIDs maps each identifier to a
 * TActiveTStringsProperty, which GetTStringsProperty creates on the first request and reuses
 * afterward. FileExists and FileAge answer from that map, so a name exists only once it has been
 * registered there. The other members give fixed answers: not file based, never read-only, renames
 * and deletes report success, and temp and backup names equal the file name. GetFileStream
 * resolves the file name to a component and throws when none is found.
 */
namespace Elrevia.Vcl.Design.StFilSys
{
  using Elrevia.Delphi;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.SysUtils;
  using System;
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.IO;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  
  public partial class TStringsFileSystem : IOTAFileSystem, IDisposable
  {
    /// <summary>
    /// Identifier strings, each with its TActiveTStringsProperty as the attached object. Created in
    /// the constructor and freed in Dispose.
    /// </summary>
    internal TStringList FIDs;
    
    protected internal bool Disposed_;
    
    public TStringsFileSystem() : 
        base()
    {
      FIDs = new TStringList();
    }
    
    public virtual void Dispose()
    {
      if (!Disposed_) {
        FIDs.Free();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Returns the cached property for IDent when there is one. Otherwise it creates one owned by
    /// the application, links it to the module that module services find for IDent, and stores the
    /// list index it was added at in FID. Later calls with the same IDent return that same object,
    /// and their AComponent and APropertyName are not used.
    /// </summary>
    public TActiveTStringsProperty GetTStringsProperty([In] string IDent, Component AComponent, [In] string APropertyName)
    {
      TActiveTStringsProperty Result;
      int I = FIDs.IndexOf(IDent);
      if ((I > -1))
        Result = FIDs.get_Objects(I) as TActiveTStringsProperty;
      else {
        Result = new TActiveTStringsProperty(Elrevia.Vcl.Forms.Unit.Application, AComponent, APropertyName);
        IOTAModuleServices S = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
        Result.Module = S.FindModule(IDent);
        Result.FID = FIDs.AddObject(IDent, Result);
      }
      return Result;
    }
    
    public Stream GetFileStream(string FileName, int Mode)
    {
      Stream R;
      TRedirectedRecord Redir = new TRedirectedRecord();
      Redir.FileName = FileName;
      R = null;
      Component MI_ = default(Component);
      string PropName_ = default(string);
      // FindPropertyComponent fills MI_ and PropName_ from the file name through the ref
      // parameters. A null component leads to the exception below.
      Unit.FindPropertyComponent(Redir.FileName, ref MI_, ref PropName_);
      if ((MI_ == null))
        DoExceptionCantFindComponent(ref Redir);
      return R;
    }
    
    /// <summary>
    /// Unregistered names give -1. Registered names give the DiskAge of their property object.
    /// </summary>
    public int FileAge(string FileName)
    {
      int I = FIDs.IndexOf(FileName);
      if ((I > -1))
        return (FIDs.get_Objects(I) as TActiveTStringsProperty).DiskAge;
      else
        return (-1);
    }
    
    /// <summary>
    /// Reports success without changing FIDs. DeleteFile below does the same.
    /// </summary>
    public bool RenameFile(string OldName, string NewName)
    {
      return true;
    }
    
    public bool IsReadonly(string FileName)
    {
      return false;
    }
    
    public bool IsFileBased()
    {
      return false;
    }
    
    public bool DeleteFile(string FileName)
    {
      return true;
    }
    
    public bool FileExists(string FileName)
    {
      return !((FIDs.IndexOf(FileName) == (-1)));
    }
    
    public string GetTempFileName(string FileName)
    {
      return FileName;
    }
    
    public string GetBackupFileName(string FileName)
    {
      return FileName;
    }
    
    /// <summary>
    /// Fixed identifier string for this file system.
    /// </summary>
    public string GetIDString()
    {
      return "Delphi.TStringsFileSystem";
    }
    
    public IOTAFileFilter GetFilter()
    {
      IOTAFileFilter Result;
      Result = null;
      return Result;
    }
    
    static TStringsFileSystem()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TMetaClass Self)
    {
      return TObjectHelper.ClassName(((ClassReference)(Self)));
    }
    
    public static bool ClassNameIs(TMetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static ClassReference ClassParent(TMetaClass Self)
    {
      return TObjectHelper.ClassParent(((ClassReference)(Self)));
    }
    
    public static Type ClassInfo(TMetaClass Self)
    {
      return TObjectHelper.ClassInfo(((ClassReference)(Self)));
    }
    
    public static bool InheritsFrom(TMetaClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
    }
    
    public static MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
    }
    
    public static string MethodName(TMetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
    }
    
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Builds the exception from a format string with the redirected file name as its only
    /// argument, and always throws, so the caller never continues past this call.
    /// </summary>
    private static void DoExceptionCantFindComponent([In] ref TRedirectedRecord Redir)
    {
      throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(
        Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle),
        Unit.SUnableToFindComponent, new object[]{Redir.FileName});
    }
  }
}
