/*
 * Collects the key names of connection and driver properties as string constants; each constant's
 * value is the key text, which can differ from its member name. The keys cover driver loading,
 * database connection details, timeouts and buffer sizes, plus DataSnap-prefixed authentication
 * and proxy settings. As in the other classes here, a static constructor runs DBXCommon's type
 * initializer first, and the methods forward to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXPropertyNames
    {
        #region Fields

        public const string ConnectionName = "ConnectionName";
        /// <summary>
        /// The value contains a space, "Installed Drivers", unlike the member name, so a text
        /// comparison must use the constant rather than a spelling built from the name.
        /// </summary>
        public const string InstalledDrivers = "Installed Drivers";
        public const string GetDriverFunc = "GetDriverFunc";
        /// <summary>
        /// VendorLib, VendorLibWin64 and VendorLibOsx are three separate keys; this class does not
        /// pick one by platform, so the code that reads them has to make that choice.
        /// </summary>
        public const string VendorLib = "VendorLib";
        public const string VendorLibWin64 = "VendorLibWin64";
        public const string VendorLibOsx = "VendorLibOsx";
        public const string ErrorResourceFile = "ErrorResourceFile";
        public const string LibraryName = "LibraryName";
        public const string LibraryNameOsx = "LibraryNameOsx";
        public const string DriverName = "DriverName";
        public const string HostName = "HostName";
        public const string DBHostName = "DBHostName";
        public const string Port = "Port";
        public const string Database = "Database";
        /// <summary>
        /// The member is UserName but its value is "User_Name", with an underscore; code that
        /// writes the key as literal text must match the value, not the member name.
        /// </summary>
        public const string UserName = "User_Name";
        /// <summary>
        /// Password and the DS-prefixed password keys hold only key names, not credential values.
        /// </summary>
        public const string Password = "Password";
        public const string ConnectionString = "ConnectionString";
        public const string Role = "Role";
        public const string IsolationLevel = "IsolationLevel";
        public const string MaxBlobSize = "MaxBlobSize";
        public const string RowSetSize = "RowSetSize";
        public const string DelegateConnection = "DelegateConnection";
        public const string DriverUnit = "DriverUnit";
        public const string DriverPackage = "DriverPackage";
        public const string DriverAssembly = "DriverAssembly";
        public const string DriverPackageLoader = "DriverPackageLoader";
        public const string DriverAssemblyLoader = "DriverAssemblyLoader";
        public const string DelegateDriver = "DelegateDriver";
        public const string SchemaOverride = "SchemaOverride";
        public const string MetaDataPackageLoader = "MetaDataPackageLoader";
        public const string MetaDataAssemblyLoader = "MetaDataAssemblyLoader";
        public const string ProductVersion = "ProductVersion";
        public const string ProductName = "ProductName";
        public const string ServerConnection = "ServerConnection";
        /// <summary>
        /// The value spells MetaData with a capital D while the member name uses Metadata; the
        /// string, not the member name, is the key text.
        /// </summary>
        public const string SupportsParameterMetadata = "SupportsParameterMetaData";
        public const string ConnectTimeout = "ConnectTimeout";
        public const string BufferKBSize = "BufferKBSize";
        public const string AutoUnloadDriver = "AutoUnloadDriver";
        public const string CommunicationProtocol = "CommunicationProtocol";
        public const string URLPath = "URLPath";
        /// <summary>
        /// The DS-prefixed keys from here down are separate strings from User_Name and Password, so
        /// the two sets never overwrite each other when stored under their own keys.
        /// </summary>
        public const string DSAuthenticationUser = "DSAuthenticationUser";
        public const string DSAuthenticationPassword = "DSAuthenticationPassword";
        public const string DSAuthenticationScheme = "DSAuthenticationScheme";
        public const string CommunicationTimeout = "CommunicationTimeout";
        public const string Filters = "Filters";
        public const string DatasnapContext = "DatasnapContext";
        public const string DSProxyHost = "DSProxyHost";
        public const string DSProxyPort = "DSProxyPort";
        public const string DSProxyUsername = "DSProxyUsername";
        public const string DSProxyPassword = "DSProxyPassword";

        #endregion

        #region Constructors

        /// <summary>
        /// Every member above is const, so reading one never runs this constructor; it runs only
        /// when a static method or an instance of this class is first used.
        /// </summary>
        static TDBXPropertyNames()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXPropertyNames*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXPropertyNames*/dx Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXPropertyNames*/dx Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXPropertyNames*/dx Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXPropertyNames*/dx Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXPropertyNames*/dx Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXPropertyNames*/dx Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXPropertyNames*/dx Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXPropertyNames*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXPropertyNames*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
