/*
 * Builds a tree of virtual namespaces over the project's compiled units. Each node keeps its child
 * namespaces in childs and a dotted qualified name fixed at construction. When a node's qualified
 * name is a key in project.units, the node also stands for that unit, and its classes and objects
 * come from the unit file's namespace declaration. Nodes have no file, so the project comes from
 * this class's own field rather than through DcuObject. The Java-style methods forward to the .NET
 * ones and wrap results in the JSciEnum adapters.
 */
using System.Collections;

using Elrevia.SCI;
using com.elrevia.tg.sci;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Studio.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
	/// <summary>
	/// virtual namespaces for .dcu files.
	/// </summary>
	internal class DcuNamespace : DcuElement, SciNamespace, SciElement, SciObject, SciContainer, com.elrevia.tg.sci.SciNamespace, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Child namespaces, returned as the live list by Namespaces, so callers see entries added
		/// later.
		/// </summary>
		internal ArrayList childs = new ArrayList();
		internal string qualified;
		internal DcuProject project;
		/// <summary>
		/// No file and no symbol are passed to the base, so Deleted stays false and Language falls
		/// back to delphi.
		/// </summary>
		internal DcuNamespace(DcuProject project, DcuObject owner, string name) : base(null,owner,null,name)
		{
			this.kind = SciElementKind.Namespace;
			this.project = project;

			// Computed once, here: the owner must already have its qualified name, and later name
			// changes up the chain are not reflected.
			qualified = GenerateQualifiedName();
		}

		/// <summary>
		/// Re-listing SciObject on this class lets this member replace DcuObject's Project, which
		/// would return null because file is null; the other SciObject members still map to
		/// DcuObject's implementations.
		/// </summary>
		SciProject SciObject.Project
		{
			get { return this.project; }
		}

		protected internal override string GetQualifiedName()
		{
			return this.qualified;
		}

		private string GenerateQualifiedName()
		{
			// A node uses its bare name when its owner is missing, is not a namespace, or has an
			// empty name. E.g. System under an unnamed root gives System, and Classes under System
			// gives System.Classes.
			if (this.owner == null || !(this.owner is DcuNamespace) || ((DcuNamespace) this.owner).name.Length == 0) return this.GetName();
			return ((SciElement) this.owner).QualifiedName + "." + this.GetName();
		}

		#region SciNamespace Members

		SciNamespace SciNamespace.ParentNamespace()
		{
			return this.owner as DcuNamespace;
		}

		IEnumerable SciNamespace.Classes
		{
			get 
			{
				// If the namespace corresponds to a file, forward classes resolution to file
				if (this.project.units.ContainsKey (this.qualified))
				{
					// The stored value is cast to DcuFile, so project.units must hold only DcuFile
					// values.
					DcuFile file = (DcuFile) this.project.units[this.qualified];
					return ((SciNamespaceDeclaration)file.declaration).Classes;
				}
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; 
			}
		}

		IEnumerable SciNamespace.Namespaces
		{
			// Elements are cast to SciObject by Objects and handed to a namespace adapter by
			// namespaces(), so only DcuNamespace children belong here.
			get { return this.childs;}
		}

		#endregion

		#region SciContainer Members

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		/// <summary>
		///		enumerate this namespace everything.
		/// </summary>
		IEnumerable SciContainer.Objects
		{
			get
			{
				// A new list on each read: subnamespaces first, then the unit's own objects when
				// this node's qualified name matches a unit.
				ArrayList al = new ArrayList();

				// subnamespaces
				foreach (SciObject obj in this.AsSciNamespace.Namespaces)
				{
					al.Add(obj);
				}

				// this namespace body
				if (this.project.units.ContainsKey(this.qualified))
				{
					DcuFile file = (DcuFile) this.project.units[this.qualified];
					foreach (SciObject obj in ((SciContainer) file.declaration).Objects)
					{
						al.Add(obj);
					}
				}
				return al;
			}
		}

		#endregion

		#region private

		SciNamespace AsSciNamespace
		{
			get { return this; }
		}

		#endregion

		#region SciNamespace Members

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciNamespace.getContainingNamespace()
		{
			return (com.elrevia.tg.sci.SciNamespace) this.AsSciNamespace.ParentNamespace();
		}

		string com.elrevia.tg.sci.SciNamespace.getName()
		{
			return ((SciElement) this.AsSciNamespace).Name;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciNamespace.classes()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(this.AsSciNamespace.Classes);
		}

		com.elrevia.tg.sci.enums.SciNamespaceDeclarationEnumeration com.elrevia.tg.sci.SciNamespace.declarations()
		{
			return null;
		}

		com.elrevia.tg.sci.enums.SciNamespaceEnumeration com.elrevia.tg.sci.SciNamespace.namespaces()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciNamespaceEnumerationAdapter(this.AsSciNamespace.Namespaces);
		}

		#endregion

		#region SciContainer Members

		private SciContainer AsSciContainer
		{
			get{ return this;}
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciContainer.Paste((SciObject) @object,(SciObject) anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return this.AsSciContainer.CanPaste((SciObject) @object, (SciObject) anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(this.AsSciContainer.Objects);
		}
		#endregion
	}
}
