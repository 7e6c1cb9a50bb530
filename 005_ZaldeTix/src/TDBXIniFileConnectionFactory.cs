/*
 * Loads driver and connection definitions from two INI files into the factory's FDrivers and
 * FConnectionProperties lists. Each INI section becomes a TDBXProperties whose entries are the
 * section's name=value lines with trimmed values, and connection sections also get a
 * ConnectionName entry. Drivers are the keys listed under the Installed Drivers section of the
 * drivers file, loaded once per name, while every section of the connections file becomes a
 * connection. Both file names start empty, and a file is not read while its name is empty.
 */
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using System.ComponentModel;
using ZaldeTix;
using Elrevia.Vcl.Units;
#pragma warning disable 109

namespace ZaldeTix {
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
public class TDBXIniFileConnectionFactory : TDBXConnectionFactory {
internal string FConnectionsFile;
internal string FDriversFile;
/// <summary>
/// Builds a new string list from the section and swaps it into a fresh TDBXProperties. For example,
/// section Conn1 holding Database= main with LoadConnection true yields Database=main and
/// ConnectionName=Conn1.
/// </summary>
internal TDBXProperties LoadSectionProperties(TMemIniFile IniFile, string Section, bool LoadConnection)
{
  TStringList SectionValues = null;
  int I = 0;
  int __stop1 = 0;
  TStringList LocalProperties = null;
  int __stop2 = 0;
  TDBXProperties Properties = null, __result0=default(TDBXProperties);
  LocalProperties = null;
  try
  {
    Properties = new TDBXProperties();
    SectionValues = new TStringList();
    IniFile.ReadSectionValues(Section,(TStrings) SectionValues);
    LocalProperties = new TStringList();
    __stop1=SectionValues.Count - 1;
    __stop2=0;
    if (__stop1>=__stop2) {
      __stop1++;
      for(I=__stop2;I!=__stop1;I++) {
        LocalProperties.Add(SectionValues.get_Names(I) + "=" + Elrevia.Vcl.Units.SysUtils.Trim(SectionValues.get_ValueFromIndex(I)));
      }
    }
    if (LoadConnection) {
      LocalProperties.Add("ConnectionName=" + Section);
    }
    {
      // The list created along with the properties object is freed first, so only the new list
      // stays attached.
      object tempobject=Properties.FProperties;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempobject);
      Properties.FProperties=((TStrings)tempobject);
    }
    Properties.FProperties = LocalProperties;
    // Nulling the locals hands ownership to the result, so the finally block frees only what was
    // not handed over. If anything throws earlier, all three objects are freed.
    LocalProperties = null;
    __result0 = Properties;
    Properties.FOwner = this;
    Properties = null;
  }
  finally
  {
    Elrevia.Delphi.TObjectHelper.Free(SectionValues);
    Elrevia.Delphi.TObjectHelper.Free(LocalProperties);
    Elrevia.Delphi.TObjectHelper.Free(Properties);
  }
  return __result0;
}
internal TDBXProperties LoadDriver(TMemIniFile DriverIni, [System.Runtime.InteropServices.In] string DriverName)
{
  TDBXProperties __result0=default(TDBXProperties);
  __result0 = LoadSectionProperties(DriverIni, DriverName, false);
  return __result0;
}
protected internal override void LoadDrivers()
{
  if (!string.IsNullOrEmpty(FDriversFile)) {
    TStringList DriversList = null;
    int I = 0;
    int __stop1 = 0;
    int __stop2 = 0;
    TMemIniFile DriverIni = null;
    try {
      DriverIni = new TMemIniFile(FDriversFile);
      DriversList = new TStringList();
      DriverIni.ReadSection("Installed Drivers",(TStrings) DriversList);
      // An empty Installed Drivers section is reported as error 22 through the context, with a
      // message naming the section and the file.
      if (DriversList.Count == 0) {
        FDBXContext.Error(22, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNotDefinedIn"), new object[] { "Installed Drivers", FDriversFile }));
      }
      __stop1=DriversList.Count - 1;
      __stop2=0;
      if (__stop1>=__stop2) {
        __stop1++;
        for(I=__stop2;I!=__stop1;I++) {
          // Names already present in FDrivers are skipped, so a driver added earlier keeps its
          // first properties.
          if (FDrivers.IndexOf(DriversList.get_Strings(I)) < 0) {
            FDrivers.AddObject(DriversList.get_Strings(I), LoadDriver(DriverIni, DriversList.get_Strings(I)));
          }
        }
      }
    }
    finally {
      Elrevia.Delphi.TObjectHelper.Free(DriversList);
      Elrevia.Delphi.TObjectHelper.Free(DriverIni);
    }
  }
  // The base load always runs, and it runs after the INI drivers when a file is set.
  base.LoadDrivers();
}
protected internal override void LoadConnections()
{
  TStringList List = null;
  int I = 0;
  int __stop1 = 0;
  int __stop2 = 0;
  TMemIniFile Ini = null;
  // The base connections are loaded before the INI sections are added.
  base.LoadConnections();
  if (!string.IsNullOrEmpty(FConnectionsFile)) {
    List = null;
    try {
      Ini = new TMemIniFile(FConnectionsFile);
      List = new TStringList();
      Ini.ReadSections(List);
      __stop1=List.Count - 1;
      __stop2=0;
      if (__stop1>=__stop2) {
        __stop1++;
        for(I=__stop2;I!=__stop1;I++) {
          TDBXProperties ConnectionProperties = LoadSectionProperties(Ini, List.get_Strings(I), true);
          FConnectionProperties.AddObject(List.get_Strings(I), new TDBXPropertiesItem(ConnectionProperties));
        }
      }
    }
    finally {
      Elrevia.Delphi.TObjectHelper.Free(Ini);
      Elrevia.Delphi.TObjectHelper.Free(List);
    }
  }
}
public TDBXIniFileConnectionFactory()
{
  FConnectionsFile = "";
  FDriversFile = "";
}
[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
public override void Dispose()
{
  if (!Disposed_) {
    base.Dispose();
    FConnectionsFile = "";
    FDriversFile = "";
    Disposed_ = true;
  }
}
/// <summary>
/// Appends the driver names in FDrivers order without clearing Items first.
/// </summary>
public void GetDriverItems(TStrings Items)
{
  int I = 0;
  int __stop1 = 0;
  int __stop2 = 0;
  __stop1=FDrivers.Count - 1;
  __stop2=0;
  if (__stop1>=__stop2) {
    __stop1++;
    for(I=__stop2;I!=__stop1;I++) {
      Items.Add(FDrivers.get_Strings(I));
    }
  }
}
[Browsable(false)]
public string DriversFile
{
  get {
    string __result0=default(string);
    __result0 = FDriversFile;
    return __result0;
  }
  set {
    FDriversFile = value;
  }
}
[Browsable(false)]
public string ConnectionsFile
{
  get {
    string __result0=default(string);
    __result0 = FConnectionsFile;
    return __result0;
  }
  set {
    FConnectionsFile = value;
  }
}
static TDBXIniFileConnectionFactory()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXIniFileConnectionFactory
} // ZaldeTix
