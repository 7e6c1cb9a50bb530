/*
 * Declares three classes of string constants: the keys for configuring a connection pool, the name
 * of the command that lists pools, and the column names of the table that command returns. Each
 * constant's value is the same text as its own name. None of the classes holds any fields. Their
 * instance methods pass this to the TObjectHelper method of the same name, and their static
 * methods pass an explicit Self argument instead. Reading a const compiles to its literal value,
 * so that alone does not run a static constructor; calling a static method or creating an instance
 * does.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace ZaldeTix
{
    using System;
    using System.Data.Common;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// <para>Property names available for configuring the connection pool properties.</para>
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXPool")]
    public partial class TDBXPoolPropertyNames
    {
        
        /// <summary>
        /// <para>The maximum number of connections allowed.</para>
        /// </summary>
        public const string MaxConnections = "MaxConnections";
        
        /// <summary>
        /// <para>The minimum number of connections to maintain.</para>
        /// </summary>
        public const string MinConnections = "MinConnections";
        
        /// <summary>
        /// <para>The amount of time to wait when connecting.</para>
        /// </summary>
        public const string ConnectTimeout = "ConnectTimeout";
        
        /// <summary>
        /// Forwards this instance to TObjectHelper.Free; the class owns nothing of its own for this
        /// method to release.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// The return attribute marks the result as the ClassReference alias type; the value is
        /// whatever TObjectHelper.ClassType yields for this instance.
        /// </summary>
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Each static method from here on takes the object as a Self parameter of type gp rather
        /// than using this, and hands that argument unchanged to the matching TObjectHelper method.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string ClassName(gp Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        /// <summary>
        /// Name is passed through as given, so any matching rules, including case handling, come
        /// from TObjectHelper.ClassNameIs.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(gp Self, [System.Runtime.InteropServices.In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static ClassReference ClassParent(gp Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(gp Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(gp Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>
        /// MethodAddress turns a name into a MemberInfo, and MethodName below takes a MemberInfo
        /// back to a string; both results come entirely from TObjectHelper.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(gp Self, [System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string MethodName(gp Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// The result is typed as object, so callers must cast it to whatever type they expect.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Message is passed by ref, so TObjectHelper.Dispatch can replace the caller's variable as
        /// well as read it.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Touching any static member of this class first runs the ZaldeTix.Units.DBXPool class
        /// constructor, so unit-level initialization is complete before these names are used.
        /// </summary>
        static TDBXPoolPropertyNames()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
        }
    }
    
    /// <summary>
    /// <para>Command names for the connection pool.</para>
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXPool")]
    public partial class TDBXPoolCommands
    {
        
        /// <summary>
        /// <para>Returns a table (TDBXPoolsTable) containing rows that descrive the connection
        /// pools that have been created.</para>
        /// </summary>
        public const string GetPools = "GetPools";
        
        /// <summary>
        /// Same forwarding as the Free of TDBXPoolPropertyNames, with this class's instance passed
        /// in.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The static methods of this class take Self as gq and forward it unchanged, in the same
        /// pattern as the class above.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string ClassName(gq Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(gq Self, [System.Runtime.InteropServices.In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static ClassReference ClassParent(gq Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(gq Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(gq Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>
        /// Both AName and the returned MemberInfo pass through untouched; this class adds no lookup
        /// of its own.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(gq Self, [System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string MethodName(gq Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// As in the first class, the by-ref Message lets TObjectHelper.Dispatch change the
        /// caller's variable.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the ZaldeTix.Units.DBXPool class constructor to run first, so the unit is
        /// initialized before any member of this class is reached, whichever class is touched
        /// first.
        /// </summary>
        static TDBXPoolCommands()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
        }
    }
    
    /// <summary>
    /// <para>Column names of the table of connection pools.</para>
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXPool")]
    public partial class TDBXPoolsTable
    {
        
        /// <summary>
        /// Column names of the pool table; each value equals its constant's name, so a column is
        /// found by the same text the code uses.
        /// </summary>
        public const string ConnectionName = "ConnectionName";
        
        public const string DriverName = "DriverName";
        
        public const string DatabaseName = "DatabaseName";
        
        public const string UserName = "UserName";
        
        /// <summary>
        /// Column constant with no matching property key in this file; it names a table column
        /// only.
        /// </summary>
        public const string DelegateSignature = "DelegateSignature";
        
        /// <summary>
        /// Same text as TDBXPoolPropertyNames.ConnectTimeout, so a configured value and its table
        /// column share one key.
        /// </summary>
        public const string ConnectTimeout = "ConnectTimeout";
        
        /// <summary>
        /// AvailableConnections and TotalConnections appear only as columns; neither has a
        /// configuration key among the property names.
        /// </summary>
        public const string AvailableConnections = "AvailableConnections";
        
        public const string TotalConnections = "TotalConnections";
        
        /// <summary>
        /// Same text as TDBXPoolPropertyNames.MaxConnections; the table reports the limit under the
        /// key used to set it.
        /// </summary>
        public const string MaxConnections = "MaxConnections";
        
        /// <summary>
        /// Forwards this instance to TObjectHelper.Free, as in the two classes above.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The static methods here take Self as gr and pass it unchanged to TObjectHelper, matching
        /// the other two classes.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string ClassName(gr Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(gr Self, [System.Runtime.InteropServices.In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static ClassReference ClassParent(gr Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(gr Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>
        /// AClass is forwarded with Self; any handling of null comes from
        /// TObjectHelper.InheritsFrom.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(gr Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(gr Self, [System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string MethodName(gr Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// Returns object, so a caller must cast the result to the field's type.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Message is passed by ref, so the dispatched call may replace the caller's object.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the ZaldeTix.Units.DBXPool class constructor before this class is used; all
        /// three classes in the file share this step, so the order of first use among them does not
        /// matter.
        /// </summary>
        static TDBXPoolsTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPool).TypeHandle);
        }
    }
}
