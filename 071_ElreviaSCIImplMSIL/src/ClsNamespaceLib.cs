/*
 * Builds one node of a tree of compiled namespaces. Each node holds its full dotted name, its
 * parent, and lists of child namespaces and classes that a builder fills through AddNamespace and
 * AddClass. The short name is cut from the full name, and every list is handed out as a copy, so
 * callers cannot change the tree. Renaming reports not supported and pasting does nothing. Unlike
 * its base, the class is not marked Serializable.
 */
using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// A namespace of a compiled assembly: the classes declared in it and the namespaces below it.
	/// The root namespace has the empty name.
	/// </summary>
	internal class ClsNamespaceLib : ClsElementLib, SciNamespace, com.elrevia.tg.sci.SciNamespace
	{
		/// <summary>
		/// The full dotted name, such as A.B.C; Name is derived from it and GetQualifiedName
		/// returns it unchanged.
		/// </summary>
		readonly string _qualifiedName;
		/// <summary>
		/// Returned by both ParentNamespace and getContainingNamespace.
		/// </summary>
		readonly ClsNamespaceLib _parent;
		readonly ArrayList _classes = new ArrayList();
		readonly ArrayList _namespaces = new ArrayList();

		internal ClsNamespaceLib(ClsObjectLibSite site, string qualifiedName, ClsNamespaceLib parent) : base(site)
		{
			_qualifiedName = qualifiedName;
			_parent = parent;
		}

		/// <summary>
		/// There is no duplicate check: adding the same class twice lists it twice.
		/// </summary>
		internal void AddClass(ClsClassLib c)
		{
			_classes.Add(c);
		}

		internal void AddNamespace(ClsNamespaceLib ns)
		{
			_namespaces.Add(ns);
		}

		public override string Name
		{
			// Example: A.B.C gives C. A name without a dot is returned whole, because LastIndexOf
			// gives -1 and the cut starts at 0; the empty root name gives the empty string.
			get { return _qualifiedName.Substring(_qualifiedName.LastIndexOf('.') + 1); }
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public override SciElementKind Kind
		{
			get { return SciElementKind.Namespace; }
		}

		public override string GetQualifiedName()
		{
			return _qualifiedName;
		}

		public IEnumerable Classes
		{
			get { return new ArrayList(_classes); }
		}

		public IEnumerable Namespaces
		{
			get { return new ArrayList(_namespaces); }
		}

		public SciNamespace ParentNamespace()
		{
			return _parent;
		}

		public IEnumerable Objects
		{
			get
			{
				// Child namespaces come first in the combined list, then classes, each in the
				// order they were added.
				ArrayList objects = new ArrayList(_namespaces);
				objects.AddRange(_classes);
				return objects;
			}
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		#region com.elrevia.tg.sci.SciNamespace
		string com.elrevia.tg.sci.SciNamespace.getName()
		{
			return Name;
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciNamespace.getContainingNamespace()
		{
			return _parent;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciNamespace.classes()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(Classes);
		}

		com.elrevia.tg.sci.enums.SciNamespaceEnumeration com.elrevia.tg.sci.SciNamespace.namespaces()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciNamespaceEnumerationAdapter(Namespaces);
		}

		/// <summary>
		/// A compiled namespace is declared in no source file.
		/// </summary>
		com.elrevia.tg.sci.enums.SciNamespaceDeclarationEnumeration com.elrevia.tg.sci.SciNamespace.declarations()
		{
			// An empty list, so the enumeration yields no items.
			return new Elrevia.SCI.Impl.JSciEnum.SciNamespaceDeclarationEnumeration(new ArrayList());
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(Objects);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return false;
		}
		#endregion
	}
}
