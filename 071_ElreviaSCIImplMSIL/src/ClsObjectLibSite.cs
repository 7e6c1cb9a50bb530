using System;
using System.Reflection;
using Elrevia.SCI;
using Elrevia.SCI.VS.LIB;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The library that the objects of one compiled assembly were read from: the assembly, the
	/// project that shows it in the model, and the lookups the objects make by qualified name. The
	/// objects hold only qualified names, so they can be serialized and given a new site later.
	/// </summary>
	internal class ClsObjectLibSite
	{
		readonly Assembly _assembly;
		readonly SciProject _project;

		internal ClsObjectLibSite(Assembly assembly, SciProject project)
		{
			_assembly = assembly;
			_project = project;
		}

		internal Assembly Assembly
		{
			get { return _assembly; }
		}

		internal SciProject Project
		{
			get { return _project; }
		}

		internal ClrQn QuailifiedNameOf(Type t)
		{
			if (t == null)
				return null;
			// A generic parameter or an open constructed type has no full name.
			if (t.FullName == null)
				return new ClrQn(t.Name, null);
			return new ClrQn(null, t);
		}

		/// <summary>
		/// The type is looked up in this library first and then in the assemblies loaded beside it.
		/// </summary>
		internal Type FindType(ClrQn qn)
		{
			if (qn == null)
				return null;
			string name = qn.NativeOrSciQn;
			Type t = _assembly.GetType(name, false);
			if (t != null)
				return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name, false);
				if (t != null)
					return t;
			}
			return null;
		}

		/// <summary>
		/// A class of this library, by the qualified name of its type.
		/// </summary>
		internal SciClass FindLibClass(ClrQn qn)
		{
			ClsProjectLibrary library = _project as ClsProjectLibrary;
			return library == null || qn == null ? null : library.FindClass(qn.SciQn);
		}

		internal SciNamespace FindLibNamespace(string name)
		{
			ClsProjectLibrary library = _project as ClsProjectLibrary;
			return library == null ? null : library.FindLibNamespace(name);
		}

		internal TypeKind ClassifyType(Type t)
		{
			if (t.IsInterface)
				return TypeKind.Interface;
			if (t.IsEnum)
				return TypeKind.Enum;
			if (t.IsValueType)
				return TypeKind.Struct;
			if (typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate))
				return TypeKind.Delegate;
			if (t.IsClass)
				return TypeKind.Class;
			return TypeKind.Unknown;
		}
	}
}
