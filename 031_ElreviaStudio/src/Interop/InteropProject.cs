/*
 * Joins a project to the design-time interop services. The constructor registers one
 * TypeResolutionService under both the type-resolution and type-discovery keys, plus a license
 * context and a license manager, in the project's service container. It also adds
 * inheritance-finder and class-name-updater services and subscribes to the project's Closed event.
 * ClearEverything, run on Closed or on Dispose, reverses those registrations and releases the
 * references COM object. The other members locate assembly files through the hint path, then the
 * global search paths, then the project directory. They also generate Ax and Interop wrappers for
 * type libraries in a ComImports folder beside the project, test GAC membership, compile licenses
 * and detect Delphi package assemblies.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using Microsoft.Win32;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;
using System.Globalization;
using Elrevia.Studio.Languages;

namespace Elrevia.Studio.Interop 
{
    [Guid("C212FFEF-95C4-4A41-8C4E-BDB598CD8C26")]
	public class InteropProject : IInteropNetProject, IDisposable
	{
        /// <summary>
        /// The project's own container; every service added to it in the constructor is removed
        /// from it again in ClearEverything.
        /// </summary>
        private IServiceContainer serviceContainer;
        private TypeResolutionService typeResolutionService;
        private IOTAProject project;
        /// <summary>
        /// Filled on first use by the private GetAssemblyFileEntry overload and reset to null in
        /// ClearEverything.
        /// </summary>
        private IOTASearchPaths globalSearchPaths;
        /// <summary>
        /// COM object obtained from the .NET project. It is released with ReleaseComObject in
        /// ClearEverything and passed to TypeLibNotifySink for dependency resolution.
        /// </summary>
        private IOTAReferences references;
        private DesignerLicenseContext licenseContext;
        private DesignerLicenseManager licenseManager;

        /// <summary>
        /// References are fetched before the TypeResolutionService is created because that service
        /// is constructed with them.
        /// </summary>
        public InteropProject(IOTAProject project)
        {
            this.project = project;
            this.serviceContainer = ((IOTAServiceProvider)project).ServiceContainer;
            IOTADotNetProject dotNetProject = (IOTADotNetProject)((IOTAServiceProvider)project).GetService(
                typeof(IOTADotNetProject));
            this.references = dotNetProject.References;

            licenseContext = new DesignerLicenseContext(project);
            licenseManager = new DesignerLicenseManager(project);

            typeResolutionService = new TypeResolutionService(references, project);
            // The same instance is registered under two keys, so ClearEverything removes both
            // keys.
            serviceContainer.AddService(typeof(ITypeResolutionService), typeResolutionService);
            serviceContainer.AddService(typeof(ITypeDiscoveryService), typeResolutionService);
            serviceContainer.AddService(typeof(DesigntimeLicenseContext), licenseContext);
            serviceContainer.AddService(typeof(DesignerLicenseManager), licenseManager);

            ((IOTAServiceProvider)project).AddService(typeof(IInheritanceFinderService), 
                                    new InheritanceFinderService(project));
            ((IOTAServiceProvider)project).AddService(typeof(IClassNameUpdater), new ClassNameUpdater(this));

            ((IOTAModule)project).Closed += new EventHandler(OnProjectClosed);
        }

        /// <summary>
        /// Cleanup runs when the project closes so that the registered services do not outlive it.
        /// </summary>
        private void OnProjectClosed(object sender, EventArgs args)
        {
            ClearEverything();
        }

        void IDisposable.Dispose()
        {
            ClearEverything();
        }

        /// <summary>
        /// Each member is set to null after it is released, so a second call, such as Dispose after
        /// Closed, skips every block and does nothing.
        /// </summary>
        private void ClearEverything()
        {
            if (project != null)
            {
                ((IOTAModule)project).Closed -= new EventHandler(OnProjectClosed);
                ((IOTAServiceProvider)project).RemoveService(typeof(IInheritanceFinderService));
                ((IOTAServiceProvider)project).RemoveService(typeof(IClassNameUpdater));
                project = null;
            }
            if (licenseManager != null)
            {
                licenseManager.Dispose();
                licenseManager = null;
            }
            if (licenseContext != null)
            {
                licenseContext.Dispose();
                licenseContext = null;
            }
            if (typeResolutionService != null)
            {
                ((IDisposable)typeResolutionService).Dispose();
                typeResolutionService = null;
            }
            if (serviceContainer != null)
            {
                serviceContainer.RemoveService(typeof(ITypeResolutionService));
                serviceContainer.RemoveService(typeof(ITypeDiscoveryService));
                serviceContainer.RemoveService(typeof(DesigntimeLicenseContext));
                serviceContainer.RemoveService(typeof(DesignerLicenseManager));
                serviceContainer = null;
            }
            globalSearchPaths = null;
            if (references != null)
            {
                // Drops this wrapper's hold on the COM object; the field is cleared so nothing
                // here touches it again.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(references);
                references = null;
            }
        }

        protected IOTAProject Project
        {
            get
            {
                return project;
            }
        }

        /// <summary>
        /// Returns an InteropFile over the module's CodeDom file, or null when the module provides
        /// no CodeDom provider or the provider has no file.
        /// </summary>
        IInteropFile IInteropNetProject.OpenFile(IOTAModule fileModule)
        {
            IOTACodeDomProvider cdomProv = (IOTACodeDomProvider)((IOTAServiceProvider)fileModule).GetService(
                typeof(IOTACodeDomProvider));				
            if (cdomProv != null)
            {
                IOTACodeDomFile cdomFile = cdomProv.CodeDomFile;
                if (cdomFile != null)
                {
                    return new InteropFile(cdomFile, project, fileModule);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a short-lived OldCodeDomManager over the file's CodeDom to read the root
        /// component's class name and disposes it right away. Returns null when the IProject
        /// service or the DOM file is missing.
        /// </summary>
        private string GetRootComponentClassName(string filename)
        {
            IProject lProject = (IProject)((IOTAServiceProvider)project).GetService(
                typeof(IProject));

            if (lProject != null)
            {
                IOTACodeDomFile cdom = lProject.GetDomFile(filename);
                if (cdom != null)
                {
                    CodeDomManager dm = new OldCodeDomManager(serviceContainer, cdom, null);
                    string rootName = dm.GetRootComponentClassName();
                    ((IDisposable)dm).Dispose();
                    return rootName;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetRootComponentClassName, but returns what GetRootTypeDeclarationType
        /// reports for the root type declaration.
        /// </summary>
        private string GetRootComponentBaseType(string filename)
        {
            IProject lProject = (IProject)((IOTAServiceProvider)project).GetService(
                typeof(IProject));

            if (lProject != null)
            {
                IOTACodeDomFile cdom = lProject.GetDomFile(filename);
                if (cdom != null)
                {
                    CodeDomManager dm = new OldCodeDomManager(serviceContainer, cdom, null);
                    string rootType = dm.GetRootTypeDeclarationType();
                    ((IDisposable)dm).Dispose();
                    return rootType;
                }
            }
            return null;
        }

        //---------------------------------------
        //   IInstProject
        //---------------------------------------

        void IInteropNetProject.ReferencesModified()
        {
            // If any project references changes, discard assembly resolution cache. 
            typeResolutionService.ReferencesModified();
        }

        //---------------------------------------
        //   Resolving references
        //---------------------------------------


        private void GetAssemblyFileEntry(string possiblePath, ref string fullPath, ref string culture,
            ref string version)
        {
            // Reads only the assembly metadata. It throws for a file that is not an assembly, and
            // every caller catches that and moves on to the next candidate.
            AssemblyName name = AssemblyName.GetAssemblyName(possiblePath);
            // The code base is a file URI; LocalPath turns it into an ordinary file-system path.
            fullPath = new Uri(name.EscapedCodeBase).LocalPath;
            // Sometimes escaped code base won't resolve (specifically the Access ADO wrapper)
            if ( !File.Exists(fullPath))
            {
                string escapedPath = new Uri(name.CodeBase).LocalPath;
                if ( File.Exists(escapedPath))
                {
                    fullPath = escapedPath;
                }
            }
            culture = name.CultureInfo.DisplayName;
            version = name.Version.ToString();
        }

        /// <summary>
        /// Wrappers go into a ComImports subfolder of the project file's directory, which is
        /// created on first use and ends with a separator so that file names can be appended
        /// directly.
        /// </summary>
        private string GetOutputDirectory()
        {
            string outputDirectory = Path.GetDirectoryName(((IOTAModule)project).FileName) + Path.DirectorySeparatorChar + "ComImports" +
                                    Path.DirectorySeparatorChar;
            if (!Directory.Exists(outputDirectory))
                Directory.CreateDirectory(outputDirectory);
            return outputDirectory;
        }

        /// <summary>
        /// Finds the registered type library, then produces or reuses the ActiveX wrapper
        /// "AxInterop.&lt;name&gt;.dll" in ComImports. Returns true when a wrapper path is
        /// available and false on any failure; displayName and fullPath may already have changed by
        /// the time it fails.
        /// </summary>
        bool IInteropNetProject.GetAxAssemblyFileEntry(string guid, string version, string lcid,
            ref string displayName, ref string fullPath, bool overwrite)
        {
            try
            {
                string tLibPath = null;
                // Fills displayName and the type library's file path from the guid, version and
                // lcid; an unregistered library ends the call with false.
                if (!TypeLibrary.GetTypeLibraryInfo(guid, version, lcid, ref displayName, ref tLibPath))
                    return false;

                UCOMITypeLib tLib = (UCOMITypeLib)TypeLibrary.GetTypeLibrary(tLibPath);
                if (tLib == null)
                    return false;

                string tbasename = Marshal.GetTypeLibName(tLib);
                // Replaces the display name from the lookup. For example, a library named Foo
                // gives display name "AxFoo" and the file "AxInterop.Foo.dll".
                displayName = "Ax" + tbasename;

                string outputDirectory = GetOutputDirectory();
                string outputName = "AxInterop." + tbasename + ".dll";
                fullPath = outputDirectory + outputName;

                bool exists = File.Exists(fullPath);
                // Without overwrite, an existing wrapper is reused as is and nothing is
                // regenerated.
                if (!overwrite && exists)
                    return true;
                if(overwrite && exists)
                {
                    try
                    {
                        File.Delete(fullPath);
                    }
                    catch (IOException)
                    {
                        // If the old file cannot be deleted because of an IOException, the
                        // existing file is still reported as a success.
                        return true;
                    }
                }

                // Dependencies of the ActiveX library are resolved through this resolver, which
                // adds dependent type libraries to the project's COM references.
                AxResolver ar = new AxResolver(project);
                AxImporter.Options optAct = new AxImporter.Options();
                optAct.overwriteRCW = true;
                optAct.outputDirectory = outputDirectory;
                optAct.references = ar;
                // The output name is given as the full path computed above, not as the bare file
                // name.
                optAct.outputName = fullPath;

                AxImporter ai = new AxImporter(optAct);
                ai.GenerateFromTypeLibrary(tLib);

                return true;
            }
            catch ( System.Exception )
            {
                // Every exception is turned into false.
                return false;
            }
        }

        /// <summary>
        /// Prefers a registered primary interop assembly; only when none can be used does it
        /// generate "Interop.&lt;name&gt;.dll" in ComImports. inGac is true only on the
        /// primary-assembly path. On an exception, fullPath is set to null and inGac to false.
        /// </summary>
        bool IInteropNetProject.GetComAssemblyFileEntry(string guid, string version, string lcid,
			ref string displayName, ref string fullPath, ref bool inGac, bool overwrite)
        {
            try
            {
                string tLibPath = null;
                if (!TypeLibrary.GetTypeLibraryInfo(guid, version, lcid, ref displayName, ref tLibPath))
                    return false;

                Guid guidG = new Guid(guid);
                // The version is split at its first dot, so "2.4" gives major 2 and minor 4. A
                // version with no dot makes versions[1] throw, which ends in the outer catch and
                // returns false.
                string[] versions = version.Split(new char[] { '.' }, 2);
                int versionMajor = Convert.ToInt32(versions[0]);
                int versionMinor = Convert.ToInt32(versions[1]);
                int lcidInt = Convert.ToInt32(lcid);
                string primaryPath;
                TypeLibConverter tlbcvt = new TypeLibConverter();

                // The assembly path is returned indirectly through fullPath.
                // We need to fix up the value to make it work in the environment.
                bool hasPia = tlbcvt.GetPrimaryInteropAssembly(guidG, versionMajor, versionMinor, lcidInt, out primaryPath, out fullPath);
                // When the converter reports a primary assembly without a code base, the assembly
                // is loaded by name to find its file. Otherwise the reported code base URI is
                // converted to a local path.
                if ( hasPia )
                {
                    try
                    {
                        Assembly result;
                        if ( fullPath == null || fullPath.Length == 0 )
                        {
                            result = Assembly.Load(primaryPath);
                            fullPath = new Uri(result.EscapedCodeBase).LocalPath; 
                        }
                        else
                        {
                            fullPath = new Uri(fullPath, true).LocalPath;
                        }
                        // Any primary assembly found is reported as being in the GAC.
                        inGac = true;
                        return true;
                    }
                    catch
                    {
                        // We just don't use the existing PIA.  We could also remove the reference at this point
                    }
                }

                // Reached when there is no primary assembly or using it failed; from here on a
                // local wrapper is generated.
                inGac = false;
                TypeLibrary tLibrary;
                try
                {
                    tLibrary = new TypeLibrary(tLibPath);
                }
                catch
                {
                    // An unreadable type library file gives false rather than reaching the outer
                    // catch.
                    return false;
                }

                string outputDirectory = GetOutputDirectory();
                string tbasename = tLibrary.Name;
                string outputName = "Interop." + tbasename + ".dll";
                fullPath = outputDirectory + outputName;

                bool exists = File.Exists(fullPath);
                if (exists)
                {
                    // Same reuse rule as the ActiveX path: an existing file is kept when overwrite
                    // is off, or when deleting it raises an IOException.
                    if (!overwrite)
                        return true;
                    try
                    {
                        File.Delete(fullPath);
                    }
                    catch (IOException)
                    {
                        return true;
                    }
                }

                // The generated assembly takes the library's name and its major.minor version. The
                // notify sink adds referenced type libraries to the project and loads their
                // assemblies.
                AssemblyBuilder asmBuild = tlbcvt.ConvertTypeLibToAssembly(
                    tLibrary.TypeLib, fullPath, TypeLibImporterFlags.None,
                    new TypeLibNotifySink(references, typeResolutionService), null, null, tbasename,
                    new Version(versionMajor, versionMinor));
                asmBuild.Save(outputName);

                return true;
            }
            catch ( System.Exception )
            {
                fullPath = null;
                inGac = false;
                return false;
            }
        }

        
        /// <summary>
        /// Looks for the assembly in a fixed order: the hint path, each global search path, then
        /// the project directory. The first candidate whose metadata can be read wins.
        /// ignoredHintPath is set when an existing hint file was skipped because its directory is
        /// marked as ignored.
        /// </summary>
        private bool GetAssemblyFileEntry(string hintPath, bool canIgnoreHintPath, ref bool ignoredHintPath,
            string simpleName, ref string fullPath, ref string culture, ref string version)
        {
            // The search-path service is fetched once and cached in the field.
            if (globalSearchPaths == null)
                globalSearchPaths = (IOTAAssemblySearchPathService)ElreviaIDE.GetService(typeof(IOTAAssemblySearchPathService));

            string hintDir = Path.GetDirectoryName(hintPath);

            ignoredHintPath = false;
            // A hint path with no directory part, such as "Foo.dll", gives an empty directory, so
            // the hint is skipped and the search goes straight to the search paths.
            if (hintDir != "")
            {
                if (File.Exists(hintPath))
                {
                    if (canIgnoreHintPath)
                    {
                        IOTAAssemblySearchPathService searchPathService = globalSearchPaths as IOTAAssemblySearchPathService;
                        // Skipping here only marks ignoredHintPath; the public overload uses that
                        // flag to decide whether to retry.
                        if (searchPathService.IsIgnoredDirectory(hintDir))
                            ignoredHintPath = true;
                        else
                        {
                            try
                            {
                                GetAssemblyFileEntry(hintPath, ref fullPath, ref culture, ref version);
                                return true;
                            }
                            catch
                            {
                                // Fall through and try another path
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            GetAssemblyFileEntry(hintPath, ref fullPath, ref culture, ref version);
                            return true;
                        }
                        catch
                        {
                            // Fall through and try another path
                        }
                    }
                }
            }

            // For example, simpleName "Foo" is looked up as "Foo.dll" in each expanded search path
            // in index order.
            string assemblyFileName = simpleName + ".dll";
            for (int i = 0; i < globalSearchPaths.Count; i++)
            {
                string path = Path.Combine(globalSearchPaths.ExpandedSearchPath(i), assemblyFileName);
                if (File.Exists(path))
                {
                    try
                    {
                        GetAssemblyFileEntry(path, ref fullPath, ref culture, ref version);
                        return true;
                    }
                    catch
                    {
                        // Fall through and try another path
                    }
                }
            }

            // Try the project directory
            string projectPath = Path.Combine(Path.GetDirectoryName(((IOTAModule)project).FileName), assemblyFileName);
            if (File.Exists(projectPath))
            {
                try
                {
                    GetAssemblyFileEntry(projectPath, ref fullPath, ref culture, ref version);
                    return true;
                }
                catch
                {
                    // Fall through and try another path
                }
            }

            // No candidate worked; the ref outputs are left as the last attempt set them, if it
            // set them at all.
            return false;
        }

        /// <summary>
        /// Runs in two passes. The first pass honours ignored directories. Only if it fails and the
        /// hint was actually skipped for being ignored does a second pass run with ignoring
        /// disabled, so the hint file is used after all.
        /// </summary>
        bool IInteropNetProject.GetAssemblyFileEntry(string hintPath,
            bool canIgnoreDirectories, string simpleName, ref string fullPath, ref string culture,
            ref string version)
        {
            bool ignored = false;
            bool success = GetAssemblyFileEntry(hintPath, canIgnoreDirectories, ref ignored,
                    simpleName, ref fullPath, ref culture, ref version);

            // If we could not find the assembly, then try again in ignored paths, if any
            if (!success)
            {
                if (canIgnoreDirectories)
                    if (ignored)
                        success = GetAssemblyFileEntry(hintPath, false, ref ignored,
                                        simpleName, ref fullPath, ref culture, ref version);
            }

            return success;
        }

        /// <summary>
        /// Returns true only when a load of the file's full name yields an assembly with exactly
        /// the same full name, compared case-insensitively, that the runtime reports as coming from
        /// the GAC. Any exception or mismatch gives false.
        /// </summary>
        bool IInteropNetProject.AssemblyInGAC(string fileName)
        {
            try
            {
                // is this mscorlib?
                if (String.Compare(Path.GetFileName(fileName), "mscorlib.dll") == 0)
                    return true;

                // If it's a local application dll (probably added by delphi as well as the ASM interop dll), then we know it's not a GAC based assembly so bail early
                if (String.Compare(Path.GetDirectoryName(fileName), Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory), true) == 0)
                    return false;

                // Throws for a missing file or a non-assembly, which ends in the catch and returns
                // false.
                AssemblyName asmName = AssemblyName.GetAssemblyName(fileName);

                // We can not let the CLR load the assembly, or else it won't unload it later. Therefore
                // we have to do a bit of work to protect all parties. Our resolver will defer to the CLR's
                // resolution process first, which will find it all already-loaded assemblies, especially ones
                // that we ourselves loaded.
                TypeResolutionService.DefaultResolution.IgnoreResolve = true;
                // Both resolvers are told to ignore resolve requests while Assembly.Load runs; the
                // finally block restores them even if the load throws.
                typeResolutionService.IgnoreResolve = true;
                try
                {
                    // Load the assembly and compare its full name with the requested one
                    Assembly asm = Assembly.Load(asmName.FullName);
                    if (asm != null)
                    {
                        if (String.Compare(asm.GetName(false).FullName, asmName.FullName, true, CultureInfo.InvariantCulture) == 0)
                            return asm.GlobalAssemblyCache;
                    }
                }
                finally
                {
                    TypeResolutionService.DefaultResolution.IgnoreResolve = false;
                    typeResolutionService.IgnoreResolve = false;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Produces no result; an invalid or missing file shows up only as the exception thrown by
        /// GetAssemblyName.
        /// </summary>
        void IInteropNetProject.CheckValidAssembly(string fileName)
        {
            // If this is not a valid assembly it will just throw an exception
            AssemblyName.GetAssemblyName(fileName);
        }

        /// <summary>
        /// Compiles licenses with the type-resolution service currently in the container and the
        /// designer license context. The result stream is written in full to licensesFile, which
        /// FileMode.Create replaces if it already exists.
        /// </summary>
        void IInteropNetProject.GenerateLicenses(string fileContents, string targetPE, string licensesFile)
        {
            ITypeResolutionService trs = (ITypeResolutionService)serviceContainer.GetService(typeof(ITypeResolutionService));
            MemoryStream stream = System.Tools.LicenseCompiler.GenerateLicenses(
                fileContents, targetPE, trs, licenseContext);
            using ( FileStream fs = new FileStream(licensesFile, FileMode.Create) )
            {
                stream.WriteTo(fs);
            }
        }

        /// <summary>
        /// A failed load leaves fullName untouched, and the result depends only on fullName after
        /// the attempt, so the value the caller passes in affects the outcome.
        /// </summary>
        bool IInteropNetProject.GetAssemblyFullName(string partialName, ref string fullName)
        {
            try
            {
                Assembly asm = Assembly.Load(partialName);
                if ( asm != null )
                    fullName = asm.FullName;
            }
            catch
            {
            }
            return fullName != String.Empty;
        }

        string IInteropNetProject.GetFrameWorkDirectory(string version)
        {
            // Only "1.1" and "2.0" are recognised; any other version string gives an empty string.
            if (version == "1.1")
            {
                // Framework 1.1 directory
                return Microsoft.Build.Utilities.ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version11);
            }
            else if (version == "2.0")
            {
                // Framework 2.0 directory
                return Microsoft.Build.Utilities.ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version20);
            }

            return "";
        }

        /// <summary>
        /// Reads the whole file into memory and returns null for a missing file or any read error.
        /// The loop repeats Read until len bytes arrive or a read returns zero, in which case the
        /// rest of the array stays zero.
        /// </summary>
        private byte[] LoadBytes(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    Stream fs = null;
                    try
                    {
                        fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        int len = (int)fs.Length;
                        byte[] bytes = new byte[len];
                        int numRead = fs.Read(bytes, 0, len);
                        while (numRead < len)
                        {
                            int read = fs.Read(bytes, numRead, len - numRead);
                            if (read == 0)
                                break;
                            numRead += read;
                        }
                        return bytes;
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Close();
                    }
                }
            }
            catch
            {
                // ignore loading errors
            }
            return null;
        }

        private Assembly LoadAssemblyFromBytes(string fileName, AssemblyName name)
        {
            // An assembly already loaded with the same full name is returned instead of loading a
            // second copy.
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in asms)
            {
                if (String.Compare(asm.FullName, name.FullName) == 0)
                {
                    return asm;
                }
            }

            byte[] assemblyBytes = LoadBytes(fileName);
            // A matching .pdb beside the file is loaded with the image for symbols. If only the
            // .pdb could be read, Assembly.Load receives a null image and throws, which
            // AssemblyIsDelphiAssembly catches.
            byte[] pdbBytes = LoadBytes(Path.ChangeExtension(fileName, ".pdb"));
            if (pdbBytes != null)
                return Assembly.Load(assemblyBytes, pdbBytes);
            else if (assemblyBytes != null)
                return Assembly.Load(assemblyBytes);
            else
                return null;
        }

        /// <summary>
        /// Loads the assembly from bytes, or failing that registers it as a dynamic assembly and
        /// resolves it by simple name. It then looks for an attribute whose type full name is
        /// Elrevia.Delphi.TPackageAttribute. On a match it reads DcpFileName through reflection and
        /// returns true; every other outcome, including any exception, returns false with
        /// dcpFileName null.
        /// </summary>
        bool IInteropNetProject.AssemblyIsDelphiAssembly(string path, out string dcpFileName)
        {
            dcpFileName = null;
            try
            {
                AssemblyName name = AssemblyName.GetAssemblyName(path);
                Assembly asm = null;
                try
                {
                    // will fail due to security perms logging in over remoting if LoadFrom not fullpath
                    asm = LoadAssemblyFromBytes(path, name);
                }
                catch
                {
                    // ignore load failure, we'll do our own resolve in TypeResolutionService
                }
                if (asm == null)
                {
                    TypeResolutionService.DefaultResolution.AddDynamicAssembly(name);
                    // Registering the name first lets the default resolver find the file by its
                    // simple name.
                    asm = TypeResolutionService.DefaultResolution.ResolveAssembly(name.Name);
                }
                if (asm != null)
                {
                    object[] attrs = asm.GetCustomAttributes(false);
                    foreach (object attr in attrs)
                    {
                        Type attrType = attr.GetType();
                        // can't check custom attributes without loading the assembly so check each one to see if it's the type we want
                        if ((attr is System.Attribute) && (attrType.FullName == "Elrevia.Delphi.TPackageAttribute"))
                        {
                            // The attribute is matched by name and its property read by
                            // reflection, so this code needs no compile-time reference to the
                            // attribute type.
                            PropertyInfo dcpProp = attrType.GetProperty("DcpFileName", BindingFlags.Public | BindingFlags.Instance);
                            dcpFileName = (string)dcpProp.GetValue(attr, new object[] { });
                            return true;
                        }
                    }
                }
            }
            catch
            {
                // Can't load assembly and must not be an assembly
            }
            return false;
        }

        void IInteropNetProject.AddDynamicAssembly(string asmFileName)
        {
            AssemblyName name = AssemblyName.GetAssemblyName(asmFileName);
            // The assembly name comes from the file's metadata; a non-assembly file throws here
            // because nothing catches it.
            typeResolutionService.AddDynamicAssembly(name);
        }

        void IInteropNetProject.RemoveDynamicAssembly(string asmFileName)
        {
            AssemblyName name = AssemblyName.GetAssemblyName(asmFileName);
            typeResolutionService.RemoveDynamicAssembly(name);
        }
        
        /// <summary>
        /// Exposes the two private root-component lookups through IClassNameUpdater. It is
        /// registered in the constructor and removed in ClearEverything.
        /// </summary>
        class ClassNameUpdater : IClassNameUpdater
        {
            private InteropProject project;

            public ClassNameUpdater(InteropProject project)
            {
                this.project = project;
            }

            string IClassNameUpdater.GetRootComponentClassName(string fileName)
            {
                return project.GetRootComponentClassName(fileName);
            }

            string IClassNameUpdater.GetRootComponentBaseType(string fileName)
            {
                return project.GetRootComponentBaseType(fileName);
            }
        }
    }
}
