using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// A namespace of a compiled assembly: the classes declared in it and the namespaces below it.
	/// The root namespace has the empty name.
	/// </summary>
	internal class ClsNamespaceLib : ClsElementLib, SciNamespace
	{
		readonly string _qualifiedName;
		readonly ClsNamespaceLib _parent;
		readonly ArrayList _classes = new ArrayList();
		readonly ArrayList _namespaces = new ArrayList();

		internal ClsNamespaceLib(ClsObjectLibSite site, string qualifiedName, ClsNamespaceLib parent) : base(site)
		{
			_qualifiedName = qualifiedName;
			_parent = parent;
		}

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
	}
}
