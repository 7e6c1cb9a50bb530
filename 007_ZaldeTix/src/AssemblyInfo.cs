using System.Reflection;

[assembly:AssemblyDescription("")]
[assembly:AssemblyInformationalVersion("")]
[assembly:AssemblyTrademark("")]
[assembly:AssemblyCulture("")]
[assembly:AssemblyFileVersion("")]
[assembly:AssemblyCopyright("")]
[assembly:AssemblyProduct("")]
[assembly:AssemblyCompany("")]
[assembly:AssemblyTitle("")]
