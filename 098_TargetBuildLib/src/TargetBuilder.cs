/*
 * Builds a resource target file from resources already extracted into ResourceDataPath, either in
 * this process or by handing the serialized BuildData to an external builder.exe. For Net40,
 * BuildTargetAssembly runs CreateAssembly, AddResources and CloseAssembly in that order on one
 * instance and stops at the first non-null BuildResult. These steps share _BuildData and either
 * the Cecil definition or the AssemblyBuilder and Module, so they only work in that order. A
 * target not named *resources.dll is produced by patching embedded resources of the source
 * assembly through Mono.Cecil; otherwise a new satellite assembly is emitted with Reflection.Emit.
 * Signing runs separately through sn.exe, using key files searched in several folders.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

using System.Reflection;
using System.Reflection.Emit;

using ResourceReaderWriter;

namespace TargetBuildLib
{

    public class TargetBuilder
    {
        /// <summary>
        /// Set by CreateAssembly. In the Cecil case, CloseAssembly takes the target path from this
        /// field, not from its own argument.
        /// </summary>
        private BuildData _BuildData;
        private AssemblyBuilder AssBuilder;
        private ModuleBuilder Module;
        private Assembly Ass;
        private AssemblyName AssName;
        /// <summary>
        /// The target file. Its folder is where the dynamic assembly is saved, and its name serves
        /// as both the module name and the save file name.
        /// </summary>
        private FileInfo FiTarget;
        /// <summary>
        /// Reset to null at the start of every attribute copy. It only receives a key file path on
        /// the fallback copy path.
        /// </summary>
        private string KeyFile;

        /// <summary>
        /// True when the target name does not end with resources.dll, compared case-insensitively;
        /// it chooses Cecil patching over emitting a new assembly.
        /// </summary>
        private bool _GenerateSourceAssembly;
        private Mono.Cecil.AssemblyDefinition _AssembylDef;

        /// <summary>
        /// Writes a standalone .resources file to TargetFileName from the first entry of
        /// builddata.Resources. An empty Resources list throws at index 0 and comes back as a
        /// BuildResult. Success returns null.
        /// </summary>
        public BuildResult CreateSingleResourceFile(BuildData builddata)
        {
            try
            {
                ResourceData resourcedata = builddata.Resources[0] as ResourceData;
                FileStream filestream = new FileStream(builddata.ResourceDataPath + '\\' + resourcedata.FileName, FileMode.Open);
                ResourcesReader rr = new ResourcesReader(filestream, true);
                System.Resources.ResourceWriter resourcewriter = new System.Resources.ResourceWriter(builddata.TargetFileName);
                System.Collections.IDictionaryEnumerator id;

                Hashtable t;
                t = rr.GetBlobData();
                // Unless only differences are wanted, each blob entry is written first as
                // preformatted data, using the type name and serialized bytes from its
                // ResBlobContainer; the readable entries follow.
                if (!builddata.WriteDifferences && t != null && t.Count > 0)
                {
                    id = t.GetEnumerator();
                    while (id.MoveNext())
                    {
                        resourcewriter.AddResourceData((string)id.Key,
                                        ((ResourceReaderWriter.ResBlobContainer)id.Value).TypeName,
                                        ((ResourceReaderWriter.ResBlobContainer)id.Value).SerializedData);
                    }
                }

                id = rr.GetResourceEnumerator();

                while (id.MoveNext())
                {
                    // Reading Value once inside a try skips any entry whose value cannot be
                    // produced, before the value is used below.
                    try
                    {
                        object o1 = id.Value;
                    }
                    catch
                    {
                        continue;
                    }

                    object o = id.Value;

                    if (o != null)
                    {
                        string s1 = o.GetType().ToString();
                        // Streams of these two types, matched by type name, are copied into a
                        // MemoryStream before they are handed to the writer.
                        if (s1.StartsWith("System.IO.UnmanagedMemoryStream") || s1.StartsWith("System.IO.PinnedBufferMemoryStream"))
                            o = MakeSerializableMemoryStream((Stream)o);
                    }
                    // An entry that the writer rejects is dropped, and the remaining entries are
                    // still written.
                    try
                    {
                        resourcewriter.AddResource(id.Key.ToString(), o);
                    }
                    catch
                    {
                    }
                }
                // Close generates the resource set and writes it to TargetFileName.
                resourcewriter.Close();
            }
            catch (Exception e)
            {
                return new BuildResult(e);
            }

            return null;
        }

        /// <summary>
        /// First step of an in-process build. It stores builddata and prepares either the Cecil
        /// definition of the source or an AssemblyBuilder with one module. Returns null on success,
        /// or a BuildResult wrapping the exception.
        /// </summary>
        public BuildResult CreateAssembly(BuildData builddata)
        {
            _BuildData = builddata;
            // Example: a target de\App.resources.dll gives false, so a satellite is emitted; a
            // target de\App.dll gives true, so the source assembly is patched.
            _GenerateSourceAssembly = !builddata.TargetFileName.ToLower().EndsWith("resources.dll");
             
            try
            {
                if (_GenerateSourceAssembly)
                {
                    _AssembylDef = Mono.Cecil.AssemblyDefinition.ReadAssembly(builddata.SourceFileName);
                }
                else
                {
                    // The assembly is loaded reflection-only, so its attributes can only be read
                    // through CustomAttributeData, which is what the copy helpers below rely on.
                    Ass = Assembly.ReflectionOnlyLoadFrom(_BuildData.SourceFileName);
                    AssName = Ass.GetName();
                    FiTarget = new FileInfo(_BuildData.TargetFileName);

                    // rename satellite
                    bool bIsSatelliteAssembly = IsSatelliteAssembly(Ass);
                    // Example: a source App.dll that is not a satellite gets the name
                    // App.resources. A source already recognised as a satellite keeps its name.
                    if (!bIsSatelliteAssembly)
                        AssName.Name = AssName.Name + ".resources";

                    // build with satellite contract version, if it differs
                    if (_BuildData.SatelliteContractVersion != null)
                        AssName.Version = new System.Version(_BuildData.SatelliteContractVersion);

                    // assign culture to assembly
                    string culturePath = Path.GetDirectoryName(_BuildData.TargetFileName);
                    // Keeps the last folder of the target directory as the culture folder name.
                    // For example, C:\out\zh-CHS\x.resources.dll gives zh-CHS. With no backslash
                    // after index 0, the whole directory string is kept.
                    int offset = culturePath.LastIndexOf('\\');
                    if (offset > 0)
                        culturePath = culturePath.Substring(offset + 1);

                    // The values 0x0004 and 0x7C04 become the cultures zh-Hans and zh-Hant, unless
                    // the target folder is named zh-chs or zh-cht respectively. In that case, and
                    // for every other value, the number goes to the CultureInfo(int) constructor,
                    // which throws for a value it does not know.
                    if (_BuildData.TargetLanguage == 0x0004 && !culturePath.ToLower().Equals("zh-chs"))
                    {
                        AssName.CultureInfo = new CultureInfo("zh-Hans");
                    }
                    else if (_BuildData.TargetLanguage == 0x7C04 && !culturePath.ToLower().Equals("zh-cht"))
                    {
                        AssName.CultureInfo = new CultureInfo("zh-Hant");
                    }
                    else
                    {
                        AssName.CultureInfo = new CultureInfo(_BuildData.TargetLanguage);
                    }

                    AppDomain currentdomain = System.Threading.Thread.GetDomain();
                    // Save access is needed so that CloseAssembly can write the assembly to disk.
                    AssemblyBuilderAccess assemblyBuilderAccess = AssemblyBuilderAccess.Save;

                    assemblyBuilderAccess |= AssemblyBuilderAccess.ReflectionOnly;

                    // The dynamic assembly is rooted in the target's folder, which is why Save in
                    // CloseAssembly is given only the file name.
                    AssBuilder = currentdomain.DefineDynamicAssembly(AssName, assemblyBuilderAccess, FiTarget.DirectoryName);

                    string moduleName = FiTarget.Name;
                    // The module and its file share the target file name, so the saved file is the
                    // target itself.
                    Module = AssBuilder.DefineDynamicModule(moduleName, moduleName);

                    // Copies assembly attributes such as version and title from the source.
                    // Failures inside that copy are swallowed there and do not fail this step.
                    CopySourceAssemblyCustomAttributes(Ass, AssBuilder);
                }
            }
            catch (Exception e)
            {
                return new BuildResult(e);
            }

            return null;
        }

        /// <summary>
        /// Adds each ResourceData in list order and stops at the first failure, returning its
        /// BuildResult. An empty list returns null. CreateAssembly must already have run on this
        /// instance.
        /// </summary>
        public BuildResult AddResources(BuildData builddata, bool writedifferences)
        {
            BuildResult bldResult = null;

            foreach (ResourceData resourcedata in builddata.Resources)
            {
                bldResult = AddResource(builddata, resourcedata, writedifferences);
                if (bldResult != null)
                    break;
            }

            return bldResult;
        }

        /// <summary>
        /// Replaces the bytes of matching embedded resources in the Cecil definition. It does
        /// nothing unless a source assembly is being patched. A name with no match is ignored, and
        /// each replacement is always marked public.
        /// </summary>
        public void AddResourceToAssemblyDefinition(string resname, Stream stream)
        {
            if (!_GenerateSourceAssembly || _AssembylDef==null)
                return;

            // Lower-cases the name, drops any directory part and removes the last dotted segment
            // before the extension. Example: App.Strings.de.resources gives the extension
            // .resources, stripped twice gives app.strings, and the result is
            // app.strings.resources.
            resname = resname.ToLower();
            string ext = Path.GetExtension(resname);
            resname = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(resname));
            resname += ext;

            Mono.Cecil.ModuleDefinition mnd = _AssembylDef.MainModule;

            // Every embedded resource whose name matches, ignoring case, is replaced. Linked
            // resources with the same name are left unchanged.
            for (int i=0; i<mnd.Resources.Count; i++)
            {
                if (mnd.Resources[i].Name.ToLower().Equals(resname) && mnd.Resources[i] is Mono.Cecil.EmbeddedResource)
                {
                    byte[] retval = new byte[stream.Length];
                    // Rewinds first, so the whole stream is copied whatever its current position.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Read(retval, 0, (int)stream.Length);
                    mnd.Resources[i] = new Mono.Cecil.EmbeddedResource(mnd.Resources[i].Name, Mono.Cecil.ManifestResourceAttributes.Public, retval);
                }
            }
        }


        /// <summary>
        /// Opens ResourceDataPath\FileName. The file is either embedded raw (TunnelStream) or read
        /// as a resource set whose entries are rewritten through CopyResources. Any exception, such
        /// as a missing file, comes back as a BuildResult.
        /// </summary>
        private BuildResult AddResource(BuildData builddata, ResourceData resourcedata, bool writedifferences)
        {
            try
            {
                FileStream filestream = new FileStream(builddata.ResourceDataPath + '\\' + resourcedata.FileName, FileMode.Open);
                ResourcesReader rr;
                if (resourcedata.TunnelStream)
                {
                    // When a source assembly is being patched, a raw stream replaces the matching
                    // embedded resource instead of being added as a new manifest resource.
                    if (_GenerateSourceAssembly && _AssembylDef!=null)
                    {
                        AddResourceToAssemblyDefinition(resourcedata.ResourceName, filestream);
                        return null;
                    }
                    // DefineManifestResource reads the stream only when the assembly is saved, so
                    // filestream has to remain open until CloseAssembly.
                    Module.DefineManifestResource(resourcedata.ResourceName, filestream, ResourceAttributes.Public);
                }
                else
                {
                    rr = new ResourcesReader(filestream, true);
                    CopyResources(resourcedata.ResourceName, rr, writedifferences);
                }
            }
            catch (Exception e)
            {
                return new BuildResult(e);
            }

            return null;
        }

        /// <summary>
        /// Last step of an in-process build. It either writes the patched Cecil definition to the
        /// target path taken from _BuildData, or finishes and saves the emitted assembly. Returns
        /// null on success.
        /// </summary>
        public BuildResult CloseAssembly(BuildData builddata)
        {
            try
            {
                if (_GenerateSourceAssembly && _AssembylDef!=null)
                {
                    _AssembylDef.Write(_BuildData.TargetFileName);
                    return null;
                }

                byte[] tmp;

                AssemblyName an = AssBuilder.GetName();

                // The public key, token and version come from the name prepared in CreateAssembly;
                // any that are null are skipped.
                tmp = AssName.GetPublicKey();
                if (tmp != null)
                    an.SetPublicKey(tmp);

                tmp = AssName.GetPublicKeyToken();
                if (tmp != null)
                    an.SetPublicKeyToken(tmp);

                Version version = AssName.Version;
                if (version != null)
                {
                    an.Version = version;
                    AssBuilder.DefineVersionInfoResource("", version.ToString(), "", "", "");
                }

                // A PEKinds of 0 means no kinds were given, so the default Save is used. Otherwise
                // PEKinds and Machine are cast to the PE kind and machine enums.
                if (builddata.PEKinds == 0)
                    AssBuilder.Save(FiTarget.Name);
                else
                    AssBuilder.Save(FiTarget.Name, (PortableExecutableKinds)builddata.PEKinds, (ImageFileMachine) builddata.Machine);

                // cleanup ReflectionOnly mode to unload resource dlls:
                AssBuilder = null;
                GC.Collect();
            }
            catch (Exception e)
            {
                return new BuildResult(e);
            }

            return null;
        }

        /// <summary>
        /// Maps a framework to a Builder folder beside this library's assembly. Every value other
        /// than Net10, Net11 and Net20, including Net40, gives Builder40.
        /// </summary>
        private static string GetCallPath(Frameworks framework)
        {
            string exepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            switch (framework)
            {
                case Frameworks.Net10: return exepath + "\\Builder10";
                case Frameworks.Net11: return exepath + "\\Builder11";
                case Frameworks.Net20: return exepath + "\\Builder20";
                default: return exepath + "\\Builder40";
            }
        }

        /// <summary>
        /// Net40 builds in process. Every other framework serializes builddata to a file and runs
        /// builder.exe from the matching Builder folder, passing that file path quoted as the only
        /// argument.
        /// </summary>
        public BuildResult BuildTargetAssembly(BuildData builddata, Frameworks framework)
        {
            if (framework == Frameworks.Net40)
            {
                BuildResult bldResult = CreateAssembly(builddata);

                if (bldResult == null)
                {
                    bldResult = AddResources(builddata, builddata.WriteDifferences);
                }

                if (bldResult == null)
                {
                    bldResult = CloseAssembly(builddata);
                }

                return bldResult;
            }

            string buildfile = builddata.Serialize();
            
            if (buildfile == null)
                return new BuildResult("Cannot write builddata for build process");

            string shellstring = " \"" + buildfile + "\"";

            string exe = GetCallPath(framework);
            exe += "\\builder.exe";

            if (!File.Exists(exe))
                return new BuildResult("Could not locate builder to create target file");

            Process p = new Process();
            p.StartInfo.FileName = exe;
            p.StartInfo.Arguments = shellstring;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
            p.StartInfo.CreateNoWindow = true; // Do not create console window
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.UseShellExecute = false;
            p.Start();
            // Output is read to the end before WaitForExit, so a child that fills the redirected
            // pipe is not left waiting for a reader.
            string strError = p.StandardOutput.ReadToEnd();
            p.WaitForExit();

            // Success is decided only by the output containing the text "OK ".
            if (strError.Contains("OK "))
                return null;

            // On failure, only the text after the last newline, carriage return, newline sequence
            // is kept. For example, "Tool\n\r\nerror: x" gives "error: x".
            int pos = strError.LastIndexOf("\n\r\n");
            if (pos >= 0)
                strError = strError.Substring(pos + 3);

            return new BuildResult("Failed to build target file.", strError);

        }

        /// <summary>
        /// Runs sn.exe from the framework's Builder folder with the given arguments and returns its
        /// standard output. A missing sn.exe throws FileNotFoundException, which DoSignFile turns
        /// into a BuildResult.
        /// </summary>
        private static string RunSNfromShell(Frameworks framework, string shellstring)
        { 
            string exe = GetCallPath(framework);
            exe += "\\sn.exe";

            if (!File.Exists(exe))
                throw new FileNotFoundException("Failed to sign target assembly. Could not locate sn.exe");

            Process p = new Process();
            p.StartInfo.FileName = exe;
            p.StartInfo.Arguments = shellstring;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
            p.StartInfo.CreateNoWindow = true; // Do not create console window
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.UseShellExecute = false;
            p.Start();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }


        /// <summary>
        /// Tries each candidate key file with sn -R in turn and returns null as soon as one
        /// re-signs the target. A key mismatch adds a warning and moves on to the next file. Any
        /// other output stops the loop and becomes the inner message of the result. No key files at
        /// all gives a warning result.
        /// </summary>
        private static BuildResult DoSignFile(string projectpath, string sourcefilename, string targetfilename, string additionalpath, string keyfile, Frameworks framework)
        {
            // $ sn -R language-dependent-library.exe real-public-private.key
            string sig=null;
            string warnings = "";

            try
            {
                List<string> keyfiles = GetKeyFiles(projectpath, 
                                                    Path.GetDirectoryName(sourcefilename), 
                                                    Path.GetDirectoryName(targetfilename), 
                                                    additionalpath, keyfile);

                if (keyfiles.Count == 0)
                    return new BuildResult("Warning: Failed to sign target assembly. Could not locate keyfile " + (string.IsNullOrEmpty(keyfile) ? "" : keyfile));

                foreach (string keyfilename in keyfiles)
                {
                    // Example: -R "C:\out\de\App.resources.dll" "C:\proj\key.snk", with both paths
                    // quoted so spaces survive.
                    string shellstring = " -R \"" + targetfilename + "\" \"" + keyfilename + "\"";
                    sig = RunSNfromShell(framework, shellstring);
                    if (sig.Contains("successfully re-signed"))
                        return null;

                    if (sig.Contains("Key pair does not match public key"))
                    {
                        warnings += "\nWarning: Key file " + keyfilename + " does not match assembly " + targetfilename;
                        continue;
                    }

                    int pos = sig.LastIndexOf("\n\r\n");
                    if (pos >= 0)
                        sig = sig.Substring(pos + 3);

                    return new BuildResult("Warning: Failed to sign target assembly.", sig);
                }
            }
            catch (FileNotFoundException f)
            {
                return new BuildResult(f.Message);
            }

            // Reached only when every key file mismatched. The result then carries one warning
            // line per tried file, so a non-null result here is a warning list.
            return new BuildResult(warnings);
        }


        /// <summary>
        /// Collects existing key files. A rooted keyfile is used alone if it exists. Otherwise the
        /// folders are searched in the order additionalpath, projectpath, sourcepath, targetpath.
        /// With a name given, the search stops at the first folder that holds the file. Without a
        /// name, every *.snk in all four folders is gathered, with no duplicates.
        /// </summary>
        private static List<string> GetKeyFiles(string projectpath, string sourcepath, string targetpath, string additionalpath, string keyfile)
        {
            List<string> keyfilelist = new List<string>();

            if (!string.IsNullOrEmpty(keyfile) && Path.IsPathRooted(keyfile))
            {
                if (File.Exists(keyfile))
                    keyfilelist.Add(keyfile);
                return keyfilelist;
            }

            bool bkeyfilenameGiven = !string.IsNullOrEmpty(keyfile);
            if (bkeyfilenameGiven && keyfile.StartsWith("\\"))
                keyfile = keyfile.Substring(1);

            GetKeyFilePathes(additionalpath, keyfile, ref keyfilelist);

            // With a name given, each folder adds at most one file, so a count of 1 means an
            // earlier folder already found it and wins.
            if (bkeyfilenameGiven && keyfilelist.Count == 1)
                return keyfilelist;

            GetKeyFilePathes(projectpath, keyfile, ref keyfilelist);

            if (bkeyfilenameGiven && keyfilelist.Count == 1)
                return keyfilelist;

            GetKeyFilePathes(sourcepath, keyfile, ref keyfilelist);

            if (bkeyfilenameGiven && keyfilelist.Count == 1)
                return keyfilelist;

            GetKeyFilePathes(targetpath, keyfile, ref keyfilelist);

            return keyfilelist;
        }

        /// <summary>
        /// Adds candidates from one folder to filelist, skipping an empty path and any entry
        /// already listed. With a filename, only that one full path is checked. Without one, all
        /// *.snk files in the folder are added, and a missing folder makes Directory.GetFiles
        /// throw.
        /// </summary>
        private static void GetKeyFilePathes(string path, string filename, ref List<string> filelist)
        {
            if (string.IsNullOrEmpty(path))
                return;

            if (!string.IsNullOrEmpty(filename))
            {
                // GetFullPath normalises the combined path, so the same file reached through
                // folders like proj\..\keys is listed only once.
                string file = Path.GetFullPath(Path.Combine(path, filename));
                if (File.Exists(file) && !filelist.Contains(file))
                    filelist.Add(file);
                return;
            }

            string[] files = System.IO.Directory.GetFiles(path, "*.snk");
            foreach (string file in files)
            {
                if (!filelist.Contains(file))
                    filelist.Add(file);
            }
        }

        /// <summary>
        /// Public entry point for signing. It hands the search folders and key name to DoSignFile.
        /// </summary>
        public static BuildResult SignTargetAssembly(string projectpath, string sourcefilename, string targetfilename, string additionalpath, bool delaysignedassembly, string keyfilename, Frameworks framework)
        {
            return DoSignFile(projectpath, sourcefilename, targetfilename, additionalpath, keyfilename, framework);
        }


        /// <summary>
        /// Recreates each assembly attribute of the reflection-only source on target from its
        /// CustomAttributeData, passing constructor arguments and named property values as
        /// recorded. Attributes whose text contains CommandClassAttribute are skipped. An attribute
        /// that cannot be rebuilt throws out of this method, and CopySourceAssemblyCustomAttributes
        /// takes that as the signal to use the fallback.
        /// </summary>
        private string CopyAssemblyAttributes(System.Reflection.Assembly sourceAssembly, AssemblyBuilder target)
        {

            string keyfilen = null;

            IList<CustomAttributeData> attributes = CustomAttributeData.GetCustomAttributes(sourceAssembly);
            foreach (CustomAttributeData assemblyAttribute in attributes)
            {
                object[] parameters = new object[assemblyAttribute.ConstructorArguments.Count];
                PropertyInfo[] propInfos = new PropertyInfo[assemblyAttribute.NamedArguments.Count];
                object[] propVals = new object[assemblyAttribute.NamedArguments.Count];

                string attributename = assemblyAttribute.ToString();

                if (!attributename.Contains("CommandClassAttribute"))
                {
                    // build constructor parameters:
                    for (int i = 0; i < assemblyAttribute.ConstructorArguments.Count; i++)
                    {
                        parameters[i] = assemblyAttribute.ConstructorArguments[i].Value;
                    }

                    // build named parameters:
                    for (int i = 0; i < assemblyAttribute.NamedArguments.Count; i++)
                    {
                        CustomAttributeNamedArgument l = assemblyAttribute.NamedArguments[i];
                        PropertyInfo pi = l.MemberInfo as PropertyInfo;
                        object val = assemblyAttribute.NamedArguments[i].TypedValue.Value;

                        // respect receiving key
                        if (assemblyAttribute.Constructor.DeclaringType == typeof(System.Reflection.AssemblyDelaySignAttribute))
                            val = true;
                        if (assemblyAttribute.Constructor.DeclaringType == typeof(System.Reflection.AssemblyKeyFileAttribute))
                            keyfilen = val.ToString();

                        propInfos[i] = pi;
                        propVals[i] = val;
                    }

                    // define custom attribute:
                    CustomAttributeBuilder pattr = null;
                    // Without named arguments the shorter constructor is used. With them,
                    // propInfos and propVals must line up index by index.
                    if (assemblyAttribute.NamedArguments.Count == 0)
                    {
                        pattr = new CustomAttributeBuilder(assemblyAttribute.Constructor, parameters);
                    }
                    else
                    {
                        pattr = new CustomAttributeBuilder(assemblyAttribute.Constructor, parameters, propInfos, propVals);
                    }
                    target.SetCustomAttribute(pattr);
                }
            }

            return keyfilen;
        }



        /// <summary>
        /// Fallback copier that works on attribute instances built by GetCustomAttributes. An
        /// attribute is copied only if its type has exactly one public constructor, and its
        /// parameter count equals the number of declared public instance properties. Those property
        /// values, in GetProperties order, become the constructor arguments. Errors for each
        /// element, including null entries, are swallowed. Returns the key file path, "false" for a
        /// delay-signed source, or an empty string.
        /// </summary>
        private string CopySourceAssemblyCustomAttribute(AssemblyBuilder AssBuilder, object[] assemblyAttributes)
        {
            string strKeyFile = "";

            for (int i = 0; i < assemblyAttributes.Length; i++)
            {
                try
                {
                    Type customAttribute = assemblyAttributes[i].GetType();

                    // respect receiving key
                    if (customAttribute == typeof(AssemblyKeyFileAttribute))
                    {
                        System.Reflection.PropertyInfo[] properties = customAttribute.GetProperties(System.Reflection.BindingFlags.DeclaredOnly | 
                                                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                        strKeyFile = properties[0].GetValue(assemblyAttributes[i], null).ToString();
                    }


                    if (customAttribute == typeof(AssemblyDelaySignAttribute))
                    {
                        System.Reflection.PropertyInfo[] properties = customAttribute.GetProperties(System.Reflection.BindingFlags.DeclaredOnly |
                                                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                        string sign = properties[0].GetValue(assemblyAttributes[i], null).ToString();
                        // A source marked as delay-signed makes the method return "false", which
                        // the caller uses to clear KeyFile. The element is then replaced by a
                        // delay-sign attribute set to true, so the copy below always writes true.
                        if (sign == "True")
                            strKeyFile = "false";
                        assemblyAttributes[i] = new AssemblyDelaySignAttribute(true);
                    }

                    // Custom Attributes can have normal constructors/properties so we try and find a constructor that has
                    // the same number of args as we have properties of the same type
                    ConstructorInfo[] ctors = customAttribute.GetConstructors();
                    // Types with several constructors are skipped. A type with none throws at
                    // ctors[0], which the catch swallows.
                    if (ctors.Length > 1)
                    {
                        continue;
                    }

                    ParameterInfo[] parameters = ctors[0].GetParameters();
                    System.Reflection.PropertyInfo[] props = customAttribute.GetProperties(System.Reflection.BindingFlags.DeclaredOnly |
                                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                    if (parameters.Length != props.Length)
                    {
                        continue;
                    }

                    object[] args = new object[props.Length];
                    // Example: AssemblyTitleAttribute has one constructor taking a string and one
                    // property, Title, so the title value is passed back into that constructor.
                    for (int j = 0; j < props.Length; j++)
                    {
                        args[j] = props[j].GetValue(assemblyAttributes[i], null);
                    }
                    CustomAttributeBuilder cab = new CustomAttributeBuilder(ctors[0], args);
                    AssBuilder.SetCustomAttribute(cab);
                }

                catch { }
            }
            return strKeyFile;
        }

        /// <summary>
        /// Tries the CustomAttributeData copy first. If it throws, a fixed list of common assembly
        /// attributes is copied one type at a time through the instance-based fallback. KeyFile
        /// stays null when the first attempt succeeds. It becomes the source's key file only on the
        /// fallback path, and is null again when delay-signing is found or anything throws.
        /// </summary>
        private void CopySourceAssemblyCustomAttributes(System .Reflection.Assembly Ass, AssemblyBuilder AssBuilder)
        {
            KeyFile = null;

            try
            {
                try
                {
                    CopyAssemblyAttributes(Ass, AssBuilder);
                }
                catch
                {
                    // use this as fallback, most propably fails any way on delay sign
                    object[] customAttributes = GetCustomAttributes(Ass, typeof(AssemblyVersionAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyCopyrightAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyTitleAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyKeyFileAttribute), false);
                    KeyFile=CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyKeyNameAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyTrademarkAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyProductAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyCompanyAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyConfigurationAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyDescriptionAttribute), false);
                    CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes);

                    customAttributes = GetCustomAttributes(Ass, typeof(AssemblyDelaySignAttribute), false);
                    // A "false" result means the source was delay-signed, so no key file is kept.
                    if (CopySourceAssemblyCustomAttribute(AssBuilder, customAttributes) == "false")
                    {
                        KeyFile = null;
                    }
                }
            }
            catch
            {
                KeyFile = null;
            }
        }

        /// <summary>
        /// Instantiates an attribute from its full type name and its recorded constructor
        /// arguments. The constructor is looked up by the runtime types of the argument values, so
        /// a null argument value throws here. An unknown type, a missing constructor or a
        /// constructor that throws gives null. Without an assembly-qualified name, Type.GetType
        /// searches only the calling assembly and mscorlib.
        /// </summary>
        private static object CreateCustomAttribute(string name, System.Reflection.CustomAttributeData cad)
        {
            System.Type attr = System.Type.GetType(name);
            if (attr == null)
                return null;
            System.Type[] argType = new Type[cad.ConstructorArguments.Count];
            for (int i = 0; i < cad.ConstructorArguments.Count; i++)
            {
                argType[i] = cad.ConstructorArguments[i].Value.GetType();
            }
            System.Reflection.ConstructorInfo ci = attr.GetConstructor(argType);
            if (ci == null)
                return null;
            object[] arg = new object[cad.ConstructorArguments.Count];
            for (int i = 0; i < cad.ConstructorArguments.Count; i++)
            {
                arg[i] = cad.ConstructorArguments[i].Value;
            }
            object o;
            try
            {
                o = ci.Invoke(arg);
            }
            catch
            {
                return null;
            }

            return o;
        }

        /// <summary>
        /// Builds attribute instances for all assembly attributes. The array is sized for every
        /// attribute, so a slot stays null where the text has no parenthesis or where creation
        /// failed.
        /// </summary>
        public static object[] GetCustomAttributes(System.Reflection.Assembly ass, bool inherit)
        {

            IList<CustomAttributeData> cd = CustomAttributeData.GetCustomAttributes(ass);
            object[] retval = new object[cd.Count];

            int j = 0;

            foreach (System.Reflection.CustomAttributeData cad in cd)
            {
                string name = cad.ToString();
                int e = name.IndexOf('(');
                if (e >= 0)
                {
                    // Example: "[System.Reflection.AssemblyTitleAttribute("App")]" has '(' at
                    // index 41, so Substring(1, 40) gives
                    // System.Reflection.AssemblyTitleAttribute.
                    name = name.Substring(1, e - 1);

                    retval[j++] = CreateCustomAttribute(name, cad);
                }
            }

            return retval;
        }

        /// <summary>
        /// Same parsing, but keeps only attributes whose parsed name, followed by a comma, is a
        /// prefix of thistype's assembly-qualified name. Example:
        /// System.Reflection.AssemblyTitleAttribute matches AssemblyTitleAttribute, while a shorter
        /// name such as System.Reflection.AssemblyTitle does not, because the comma must follow
        /// directly. The result may still contain nulls where creation failed.
        /// </summary>
        public static object[] GetCustomAttributes(System.Reflection.Assembly ass, Type thistype, bool inherit)
        {
            IList<CustomAttributeData> cd = CustomAttributeData.GetCustomAttributes(ass);
            ArrayList list = new ArrayList();
            string type = thistype.AssemblyQualifiedName;
            foreach (System.Reflection.CustomAttributeData cad in cd)
            {
                string name = cad.ToString();
                int e = name.IndexOf('(');
                // Text without a parenthesis keeps its leading bracket and so never matches.
                if (e > 0)
                    name = name.Substring(1, e - 1);

                if (type.StartsWith(name + ","))
                    list.Add(CreateCustomAttribute(name, cad));
            }

            object[] retval = new object[list.Count];
            for (int i = 0; i < retval.Length; i++)
                retval[i] = list[i];

            return retval;
        }


        /// <summary>
        /// Tests whether an assembly looks like a satellite. Its name must end with .resources. If
        /// it has more than one reference, a reference to System rules it out. Every manifest
        /// resource name must then share the same next-to-last dotted segment. That segment must be
        /// two letters long, or have a dash at index 2, and be accepted by CultureInfo.
        /// </summary>
        public static bool IsSatelliteAssembly(System.Reflection.Assembly ass)
        {
            // check for "resources"
            string resources = ".resources";
            if (ass.GetName().Name.ToLower().EndsWith(resources) == false)
                return false;


            // do not walk through if this assembly has more than one references. target should only reference system.
            AssemblyName[] ans = ass.GetReferencedAssemblies();
            if (ans == null)
                return false;
            if (ans.Length > 1)
            {
                for (int i = 0; i < ans.Length; i++)
                {
                    if (ans[i].Name == "System")
                        return false;
                }
            }

            // check resource names, parse names...no good method known to me
            string[] resourcenames = ass.GetManifestResourceNames();
            string lastmid = null;

            // A name without two dots ends the scan but keeps any segment already found. A
            // differing segment clears it, which gives false. No resource names at all also gives
            // false.
            for (int i = 0; i < resourcenames.Length; i++)
            {
                // first must be string like language.designer.resource
                int pos1, pos2;
                pos1 = resourcenames[i].LastIndexOf('.');
                if (pos1 < 1)
                    break;
                pos2 = resourcenames[i].LastIndexOf('.', pos1 - 1);
                if (pos2 < 1)
                    break;

                // Example: for App.Strings.de.resources, pos1 is the last dot and pos2 the one
                // before it, so mid is de. Later names must give the same mid, ignoring case.
                string mid = resourcenames[i].Substring(pos2 + 1, pos1 - pos2 - 1);
                if (lastmid == null)
                    lastmid = mid; // do not walk through all list
                else
                {
                    if (!lastmid.ToUpper().Equals(mid.ToUpper()))
                    {
                        lastmid = null;
                        break;
                    }
                }

            }
            if (lastmid == null)
                return false;
            // Example: de and zh-CHS are tried as culture names, while Strings is rejected without
            // trying, because its third character is not a dash.
            if (lastmid.Length == 2 || lastmid.Length > 2 && lastmid[2] == '-')
            {
                try
                {
                    CultureInfo testci = new CultureInfo(lastmid); // here we know, it is a valid culturename
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites the entries of one resource set into the target. When patching a source
        /// assembly, or when blob entries exist and differences are not requested, blobs and then
        /// readable entries go through a ResourceWriter into a MemoryStream. That stream becomes a
        /// manifest resource of the module, or replaces the embedded resource in the Cecil
        /// definition. Otherwise Module.DefineResource is used and only readable entries are added.
        /// </summary>
        private void CopyResources(string resourcename, ResourcesReader rr, bool writedifferences)
        {
            Hashtable t = null;

            t = rr.GetBlobData();

            if (_GenerateSourceAssembly || (!writedifferences && t != null && t.Count>0))
            {

                MemoryStream ms = new MemoryStream();

                // The stream is registered before it is filled. The module reads it only at save
                // time, after Generate has written it.
                if (!_GenerateSourceAssembly)
                    Module.DefineManifestResource(resourcename, ms, ResourceAttributes.Public);

                System.Resources.ResourceWriter resourcewriter = new System.Resources.ResourceWriter(ms);

                System.Collections.IDictionaryEnumerator id = t.GetEnumerator();
                while (id.MoveNext())
                {
                    resourcewriter.AddResourceData((string)id.Key,
                                    ((ResourceReaderWriter.ResBlobContainer)id.Value).TypeName,
                                    ((ResourceReaderWriter.ResBlobContainer)id.Value).SerializedData);
                }

                id = rr.GetResourceEnumerator();

                while (id.MoveNext())
                {
                    try
                    {
                        object o1 = id.Value;
                    }
                    catch
                    {
                        continue;
                    }

                    object o = id.Value;

                    if (o != null)
                    {
                        string s1 = o.GetType().ToString();
                        if (s1.StartsWith("System.IO.UnmanagedMemoryStream") || s1.StartsWith("System.IO.PinnedBufferMemoryStream"))
                            o = MakeSerializableMemoryStream((Stream)o);
                    }
                    try
                    {
                        resourcewriter.AddResource(id.Key.ToString(), o);
                    }
                    catch
                    {
                    }
                }

                // Generate writes the resource set into ms. It must run before the Cecil
                // replacement reads the stream.
                resourcewriter.Generate();

                if (_GenerateSourceAssembly)
                {
                    AddResourceToAssemblyDefinition(resourcename, ms);
                }
            }
            else
            {
                // DefineResource returns a writer whose entries the module writes out when the
                // assembly is saved.
                System.Resources.IResourceWriter resourcewriter = Module.DefineResource(resourcename, "");

                System.Collections.IDictionaryEnumerator id = rr.GetResourceEnumerator();
                while (id.MoveNext())
                {
                    try
                    {
                        object o1 = id.Value;
                    }
                    catch
                    {
                        continue;
                    }

                    object o = id.Value;

                    if (o != null)
                    {
                        string s1 = o.GetType().ToString();
                        if (s1.StartsWith("System.IO.UnmanagedMemoryStream") || s1.StartsWith("System.IO.PinnedBufferMemoryStream"))
                            o = MakeSerializableMemoryStream((Stream)o);

                        if (s1.StartsWith("System.Windows.Forms.ImageListStreamer"))
                            continue; // skip, because non serializable
                    }
                    // Unlike the other branches, this call is not wrapped in a try. An entry the
                    // writer rejects therefore fails the whole resource, and AddResource returns
                    // it as a BuildResult.
                    resourcewriter.AddResource(id.Key.ToString(), o);
                }
            }
        }


        /// <summary>
        /// Copies the content of an unmanaged or pinned-buffer stream into a new MemoryStream, so
        /// the resource writer receives an ordinary MemoryStream. Length bytes are requested in a
        /// single Read call.
        /// </summary>
        private static MemoryStream MakeSerializableMemoryStream(Stream ums)
        {
            MemoryStream outStream = new MemoryStream();
            byte[] retval = new byte[ums.Length];
            ums.Read(retval, 0, (int)ums.Length);
            outStream.Write(retval, 0, (int)ums.Length);
            outStream.Flush();
            return outStream;
        }
    }
}
