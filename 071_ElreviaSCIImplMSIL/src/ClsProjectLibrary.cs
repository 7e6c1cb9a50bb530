using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The library project of one compiled assembly: its single file is the assembly, read by
	/// reflection when first asked for. Its classes are found by qualified name and through the
	/// namespaces below RootNamespace; nothing in it can be edited.
	/// </summary>
	internal class ClsProjectLibrary : SciProjectExt, com.elrevia.tg.sci.SciProject
	{
		/// <summary>
		/// Whether types and members that code outside the assembly cannot see are left out.
		/// </summary>
		internal static bool IsNotVisibleOutsideAssemblyHidden = true;

		readonly VFS.PlatformProject _platformProject;
		ClsObjectLibSite _site;
		Hashtable _classes;
		Hashtable _namespaces;

		internal ClsProjectLibrary(VFS.PlatformProject platformProject)
		{
			_platformProject = platformProject;
		}

		internal static bool IsVisibleOutsideAssembly(MemberInfo mi)
		{
			Type t = mi as Type;
			if (t != null)
				return t.IsPublic || t.IsNestedPublic || t.IsNestedFamily || t.IsNestedFamORAssem;
			MethodBase m = mi as MethodBase;
			if (m != null)
				return m.IsPublic || m.IsFamily || m.IsFamilyOrAssembly;
			FieldInfo f = mi as FieldInfo;
			if (f != null)
				return f.IsPublic || f.IsFamily || f.IsFamilyOrAssembly;
			PropertyInfo p = mi as PropertyInfo;
			if (p != null)
			{
				foreach (MethodInfo accessor in p.GetAccessors(true))
					if (IsVisibleOutsideAssembly(accessor))
						return true;
				return false;
			}
			EventInfo e = mi as EventInfo;
			return e != null && IsVisibleOutsideAssembly(e.GetAddMethod(true));
		}

		/// <summary>
		/// A delegate type is shown as a delegate, every other type as a class. The caller
		/// initializes the element once it holds it.
		/// </summary>
		internal static ClsClassLib CreateSciElement(ClsObjectLibSite site, Type t, ClsClassLib outerClass)
		{
			if (site.ClassifyType(t) == Elrevia.SCI.VS.LIB.TypeKind.Delegate)
				return new ClsDelegateLib(site, t, outerClass);
			return new ClsClassLib(site, t, outerClass);
		}

		/// <summary>
		/// The assembly is the first file of the platform project: a path, or the name of an
		/// assembly that the runtime finds, as VFS names the core library ("mscorlib").
		/// </summary>
		internal ClsObjectLibSite Site
		{
			get
			{
				if (_site == null)
				{
					string path = null;
					foreach (VFS.PlatformFile file in _platformProject.Files)
					{
						path = file.FullName;
						break;
					}
					_site = new ClsObjectLibSite(System.IO.File.Exists(path) ? Assembly.LoadFrom(path) : Assembly.Load(path), this);
				}
				return _site;
			}
		}

		/// <summary>
		/// The top-level types are read once, each with its namespace and the namespaces above it.
		/// A type that cannot be loaded is left out.
		/// </summary>
		void Load()
		{
			if (_classes != null)
				return;
			_classes = new Hashtable();
			_namespaces = new Hashtable();
			_namespaces[""] = new ClsNamespaceLib(Site, "", null);
			Type[] types;
			try
			{
				types = Site.Assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types;
			}
			foreach (Type t in types)
			{
				if (t == null || t.IsNested)
					continue;
				if (IsNotVisibleOutsideAssemblyHidden && !IsVisibleOutsideAssembly(t))
					continue;
				ClsClassLib c = CreateSciElement(Site, t, null);
				c.Initialize(t);
				_classes[c.GetQualifiedName()] = c;
				GetNamespace(t.Namespace ?? "").AddClass(c);
			}
		}

		ClsNamespaceLib GetNamespace(string name)
		{
			ClsNamespaceLib ns = (ClsNamespaceLib)_namespaces[name];
			if (ns == null)
			{
				int dot = name.LastIndexOf('.');
				ClsNamespaceLib parent = GetNamespace(dot < 0 ? "" : name.Substring(0, dot));
				ns = new ClsNamespaceLib(Site, name, parent);
				parent.AddNamespace(ns);
				_namespaces[name] = ns;
			}
			return ns;
		}

		internal ClsNamespaceLib FindLibNamespace(string name)
		{
			Load();
			return (ClsNamespaceLib)_namespaces[name ?? ""];
		}

		#region SciProject
		/// <summary>
		/// A nested class is found through the class that holds it.
		/// </summary>
		public SciClass FindClass(string qualifiedName)
		{
			Load();
			SciClass c = (SciClass)_classes[qualifiedName];
			int dot = qualifiedName.LastIndexOf('.');
			if (c != null || dot < 0)
				return c;
			SciClass outer = FindClass(qualifiedName.Substring(0, dot));
			if (outer != null)
				foreach (SciClass inner in outer.Classes)
					if (inner.QualifiedName == qualifiedName)
						return inner;
			return null;
		}

		public SciClass FindKnownClass(string qualifiedName)
		{
			return FindClass(qualifiedName, true);
		}

		public SciClass FindClass(string qualifiedName, bool findInDependencies)
		{
			SciClass c = FindClass(qualifiedName);
			if (c == null && findInDependencies)
				foreach (SciProject p in SciModelAccess.Model.GetDependencies(this))
					if ((c = p.FindClass(qualifiedName)) != null)
						break;
			return c;
		}

		/// <summary>
		/// A member's qualified name is its class's, a dot and its name with its signature.
		/// </summary>
		public SciMember FindMember(string qualifiedName)
		{
			int paren = qualifiedName.IndexOfAny(new char[] { '(', '[' });
			int dot = qualifiedName.LastIndexOf('.', paren < 0 ? qualifiedName.Length - 1 : paren);
			ClsClassLib c = dot < 0 ? null : FindClass(qualifiedName.Substring(0, dot)) as ClsClassLib;
			return c == null ? null : c.FindMember(qualifiedName);
		}

		public SciNamespace FindNamespace(string qualifiedName)
		{
			return FindLibNamespace(qualifiedName);
		}

		public SciElement FindElement(string qualifiedName)
		{
			SciElement e = FindClass(qualifiedName);
			if (e == null)
				e = FindMember(qualifiedName);
			if (e == null)
				e = FindNamespace(qualifiedName);
			return e;
		}

		/// <summary>
		/// A library has no source files.
		/// </summary>
		public SciFile FindFile(string qualifiedName)
		{
			return null;
		}

		public SciFile GetFile(string qualifiedName)
		{
			return null;
		}

		public string Language
		{
			get { return SciLanguage.MSIL; }
		}

		public string Name
		{
			get { return _platformProject.Name; }
		}

		public SciProjectKind Kind
		{
			get { return SciProjectKind.Library; }
		}

		public SciNamespace RootNamespace
		{
			get { return FindLibNamespace(""); }
		}

		public SciBlueprint MatchBlueprints(SciMember member)
		{
			return null;
		}

		public SciFactory GetFactory()
		{
			return null;
		}

		public SciGenericFactory GetGenericFactory()
		{
			return null;
		}

		public SciLanguageHelper GetLanguageHelper()
		{
			return new ClsLanguageHelperMSIL();
		}

		public void SetSciPolicy(SciPolicy policy)
		{
		}
		#endregion

		#region SciProjectExt
		public VFS.PlatformProject PlatformProject
		{
			get { return _platformProject; }
		}

		/// <summary>
		/// A compiled assembly does not change while it is loaded.
		/// </summary>
		public SciProjectChange RealeseProjectChange()
		{
			return null;
		}

		public void SynchronizeSource()
		{
		}

		public void OnDelete()
		{
		}
		#endregion

		#region com.elrevia.tg.sci.SciProject
		string com.elrevia.tg.sci.SciProject.getLanguage()
		{
			return Language;
		}

		object com.elrevia.tg.sci.SciProject.getProjectId()
		{
			return null;
		}

		com.elrevia.tg.sci.SciProjectType com.elrevia.tg.sci.SciProject.getType()
		{
			return com.elrevia.tg.sci.SciProjectType.LIBRARY;
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciProject.getRootNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)RootNamespace;
		}

		com.elrevia.tg.sci.enums.SciProjectEnumeration com.elrevia.tg.sci.SciProject.dependencies()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciProjectEnumerationAdapter(SciModelAccess.Model.GetDependencies(this));
		}

		com.elrevia.tg.sci.SciFactory com.elrevia.tg.sci.SciProject.getFactory()
		{
			return null;
		}

		com.elrevia.tg.sci.SciGenericFactory com.elrevia.tg.sci.SciProject.getGenericFactory()
		{
			return null;
		}

		com.elrevia.tg.sci.SciLanguageHelper com.elrevia.tg.sci.SciProject.getLanguageHelper()
		{
			return new ClsLanguageHelperMSIL();
		}

		com.elrevia.tg.sci.SciVariable com.elrevia.tg.sci.SciProject.findGlobalVariable(string qualifiedName)
		{
			return null;
		}

		com.elrevia.tg.sci.SciFunction com.elrevia.tg.sci.SciProject.findGlobalFunction(string qualifiedName)
		{
			return null;
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciProject.findNamespace(string qualifiedName)
		{
			return (com.elrevia.tg.sci.SciNamespace)FindNamespace(qualifiedName);
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciProject.findClass(string qualifiedName)
		{
			return (com.elrevia.tg.sci.SciClass)FindClass(qualifiedName);
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciProject.findKnownClass(string qualifiedName)
		{
			return (com.elrevia.tg.sci.SciClass)FindKnownClass(qualifiedName);
		}

		com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciProject.findMember(string qualifiedName)
		{
			return (com.elrevia.tg.sci.SciMember)FindMember(qualifiedName);
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciProject.findFile(string qualifiedName)
		{
			return null;
		}
		#endregion
	}
}
