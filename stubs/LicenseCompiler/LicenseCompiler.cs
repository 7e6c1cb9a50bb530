// Stands in for the licence compiler of the .NET Framework SDK (System.Tools.LicenseCompiler,
// the library behind lc.exe), which no package serves: it compiles a .licx file into the
// .licenses resource of an assembly with the framework's own design-time licensing classes.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;

namespace System.Tools
{
    public class LicenseCompiler
    {
        /// <summary>
        /// Each line of the .licx contents names a licensed component type ("Type, Assembly");
        /// blank lines and lines starting with '#' are skipped. Every type found is created once
        /// under the design-time context, which records its licence key; the keys are then
        /// written for the target assembly.
        /// </summary>
        public static MemoryStream GenerateLicenses(string fileContents, string targetPE, ITypeResolutionService resolver, DesigntimeLicenseContext context)
        {
            foreach (string rawLine in fileContents.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Type type = resolver != null ? resolver.GetType(line, false) : Type.GetType(line, false);
                if (type == null)
                    continue;
                IDisposable instance = LicenseManager.CreateWithContext(type, context) as IDisposable;
                if (instance != null)
                    instance.Dispose();
            }
            MemoryStream stream = new MemoryStream();
            DesigntimeLicenseContextSerializer.Serialize(stream, Path.GetFileName(targetPE).ToUpperInvariant(), context);
            return stream;
        }
    }
}
