/*
 * Holds one printer's driver, device and port strings and decides whether another such triple
 * names the same printer. Its other members forward runtime class queries, reflection lookups,
 * message dispatch and release to TObjectHelper, passing either the instance or the nested fx
 * class reference.
 */
using System;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Printers
{
    internal class TPrinterDevice
    {
        /// <summary>
        /// Class-reference type used as the Self argument of the static helpers below, which act on
        /// a class rather than an instance.
        /// </summary>
        public class fx : TClass
        {
        }

        public String Driver;
        public String Device;
        public String Port;
        /// <summary>
        /// Stores the three strings exactly as given, without validation.
        /// </summary>
        public TPrinterDevice(String ADriver, String ADevice, String APort)
        {
            Driver = ADriver;
            Device = ADevice;
            Port = APort;
        }
        /// <summary>
        /// Matching ignores ADriver: Device must equal ADevice, and Port must be empty or equal
        /// APort. For example, with Port set to String.Empty, any APort matches once the devices
        /// agree. The two-argument Equals is object.Equals, so the comparison is case-sensitive and
        /// two nulls count as equal.
        /// </summary>
        public Boolean IsEqual(String ADriver, String ADevice, String APort)
        {
            Boolean a;
            if (Equals(Device, ADevice) && (Equals(Port, String.Empty) || Equals(Port, APort)))
                a = true;
            else  
                a = false;
            Boolean Result = a;
            return Result;
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public TClass ClassType()
        {
            TClass Result;
            Result = TObjectHelper.ClassType(this);
            return Result;
        }
        public static String ClassName(fx Self)
        {
            String Result;
            Result = TObjectHelper.ClassName(Self);
            return Result;
        }
        public static Boolean ClassNameIs(fx Self, String Name)
        {
            Boolean Result;
            Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        public static TClass ClassParent(fx Self)
        {
            TClass Result;
            Result = TObjectHelper.ClassParent(Self);
            return Result;
        }
        public static Type ClassInfo(fx Self)
        {
            Type Result;
            Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }
        public static Boolean InheritsFrom(fx Self, TClass AClass)
        {
            Boolean Result;
            Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        public static System.Reflection.MemberInfo MethodAddress(fx Self, String AName)
        {
            System.Reflection.MemberInfo Result;
            Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        public static String MethodName(fx Self, System.Reflection.MemberInfo ACode)
        {
            String Result;
            Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        public Object FieldAddress(String AName)
        {
            Object Result;
            Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        /// <summary>
        /// Message is passed by reference, so any value TObjectHelper.Dispatch assigns to it
        /// reaches the caller.
        /// </summary>
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
