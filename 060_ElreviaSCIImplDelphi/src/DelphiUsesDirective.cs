using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	[Serializable]
	internal class DelphiUsesDirective : SourceObject, SciUsesDirective, SciDirective, SciObject, com.elrevia.tg.sci.SciUsesDirective, com.elrevia.tg.sci.SciDirective, com.elrevia.tg.sci.SciObject
	{
		private string referenceText;

		private string fileName;

		private bool IsFromImplementation;

		private SciFile cashed_referenced_file;

		internal DelphiUsesDirective(Node node, SourceFile file, SourceObject owner) : base(file, owner)
		{
			// "Name in 'file'" arrives as an in-operator: the left side is the unit name and the
			// right the file name.
			switch (node.kind)
			{
			case Node.Kind.Unresolved:
#if SCI_OTHER_VERSION_NAMES
			case Node.Kind.Unresolved:
#endif
				this.referenceText = Node.NameOf(node);
				break;
			case Node.Kind.In:
				this.referenceText = Node.NameOf(((BinaryOp)node).left);
				this.fileName = Node.NameOf(((BinaryOp)node).right);
				break;
			}
			UsesNode usesNode = this.GetContext(node) as UsesNode;
			// GetContext always returns null, so every directive starts out as an interface uses
			// entry.
			this.IsFromImplementation = ((usesNode == null) ? false : usesNode.IsFromImplementation);
		}

		private Node GetContext(Node n)
		{
			Node result = null;
			return result;
		}

		public override string GetTextToPaste(SciElementKind destContainerkind)
		{
			if (this.IsFromImplementation)
			{
				// A leading "!" marks an implementation-section entry in pasted text.
				return "!" + base.GetTextToPaste(destContainerkind);
			}
			return base.GetTextToPaste(destContainerkind);
		}

		protected override void Visit([In] SciReferenceVisitor visitor, [In] bool inDelarationsOnly)
		{
		}

		protected override SourceObjectBase Copy()
		{
			SourceObjectBase result = null;
			return result;
		}

		public override SciTextPositions GetPositions()
		{
			Node directiveNode = this.DirectiveNode;
			if (directiveNode != null)
			{
				return new SciTextPositions(directiveNode.startLoc, directiveNode.endLoc);
			}
			return new SciTextPositions(0, 0);
		}

		private Node DirectiveNode
		{
			get
			{
				Node current;
				using (IFileUpdater updater = base.file.GetUpdater())
				{
					// The directive node is located by index: the directive's place among the
					// file's objects must match its place among the compilation unit's children.
					int value = base.file.objects.IndexOf(this);
					IEnumerable enumerable = (IEnumerable)base.file.project.Helper.ChildPerformer.Objects(updater.CompilationUnitNode);
					current = NewParserHelper.Convert((INode)AlgUtil.Nth(enumerable, value));
				}
				return current;
			}
		}

		public override void AdjustNode([In] INode n)
		{
		}

		public override SourceObject CloneTo(SourceFile file, SourceObject owner)
		{
			SourceObject result = null;
			return result;
		}

		public override void CloneTo([In, Out] SourceObject obj)
		{
		}

		public override SciObject ObjectAtPosition([In] SciObjectAtPositionLevel level, [In] int offset)
		{
			return this;
		}

		private string GetUnitAlias(string name)
		{
			// The option holds "Alias=Unit" pairs separated by semicolons; names match
			// case-insensitively, and pairs without "=" are skipped.
			string iDEOption = base.file.project.platformProject.GetIDEOption("UnitAliases");
			if (iDEOption == null)
			{
				return name;
			}
			string[] array = iDEOption.Split(new char[]
			{
				';'
			});
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				int num = text.IndexOf('=');
				if (num != -1)
				{
					string text2 = text.Substring(0, num).Trim();
					string result = text.Substring(num + 1).Trim();
					if (string.Compare(text2, name, true) == 0)
					{
						return result;
					}
				}
			}
			return name;
		}

		private SciFile SearchUnitInProject(SciProject p, string name)
		{
			SciDelphiHelper sciDelphiHelper = p.GetLanguageHelper() as SciDelphiHelper;
			foreach (SciFile sciFile in (p as DelphiProject).Units)
			{
				if (sciDelphiHelper.GetFileKind(sciFile) == DelphiFileKind.Unit && string.Compare(sciDelphiHelper.GetUnitName(sciFile), name, true) == 0)
				{
					return sciFile;
				}
			}
			return null;
		}

		public SciFile ReferencedFile
		{
			get
			{
				DelphiProject delphiProject = ((SciObject)this).Project as DelphiProject;
				// Compiled units are loaded before any lookup, even when a cached result is
				// returned; they are read through the native compiler, and where its library
				// can't be loaded only the source units are searched, as NewResolver does.
				bool loaded = true;
				try
				{
					delphiProject.DCU.EnsureUnits();
				}
				catch (DllNotFoundException)
				{
					loaded = false;
				}
				// The cached file is reused unless it has since been deleted.
				if (this.cashed_referenced_file != null && !this.cashed_referenced_file.IsDeleted)
				{
					return this.cashed_referenced_file;
				}
				string name = this.GetUnitAlias(this.referenceText);
				this.cashed_referenced_file = this.SearchUnitInProject(((SciObject)this).Project, name);
				if (this.cashed_referenced_file != null)
				{
					return this.cashed_referenced_file;
				}
				// Only Delphi dependencies are searched, in the order the model returns them; the
				// first match wins.
				foreach (SciProject sciProject in Elrevia.SCI.SciModelAccess.Model.GetDependencies(((SciObject)this).Project))
				{
					if (sciProject.Language.Equals("delphi"))
					{
						this.cashed_referenced_file = this.SearchUnitInProject(sciProject, name);
						if (this.cashed_referenced_file != null)
						{
							return this.cashed_referenced_file;
						}
					}
				}
				// The compiled-unit lookup gets the raw reference text, not the aliased name used
				// in the project searches.
				this.cashed_referenced_file = loaded ? delphiProject.DCU.GetDCU(base.file, this.referenceText) : null;
				return this.cashed_referenced_file;
			}
		}

		public string ReferencedFileName
		{
			get
			{
				SciFile referencedFile = this.ReferencedFile;
				if (referencedFile == null)
				{
					return null;
				}
				return referencedFile.QualifiedName;
			}
		}

		public string UnitName
		{
			get
			{
				SciFile referencedFile = this.ReferencedFile;
				if (referencedFile != null)
				{
					SciDelphiHelper sciDelphiHelper = ((SciObject)this).Project.GetLanguageHelper() as SciDelphiHelper;
					return sciDelphiHelper.GetUnitName(referencedFile);
				}
				// When nothing resolves, the name falls back to the text written in the directive.
				return this.referenceText;
			}
		}

		public bool IsFromInterface
		{
			get
			{
				return !this.IsFromImplementation;
			}
			set
			{
				this.IsFromImplementation = !value;
			}
		}

		string SciUsesDirective.Text
		{
			get
			{
				return this.referenceText;
			}
			[param: In]
			set
			{
				using (IFileUpdater updater = base.file.GetUpdater())
				{
					// For "Name in 'file'" only the unit name is replaced; the file part stays
					// unchanged.
					this.referenceText = value;
					this.cashed_referenced_file = null;
					Node node = this.DirectiveNode;
					if (node.kind == Node.Kind.In)
					{
						node = ((BinaryOp)node).left;
					}
					updater.Replace(node.startLoc, node.endLoc, value);
				}
			}
		}

		public SciDirectiveKind Kind
		{
			[return: MarshalAs(UnmanagedType.U4)]
			get
			{
				return SciDirectiveKind.Uses;
			}
		}

		private SciUsesDirective AsSciUsesDirective
		{
			get
			{
				return this;
			}
		}

		public bool isFromInterface()
		{
			return this.AsSciUsesDirective.IsFromInterface;
		}

		public void setText([In] string text)
		{
			this.AsSciUsesDirective.Text = text;
		}

		public com.elrevia.tg.sci.SciFile getReferencedFile()
		{
			return (com.elrevia.tg.sci.SciFile)this.AsSciUsesDirective.ReferencedFile;
		}

		public string getText()
		{
			return this.AsSciUsesDirective.Text;
		}

		void com.elrevia.tg.sci.SciUsesDirective.setIsFromInterface([In] bool val)
		{
			this.IsFromInterface = val;
		}

		[return: MarshalAs(UnmanagedType.I4)]
		public int getKind()
		{
			return (int)this.AsSciUsesDirective.Kind;
		}
	}
}
