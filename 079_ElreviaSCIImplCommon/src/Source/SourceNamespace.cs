/*
 * Models a namespace as a virtual element built from the namespace declarations in source files
 * that contribute to it, together with its child virtual elements. GetObjects merges child
 * elements, the class children of each registered declaration and typedefs; classes, visiting and
 * deletion all build on that list. SetName and Rename push a new name into every declaration and
 * sub-namespace, restamp affected elements and update references. Paste copies namespaces, classes
 * or other elements into the first existing declaration or into a newly created file.
 * SourceRootNamespace loads the project first and gathers classes from all files;
 * SourceDefaultNamespace refuses deletion and pasting.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common.Source
{
	public class SourceNamespace: VirtualElement, SciNamespace, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciNamespace
	{
		/// <summary>
		/// Wraps namepair so AlgUtil.Map can pair each element with its qualified name before a
		/// rename.
		/// </summary>
		static readonly AlgUtil.To NAMEPAIR=new AlgUtil.To(namepair);
		
		/// <summary>
		/// Declarations registered through Add/RemoveNamespaceDeclaration. Paste uses the one at
		/// index 0 as its target when no new file is wanted.
		/// </summary>
		private readonly List<SourceNamespaceDeclaration> namespaceDeclarations=new List<SourceNamespaceDeclaration>();
		public SourceNamespace(string name, VirtualElement parent, SourceProject project):base(name,parent,project)
		{
			InitializeChildContainer();
		}
		
		protected internal override SciElementKind Kind
		{
			get
			{
				return SciElementKind.Namespace;
			}
		}

		internal void AddNamespaceDeclaration(SourceNamespaceDeclaration nd)
		{
			namespaceDeclarations.Add(nd);
		}
		
		internal void RemoveNamespaceDeclaration(SourceNamespaceDeclaration nd)
		{
			namespaceDeclarations.Remove(nd);
		}
		
		/// <summary>
		/// Order of the result: child virtual elements, then SciClass children of each declaration
		/// in registration order, then typedefs from every declaration.
		/// </summary>
		internal virtual System.Collections.ArrayList GetObjects()
		{
			System.Collections.ArrayList list=new System.Collections.ArrayList();
			list.AddRange(ChildVirtualElements);
			
			foreach(SourceNamespaceDeclaration nd in namespaceDeclarations)
			{
				foreach(SourceObject childndobj in nd.childs)
				{
					if(childndobj is SciClass)
					{
						list.Add(childndobj);
					}
				}
			}

			fillWidthTypedefs(list);

			return list;
		}

		private void fillWidthTypedefs(IList list)
		{
			foreach(SourceNamespaceDeclaration nd in namespaceDeclarations)
			{
				// Appends each child of the declaration that passes the TYPEDEF filter.
				nd.childs.CopyTo(list,Filters.TYPEDEF);
			}
		}
		
		/// <summary>
		/// Only the name is carried over; the new namespace is parented under ns and starts with no
		/// declarations.
		/// </summary>
		private SourceNamespace CloneTo(SourceNamespace ns)
		{
			return new SourceNamespace(name,ns,ns.project);
		}
				
		#region SciObject Members
			 
		public override SciProperties GetProperties()
		{
			return new Elrevia.SCI.Impl.SourcePropertiesEmpty();
		}
		
		#endregion
		
		#region SourceObject Members
		
		protected override SciObject Copy()
		{
			return new SourceNamespaceCopy(this,false);
		}
		protected override SciObject Cut()
		{
			return new SourceNamespaceCopy(this,true);
		}

		/// <summary>
		/// Gathers this namespace, its classes and all nested namespaces first, then reports each
		/// to the current project change as deleted.
		/// </summary>
		protected override void Delete()
		{
			ArrayList list=new ArrayList();
			Delete(list);
			foreach(SciElement e in list)
			{
				project.CurrentProjectChange.FixDeleted(e);
			}
		}
		
		internal override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			foreach(SciObject localobj in GetObjects())
			{
				SourceElement childobj=localobj as SourceElement;
				if(childobj!=null)
				{
					childobj.Visit(visitor,inDelarationsOnly);
				}
				else
				{
					VirtualElement childVObj=localobj as VirtualElement;
					if(childVObj!=null)
						childVObj.Visit(visitor,inDelarationsOnly);
				}
			}
		}

#endregion

		
		protected virtual ICollection GetNamespaces()
		{
			return (ICollection)AlgUtil.Filter(ChildVirtualElements,Filters.NAMESPACE);
		}
		
		protected IList GetClasses()
		{
			return (IList)AlgUtil.Filter(GetObjects(),Filters.CLASS);
		}
		
		private void Delete(ArrayList list)
		{
			list.Add(this);
			// The namespaces are copied before recursion, because each nested Delete calls
			// parent.RemoveChild and would change ChildVirtualElements during the loop.
			ArrayList namespaces=new ArrayList(GetNamespaces());
			foreach(SciClass cl in GetClasses())
			{
				list.Add(cl);
			}
			
			foreach(SourceNamespace ns in namespaces)
			{
				ns.Delete(list);
			}
			
			// Iterates a copy, so the loop stays valid even if deleting a declaration removes it
			// from namespaceDeclarations.
			ArrayList nsds=new ArrayList(namespaceDeclarations);
			foreach(SourceNamespaceDeclaration nsd in nsds)
			{
				nsd.Delete();
			}
            // Delete the namespace object from the parent node.
		    parent.RemoveChild(this);
		}
		
		/// <summary>
		/// A declaration with a one-segment name is renamed at level 1, and only on the top call
		/// (par true). Dotted declarations are renamed at level num. Sub-namespaces recurse with
		/// par false, so their one-segment declarations are left unchanged.
		/// </summary>
		private void Rename(string newName,int num, bool par)
		{
			foreach(SourceNamespaceDeclaration nsd in namespaceDeclarations)
			{
				if(nsd.name.IndexOf('.')<0)
				{
					if(par)
						nsd.SetName(newName,1);
				}
				else
					nsd.SetName(newName,num);
			}

			foreach(SourceNamespace ns in GetNamespaces())
			{
				ns.Rename(newName,num,false);
			}
		}

		static object namepair(object o)
		{
			Elrevia.SCI.SciElement ssc=(Elrevia.SCI.SciElement)o;
			return new Tuples.T<Elrevia.SCI.SciElement,string>(ssc,ssc.QualifiedName);
		}

		protected override void SetName(string newName)	
		{
			Elrevia.SCI.Impl.SciModelImpl.Instance.FireSomethingChanged();
			ReferenceRenamer rr=null;
			ArrayList list=new ArrayList();
			// Collects this namespace and everything below it. A ReferenceRenamer is needed only
			// when some non-namespace element, such as a class, is among them.
			AlgUtil.Fold(new ArrayList(){this}, list, SourceProject.COLLECT_CHILDS);
			foreach(object o in list)
			{
				if(!(o is Elrevia.SCI.Impl.Common.Source.SourceNamespace))
				{
					rr=new ReferenceRenamer(this);
					break;
				}
			}
			
			IEnumerable old_names=AlgUtil.Map(list,NAMEPAIR);
			{
				string old_full_name=GetQualifiedName();
				// Example: with default namespace "Proj" and this namespace at "Proj.Core.Util",
				// old_level is 3 and default_num is 1, so Rename gets level 2.
				int old_level=AlgUtil.Count(GetQualifiedName().Split('.'));
				int default_num;
				// An empty default namespace counts as 0 levels, because Split on "" would return
				// one empty segment.
				if(project.DefaultNamespace.Length==0)
					default_num=0;
				else
					default_num=AlgUtil.Count(project.DefaultNamespace.Split('.'));
				Rename(newName,old_level-default_num,true);
				name=newName;
				
				project.CurrentProjectChange.FixRename(this,old_full_name);
				
				// Every collected element is stamped after the rename; the references are
				// rewritten afterwards, if rr was created.
				foreach(Tuples.T<Elrevia.SCI.SciElement,string> m in old_names)
				{
					((IStampable)m.t1).Stamp();
				}
				if(rr!=null)
					rr.Do();
			}
		}
		
		protected override bool CanDelete()
		{
			return true;
		}
		
		/// <summary>
		/// Rebuilds this namespace under containerTo: creates a namespace with the same name
		/// through the target project's factory and pastes it, moves classes and typedefs into it,
		/// and recurses for sub-namespaces. Only then is this namespace detached and reported
		/// deleted.
		/// </summary>
		protected override SciElement doMoveTo(SciContainer containerTo)
		{
			SciNamespace res_parent=(SciNamespace)containerTo;
			SourceNamespace sns=this;
			SciNamespace ns=res_parent.Project.GetFactory().NewNamesapce();
			ns.Name=sns.name;
			ns=(SciNamespace)res_parent.Paste(ns,null,true);
			IList classesLst=sns.GetClasses();
			sns.fillWidthTypedefs(classesLst);
			foreach(SciElement cl in classesLst)
			{
				cl.MoveTo(ns,null,false);
			}
			// A snapshot, because each recursive doMoveTo removes subns from this namespace's
			// children.
			ArrayList subnsLst=new ArrayList(sns.GetNamespaces());
			foreach(SourceNamespace subns in subnsLst)
			{
				subns.doMoveTo(ns);
			}
			sns.parent.RemoveChild(sns);
			sns.project.CurrentProjectChange.FixDeleted(sns);
			return ns;
		}

		protected virtual bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return true;
		}
		#region SciNamespace Members
		
		System.Collections.IEnumerable SciNamespace.Namespaces
		{
			get
			{
				return new ArrayList(GetNamespaces());
			}
		}

		System.Collections.IEnumerable SciNamespace.Classes
		{
			get
			{
				return GetClasses();
			}
		}

		SciNamespace SciNamespace.ParentNamespace()
		{
			return (SciNamespace)parent;
		}
		#endregion
		#region SciContainer Members

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return Paste(obj, anchor, before);
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return CanPaste(obj, anchor, before);
		}

		/// <summary>
		/// Dispatches on the pasted type: a live namespace is cloned empty under a unique name, a
		/// namespace copy pastes itself, a class is re-declared part by part, and any other element
		/// is copied into a declaration or a new file.
		/// </summary>
		protected virtual SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			if(obj is SourceNamespace)
			{
				SciModelImpl.Instance.FireSomethingChanged();
				SourceNamespace new_ns=((SourceNamespace)obj).CloneTo(this);
				string new_name=new_ns.name;
				// Candidate names are advanced with NextAutomaticName until IsSafeName accepts one
				// under this namespace, using the project's name comparator.
				while(!SourceUtil.IsSafeName(new_name,this,project.NameComparator))
				{
					new_name=SourceUtil.NextAutomaticName(new_name);
				}
				new_ns.name=new_name;
				AddChild(new_ns);
				return new_ns;
			}

			if(obj is SourceNamespaceCopy)
			{
				return ((SourceNamespaceCopy)obj).PasteTo(this);
			}
			
			if(obj is SourceClass)
			{
				SourceClass cl_copy=(SourceClass)obj.Copy();
				cl_copy.resolveColision(this);
				SourceClass rv;
				// A new file is used when the characteristics ask for it or when no declaration
				// exists to paste into.
				bool toNewFile=project.Helper.Characteristics.PasteClassInNewFile || namespaceDeclarations.Count==0;
				string nsd_s=GetQualifiedName();
				// Strips the project's default prefix. With prefix "Proj." and "Proj.Core", nsd_s
				// becomes "Core". When the prefix is as long as the name or longer, nsd_s is empty
				// and the parts go to the file root.
				if (project.DefaultNamespacePreffix.Length >= nsd_s.Length) {
					nsd_s = string.Empty;
				} else {
					nsd_s = nsd_s.Substring(project.DefaultNamespacePreffix.Length);
				}
				if(toNewFile)
				{
					string nfs=project.Helper.Characteristics.GetNameOfNewFile(cl_copy,this);
					SourceFile nf_source=project.CreateFile((nfs==null?"Untitled":nfs) ,this);
					if(nsd_s.Length!=0)
					{
						rv=(SourceClass)project.Helper.IElementFactory.CreateClass(cl_copy.name,this,project);
						SourceNamespaceDeclaration nsd=nf_source.CreateNSDeclaration(nsd_s);
						// Each class part is pasted on its own and registered on the new class, so
						// a partial class keeps all its parts in one declaration.
						foreach(SourceClassPart cp in cl_copy.classParts)
							rv.AddClassDeclaration((SourceClassPart)nsd.PasteObject(cp,null,false));
					}
					else
					{
						rv=(SourceClass)project.Helper.IElementFactory.CreateClass(cl_copy.name,this,project);
						foreach(SourceClassPart cp in cl_copy.classParts)
							rv.AddClassDeclaration((SourceClassPart)nf_source.PasteObject(cp,null,false));
					}
				}
				else
				{
					if(nsd_s.Length!=0)
					{
						rv=(SourceClass)project.Helper.IElementFactory.CreateClass(cl_copy.name,this,project);
						SourceNamespaceDeclaration nsd=namespaceDeclarations[0];
						foreach(SourceClassPart cp in cl_copy.classParts)
							rv.AddClassDeclaration((SourceClassPart)nsd.PasteObject(cp,null,false));
					}
					else
					{
						throw new NotImplementedException();
					}
				}
				// References are moved from the temporary copy to the pasted class before it is
				// recorded as added and attached as a child.
				new ReferenceUpdater().SynchronizeReferences(cl_copy,rv);
				
				project.CurrentProjectChange.FixAdded(rv);
				AddChild(rv);
				return rv;
			}
			else
			{
				// Other elements are copied, renamed by resolveColision against the container that
				// will receive them, pasted, and then have their references synchronized.
				SourceElement el=(SourceElement)obj.Copy();
				SciObject rv;
				bool toNewFile=project.Helper.Characteristics.PasteClassInNewFile;
				if(!toNewFile && namespaceDeclarations.Count!=0)
				{
					SourceNamespaceDeclaration nsd=namespaceDeclarations[0];
					el.resolveColision(nsd);
					rv=nsd.PasteObject(el,null,false);
					new ReferenceUpdater().SynchronizeReferences(el,(SciElement)rv);
				}
				else
				{
					string nfs=project.Helper.Characteristics.GetNameOfNewFile(el,this);
					SourceFile nf_source=project.CreateFile((nfs==null?"Untitled":nfs) ,this);
					string nsd_s=GetQualifiedName();
					// Same prefix stripping as the class branch above.
					if(project.DefaultNamespacePreffix.Length>=nsd_s.Length)
					{
						nsd_s=string.Empty;
					}
					else
					{
						nsd_s=nsd_s.Substring(project.DefaultNamespacePreffix.Length);
					}
					if(nsd_s.Length!=0)
					{
						SourceNamespaceDeclaration nsd=nf_source.CreateNSDeclaration(nsd_s);
						el.resolveColision(nsd);
						rv=nsd.PasteObject(el,null,false);
					}
					else
					{
						el.resolveColision(nf_source);
						rv=nf_source.PasteObject(el,null,false);
					}
					new ReferenceUpdater().SynchronizeReferences(el,(SciElement)rv);
				}
				return rv;
			}
		}
		
		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return GetObjects();
			}
		}
		private SciNamespace AsSciNamespace
		{		
			get
			{return this;}
		}
		private SciContainer AsSciContainer
		{		
			get
			{return this;}
		}
		#endregion
		#region JSCI implementation
		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciNamespace.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace)AsSciNamespace.ParentNamespace();
		}

		string com.elrevia.tg.sci.SciNamespace.getName()
		{
			return ((Elrevia.SCI.SciElement)AsSciNamespace).Name;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciNamespace.classes()
		{
			return new SciClassEnumerationAdapter(AsSciNamespace.Classes);
		}

		com.elrevia.tg.sci.enums.SciNamespaceDeclarationEnumeration com.elrevia.tg.sci.SciNamespace.declarations()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciNamespaceDeclarationEnumeration(namespaceDeclarations);
		}

		com.elrevia.tg.sci.enums.SciNamespaceEnumeration com.elrevia.tg.sci.SciNamespace.namespaces()
		{
			return new SciNamespaceEnumerationAdapter(AsSciNamespace.Namespaces);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject)@object,(Elrevia.SCI.SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object,(Elrevia.SCI.SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}
		#endregion
	}

	public class SourceRootNamespace:SourceNamespace
	{
		public SourceRootNamespace(string name, SourceNamespace parent, SourceProject project):base(name,parent,project)
		{
		}
		
		protected override ICollection GetNamespaces()
		{
			// Loads the project before reading children, so the root's view is complete.
			project.EnsureProjectLoaded();
			return base.GetNamespaces();
		}
		
		/// <summary>
		/// The root collects classes from every project file instead of from declarations, and adds
		/// no separate typedef pass.
		/// </summary>
		internal override System.Collections.ArrayList GetObjects()
		{
			project.EnsureProjectLoaded();
			System.Collections.ArrayList list=new System.Collections.ArrayList();
			list.AddRange(ChildVirtualElements);
			foreach(SourceFile sf in project.files)
			{
				sf.Classes(list);
			}
			return list;
		}
	}

	/// <summary>
	/// The project's default namespace: it can be neither deleted nor pasted into.
	/// </summary>
	class SourceDefaultNamespace:SourceNamespace
	{
		internal SourceDefaultNamespace(string name, SourceNamespace parent, SourceProject project):base(name,parent,project)
		{
		}
		
		protected override bool CanDelete()
		{
			return false;
		}
		
		protected override bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
	}
}
