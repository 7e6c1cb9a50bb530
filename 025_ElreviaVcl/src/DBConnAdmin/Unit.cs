using Elrevia.Vcl.Classes;
using Elrevia.Vcl.IniFiles;

namespace Elrevia.Vcl.DBConnAdmin
{
    /// <summary>
    /// The connection admin, in no file; written from its callers (063's connection, driver and
    /// new-connection editors): the drivers and connections of the registry files that the SqlExpr
    /// unit names, read and changed there.
    /// </summary>
    public interface IConnectionAdmin
    {
        void AddConnection(string ConnectionName, string DriverName);
        void DeleteConnection(string ConnectionName);
        void GetConnectionNames(TStrings List, string DriverName);
        void GetConnectionParams(string ConnectionName, TStrings Params);
        void GetConnectionParamValues(string ParamName, TStrings Values);
        void GetDriverLibNames(string DriverName, ref string LibraryName, ref string VendorLibrary);
        void GetDriverNames(TStrings List);
        void ModifyConnection(string ConnectionName, TStrings Params);
        void RenameConnection(string OldName, string NewName);
    }

    public class Unit
    {
        public static IConnectionAdmin GetConnectionAdmin()
        {
            return new TConnectionAdmin();
        }
    }

    /// <summary>
    /// Each call reads the files afresh, and each change is written back at once. A new
    /// connection takes its driver's settings, less those that load the driver.
    /// </summary>
    internal class TConnectionAdmin : IConnectionAdmin
    {
        static readonly string[] DriverOnlyKeys = { "DriverUnit", "DriverAssembly", "DriverAssemblyLoader", "MetaDataAssemblyLoader", "DelegateDriver", "GetDriverFunc", "LibraryName", "VendorLib" };

        static TIniFile Drivers() { return new TIniFile(SqlExpr.Unit.GetDriverRegistryFile(true)); }

        static TIniFile Connections() { return new TIniFile(SqlExpr.Unit.GetConnectionRegistryFile(true)); }

        public void AddConnection(string ConnectionName, string DriverName)
        {
            TStringList Values = new TStringList();
            Drivers().ReadSectionValues(DriverName, Values);
            TIniFile Ini = Connections();
            Ini.WriteString(ConnectionName, "DriverName", DriverName);
            for (int I = 0; I < Values.Count; I++)
                if (System.Array.IndexOf(DriverOnlyKeys, Values.get_Names(I)) < 0)
                    Ini.WriteString(ConnectionName, Values.get_Names(I), Values.get_ValueFromIndex(I));
        }

        public void DeleteConnection(string ConnectionName)
        {
            Connections().EraseSection(ConnectionName);
        }

        /// <summary>The connections whose DriverName is DriverName, or all when it is empty.</summary>
        public void GetConnectionNames(TStrings List, string DriverName)
        {
            TIniFile Ini = Connections();
            TStringList Sections = new TStringList();
            Ini.ReadSections(Sections);
            List.Clear();
            for (int I = 0; I < Sections.Count; I++)
                if (DriverName == "" || string.Equals(Ini.ReadString(Sections[I], "DriverName", ""), DriverName, System.StringComparison.OrdinalIgnoreCase))
                    List.Add(Sections[I]);
        }

        public void GetConnectionParams(string ConnectionName, TStrings Params)
        {
            Connections().ReadSectionValues(ConnectionName, Params);
        }

        /// <summary>The values a setting may take: the names of the drivers file's section of that setting.</summary>
        public void GetConnectionParamValues(string ParamName, TStrings Values)
        {
            Drivers().ReadSection(ParamName, Values);
        }

        public void GetDriverLibNames(string DriverName, ref string LibraryName, ref string VendorLibrary)
        {
            TIniFile Ini = Drivers();
            LibraryName = Ini.ReadString(DriverName, "LibraryName", "");
            VendorLibrary = Ini.ReadString(DriverName, "VendorLib", "");
        }

        public void GetDriverNames(TStrings List)
        {
            Drivers().ReadSection("Installed Drivers", List);
        }

        /// <summary>Writes each name=value of Params into the connection's section.</summary>
        public void ModifyConnection(string ConnectionName, TStrings Params)
        {
            TIniFile Ini = Connections();
            for (int I = 0; I < Params.Count; I++)
                Ini.WriteString(ConnectionName, Params.get_Names(I), Params.get_ValueFromIndex(I));
        }

        public void RenameConnection(string OldName, string NewName)
        {
            TIniFile Ini = Connections();
            TStringList Values = new TStringList();
            Ini.ReadSectionValues(OldName, Values);
            Ini.EraseSection(OldName);
            ModifyConnection(NewName, Values);
        }
    }
}
