/*
 * Creates, at run time, an object that implements a given interface by forwarding each interface
 * method to a native export of the same name. Supports loads the library and checks that every
 * interface method has an export. It then emits a type of static P/Invoke stubs and an instance
 * class derived from TLibraryInterface whose methods load their arguments and call those stubs.
 * The pair of types is cached in FDynamicTypes by module name and interface, and that list is
 * locked with Monitor around each read or change.
 */
namespace Elrevia.Vcl.Units
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using System.Reflection.Emit;
  using System.Security;
  using System.Runtime.InteropServices;

  public sealed class Win32
  {
    /// <summary>
    /// Holds dynamicType entries, each pairing a module name and interface with the generated proxy
    /// and instance types; lock it with Monitor before reading or changing it.
    /// </summary>
    internal static System.Collections.ArrayList FDynamicTypes;
    internal static System.Collections.ArrayList FDynamicClasses;
    internal static System.Collections.Hashtable FClassInstances;
    internal static System.Collections.ArrayList FPackages;

    /// <summary>
    /// The fields are set to null and then filled by Initialize, which runs only after the System,
    /// Windows and SysUtils units have had their class constructors run.
    /// </summary>
    static Win32()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Win32).TypeHandle);
      FDynamicTypes = null;
      FDynamicClasses = null;
      FClassInstances = null;
      FPackages = null;

      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      Initialize();
    }

    /// <summary>
    /// Each call defines a new assembly and module whose names end in a GUID in "N" format (32 hex
    /// digits), so repeated generations never collide.
    /// </summary>
    internal static ModuleBuilder CreateDynamicModule()
    {
      AssemblyName AName = new AssemblyName();
      AName.Name = "DynamicAssembly" + Guid.NewGuid().ToString("N");
      AssemblyBuilder A = System.AppDomain.CurrentDomain.DefineDynamicAssembly(AName, AssemblyBuilderAccess.RunAndSave);
      string MName = "DynamicModule" + Guid.NewGuid().ToString("N");
      ModuleBuilder M = A.DefineDynamicModule(MName);
      return M;
    }

    /// <summary>
    /// Reads only attributes declared on the type itself, since inherit is false, and returns the
    /// first one or null when there are none.
    /// </summary>
    internal static ClassImportAttribute GetClassImportAttribute(System.Type AType)
    {
      ClassImportAttribute A = null;
      object[] Attributes = AType.GetCustomAttributes(typeof(ClassImportAttribute), false);
      if (((Attributes == null) ? 0 : (Attributes.Length)) > 0)
        A = Attributes[0] as ClassImportAttribute;
      return A;
    }

    /// <summary>
    /// Returns null rather than an empty array when there are no parameters; the emit calls in
    /// Supports take null as "no parameters".
    /// </summary>
    internal static System.Type[] TypesOfParameters([In] System.Reflection.ParameterInfo[] Parameters, [DefaultParameterValue(false)] bool Translate)
    {
      int I;
      ClassImportAttribute CIA;
      int tmL1;
      System.Type PT;
      System.Type[] Result;
      int Count = Parameters == null ? 0 : Parameters.Length;
      if (Count == 0)
        Result = null;
      else
      {
        Result = new System.Type[Count];
        for (I = 0, tmL1 = Count - 1; I <= tmL1; I++)
        {
          PT = Parameters[I].ParameterType;
          CIA = GetClassImportAttribute(PT);
          // With Translate set, a parameter type carrying a ClassImportAttribute with
          // ParameterCount 0 becomes IntPtr for the native stub. With no attribute, the
          // null-conditional yields null, the comparison is false, and the declared type is kept.
          if (Translate && CIA?.ParameterCount == 0)
            Result[I] = typeof(System.IntPtr);
          else
            Result[I] = Parameters[I].ParameterType;
        }
      }
      return Result;
    }

    /// <summary>
    /// Appends 32 hex digits to the prefix through the "%s%s" format, e.g. "ProxyClass" followed by
    /// a fresh GUID.
    /// </summary>
    internal static string UniqueTypeName(string Prefix)
    {
      string Result;
      Result = SysUtils.Format("%s%s", new object[] { Prefix, Guid.NewGuid().ToString("N") });
      return Result;
    }

    /// <summary>
    /// Item is cleared first, so it is null on a miss. The module name compare is case-sensitive,
    /// and matching requires that Source accepts the cached instance type. The loop never breaks,
    /// so the last matching entry wins.
    /// </summary>
    internal static bool FindType(string ModuleName, System.Type Source, ref dynamicType Item)
    {
      bool Result;
      dynamicType C;
      int I;
      Result = false;
      Item = null;
      System.Threading.Monitor.Enter(FDynamicTypes);
      for (I = 0; I < FDynamicTypes.Count; I++)
      {
        C = FDynamicTypes[I] as dynamicType;
        if (C != null && !(String.Compare(C.ModuleName, ModuleName, false) != 0) && Source.IsAssignableFrom(C.InstanceType))
        {
          Result = true;
          Item = C;
        }
      }
      System.Threading.Monitor.Exit(FDynamicTypes);
      return Result;
    }

    /// <summary>
    /// Matches on the exact runtime type, so subclasses of AttributeType are not found; a null or
    /// empty array gives null.
    /// </summary>
    internal static object FindAttribute([In] object[] Attributes, System.Type AttributeType)
    {
      object A;
      int I;
      int tmL1;
      object Result = null;
      for (I = 0, tmL1 = (Attributes == null ? 0 : Attributes.Length) - 1; I <= tmL1; I++)
      {
        A = Attributes[I];
        if ((AttributeType) == A.GetType())
        {
          Result = A;
          break;
        }
      }
      return Result;
    }

    /// <summary>
    /// Copies each parameter's name and flags onto the emitted method. Positions start at 1 because
    /// 0 stands for the return value.
    /// </summary>
    internal static void ApplyParameterAttributes(System.Reflection.Emit.MethodBuilder DestMethod, [In] params System.Reflection.ParameterInfo[] Parameters)
    {
      object[] Attributes;
      System.Reflection.Emit.ParameterBuilder PB;
      int I;
      int tmL1;
      System.Reflection.Emit.CustomAttributeBuilder CAB;
      System.Reflection.ConstructorInfo CI;
      for (I = 0, tmL1 = (Parameters == null ? 0 : Parameters.Length) - 1; I <= tmL1; I++)
      {
        Attributes = Parameters[I].GetCustomAttributes(true);
        PB = DestMethod.DefineParameter(I + 1, Parameters[I].Attributes, Parameters[I].Name);
        // In and Out are also attached as marshalling attributes, in addition to the copied flags.
        if (Parameters[I].IsIn)
        {
          CI = typeof(System.Runtime.InteropServices.InAttribute).GetConstructor(new System.Type[0] { });
          CAB = new System.Reflection.Emit.CustomAttributeBuilder(CI, new object[0] { });
          PB.SetCustomAttribute(CAB);
        }
        if (Parameters[I].IsOut)
        {
          CI = typeof(System.Runtime.InteropServices.OutAttribute).GetConstructor(new System.Type[0] { });
          CAB = new System.Reflection.Emit.CustomAttributeBuilder(CI, new object[0] { });
          PB.SetCustomAttribute(CAB);
        }
      }
    }

    /// <summary>
    /// Carries SuppressUnmanagedCodeSecurityAttribute over from the interface method when present,
    /// then copies the parameter details.
    /// </summary>
    internal static void ApplyMethodAttributes(System.Reflection.Emit.MethodBuilder DestMethod, System.Reflection.MethodInfo SourceMethod)
    {
      System.Reflection.Emit.CustomAttributeBuilder CAB;
      System.Reflection.ConstructorInfo CI;
      if (FindAttribute(SourceMethod.GetCustomAttributes(true), typeof(System.Security.SuppressUnmanagedCodeSecurityAttribute)) != null)
      {
        CI = typeof(System.Security.SuppressUnmanagedCodeSecurityAttribute).GetConstructor(new System.Type[0] { });
        CAB = new System.Reflection.Emit.CustomAttributeBuilder(CI, new object[0] { });
        DestMethod.SetCustomAttribute(CAB);
      }
      ApplyParameterAttributes(DestMethod, SourceMethod.GetParameters());
    }

    /// <summary>
    /// Returns false with Instance null when LoadLibrary gives a zero handle. On a cache hit, no
    /// types are built and only a new instance is created.
    /// </summary>
    public static bool Supports(string ModuleName, System.Type Source, ref object Instance)
    {
      dynamicType CachedType = null;
      System.Reflection.MethodInfo SM;
      int I;
      int K;
      bool Result = false;
      Instance = null;
      System.Reflection.Emit.MethodBuilder M;
      System.Reflection.Emit.TypeBuilder TB;
      int methodCount;
      System.Reflection.MethodInfo[] Methods;
      System.Type[] PT;
      System.Reflection.MethodInfo MI;
      System.IntPtr ModuleHandle = Windows.LoadLibrary(ModuleName);
      if (ModuleHandle != System.IntPtr.Zero)
      {
        TMethodsBuilderEx TMBEx = new TMethodsBuilderEx();
        Methods = TMBEx.GetAllMethods(Source);
        methodCount = Methods == null ? 0 : Methods.Length;
        if (!FindType(ModuleName, Source, ref CachedType))
        {
          CachedType = new dynamicType(ModuleName, Source);
          System.Threading.Monitor.Enter(FDynamicTypes);
          FDynamicTypes.Add(CachedType);
          System.Threading.Monitor.Exit(FDynamicTypes);
          // Every method needs an export with its exact name. If one is missing, the entry just
          // added is removed again and false is returned.
          for (I = 0; I <= methodCount - 1; I++)
          {
            SM = Methods[I];
            if (Windows.GetProcAddress(ModuleHandle, SM.Name) == System.IntPtr.Zero)
            {
              System.Threading.Monitor.Enter(FDynamicTypes);
              FDynamicTypes.Remove(CachedType);
              System.Threading.Monitor.Exit(FDynamicTypes);
              return Result;
            }
          }
          ModuleBuilder MB = CreateDynamicModule();
          // The proxy type is non-public and holds one static stub per interface method, bound to
          // ModuleName by the method's name.
          TB = MB.DefineType(Win32.UniqueTypeName("ProxyClass"), System.Reflection.TypeAttributes.NotPublic);
          for (I = 0; I <= methodCount - 1; I++)
          {
            SM = Methods[I];
            PT = Win32.TypesOfParameters(SM.GetParameters(), true);
            object Attr = Win32.FindAttribute(SM.GetCustomAttributes(true), typeof(LibraryInterfaceAttribute));
            System.Runtime.InteropServices.CharSet CS;
            System.Runtime.InteropServices.CallingConvention CC;
            // Without LibraryInterfaceAttribute, the stub uses the Winapi calling convention and
            // CharSet.Auto.
            if (Attr == null)
            {
              CC = System.Runtime.InteropServices.CallingConvention.Winapi;
              CS = System.Runtime.InteropServices.CharSet.Auto;
            }
            else
            {
              CC = (Attr as LibraryInterfaceAttribute).CallingConvention;
              CS = (Attr as LibraryInterfaceAttribute).CharSet;
            }
            // FamANDAssem (2) combined with Family (4) gives 6, the value of Public, so each stub
            // is public and static.
            M = TB.DefinePInvokeMethod(SM.Name, ModuleName, MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Static | MethodAttributes.HideBySig | MethodAttributes.PinvokeImpl, CallingConventions.Standard, Methods[I].ReturnType, PT, CC, CS);
            // PreserveSig returns the native result unchanged instead of translating it as an
            // HRESULT.
            M.SetImplementationFlags(MethodImplAttributes.PreserveSig | M.GetMethodImplementationFlags());
            Win32.ApplyMethodAttributes(M, SM);
          }
          // The proxy type must be created here, before the instance methods are emitted, because
          // their IL looks up its stubs with GetMethod.
          CachedType.ProxyType = TB.CreateType();
          // The instance class derives from TLibraryInterface and implements Source, so the object
          // handed out can be cast to the interface.
          TB = MB.DefineType(UniqueTypeName("InstanceClass"), System.Reflection.TypeAttributes.Public, typeof(TLibraryInterface), new System.Type[1] { Source });
          TB.AddInterfaceImplementation(Source);
          for (I = 0; I <= methodCount - 1; I++)
          {
            SM = Methods[I];
            PT = TypesOfParameters(SM.GetParameters(), false);
            // The same 2|4 flags give Public, and Virtual lets each method serve as the interface
            // implementation, matched by name and signature.
            M = TB.DefineMethod(SM.Name, MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Virtual, Methods[I].ReturnType, PT);
            System.Reflection.Emit.ILGenerator IL = M.GetILGenerator();
            IL.Emit(System.Reflection.Emit.OpCodes.Nop);
            if (PT != null)
            {
              // Argument 0 is this and is not forwarded, so interface parameter K is IL argument
              // K+1. K 0 to 2 use Ldarg_1 to Ldarg_3, and from K=3 Ldarg_S is used, e.g. the
              // fourth parameter loads index 4.
              for (K = 0; K <= (PT == null ? 0 : PT.Length) - 1; K++)
                switch (K)
                {
                  case 0:
                    IL.Emit(OpCodes.Ldarg_1);
                    break;
                  case 1:
                    IL.Emit(OpCodes.Ldarg_2);
                    break;
                  case 2:
                    IL.Emit(OpCodes.Ldarg_3);
                    break;
                  default:
                    IL.Emit(OpCodes.Ldarg_S, (byte)(K + 1));
                    break;
                }
            }
            // The stub is found by name alone, and the static call leaves its result, if any, on
            // the stack for Ret to return.
            MI = CachedType.ProxyType.GetMethod(SM.Name);
            IL.Emit(OpCodes.Call, MI);
            IL.Emit(OpCodes.Nop);
            IL.Emit(OpCodes.Ret);
          }
          CachedType.InstanceType = TB.CreateType();
        }
        // A new object is created on every successful call, while the generated types stay shared
        // through the cache.
        Instance = Activator.CreateInstance(CachedType.InstanceType);
        Result = true;
      }
      return Result;
    }

    /// <summary>
    /// Replaces all shared collections with empty ones, so a later call discards every cached type.
    /// </summary>
    public static void Initialize()
    {
      FDynamicTypes = new System.Collections.ArrayList();
      FDynamicClasses = new System.Collections.ArrayList();
      FClassInstances = new System.Collections.Hashtable();
      FPackages = new System.Collections.ArrayList();
    }

    private static class TypeReferences
    {
      private static System.Type[] TTypesArray;
      private static System.Reflection.MethodInfo[] TMethodsArray;
      private static ClassImportAttribute ClassImportAttribute;
      private static LibraryInterfaceAttribute LibraryInterfaceAttribute;
      private static LibraryMarshalAsAttribute LibraryMarshalAsAttribute;
      private static IInstance IInstance;
      private static IInternalInstance IInternalInstance;
      private static TLibraryInterface TLibraryInterface;
    }
  }
}
