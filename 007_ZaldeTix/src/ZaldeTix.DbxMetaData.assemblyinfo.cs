using System.Reflection;
using System.Reflection.Emit;

[assembly: AssemblyVersion("11.0.5000.0")]
[assembly: AssemblyCompany("Elrevia")]
[assembly: AssemblyDescription("Delphi.NET")]
[assembly: AssemblyTitle("ZaldeTix.DbxMetaData")]
[assembly: AssemblyProduct("Delphi.NET RTL")]
