using System.Collections;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Builds elements from a parse tree: each child node that the language's ChildPerformer lists
	/// becomes the element its factory makes of it, in node order, which is the order that
	/// SourceFile's updater finds an element's node by.
	/// </summary>
	public class Filler
	{
		/// <summary>
		/// The file's namespace declarations, classes and members, with those of its namespace
		/// declarations.
		/// </summary>
		public void Fill(SourceFile file, INode compilationUnit)
		{
			Fill(file.childs, compilationUnit, file, null);
		}

		void Fill(Childs childs, INode node, SourceFile file, SourceObject owner)
		{
			Helper helper = file.Helper;
			// the children the factory gave a new namespace declaration (060's unit class) stand
			// for its first elements, as the file's updater finds an element by its place
			int made = childs.AsCollection.Count;
			foreach (INode child in helper.ChildPerformer.FileOrNamespaceElements(node))
			{
				if (made-- > 0)
					continue;
				if (helper.Identification.isFileOrNamespace(child))
				{
					SourceNamespaceDeclaration declaration = helper.IElementFactory.CreateNamespaceDeclaration(helper.Characteristics.GetName(child), file, owner);
					childs.Add(declaration);
					Fill(declaration.childs, child, file, declaration);
				}
				else
					childs.Add(helper.IElementFactory.CreateElement(child, file, owner));
			}
		}

		/// <summary>
		/// The members and nested classes of a class part; with the class the part belongs to,
		/// the nested parts join their classes in the project.
		/// </summary>
		public void FiilClass(SourceClassPart part, INode node, SourceFile file, SourceClass sourceClass)
		{
			foreach (SourceObject child in FillClass(part.childs, node, file, part))
				if (sourceClass != null && child is SourceClassPart)
					file.project.AddClassDeclaration((SourceClassPart)child, false);
		}

		public void FiilClass(DelphiClassB cls, INode node, SourceFile file)
		{
			FillClass(cls.childs, node, file, cls);
		}

		IList FillClass(Childs childs, INode node, SourceFile file, SourceObject owner)
		{
			ArrayList added = new ArrayList();
			foreach (INode child in file.Helper.ChildPerformer.Class(node))
			{
				SourceObject element = file.Helper.IElementFactory.CreateElement(child, file, owner);
				childs.Add(element);
				added.Add(element);
			}
			return added;
		}

		public void FillInheritances(SourceClassPart part, INode node, SourceFile file)
		{
			foreach (INode child in file.Helper.ChildPerformer.Inheritances(node))
			{
				SourceInheritance inheritance = file.Helper.IElementFactory.CreateInheritance(file, part);
				part.inheritances.Add(inheritance);
				inheritance.AdjustNode(child);
			}
		}

		public void FillGenericParameters(SourceObject owner, GenericParameters parameters, INode node, SourceFile file)
		{
			foreach (INode child in file.Helper.ChildPerformer.GenericParameters(node))
				parameters.Add(file.Helper.IElementFactory.CreateGenericParam(child, file, owner));
		}

		/// <summary>
		/// The parameters of an indexer or a delegate.
		/// </summary>
		public void Fill(SourceObject owner, INode node, SourceFile file)
		{
			foreach (INode child in file.Helper.ChildPerformer.Parameters(node))
				((ParametersHolder)owner).GetParameters().Add(file.Helper.IElementFactory.CreateParameter(child, file, owner));
		}

		/// <summary>
		/// The accessors of a property, an indexer or an event: the first slot is the getter or
		/// the adder, the second the setter or the remover.
		/// </summary>
		public void FillAccessors(SourceCompoundMember member, INode node, SourceFile file)
		{
			bool isEvent = member.Kind == SciElementKind.Event;
			INode get = file.Helper.ChildPerformer.AcessorGet(node);
			if (get != null)
				member.accessors.Add(file.Helper.IElementFactory.CreateAccessor(get, file, member, isEvent ? SciElementKind.Event_Add : SciElementKind.Property_Get));
			INode set = file.Helper.ChildPerformer.AcessorSet(node);
			if (set != null)
				member.accessors.Add(file.Helper.IElementFactory.CreateAccessor(set, file, member, isEvent ? SciElementKind.Event_Remove : SciElementKind.Property_Set));
		}
	}
}
