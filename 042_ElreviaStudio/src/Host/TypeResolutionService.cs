using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using Elrevia.Studio.ToolsAPI;
using System.Globalization;

namespace Elrevia.Studio.Host
{
	// ============================================================
	// TypeResolutionService
	// 
	// Service for mapping type names to instances of Type
	// =============================================================
    public class TypeResolutionService : ITypeResolutionService, ITypeDiscoveryService, IDisposable
	{
		// Hash just the names
		// =======================
		Hashtable typeHash;
		Hashtable caseIndependentTypeHash;
		Hashtable assemblySimpleTypeTable;
		Hashtable caseIndependentAssemblySimpleTypeTable;
		
	
		// Assemblies List
		// ======================
		IOTAReferences references;
		IOTAProject project;
		bool projectRefAdded;
		string projectRefName;
		string baseDir;
        
        // Links asemblies to reference infos
		// ========================
		private Hashtable referenceInfos = new Hashtable ();

		// ReferenceInfo
		// Class to hold information about references
		// ==========
		class ReferenceInfo: IDisposable
		{
			AssemblyName    name;
			Assembly	    assembly;
			bool 		    copyLocal;
			bool		    loadAttempted;
			string		    localPath;
			bool		    touched;
			bool		    projectAssembly;
			bool		    loadedFromBytes;
			bool		    dynamic;

			// Construction
			// ----------------
			public ReferenceInfo (AssemblyName name, bool copyLocal)
			{
				this.name = name;
				this.copyLocal = copyLocal;
				this.loadAttempted = false;
				this.touched = true;
				this.dynamic = false;
			}
		
			void IDisposable.Dispose ()
			{
				ReleaseTypesFromAssembly ();
				name = null;
				localPath = null;
			}

			public void ReleaseTypesFromAssembly ()
			{
				// Only an assembly loaded from bytes has its TypeDescriptor cache refreshed, since
				// each byte load yields a fresh assembly whose old types must be forgotten.
				if (loadedFromBytes && assembly != null)
					TypeDescriptor.Refresh (assembly);
				assembly = null;
				loadAttempted = false;
			}

			// Properties
			// ------------
			public bool ProjectAssembly 
			{
				get { return projectAssembly; }
				set { projectAssembly = value; }
			}

			// HashCode
			// -------------
			public override int  GetHashCode ()
			{
				return name.Name.GetHashCode ();
			}
		
			// Properties
			// --------------
			public AssemblyName Name 
			{
				set { name = value; }
				get { return name; }
			}

			public Assembly Assembly
			{ 
				get
				{
					InsureAssemblyLoaded ();
					return assembly;
				}
			}

			public bool  LoadAttempted
			{
				get { return loadAttempted; }
			}

			public bool CopyLocal { 
				get { return copyLocal; }
			}

			public string LocalPath 
			{
				get 
				{				
					// If the assembly is available, fill in its local path
					if (localPath == null && name.EscapedCodeBase != null)
					{
						// Convert the code base to a localpath name
						Uri uri = new Uri (name.EscapedCodeBase);
						localPath = uri.LocalPath;

						if (!File.Exists (localPath))
						{
							string localPath2 = new Uri(name.CodeBase).LocalPath;
							if (File.Exists(localPath2))
								localPath = localPath2;
						}
					}

					return localPath;
				}
			}

			public bool Touched
			{
				get { return touched; }
				set { touched = value; }
			}

			public bool Dynamic 
			{
				get { return dynamic; }
				set { dynamic = value; }
			}
			// ------------------

			void InsureAssemblyLoaded ()
			{
				// loadAttempted makes a failed load happen once only; the assembly stays null
				// until ReleaseTypesFromAssembly clears the flag.
				if (assembly == null && !loadAttempted)
				{
					loadedFromBytes = false;
					loadAttempted = true;

					try
					{	
						// Copy local references load from a byte copy so the file on disk stays
						// unlocked and can be overwritten by a rebuild.
						if (copyLocal) 
							assembly = LoadAssemblyFromBytes (); else
						{
							try
							{
								assembly = Assembly.Load (name.FullName);
							}
							catch {}

							// Couldn't get it in the assembly cache,
							// last resort is to load from file relative to us
							if (assembly == null && File.Exists(LocalPath))
								assembly = LoadAssemblyFromBytes ();
						}
					}
					catch
					{
					}
				}
			}
		
			// ---------
			byte [] LoadBytes (string fileName)
			{
				try
				{
					if (File.Exists (fileName))
					{
						Stream stream = null;
						try
						{
							stream = new FileStream (fileName, FileMode.Open, FileAccess.Read);
							
							int count = (int) stream.Length;
							byte [] bytes = new byte [count];
							int numBytesReceived = stream.Read (bytes, 0, count);

							// Do the reads until we have read it all
							// ------------------------------
							while (numBytesReceived < count)
							{
								int numBytesMoreReceived = stream.Read (bytes, numBytesReceived, count - numBytesReceived);
								if (numBytesMoreReceived == 0)
									break;
								numBytesReceived += numBytesMoreReceived;
							}
							return bytes;
						}
						finally
						{
							if (stream != null)
								stream.Close ();
						}
					}
				}
				catch
				{ 
				}
				return null;
			}

			Assembly LoadAssemblyFromBytes ()
			{
				// Open the file and get its bytes
				// -------------------
				try
				{
					// Now we know we need to load it
					// -----------------
					loadedFromBytes = true;
					byte [] dllBytes = LoadBytes (LocalPath);
					// A symbol file next to the library is loaded with it when present so the
					// loaded assembly has debug information.
					byte [] pdbBytes = LoadBytes (System.IO.Path.ChangeExtension(localPath, ".pdb"));

					if (pdbBytes != null && dllBytes != null)
						return Assembly.Load (dllBytes, pdbBytes);
					else if (dllBytes != null)
						return Assembly.Load (dllBytes);
				}
				catch (Exception)
				{
					// On failure the flag is reset so ReleaseTypesFromAssembly does not refresh
					// TypeDescriptor for an assembly that was never loaded.
					loadedFromBytes = false;
				}
			
				// Couldn't load it
				return null;
			}
		}

		/// <summary>
		/// Shared instance with no references or project; other instances forward path lookups to
		/// it.
		/// </summary>
		public static TypeResolutionService DefaultResolution = new TypeResolutionService ();		

		// Construction
		// -------------
		public TypeResolutionService (IOTAReferences references, IOTAProject project)
            : this()
		{
			this.references = references;
			this.project = project;
		}

		public TypeResolutionService ()
		{
			ClearHashes ();

			// Hook events
			// -------------
			IOTAService service = (IOTAService) ElreviaIDE.GetService (typeof (IOTAService));
			// Each instance hooks the compile event, so it must be disposed to unhook it.
			service.AfterCompile += new AfterCompileHandler (OnAfterCompile);
		}

		void UnTouchReferences ()
		{
			// Grab a copy of key enumaration
			// --------------
			ReferenceInfo [] refs = new ReferenceInfo [referenceInfos.Values.Count];
			// Values are copied to an array so entries can be changed or removed while the loop
			// runs.
			referenceInfos.Values.CopyTo (refs, 0);

			// Unmark it
			// --------------------
			for (int refNum = 0; refNum < refs.Length; refNum++)
				refs [refNum].Touched = false;
		}

		void RemoveUntouchedReferences ()
		{
			// Grab a copy of key enumaration
			// --------------
			ReferenceInfo [] refs = new ReferenceInfo [referenceInfos.Values.Count];
			referenceInfos.Values.CopyTo (refs, 0);

			// Remove untouched references that aren't dynamic
			// --------------
			for (int refNum = 0; refNum < refs.Length; refNum++)
			{
				ReferenceInfo refInfo = refs [refNum];
				// Dynamic and project assemblies are not listed in the project references, so they
				// are kept even though UpdateReferences never marks them.
				if (!refInfo.Touched && !refInfo.Dynamic && !refInfo.ProjectAssembly)
				{
					referenceInfos.Remove (refInfo.Name.Name);
					((IDisposable) refInfo).Dispose ();
				}
			}
		}

		void ClearHashes ()
		{
			// Creater tables for fast lookup
			// -----------------------------
			typeHash = new Hashtable ();
			// Only the type cache ignores case by its comparer; the per-assembly simple-name
			// tables are keyed by Assembly, and their inner tables pick their comparer in
			// HashNamesFromAssembly.
			caseIndependentTypeHash = new Hashtable (StringComparer.InvariantCultureIgnoreCase);
			
			assemblySimpleTypeTable = new Hashtable ();
			caseIndependentAssemblySimpleTypeTable = new Hashtable ();
		}

		// Check for references
		// ------------------
		void EnsureReferenceInfo ()
		{
			// References are read lazily on first use, and again whenever the table is empty while
			// the project has references.
			if (referenceInfos.Count == 0 && references != null && references.Count > 0)
				UpdateReferences ();
		}

		ReferenceInfo GetReferenceInfo  (IOTAReference reference)
		{
			ReferenceInfo refInfo;
			AssemblyName	assemblyName;
		
			GetReferenceInfoHelper (reference, out refInfo, out assemblyName);
			return refInfo;
		}

		// GetReferenceInfoHelper
		// -------------
		void GetReferenceInfoHelper (IOTAReference reference, out ReferenceInfo referenceInfo, out AssemblyName assemblyName)
		{
			referenceInfo = null; 
			assemblyName = null;
			// A reference whose file does not exist gives no assembly name and is skipped by
			// callers.
			if (File.Exists (reference.Path))
			{
				// We will need the assembly 
				assemblyName = AssemblyName.GetAssemblyName (reference.Path);

				// If there's a reference its touched
				// ------------------
				if (assemblyName != null && referenceInfos.ContainsKey (assemblyName.Name))
					referenceInfo = (ReferenceInfo) referenceInfos [assemblyName.Name];
			}
		}			
		
		// Update References
		// -------------------
		void UpdateReferences ()
		{
			// Toss our hashes
			// -------------------
			ClearHashes ();

			// Unmark references
			// ----------
			UnTouchReferences ();
			
			// Examine all the references
			for (int refNum = 0; refNum < references.Count; refNum++)
			{
				// Grab this info
				// -------------
				IOTAReference reference = references [refNum];
				try
				{
					// Get its name
					// -------------
					ReferenceInfo refInfo;
					AssemblyName  assemblyName;
					GetReferenceInfoHelper (reference, out refInfo, out assemblyName);
					
					if (assemblyName != null)
					{
						// If there's a reference its touched
						// ------------------
						if (refInfo != null)
						{
							// If the copy local property has changed
							// we have to reload it!!!!
							// ---------------------
							if (refInfo.CopyLocal != reference.CopyLocal ||
								refInfo.Name.Version != assemblyName.Version ||
								refInfo.Assembly == null)
							{
								((IDisposable) refInfo).Dispose ();
							}
							// Just mark it and continue on
							else
							{
								refInfo.Touched = true;
								continue;
							}
						}
					
						refInfo = new ReferenceInfo (assemblyName, reference.CopyLocal);
						referenceInfos [assemblyName.Name] = refInfo;
					}
				}
				catch
				{ }				
			}
			RemoveUntouchedReferences ();

			// Add project assembly
			// ------------
			AddProjectRef ();
		}

		void AddProjectRef ()
		{
			// Nothing is added until at least one reference exists; projectRefAdded keeps this to
			// one addition until it is reset.
			if (!projectRefAdded && project != null && referenceInfos.Count > 0)
			{
				try 
				{
					// Get the project target name
					// --------------
					string targetName = project.ProjectOptions.TargetName;
					if (File.Exists (targetName))
					{
						AssemblyName assemblyName = AssemblyName.GetAssemblyName (targetName);
						projectRefAdded = true;

						// Toss existing
						ReferenceInfo oldRefInfo = (ReferenceInfo) referenceInfos [assemblyName.Name];
						if (oldRefInfo != null)
							((IDisposable) oldRefInfo).Dispose ();

						// When the project's output assembly name changes, the entry under the old
						// name is cleared too, so two project assemblies are never listed at once.
						if (projectRefName != null && projectRefName != assemblyName.Name)
						{
							oldRefInfo = (ReferenceInfo) referenceInfos [projectRefName];
							// The key is kept with a null value rather than removed, so every
							// enumeration of referenceInfos.Values may meet a null entry after a
							// rename.
							referenceInfos [projectRefName] = null;
							if (oldRefInfo != null)
								((IDisposable) oldRefInfo).Dispose ();
						}

						ReferenceInfo refInfo = new ReferenceInfo (assemblyName, true);
						refInfo.ProjectAssembly = true;
						referenceInfos [assemblyName.Name] = refInfo;
						projectRefName = assemblyName.Name;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		// IDisposable
		// --------------
		void IDisposable.Dispose ()
		{
			// Toss all reference info
			// --------------
			if (referenceInfos != null)
			{
				ReferenceInfo [] refInfos = new ReferenceInfo [referenceInfos.Values.Count];
				referenceInfos.Values.CopyTo (refInfos, 0);

				for (int refInfo = 0; refInfo < refInfos.Length; refInfo++)
					((IDisposable) refInfos [refInfo]).Dispose ();

				referenceInfos = null;
			}

			// Unhook events
			// -------------
			IOTAService service = (IOTAService) ElreviaIDE.GetService (typeof (IOTAService));
			if (service != null)
				service.AfterCompile -= new AfterCompileHandler (OnAfterCompile);

			if (references != null)
				references = null;
			typeHash = null;
			caseIndependentTypeHash = null;
			assemblySimpleTypeTable = null;
			caseIndependentAssemblySimpleTypeTable = null;
			project = null;
			baseDir = null;
		}

		// ITypeResolutionService
		// ---------------
		Assembly ITypeResolutionService.GetAssembly (AssemblyName name)
		{	
			return GetAssembly (name);
		}

        // ITypeResolutionService
        // ---------------
        public Assembly GetAssembly(AssemblyName name)
        {
            // Use false for backward compatability
            return GetAssembly(name, false);
        }

        Assembly ITypeResolutionService.GetAssembly(AssemblyName name, bool throwOnError)
        {
            return GetAssembly(name, throwOnError);
        }

		// ITypeResolutionService
		// --------------------
		public Assembly GetAssembly (AssemblyName name, bool throwOnError) 
		{
			// Check for references
			// ------------------
			EnsureReferenceInfo ();

            // Find the assembly associated with this name
			// -----------------------
			ReferenceInfo refInfo = referenceInfos [name.Name] as ReferenceInfo;
			Assembly assembly = null;
			if (refInfo != null)
				assembly = refInfo.Assembly;
			else
			{
				refInfo = new ReferenceInfo (name, false);
				assembly = refInfo.Assembly;
				if (assembly != null)
					referenceInfos [name.Name] = refInfo;
			}
            
			if (throwOnError && assembly == null)
				throw new Exception (String.Format (GlobalResources.GetString ("strFailedToAssembly"), name.Name));

			return assembly;
		}

		string InternalFindAssembly (string baseName, Version version)
		{
			// Search all our paths
			// --------------------
			IOTAAssemblySearchPathService sp = (IOTAAssemblySearchPathService) ElreviaIDE.GetService (typeof (IOTAAssemblySearchPathService));
			string firstFile = null;
			if (sp != null)
			{
				for (int i = 0; i < sp.Count; i++)
				{
					string	pathName = Path.Combine (sp.ExpandedSearchPath(i), baseName);
					if (File.Exists (pathName))
					{
						// Remember the file found, return it if the version matches
						firstFile = pathName;

						// The first file found is remembered, but a later search path whose
						// version matches wins; with no match the first one found is returned.
						if (version == null || AssemblyName.GetAssemblyName ( pathName).Version == version)
							return pathName;
					}	
				}
			}

			// Check our directory
			// ------------
			if (firstFile == null)
			{
				// Get our base path
				// --------------
				if (baseDir == null)
				{
					baseDir = new Uri (typeof (TypeResolutionService).Assembly.EscapedCodeBase).LocalPath;
					baseDir = System.IO.Path.GetDirectoryName (baseDir);
				}
			
				// Check it for the assembly
				// ----------------
				firstFile = Path.Combine (baseDir, baseName);
				if (!File.Exists (firstFile))
					firstFile = null;

				// is there a project??
				// ------------------
				if (firstFile == null && project != null)
				{
					// Look in the project directory
					// --------------
					firstFile = Path.Combine(Path.GetDirectoryName(project.FileName), baseName);
					if (!File.Exists (firstFile))
						firstFile = null;
				}
			}
			return firstFile;
		}

		// ITypeResolutionService
		// --------------------
		public string GetPathOfAssembly (AssemblyName name)
		{
			try
			{
				// Check for references
				// ------------------
				EnsureReferenceInfo ();

				// Find the assembly associated with this name
				// -----------------------
				ReferenceInfo refInfo = referenceInfos [name.Name] as ReferenceInfo;
				if (refInfo != null)
					return refInfo.LocalPath;
				else if (this != TypeResolutionService.DefaultResolution)
				{
					// Forward to the default resolution service, as it might have knowledge
					// of referenced assemblies in CompilerContext, that are not know to our instance.
					return TypeResolutionService.DefaultResolution.GetPathOfAssembly(name);
				}
				else
				{
					// Not one of the references
					// --------------------
					// Search all our paths
					// --------------------
					string firstFile = InternalFindAssembly (name.Name + ".dll", name.Version);
					if (firstFile != null)
						return firstFile;

					// Use the code base if we have one
					// ------------------
					if (name.EscapedCodeBase != null && name.EscapedCodeBase.Length > 0)
					{
						// Convert the code base to a localpath name
						Uri uri = new Uri (name.EscapedCodeBase, true);
						string localPath = uri.LocalPath;
						if (!File.Exists (localPath))
						{
							string localPath2 = new Uri(name.CodeBase).LocalPath;
							if (File.Exists(localPath2))
								return localPath2;
						}
						return localPath;
					}
				}
			}
			catch
			{ }

			return null;
		}

		// LookupOnSimpleName
		// --------------
        //
        // Used when the user has given us a type name without a namespace.
        //
        // We build a table from name -> Type on the fly and cache it per assembly.
		Type LookupOnSimpleName (string name, Assembly a, bool ignoreCase)
		{
			Hashtable simpleTypeTable = ignoreCase ? caseIndependentAssemblySimpleTypeTable : assemblySimpleTypeTable;

			// Find the table
			Hashtable typesTable = (Hashtable) simpleTypeTable [a];		
			// The simple-name table for an assembly is built on first lookup and cached until
			// ClearHashes runs.
			if (typesTable == null)
			{
				typesTable = HashNamesFromAssembly (a, ignoreCase);
				simpleTypeTable [a] = typesTable;
			}

			return (Type) typesTable [name];		
		}

		Type GetTypeInAssemblies (string name, bool ignoreCase)
		{
			// Loop all assemblies
			// --------------
			ReferenceInfo [] refInfos = new ReferenceInfo [referenceInfos.Values.Count];
			referenceInfos.Values.CopyTo (refInfos, 0);
			for (int refNum = 0; refNum < refInfos.Length; refNum++)
			{
				Assembly assembly = refInfos [refNum].Assembly;
				if (assembly != null)
				{
					try
					{
						Type type = assembly.GetType(name, false, ignoreCase);
						if (type != null)
							return type;
					}
					catch (System.IO.FileLoadException loadError)
					{
						string message = String.Format (GlobalResources.GetString ("strUnableToLoadTypeFromAssembly"), name, assembly.GetName().Name, assembly.FullName, loadError.Message);
						// When the runtime versions differ, the message gains a note about it,
						// since that is a likely cause of the load error.
						if (assembly.ImageRuntimeVersion != GetType ().Assembly.ImageRuntimeVersion)
						{
							message += Environment.NewLine;
							message += String.Format (GlobalResources.GetString ("strAssemblyHasWrongCLRVersion"), assembly.ImageRuntimeVersion, GetType ().Assembly.ImageRuntimeVersion);
						}

						throw new System.IO.FileLoadException (message, loadError);
					}
				}
			}

			// Loop all assemblies looking for names with no namespace specified
			// -------------------
			if (name.IndexOf (".")>=0)
				return null;

			for (int refNum = 0; refNum < refInfos.Length; refNum++)
			{
				Assembly assembly = refInfos [refNum].Assembly;
				if (assembly != null)
				{
					Type type = LookupOnSimpleName (name, assembly, ignoreCase);
					if (type != null)
						return type;
				}
			}

			return null;
		}
		
		// ITypeResolutionService
		// ---------------
		public Type GetType (string name)
		{
			return GetType (name, false, false);
		}

		public Type GetType (string name, bool throwOnError)
		{
			return GetType (name, throwOnError, false);
		}

		string GetNextToken (ref string source)
		{
			if (source == null)
				return null;
			int index = source.IndexOf (",");
			// The check is index > 0, not >= 0, so a string starting with a comma is returned
			// whole rather than split into an empty token.
			if (index > 0)
			{
				string result = source.Substring (0, index).Trim ();
				source = source.Remove (0, index+1).Trim ();
				return result;
			}
			else
			{
				string result = source;
				source = null;
				return result;
			}
		}

        private Boolean ignoreResolve;
	    public Boolean IgnoreResolve
	    {
            get { return ignoreResolve; }
            set { ignoreResolve = value; }
	    }

        public void AddDynamicAssembly(AssemblyName name)
        {
            ReferenceInfo refInfo = (ReferenceInfo)referenceInfos[name.Name];
            if (refInfo == null)
            {
                refInfo = new ReferenceInfo(name, true);
                refInfo.Dynamic = true;
                referenceInfos[name.Name] = refInfo;
            }
            else
                ClearAssemblyTypes(refInfo);
        }

		// RemoveDynamicAssembly
		// ---------------
		public void RemoveDynamicAssembly (AssemblyName name)
		{
			ReferenceInfo refInfo = (ReferenceInfo) referenceInfos [name.Name];
			if (refInfo != null)
			{
                referenceInfos.Remove(name.Name);
				ClearAssemblyTypes (refInfo);
			    ((IDisposable) refInfo).Dispose ();
			}
		}
	
        void ClearAssemblyTypes(ReferenceInfo refInfo)
        {
            // The caches are cleared before release so no cached Type from the old assembly is
            // returned after a reload.
            if (refInfo.LoadAttempted && refInfo.Assembly != null)
            {
                ClearHashes();

                Assembly assembly = refInfo.Assembly;
                refInfo.ReleaseTypesFromAssembly();

                IOTAAssemblyUnloadedService service = (IOTAAssemblyUnloadedService)ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService));
                try
                {
                    // Listeners are told which assembly was dropped; errors from them are ignored
                    // so the release still completes.
                    service.OnAssemblyUnloaded(this, new AssemblyUnloadedEventArgs(assembly));
                }
                catch
                { }
            }	
        }

		public Assembly ResolveAssembly (string name)
		{
            // While IgnoreResolve is set, no assembly is resolved by this service.
            if (ignoreResolve)
                return null;

			// This is the system base design assembly
            if (TypeResolutionServiceUtils.IsVSDesignerAssembly(name))
				return null;

			string pureName = GetNextToken (ref name);

			// First try and get it from our references
			// -------------
			ReferenceInfo refInfo = referenceInfos [pureName] as ReferenceInfo;
			if (refInfo == null)
			{
				// Get it from the existing assemblies
				// ---------------
				Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies ();
				// An assembly already loaded in the domain under the same simple name is returned
				// regardless of its version.
				foreach (Assembly assembly in assemblies)
				{
					if (assembly.GetName().Name == pureName)
						return assembly;
				}
			
				// Get the base name
				// ----------------
				AssemblyName assemblyName = null;
				string	path = InternalFindAssembly (pureName + ".dll", null);
				
				// Create a name
				// -----------
				string cultureInfo = null;
				string publicKeyToken = null;
				string version = null;
				string strongName = null;

				// Get any extended info
				// ------------------
				if (name != null)
				{
					string[] extended= name.Split (new char [] {',', '='});
					for (int j = 0; j < extended.Length-1; j++)
					{
						string curToken = extended [j].Trim ();
						if (String.Compare (curToken, "Version", true) == 0)
							version = extended [++j].Trim ();
						else if (String.Compare (curToken, "Culture", true) == 0)
						{
							cultureInfo = extended [++j].Trim ();
							// An empty quoted pair or "neutral" both become the empty string,
							// which CultureInfo treats as the invariant culture.
							if (cultureInfo == "\"\"" || String.Compare (cultureInfo, "neutral") == 0)
								cultureInfo = "";						
						}
						else if (String.Compare (curToken, "PublicKeyToken", true) == 0)
						{
							publicKeyToken = extended [++j].Trim ();
							if (publicKeyToken == "null")
								publicKeyToken = null;
						}
						else if (String.Compare (curToken, "StrongName", true) == 0)
							strongName = extended [++j].Trim ();
					}
				}
                
				// Last resort is to just create one
				// ---------------
				else if (File.Exists (path))
					assemblyName = AssemblyName.GetAssemblyName (path);

				// If no assembly name, try and crack the input string into the parts we need
				if (assemblyName == null)
				{
					// Create one from pieces
					assemblyName = new AssemblyName ();
				
					// The name
					// ----------
					assemblyName.Name = pureName;

					// The culture
					// ----------
					if (cultureInfo != null)
						assemblyName.CultureInfo = new System.Globalization.CultureInfo (cultureInfo);
				
					// The public Key token
					// ---------------
					if (publicKeyToken != null && publicKeyToken.Length > 0)
					{
						// A public key token is always eight bytes, read as sixteen hex digits two
						// at a time; a shorter token string makes Substring throw, and a longer
						// one has its extra digits ignored.
						byte [] keyToken = new byte [8];
						for (int tokenIndex = 0; tokenIndex < keyToken.Length; tokenIndex++)
						{
							string strToken = publicKeyToken.Substring (tokenIndex * 2, 2);
							keyToken [tokenIndex] = Byte.Parse (strToken, System.Globalization.NumberStyles.HexNumber);
						}
						assemblyName.SetPublicKeyToken (keyToken);
					}

					// Version
					// --------
					if (version != null)
						assemblyName.Version = new Version (version);

					// Code Base
					// ------------
					if (File.Exists (path))
					{
						path = Path.GetFullPath (path);
						assemblyName.CodeBase = "file://" + path.Replace ("\\", "/");
					}
				}

				// Make a reference info class to access the assembly
				// ---------------
				refInfo = new ReferenceInfo (assemblyName, false);
				// The new entry is stored only when its assembly loaded, so a failed name is tried
				// again next time.
				if (refInfo.Assembly != null)
					referenceInfos [refInfo.Name.Name] = refInfo;
			}
			return refInfo.Assembly;
		}

		// GetType
		// -------------
		public Type GetType (string name, bool throwOnError, bool ignoreCase)
		{
			// Check for references
			// ------------------
			EnsureReferenceInfo ();

			// Get it from the cache
			// ---------------
			Hashtable cacheTable = ignoreCase ? caseIndependentTypeHash : typeHash;
			// Results are cached by the exact name string; a miss is not cached, so unknown names
			// are searched every time.
			Type type = (Type) cacheTable [name];
			if (type != null)
				return type;

			// Get the type from the assembly
			// ------------------
			int commaIndex = name.IndexOf (",");
			if (commaIndex > 0)
			{
				// Convert to Assembly form
				// ------------
				string nsName = name;
				string typeName = GetNextToken (ref nsName);
				string assembly = nsName;
				string assemblyName = GetNextToken (ref assembly);

				// HACK
				// Map VS assembly to our renderer
				// ---------------
				if (assemblyName == "Microsoft.VisualStudio.Web")
					nsName = "Elrevia.Studio.AspHost";

				// Resolve the assembly
				// --------------
				Assembly asm = ResolveAssembly (nsName);

				// Get the type
				// -------------
				if (asm != null)
					type = asm.GetType (typeName, false, ignoreCase);
			}
			else
			{
				type = GetTypeInAssemblies (name, ignoreCase);
			}

			// The runtime's own lookup is the last fallback, and the only step that can throw when
			// throwOnError is set.
			if (type == null)
				type = Type.GetType (name, throwOnError, ignoreCase);

			// Put it in the cache
			// -----------------
			if (type != null)
				cacheTable [name] = type;
			return type;
		}

		// HashNamesFromAssembly
		// --------------
		static Hashtable HashNamesFromAssembly (Assembly asm, bool ignoreCase)
		{
			try
			{
				Type [] types = TypeResolver.GetAssemblyTypes (asm);

				Hashtable table;
				if (ignoreCase)
					table = new Hashtable (types.Length, StringComparer.InvariantCultureIgnoreCase);
				else
					table = new Hashtable (types.Length);

				for (int typeNum = 0; typeNum < types.Length; typeNum++)
				{
					Type type = types [typeNum];
					// Types with the same simple name overwrite each other, so only the last one
					// in the assembly can be found by simple name.
					table [type.Name] = type;
				}
				return table;
			}
			catch 
			{}
			// Any failure reading the types gives an empty table, which is cached so the assembly
			// is not read again.
			return new Hashtable ();
		}

		// InternalReferenceAssembly
		// -------------
		Assembly InternalReferenceAssembly (AssemblyName name, string hintPath)
		{
			// If it's a system assembly, the name is of core which is already loaded
			// ------------
			if (name.FullName == typeof (System.Object).Assembly.FullName)
				return null;
			
			// Get the path
			// -------------
			string path = GetPathOfAssembly (name);
			if (!File.Exists (path))
			{
				// By Reference Assembly
				// ----------------
				if (hintPath != null)
					path = Path.Combine (hintPath, name.Name + ".dll");

				if (!File.Exists (path))
					throw new Exception (String.Format (GlobalResources.GetString ("strFailedToFindPath"), name.Name));
			}

			// Ensure its already references or reference it
			// -------------
			ReferenceInfo refInfo= referenceInfos [name.Name] as ReferenceInfo;
			// Adding the path to the project references is expected to raise a references change
			// that calls ReferencesModified and fills referenceInfos; if the entry is still
			// missing afterwards it is treated as an internal error.
			if (refInfo == null || refInfo.Assembly == null || !references.Contains (path))
			{
				references.AddReference (path);
				refInfo = referenceInfos [name.Name] as ReferenceInfo;

				if (refInfo == null)
					throw new Exception (GlobalResources.GetString ("strInternalDesignerError"));
			}

			// Get it        
			// ---------------
			Assembly assembly = refInfo.Assembly;
			return assembly;
		}

		// ITypeResolutionService
		// ----------------
		void ITypeResolutionService.ReferenceAssembly (AssemblyName name)
		{
			ReferenceAssembly (name);
		}

		public  void ReferenceAssembly (AssemblyName name)
		{			
			// Ensure its references
			// ---------------
			// ITypeResolutionService notes that ReferenceAssembly can be called multiple times
			if (!referenceInfos.Contains (name.Name) || !references.Contains (name.Name + ".dll"))
			{
				// Reference the assembly
				// --------------
				Assembly   assembly   = InternalReferenceAssembly (name, null);

				// If it was successful, handle dependants
				// -------------------
				if (assembly != null)
				{
					// Get the path for the dependants
					// -----------
					ReferenceInfo info = referenceInfos [name.Name] as ReferenceInfo;

					// Add referneces for dependants
					// -----------------
					AssemblyName [] dependants = assembly.GetReferencedAssemblies ();
					foreach (AssemblyName dependent in dependants)
					{
						try
						{
							// Dependants are looked for next to the referenced assembly's file; a
							// dependant that cannot be found or referenced is skipped so the main
							// reference still succeeds.
							InternalReferenceAssembly (dependent, Path.GetDirectoryName (info.LocalPath));
						}
						catch
						{ }
					}
				}
			}
		}

		// ReferencesModified
		// ---------------
		public void ReferencesModified ()
		{
			// Update our reference infos
			// ------------
			if (references != null)
				UpdateReferences ();
		}

		// OnAfterCompile
		// -----------
		void OnAfterCompile (object sender, AfterCompileArgs args)
		{
			if (args.Succeeded && !args.IsCodeInsight && referenceInfos != null)
			{
				// Only builds of Delphi, C# and VB projects reload assemblies.
				if ((args.Project != null && 
					 (args.Project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality||
					  args.Project.Personality == OTAIDEPersonalities.sCSharpPersonality || 
					  args.Project.Personality == OTAIDEPersonalities.sVBPersonality)))
				{
					// Get the name of the project built and find its ref info
					// --------------------
					AssemblyName name = null;
					try
					{
						name = AssemblyName.GetAssemblyName (args.Project.ProjectOptions.TargetName);
					}
					catch 
					{
						return;
					}

					ReferenceInfo refInfo = referenceInfos [name.Name] as ReferenceInfo;
					
					// Either add it to the project or reload it
					// ----------------------
					if (refInfo != null)
						ClearAssemblyTypes(refInfo);

					// If its for our project, reload the project ref
					// ----------------------
					else if (project != null && args.Project.FileName == project.FileName)
						AddProjectRef ();
				}
			}
		}

		ICollection GetRuntimeReferenceInfos ()
		{
			ArrayList infos = new ArrayList ();
			
			// Ensure we are loaded
			// -------------------
			EnsureReferenceInfo ();

			// Add the info from me
			// ---------------
			foreach (ReferenceInfo refInfo in referenceInfos.Values)
			{
				if (refInfo.ProjectAssembly)
					infos.Add (refInfo);
			}

			// Add the info from all the references
			// -------------------
			for (int refNum = 0; refNum < references.Count; refNum++)
			{
				ReferenceInfo refInfo = GetReferenceInfo (references [refNum]);
				if (refInfo != null)
					infos.Add (refInfo);
			}
			return infos;
		}

		void ExcludeDelphiInternalClasses (ArrayList discoveredTypes)
		{
			// The loop runs from the end so RemoveAt does not shift items still to be checked.
			for (int i = discoveredTypes.Count-1; i >= 0; i--)
			{
				Type type = (Type) discoveredTypes [i];
				string ns   = type.Namespace;
				string name = type.Name;

				// Clear out the internal interface class that the compiler adds
				// --------------
				if (name.Length >= 1 && name [0] == '$')
					discoveredTypes.RemoveAt (i);
				
				// Clear out any generic instance class
				// ------------------
				else if (name.IndexOf ('@') >= 0)
					discoveredTypes.RemoveAt (i);

				// Clear out anything in the ".Delphi namespace
				// ------------------
				else if (String.Compare (ns, "Elrevia.Delphi", false) == 0)
					discoveredTypes.RemoveAt (i);
				
				// Clear out those unit files
				// ------------------------
				else if (ns != null && ns.Length > ".Units".Length &&
					     String.Compare (ns.Substring (ns.Length - ".Units".Length), ".Units", false) == 0)
					discoveredTypes.RemoveAt (i);

			}
		}

		// GetTypes
		// -------------
		ICollection ITypeDiscoveryService.GetTypes(System.Type baseType, bool excludeGlobalTypes)
		{
			ArrayList discoveredTypes = new ArrayList ();
			AssemblyName baseTypeAssemblyName = Assembly.GetAssembly (baseType).GetName ();

			// Loop through our ref infos
			// -----------
			ICollection refInfos = GetRuntimeReferenceInfos ();

			// Loop through all the assemblies
			// ---------------
			foreach (ReferenceInfo refInfo in refInfos)
			{

				// Get the assembly for this reference
				// ---------------
				Assembly assembly = refInfo.Assembly;
				
				// If we are excluding global types, check the assembly attributes
				// ---------------
				if (assembly != null && (!excludeGlobalTypes || !assembly.GlobalAssemblyCache))
				{
					// Only look at assemblies that are built from our base
					// -----------------------
					bool matches = false;
					// Only assemblies that are, or directly reference, the base type's assembly
					// can hold a derived type; object matches every assembly.
					if (baseType.Equals (typeof (object)))
						matches = true;
					else if (String.Equals (assembly.FullName, baseTypeAssemblyName.FullName, StringComparison.OrdinalIgnoreCase))
						matches = true;
					else
					{
						AssemblyName [] referencedAssemblies = assembly.GetReferencedAssemblies ();
						foreach (AssemblyName referencedAssembly in referencedAssemblies)
						{
							if (String.Equals (referencedAssembly.FullName, baseTypeAssemblyName.FullName, StringComparison.OrdinalIgnoreCase))
							{
								matches = true;
								break;
							}
						}
					}

					// Look through the types
					// ----------------
					if (matches)
					{
						Type [] allTypes = TypeResolver.GetAssemblyTypes (assembly);
						// The loop bound is captured once into i, so the array is read exactly
						// once from start to end in order.
						for (int i = allTypes.Length, j = 0; j < i; j++)
						{
							// Is the type public?
							Type type = allTypes [j];
							// Only public and public nested types are returned, and only those the
							// base type is assignable from.
							if (type.IsPublic || type.IsNestedPublic)
							{
								// Have to verify that they match as well
								if (baseType.IsAssignableFrom (type))
									discoveredTypes.Add (type);
							}
						}
					}
				}			
			}	

			// Exclude names in the .Delphi namespace - it slows things down badly at times.
			// -------------------
			ExcludeDelphiInternalClasses (discoveredTypes);
			return discoveredTypes;
		}
	}
}
