using System;
using System.Collections.Generic;

using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Util;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using System.Collections;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DCU;
using Elrevia.Studio.Delphi.STAPI;

#if __VJC_MS__
using Elrevia.Together.Diagnostics;
#endif

namespace Elrevia.SCI.Impl.Delphi
{
  public class DelphiProject : SourceProject
  {
    private DelphiHelper helper;
    private string defaultNamespace;
    private DeepNodesGate deepGate;
    private Elrevia.SCI.SciClass cashed_system_class;
    private DcuProject dcu_instance;

    internal DelphiProject( VFS.PlatformProject platformProject ) : base(platformProject)
    {
      defaultNamespace = GetDelphiDefaultNamespace();
      deepGate = new DeepNodesGate(this);
    }

    private static NameEqual be;
    protected override Elrevia.SCI.Impl.Common.Util.NameEqual NameComparator
    {
      get { return GetNameComparer(); }
    }

    internal static Elrevia.SCI.Impl.Common.Util.NameEqual GetNameComparer()
    {
      return delegate( string s1, string s2 )
         {
           return String.Equals( s1, s2, StringComparison.InvariantCultureIgnoreCase );
         };
    }

    internal INodeHelper DeepNodeHelper
    {
      get
      {
        return deepGate.DeepNodeHelper;
      }
    }

    internal DeepNodesGate DeepNodeGate
    {
      get
      {
        return deepGate;
      }
    }


    internal bool IsDelphiDotNet
    {
      get
      {
        bool b = false;
        try
        {
          b = Boolean.Parse( platformProject.GetIDEOption( "IsDelphiDotNet" ) );
        }
        catch
        {
        }
        return b;
      }
    }


    public override Helper Helper
    {
      [System.Diagnostics.DebuggerStepThrough]
      get
      {
        if (helper == null)
        {
          helper = new DelphiHelper( this );
        }
        return helper;
      }
    }

    public override SciGenericFactory GetGenericFactory()
    {
      return new DelphiGenericFactory( this );
    }

    protected override SciFactory GetFactory()
    {
      return new DelphiFactory( this );
    }

    internal System.Collections.IEnumerable ProjectFiles
    {
      get
      {
        return files;
      }
    }

    private string GetDelphiDefaultNamespace()
    {
      try
      {
        return platformProject.GetIDEOption( "DefaultNamespace" );
      }
      catch
      {
        return "";
      }
    }

    internal SciElement DelphiFindType( string loweredQualifiedName, SciContainer container )
    {
      foreach( SciObject obj in container.Objects )
      {
        if( obj is SciElement )
        {
          SciElement elem = obj as SciElement;
          string elemName = elem.QualifiedName;
          if( NameComparator( elemName, loweredQualifiedName ) )
            return elem;
          if( elem.Kind != SciElementKind.Field )
          {
            if( loweredQualifiedName.StartsWith( elemName.ToLower() + '.' ) )
            {
              SciContainer subContainer = obj as SciContainer;
              if( subContainer == null )
                break;
              else
              {
                elem = DelphiFindType( loweredQualifiedName, subContainer );
                if( elem != null )
                  return elem;
                break;
              }
            }
          }
        }
      }

      // Root namespace may contain files - search in their types also
      if( container is Elrevia.SCI.SciNamespace )
      {
        foreach( SciObject obj in container.Objects )
        {
          IUnitClass un = obj as IUnitClass;
          if( un != null )
          {
            if( loweredQualifiedName.StartsWith( un.GetUnitName().ToLower() + '.' ) )
            {
              SciElement elem = DelphiFindType( loweredQualifiedName, (SciContainer)un );
              if( elem != null )
                return elem;
            }
          }
        }
      }

      return null;
    }

    protected override void onProjectChanged()
    {
      if( !IsDelphiDotNet )
        return;
      string s = GetDelphiDefaultNamespace();
      if( defaultNamespace != s )
      {
        defaultNamespace = s;
        onDefaultNamespaceChanged();
      }
    }

    private void onDefaultNamespaceChanged()
    {
      SciDelphiHelper delphiHelper =
        ((SciProject)this).GetLanguageHelper() as SciDelphiHelper;

      bool ch = false;
      foreach( SciFile f in files )
      {
        string s = delphiHelper.GetUnitName( f );
        if( !DelphiStrings.IsDottedName( s ) )
        {
          (f as SourceFile).MarkChanged();
          ch = true;
        }
      }
      if( ch )
        SciModelAccess.Model.FireChangeEvent();
    }

    protected override SourceNamespace CreateRootNamespace()
    {
      return new DelphiRootNamespace( String.Empty, null, this );
    }

    internal System.Collections.IEnumerable Units
    {
      get
      {
        return files;
      }
    }

    protected override SciClass FindKnownClass( string qualifiedName )
    {
      SciClass cls = base.FindKnownClass( qualifiedName );

      if( cls != null )
        return cls;

      DcuProject dcu = DCU;
      dcu.EnsureUnits();
      SciElement elem = (SciElement)dcu.Find( qualifiedName );

      if( elem != null )
      {
        if( elem is SciClass )
        {
          return (SciClass)elem;
        }
          
      }

      return null;
    }

    private SciClass GetClass( SciFile file )
    {
      foreach( SciObject so in file.DeclaredElements )
      {

        if( so is SciNamespaceDeclaration )
        {
          foreach( SciClass cls in ((SciNamespaceDeclaration)so).Classes )
          {
            if( cls.Kind != SciElementKind.Field )
              return cls;
          }
        }
      }
      return null;
    }

    internal SciClass SystemClass
    {
      get
      {
        if( cashed_system_class == null )
        {
          SciGenericFactory f = GetGenericFactory();
          string s = @"class function  Abs(X: Integer): Integer;
class function  Addr(var X):Pointer;
class function  Append(var F: Text):Integer;
class function  Assign(var F: File; FileName: String):Integer;
class function  Assigned(var P): Boolean;
class function  Chr(X: Byte):Char;
class function  Close(var F: File):Integer;
class function  Concat(S1: String; S2: String; ..strs):String;
class function  Dec(var X: System.ValueType; N: Integer):System.ValueType;
class function  Dec(var X: System.ValueType):System.ValueType;
class function  Eof(var F: File):Boolean;
class function  Eof:Boolean;
class function  Eoln(var F: Text):Boolean;
class function  Eoln:Boolean;
class procedure Exclude(var S {set or event property}; const I {Ordinal or method} );
class procedure Fail;
class function  FilePos( var F: File ) : Longint;
class function  FileSize( var F: File ) : Integer;
class procedure Halt;
class procedure Halt( ExitCode: Integer );
class function  Hi( X: Integer ):Byte;
class function  High(var X):System.ValueType;
class function  Inc(var X: System.ValueType) : System.ValueType;
class function  Inc(var X: System.ValueType; N: Integer ) : System.ValueType;
class procedure Include(var S {Set or event property}; const I {Ordinal or method} );
class function  Length(S: String):Integer;
class function  Lo( X: Integer ):Byte;
class function  Low( var X ) :System.ValueType;
class function  Odd( X: Integer ) : Boolean;
class function  Ord( X: System.ValueType ) : System.ValueType;
class function  Pi : Extended;
class function  Pred( X: System.ValueType ) : System.ValueType;
class function  Ptr( Address: Integer ) : Pointer;
class procedure Read(var F: File; ..list);
class procedure Readln(var F: File; ..list);
class procedure Rename(var F: File; Newname: String);
class procedure Reset(var F: File);
class procedure Reset(var F: File; RecSize: Integer);
class procedure Rewrite(var F: File);
class procedure Rewrite(var F: File; RecSize: Integer);
class procedure RunError;
class procedure RunError( ErrorCode: Byte );
class procedure Seek(var F: File; N: Longint);
class function  SeekEof:Boolean;
class function  SeekEof(var F: Text):Boolean;
class function  SeekEoln:Boolean;
class function  SeekEoln(var F: Text):Boolean;
class procedure SetTextBuf(var F: Text; var Buf);
class procedure SetTextBuf(var F: Text; var Buf; Size: Integer);
class function  SizeOf(var X):Integer;
class function  Sqr(X: Real):Extended;
class function  Succ(X: System.ValueType):System.ValueType;
class procedure Str(const X { [: Width [:Decimals]] }; var S: String);
class function  Swap(X: Integer):Integer;
class procedure Truncate(var F: File);
class procedure Val(S: String; var V; var Code: Integer);
class procedure Write( ..content);
class procedure Writeln( ..content);
class function  Round(X:Real):Int64;
class function  Trunc(X:Real):Int64;
class function  Copy(var S; Index: Integer; Count: Integer):TObject;
class procedure Delete(var S: String; Index: Integer; Count: Integer);
class procedure Insert(Substr: String; var Dest: String; Index: Integer);
class procedure SetLength(var S {string or dynamic array}; NewLength: Integer);
class procedure Initialize(var V);
class procedure Initialize(var V; Count: Integer);
class procedure SetString(var S: String; Buffer: PChar; Length: Integer);
class procedure AssignFile(var F: File; FileName: String);
class procedure CloseFile(var F: File);
class procedure GetDir(Drive: Byte; var S: String);
class function  Slice(var A: System.Array; Count: Integer):System.Array;
class procedure Assert( Condition: Boolean );
class procedure Assert( Condition: Boolean; Message: String );
" +
          (IsDelphiDotNet ?
          @"class procedure Flush(var F: Text);
class function  New(X:System.Type; ..dims):System.Array;
class function  TypeHandle(T: System.Type):RuntimeTypeHandle;
class function  TypeInfo(T: System.Type):System.Type;
class function  TypeOf(X: System.Type):TObject;
"
           :
          @"class function  BlockRead(var F: File; var Buf; Count: Integer):Longint;
class function  BlockRead(var F: File; var Buf; Count: Integer; var Result: Integer):Longint;
class function  BlockWrite(var F: File; const Buf; Count: Integer):Longint;
class function  BlockWrite(var F: File; const Buf; Count: Integer; var Result: Integer):Longint;
class procedure Dispose(var P: Pointer);
class procedure Erase(var F: File);
class procedure FillChar(var X; Count: Integer; Value: System.ValueType);
class procedure FreeMem(var P: Pointer);
class procedure FreeMem(var P: Pointer; Size: Integer);
class procedure GetMem(var P: Pointer; Size: Integer);
class procedure Finalize(var V);
class procedure Finalize(var V; Count: Integer);
class procedure ReallocMem(var P: Pointer; Size: Integer);
class procedure New(var X: Pointer);
class function  TypeHandle(T: System.Type):Pointer;
class function  TypeInfo(T: System.Type):Pointer;
class function  TypeOf(X: TObject):Pointer;
"
            );


          SciFile file = f.NewFile(
            @"unit Elrevia.Delphi.System;

interface
type Std = class public
"
            + s +
@"
type text = class end;
ffile = class end;

end;

implementation
end."
);

          cashed_system_class = GetClass( file );
        }
        return cashed_system_class;
      }
    }

    public DcuProject DCU
    {
      get
      {
        if( dcu_instance == null )
        {
          dcu_instance = new DcuProject( this );
        }
        return dcu_instance;
      }
    }

  }
}
