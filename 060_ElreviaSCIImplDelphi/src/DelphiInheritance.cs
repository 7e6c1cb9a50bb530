/*
 * Represents one entry in a Delphi class's inheritance list and keeps the source text in step with
 * it. Reads resolve the stored type name in the containing scope. Writes replace the entry's own
 * text range through a file updater. Setting a class from another file first ensures an import,
 * then ensures a declaration beneath the owning class part. Deleting cuts a different text span
 * depending on which neighbouring entries exist.
 */
namespace Elrevia.SCI.Impl.Delphi
{

using System;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Delphi;

[Serializable]
public class DelphiInheritance : SourceInheritance
{
	public DelphiInheritance(SourceFile file, SourceObject owner)
	:
		base(file, owner)
	{
	}

	public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner)
	{
		var i = new DelphiInheritance(file, owner);
		i.AdjustData(this);
		return i;
	}

	protected override void doSetReferenceText(string newText)
	{
		using (var u = file.GetUpdater())
		{
			var range = GetPositions();
			u.Replace(range.StartOffset, range.EndOffset, newText);
		}
	}

	protected override void SetReferenceElement(Elrevia.SCI.SciElement value)
	{
		if (file != null && value as Elrevia.SCI.SciClass != null && (value as Elrevia.SCI.SciClass).ContainingFile != file)
		{
			ForwardHelper.EnsureImport(file, (value as Elrevia.SCI.SciClass));
		}


		// Files from the generic factory store the qualified name as plain text instead of an
		// element reference.
		if (file.platformFile is DelphiGenericFactory.PlatformFileImpl)
			base.SetReferenceText(value.QualifiedName);
		else
			base.SetReferenceElement(value);

		var cp = (SourceClassPart)Owner;
		if (cp != null && value is Elrevia.SCI.SciClass)
			ForwardHelper.EnsureDeclarationBeneath((Elrevia.SCI.SciClass) value, cp);
	}

	protected override Elrevia.SCI.SciElement GetReferencedElement()
	{
		if (Owner == null) return null;
		var res = Resolver.ResolveInheritance(typeName, ContainingScope, -1);
		return res;
	}

	protected override void doDelete()
	{
		using (var u = file.GetUpdater())
		{
			var thisNode = u.Get(this);
			var ownerNode = u.Get(Owner);
            
			var defNode = NewParserHelper.Convert(ownerNode) as AggregateNode;

			Elrevia.SCI.Impl.Common.INode prev, next;
			AlgUtil.FindSibling(file.project.Helper.ChildPerformer.Inheritances(ownerNode), thisNode, out  prev, out next);
			var p = NewParserHelper.Convert(prev);
			var n = NewParserHelper.Convert(next);

			// With a previous sibling, the cut runs from that sibling's end to this entry's end,
			// so the separator before this entry goes too.
			if (p != null)
			{
                var thisN = NewParserHelper.Convert(thisNode);
				u.Replace(p.endLoc, thisN.endLoc, "");
			}
			else if (n != null)
			{
				// As the first of several entries, the span up to the next entry is replaced by
				// the root object name and a comma, so the list still opens with an ancestor.
				u.Replace(defNode.typeList.startLoc + 1, n.startLoc, DelphiStrings.GetRootObjectName((DelphiProject)file.project) + ", ");
			}
			else
			{
				// With no siblings, the whole type list is removed.
				u.Replace(defNode.typeList.startLoc, defNode.typeList.endLoc, "");
			}
		}
	}

}
}
