using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Build.Framework;
using Elrevia.Build.Tasks.Shared;

namespace Elrevia.Build.Tasks.Cpp
{
    public class BCCDependencyCheck : DependencyCheck
    {
        /// <summary>
        /// Return codes of CppShouldCompile, compared by value in CheckDependencies.
        /// </summary>
        public const int UP_TO_DATE = 0;
        public const int COMPILATION_NEEDED = 1;
        public const int UNDEFINED = 2;
        
        [DllImport("bccide.dll", EntryPoint = "CppShouldCompile", CharSet = CharSet.Ansi)]
        public static extern int CppShouldCompile([MarshalAs(UnmanagedType.LPArray)]byte[] cppName, [MarshalAs(UnmanagedType.LPArray)]byte[] objName);

        protected override void CheckDependencies()
        {
            // The base check fills skippedFiles and newerFiles; this step only moves entries from
            // the first to the second.
            base.CheckDependencies();

            // Make sure bccide.dll exists in QUAVABEX\bin
            String bccidePath = System.Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccide.dll");
            // If the native library is missing, the skipped files stay as the base check left them
            // and nothing is rechecked.
            if (!File.Exists(bccidePath))
                return;

            // Moves are collected first because removing from skippedFiles while enumerating it
            // would invalidate the loop.
            List<ITaskItem> filesToMove = new List<ITaskItem>();
            foreach (var file in skippedFiles)
            {
                // Only COMPILATION_NEEDED moves a file; UNDEFINED, like UP_TO_DATE, leaves it
                // skipped.
                if (ShouldCompile(file.ItemSpec, OutputFile.ItemSpec) == COMPILATION_NEEDED)
                {
                    filesToMove.Add(file);
                }
            }

            foreach (var file in filesToMove)
            {
                skippedFiles.Remove(file);
                newerFiles.Add(file);
            }
        }

        private int ShouldCompile(String cppName, String objName)
        {
            // It is possible for some files to be marked relative to the $(BDSCOMMONDIR) or $(QUAVABEX) variables.
            // These variables may not be defined when the build is invoked and the Cpp compiler won't handle
            // converting these paths back to files. Check for rooted paths, and if the path is not rooted we
            // will change it outselves.
            if (!Path.IsPathRooted(cppName))
                cppName = Path.GetFullPath(Path.Combine(rootPath, cppName));

            if (!Path.IsPathRooted(objName))
                objName = Path.GetFullPath(Path.Combine(rootPath, objName));

            // We want to use UTF8 encoding since the BCC compiler expects this. Convert the strings to a byte array
            // then we can marshal this instead.
            byte[] nativeObjName = Encoding.UTF8.GetBytes(objName + "\0");
            // The arrays end with a terminating zero byte, so the native side receives
            // zero-terminated UTF-8 bytes.
            byte[] nativeCppName = Encoding.UTF8.GetBytes(cppName + "\0");
            return CppShouldCompile(nativeCppName, nativeObjName);
        }
    }
}
