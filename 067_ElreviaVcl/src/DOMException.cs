using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.XmlDom")]
    public partial class DOMException: Exception
    {
        /// <summary>
        /// Numeric DOM error code carried with the exception; nothing in this type sets or reads
        /// it.
        /// </summary>
        public ushort code;
        /// <summary>  function CreateFmt(const Msg: string; const Args: array of const): Exception; override;  </summary>
        [TMethod(4u)]
        public static Exception CreateFmt(DOMException.v Self, [In] string Msg, [In] params object[] Args)
        {
            // The class-reference style constructors all forward to the shared Delphi exception
            // helper, passing Self cast to the runtime's class-reference type so the helper can
            // build an instance of the right class.
            return ExceptionHelper.CreateFmt((ClassReference) Self, Msg, Args);
        }
        
        /// <summary>  function CreateHelp(const Msg: string; AHelpContext: Integer): Exception; override;  </summary>
        [TMethod(4u)]
        public static Exception CreateHelp(DOMException.v Self, [In] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp((ClassReference) Self, Msg, AHelpContext);
        }
        
        /// <summary>  function CreateFmtHelp(const Msg: string; const Args: array of const; AHelpContext: Integer): Exception; override;  </summary>
        [TMethod(4u)]
        public static Exception CreateFmtHelp(DOMException.v Self, [In] string Msg, [In] object[] Args, 
                                int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp((ClassReference) Self, Msg, Args, AHelpContext);
        }
        
        /// <summary>  function CreateRes(Ident: Integer): Exception; overload;  </summary>
        [TMethod(4u)]
        public static Exception CreateRes(DOMException.v Self, [In] string Msg)
        {
            // Despite the Delphi signature taking a resource identifier, this overload receives
            // the message text directly.
            return ExceptionHelper.CreateRes((ClassReference) Self, Msg);
        }
        
        /// <summary>  function CreateResFmt(Ident: Integer; const Args: array of const): Exception; overload;  </summary>
        [TMethod(4u)]
        public static Exception CreateResFmt(DOMException.v Self, [In] string Msg, [In] params object[] Args)
        {
            return ExceptionHelper.CreateResFmt((ClassReference) Self, Msg, Args);
        }
        
        /// <summary> Destroys the object instance </summary>
        public void Free()
        {
            // Goes through the Delphi object helper rather than the CLR, so Delphi destroy
            // semantics apply to this exception too.
            TObjectHelper.Free(this);
        }
        
        /// <summary>  class function ClassType: TClass;  </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>  class function ClassName: string;  </summary>
        [TMethod(4u)]
        public static string ClassName(DOMException.v Self)
        {
            // Class-level queries take Self as a class reference, not an instance, mirroring
            // Delphi class methods.
            return TObjectHelper.ClassName((ClassReference) Self);
        }
        
        /// <summary>  class function ClassNameIs(const Name: string): Boolean;  </summary>
        [TMethod(4u)]
        public static bool ClassNameIs(DOMException.v Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
        }
        
        /// <summary>  class function ClassParent: TClass;  </summary>
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DOMException.v Self)
        {
            return TObjectHelper.ClassParent((ClassReference) Self);
        }
        
        /// <summary>  class function ClassInfo: Pointer;  </summary>
        [TMethod(4u)]
        public static Type ClassInfo(DOMException.v Self)
        {
            return TObjectHelper.ClassInfo((ClassReference) Self);
        }
        
        /// <summary>  class function InheritsFrom(AClass: TClass): Boolean;  </summary>
        [TMethod(4u)]
        public static bool InheritsFrom(DOMException.v Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
        }
        
        /// <summary>  class function MethodAddress(const AName: string): Pointer;  </summary>
        [TMethod(4u)]
        public static MemberInfo MethodAddress(DOMException.v Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference) Self, AName);
        }
        
        /// <summary>  class function MethodName(Address: Pointer): string;  </summary>
        [TMethod(4u)]
        public static string MethodName(DOMException.v Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference) Self, ACode);
        }
        
        /// <summary>  function FieldAddress(const AName: string): Pointer;  </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>  procedure Dispatch(var Message);  </summary>
        public void Dispatch(ref object Message)
        {
            // Message is passed by reference so a handler can change it, as with a Delphi var
            // parameter.
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the unit's class constructor to run first, so unit-level initialisation is done
        /// before any DOMException is created.
        /// </summary>
        static DOMException()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.XmlDom).TypeHandle);
        }
        
        /// <summary>
        /// The three standard exception constructors let the type be raised and wrapped like any
        /// other .NET exception.
        /// </summary>
        public DOMException()
        {
        }
        
        public DOMException(string message)
            : base(message)
        {
        }
        
        public DOMException(string message, global::System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    
}
