/*
 * Supports placing ActiveX controls from COM type libraries onto a form designer. AxToolboxItem
 * keeps a type library's guid, version, lcid, class id and file name, and writes them through
 * toolbox serialization. When the item is dropped, it adds an ActiveX reference to the active
 * project, loads the resulting assembly through the designer's type resolution service, and
 * creates the type whose AxHost.ClsidAttribute matches the class id. TypeLibrary loads a type
 * library file without registering it and caches its documentation and attributes; its static
 * helpers look up registered libraries under HKEY_CLASSES_ROOT\TypeLib. TypeResolutionServiceUtils
 * recognises type and assembly names that carry one fixed designer assembly name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Elrevia.Native;

using Microsoft.Win32;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	#region AxToolboxItem
	[Serializable, ToolboxItemFilter("System.Web.UI", ToolboxItemFilterType.Prevent)]
	internal class AxToolboxItem : ToolboxItem
	{
		/// <summary>
		/// All five values are kept as strings. classid must parse as a Guid in
		/// CreateComponentsCore, or the Guid constructor throws there.
		/// </summary>
		string typeLibrary, classid;
		string version, lcid, filename;

		public AxToolboxItem(string typeLibrary, string version, string lcid, string classid, string filename)
		{
			this.typeLibrary = typeLibrary;
			this.classid = classid;
			this.lcid = lcid;
			this.version = version;
			this.filename = filename;
			
			SetFilter();
		}

		/// <summary>
		/// Deserialize runs first so the five strings are restored before SetFilter appends the web
		/// filter.
		/// </summary>
		protected AxToolboxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
			SetFilter();
		}

		public string TypeLibraryGuid
		{
			get
			{
				return typeLibrary;
			}
		}

		public string Filename
		{
			get
			{
				return filename;
			}
		}
		
		/// <summary>
		/// Filter is replaced as a whole collection, so the current entries are copied into a new
		/// list and the prevent filter is appended. Each call adds one more entry.
		/// </summary>
		private void SetFilter()
		{
			ToolboxItemFilterAttribute filterAttribute = 
				new ToolboxItemFilterAttribute("System.Web.UI", ToolboxItemFilterType.Prevent);

			ArrayList filterList = new ArrayList(Filter);
			filterList.Add(filterAttribute);
			Filter = filterList;
		}

		/// <summary>
		/// Keys must match those written by Serialize; GetString throws if a key is absent.
		/// </summary>
		protected override void Deserialize(SerializationInfo info, StreamingContext context)
		{
			base.Deserialize(info, context);
			typeLibrary = info.GetString("typeLibrary");
			classid = info.GetString("classid");
			version = info.GetString("version");
			lcid = info.GetString("lcid");
			filename = info.GetString("filename");
		}

		protected override void Serialize(SerializationInfo info, StreamingContext context)
		{
			base.Serialize(info, context);
			info.AddValue("typeLibrary", typeLibrary);
			info.AddValue("classid", classid);
			info.AddValue("version", version);
			info.AddValue("lcid", lcid);
			info.AddValue("filename", filename);
		}		

		protected override IComponent[] CreateComponentsCore(IDesignerHost host)
		{
			// If either service or typeLibrary is missing, control skips the block and reaches the
			// generic failure at the end.
			if (host == null)
				throw new ArgumentNullException("host");

			ITypeResolutionService typeResolution = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
			IOTADotNetProject project = (IOTADotNetProject)host.GetService(typeof(IOTADotNetProject));

			if (project != null && typeResolution != null && typeLibrary != null)
			{
				// A null reference means the project could not add the ActiveX reference; the
				// message names the library file.
				IOTAReference reference = project.References.AddActiveXReference(typeLibrary, version, lcid);
				
				if (reference == null)
					throw new Exception(GlobalResources.GetString("strFailedAxRef") + "\r\n\r\n" +
						String.Format(GlobalResources.GetString("strAxPath"), filename));
				
				// The assembly identity is read from the file at the reference's Path. Passing
				// true makes the service throw rather than return null if it cannot load the
				// assembly.
				Assembly assembly = typeResolution.GetAssembly(AssemblyName.GetAssemblyName(reference.Path), true);
				
				Guid clsid = new Guid(classid);
				Type	type = null;

				foreach (Type t in TypeResolver.GetAssemblyTypes(assembly))
				{
					AxHost.ClsidAttribute attr = (AxHost.ClsidAttribute)
						TypeDescriptor.GetAttributes(t)[typeof(AxHost.ClsidAttribute)];

					// Comparing Guid values rather than strings ignores case and brace
					// differences, so "{ab...}" and "AB..." match. The first matching type wins.
					if (attr != null && new Guid(attr.Value) == clsid)
					{
						type = t;
						break;
					}
				}

				if (type == null)
					throw new Exception(
						String.Format(GlobalResources.GetString("strFailedClassId"), classid, DisplayName));

				// We cannot just return a wrapper here, but instead need to explicitly
				// create the component, since otherwise we get problems with event binding
				// when the control is not resized. 
				return new IComponent[] {host.CreateComponent(type)};
			}
			
			throw new Exception(GlobalResources.GetString("strFailedAxRef"));
		}
		
	}
	#endregion

	#region TypeLibrary
	public class TypeLibrary
	{
		string filename, strName, strDocString;
		int helpContext;
		string helpFile;
		Guid guid;
		int lcid;
		ITypeLib typeLib;
		string version;

		public TypeLibrary(string filename)
		{
			this.filename = filename;
			
			object o;
			
			// RegKind_None loads the library without registering it. A nonzero HRESULT or a null
			// object both end in the same load failure.
			if (Win32.LoadTypeLibEx(filename, RegKind.RegKind_None, out o) != 0 || o == null)
				throw new Exception(String.Format(GlobalResources.GetString("strFailedToLoadTlb"), filename));
				
			typeLib = o as ITypeLib;
			
			if (typeLib == null)
				throw new Exception(String.Format(GlobalResources.GetString("strFailedToLoadTlb"), filename));
			
			// Index -1 asks for the library's own documentation rather than that of one of its
			// types.
			typeLib.GetDocumentation(-1, out strName, out strDocString, out helpContext, out helpFile);

			if (strName == null)
				throw new Exception(String.Format(GlobalResources.GetString("strFailedToGetDocTlb"), filename));
			
			System.Runtime.InteropServices.ComTypes.TYPELIBATTR	typeLibAttr;
			IntPtr ptr = IntPtr.Zero;

			// The attribute block belongs to the type library. It is copied into a managed struct,
			// and the finally block releases the pointer even if the copy throws.
			typeLib.GetLibAttr(out ptr);
			
			try
			{
				if (ptr == IntPtr.Zero)
					throw new Exception(String.Format(GlobalResources.GetString("strFailedAttributes"), filename));

				typeLibAttr = (System.Runtime.InteropServices.ComTypes.TYPELIBATTR)Marshal.PtrToStructure(ptr, typeof(System.Runtime.InteropServices.ComTypes.TYPELIBATTR));
				guid = typeLibAttr.guid;
				lcid = typeLibAttr.lcid;
				// For major 2 and minor 4 this gives "2.4", with both parts in decimal.
				version = typeLibAttr.wMajorVerNum.ToString() + "." + typeLibAttr.wMinorVerNum.ToString();

			}
			finally
			{
				if (ptr != IntPtr.Zero)
					typeLib.ReleaseTLibAttr(ptr);
			}
		}

		public string Filename
		{
			get
			{
				return filename;
			}
		}

		public string Name
		{
			get
			{
				return strName;
			}
		}

		public string DocString
		{
			get
			{
				return strDocString;
			}
		}

		/// <summary>
		/// The stored int is cast unchecked, so a negative context becomes a large uint.
		/// </summary>
		public uint HelpContext
		{
			get
			{
				return (uint)helpContext;
			}
		}

		public string HelpFile
		{
			get
			{
				return helpFile;
			}
		}

		public Guid Guid
		{
			get
			{
				return guid;
			}
		}

		public int Lcid
		{
			get
			{
				return lcid;
			}
		}

		public ITypeLib TypeLib
		{
			get
			{
				return typeLib;
			}
		}
		
		public string Version
		{
			get
			{
				return version;
			}
		}

		/// <summary>
		/// Loads the library only to test it, then discards it; any failure or exception gives
		/// false.
		/// </summary>
		public static bool IsTypeLibrary(string fileName)
		{
			return GetTypeLibrary(fileName) != null;
		}

		public static object GetTypeLibrary(string fileName)
		{
			try
			{
				object objLib;

				// Exceptions are swallowed, so callers see only a COM object or null.
				if (Win32.LoadTypeLibEx(fileName, RegKind.RegKind_None, 
					out objLib) == 0)
					return objLib;
			}
			catch {}
			return null;
		}

		public static object GetTypeLibrary(string guid, string version, string lcid)
		{
			string displayName = null, fileName = null;

			if (GetTypeLibraryInfo(guid, version, lcid, ref displayName, ref fileName))
				return GetTypeLibrary(fileName);

			return null;
		}

		/// <summary>
		/// Reads the default value of TypeLib\{guid}\{version} as the display name, then
		/// {lcid}\win32 as the file path. version and lcid are used verbatim as key names.
		/// displayName can be set even when the result is false.
		/// </summary>
		public static bool GetTypeLibraryInfo(string guid, string version, string lcid,
			ref string displayName, ref string fileName)
		{
			bool fResult = false;
			displayName = null;
			fileName = null;

			RegistryKey keyGuidVer = Registry.ClassesRoot.OpenSubKey(
				@"TypeLib\" + guid + @"\" + version);

			if (keyGuidVer != null)
			{
				displayName = (string)keyGuidVer.GetValue(null);
				RegistryKey keyLcid = keyGuidVer.OpenSubKey(lcid + @"\win32");

				if (keyLcid != null)
				{
					fileName = (string)keyLcid.GetValue(null);
					// File.Exists returns false for a null path, so a missing default value also
					// yields false.
					fResult = File.Exists(fileName);
					keyLcid.Close();
				}

				keyGuidVer.Close();
			}
			return fResult;
		}
	}
	#endregion

	#region AssemblyReferencedArgs
	public class AssemblyReferencedArgs : EventArgs
	{
		Assembly	assembly;

		public AssemblyReferencedArgs(Assembly assembly)
		{
			this.assembly = assembly;
		}

		public Assembly Assembly	
		{
			get
			{
				return assembly;
			}
		}
	}
	#endregion

	public class TypeResolutionServiceUtils
	{
		
		/// <summary>
		/// Only the text before the first comma is trimmed and compared, so "Microsoft.VSDesigner,
		/// Version=x" matches. A comma at index 0 falls to the else branch, which compares the
		/// whole string.
		/// </summary>
		public static bool IsVSDesignerAssembly(string name)
		{
			// Strip off any version component of the name
			int index = name.IndexOf(",");

			if (index > 0)
				return name.Substring(0, index).Trim() ==
					"Microsoft.VSDesigner";
			else
				return name.Trim() ==
					"Microsoft.VSDesigner";
		}

		/// <summary>
		/// For "Foo.Bar, Microsoft.VSDesigner, Version=x", the split is at the first comma, and the
		/// remainder, trimmed, is tested, so shortTypeName becomes "Foo.Bar". On false,
		/// shortTypeName is left untouched.
		/// </summary>
		public static bool IsVSDesignerAssemblyInTypeName(string typeName, ref string shortTypeName) {
	
			int index = typeName.IndexOf(",");

			// If this type has as assembly prefix which is the VSDesigner one then return true & set the ref param
			if (index > 0 
				&& IsVSDesignerAssembly(typeName.Substring(index+1))) 
			{	
				shortTypeName = typeName.Remove(index).Trim();

				return true;
			}
			return false;
		}
	}
}
