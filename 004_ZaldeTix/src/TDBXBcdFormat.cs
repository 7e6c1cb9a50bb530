/*
 * Names four byte modes for BCD formatting, one text mode and three binary ones, and gives the
 * class the same TObjectHelper-based object members as the other types here. The binary values
 * combine as bit flags.
 */
using System;
using Elrevia.Vcl;
using ZaldeTix;
using System.Runtime;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;


namespace ZaldeTix
{
    // The type keeps no instance state; all it holds is constants and forwarding members.
    [TUnitName("ZaldeTix.DBXStream")]
#line 898 "DBXStream.pas"
public partial class TDBXBcdFormat
    {public const byte TextReadWrite= 0;
/// <summary>
/// BinaryRead is the bit with value 1, and BinaryWrite below is the bit with value 2.
/// </summary>
public const byte BinaryRead= 1;
public const byte BinaryWrite= 2;
/// <summary>
/// Equals BinaryRead | BinaryWrite (1 | 2 = 3), so a test for either bit succeeds against it.
/// TextReadWrite is 0 and so carries neither bit.
/// </summary>
public const byte BinaryReadWrite= 3;

        /// <summary>
        /// Free and the instance members below pass this object to TObjectHelper and return its
        /// answer unchanged.
        /// </summary>
        public void Free()
        { 
#line 1021 "../BCLIntf/SysObjs.pas"
TObjectHelper.Free(this);}

        [return: TAliasType(typeof(ClassReference ))]
        public ClassReference ClassType()
        {ClassReference result = default(ClassReference);
 
#line 1017 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassType(this);
#line 1017 "../BCLIntf/SysObjs.pas"
return result;}

        /// <summary>
        /// The static members take the class reference as Self and cast it to ClassReference, so
        /// they work on the class without an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TDBXBcdFormat.u Self)
        {string result = default(string);
 
#line 990 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassName(((ClassReference)(Self)));
#line 990 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static bool ClassNameIs(TDBXBcdFormat.u Self,[In]string Name)
        {bool result = default(bool);
 
#line 991 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassNameIs(((ClassReference)(Self)),Name);
#line 991 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference ))]
        public static ClassReference ClassParent(TDBXBcdFormat.u Self)
        {ClassReference result = default(ClassReference);
 
#line 1011 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassParent(((ClassReference)(Self)));
#line 1011 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static System.Type ClassInfo(TDBXBcdFormat.u Self)
        {System.Type result = default(System.Type);
 
#line 1013 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassInfo(((ClassReference)(Self)));
#line 1013 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static bool InheritsFrom(TDBXBcdFormat.u Self,ClassReference AClass)
        {bool result = default(bool);
 
#line 992 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.InheritsFrom(((ClassReference)(Self)),AClass);
#line 992 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TDBXBcdFormat.u Self,[In]string AName)
        {System.Reflection.MemberInfo result = default(System.Reflection.MemberInfo);
 
#line 1008 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.MethodAddress(((ClassReference)(Self)),AName);
#line 1008 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static string MethodName(TDBXBcdFormat.u Self,System.Reflection.MemberInfo ACode)
        {string result = default(string);
 
#line 1006 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.MethodName(((ClassReference)(Self)),ACode);
#line 1006 "../BCLIntf/SysObjs.pas"
return result;}

        public object FieldAddress([In]string AName)
        {object result = default(object);
 
#line 1018 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.FieldAddress(this,AName);
#line 1018 "../BCLIntf/SysObjs.pas"
return result;}

        public void Dispatch(ref object Message)
        { 
#line 1022 "../BCLIntf/SysObjs.pas"
TObjectHelper.Dispatch(this,ref Message);}
    }
}
