using System;
using Elrevia.Delphi;
using ZaldeTix;

namespace ZaldeTix.Units
{
    /// <summary>
    /// The DBXCommon unit: its routines that the framework's classes call, and its start, which
    /// each class of the unit runs first.
    /// </summary>
    public sealed class DBXCommon
    {
        /// <summary>The unit's start: the driver registry that drivers register their classes with.</summary>
        static DBXCommon()
        {
            if (TDBXDriverRegistry.DBXDriverRegistry == null)
                TDBXDriverRegistry.DBXDriverRegistry = new TDBXDriverRegistry();
        }

        public static TDBXFormatter GetDefaultDBXFormatter()
        {
            return TDBXDefaultFormatter.GetDefaultDBXFormatter();
        }

        /// <summary>
        /// The loader class a driver's properties name under LoaderPropertyName (DefaultLoader
        /// when they name none), registered by that name from the assembly they name under
        /// PackagePropertyName (DefaultPackage when none) unless the registry already has it.
        /// </summary>
        public static string RegisterClassLoader(TDBXProperties Properties, string LoaderPropertyName, string DefaultLoader, string PackagePropertyName, string DefaultPackage, out string PackageName)
        {
            // A driver registered by name that no drivers file describes has no properties: it
            // takes the defaults (the connection factory then leaves it out of its driver list).
            string LoaderName = Properties == null ? null : Properties[LoaderPropertyName];
            PackageName = string.IsNullOrEmpty(PackagePropertyName) || Properties == null ? null : Properties[PackagePropertyName];
            if (string.IsNullOrEmpty(LoaderName))
            {
                LoaderName = DefaultLoader;
                if (string.IsNullOrEmpty(PackageName)) PackageName = DefaultPackage;
            }
            TClassRegistry Registry = TClassRegistry.GetClassRegistry(null);
            if (!string.IsNullOrEmpty(LoaderName) && !string.IsNullOrEmpty(PackageName) && !Registry.HasClass(LoaderName))
                Registry.RegisterPackageClass(LoaderName, PackageName);
            return LoaderName;
        }

        /// <summary>Whether Value was made for ValueType as it is now, so a value type can keep it:
        /// the null value of a type with no data type does not fit once a data type is set.</summary>
        public static bool CheckIsNewValueType(TDBXValue Value, TDBXValueType ValueType)
        {
            return object.Equals(Value.FValueType, ValueType) && (Value is TDBXNullValue) == (ValueType.DataType == 0);
        }
    }

    /// <summary>The DBXJSON unit: its start, which each JSON class runs first.</summary>
    public sealed class DBXJSON
    {
        /// <summary>The number format JSON writes decimals in: a point, whatever this machine's is.</summary>
        public static Elrevia.Vcl.TFormatSettings GetUSFormat()
        {
            Elrevia.Vcl.TFormatSettings Result = default(Elrevia.Vcl.TFormatSettings);
            Result.DecimalSeparator = ".";
            Result.ThousandSeparator = ",";
            return Result;
        }
    }

    /// <summary>The DBXJSONCommon unit: its start, which TDBXJSONTools runs first.</summary>
    public sealed class DBXJSONCommon
    {
    }
}
