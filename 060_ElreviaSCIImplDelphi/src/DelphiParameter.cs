/*
 * Models a parameter of a Delphi method or property and edits its text. The initial value comes
 * from the formal parameter's initializer. Deleting removes only the name when the parameter
 * shares a declaration with its neighbours, and the whole declaration otherwise. Through
 * IHasAssociatedTypes, a type change on a method's parameter is also written into the matching
 * parameter of the implementation, found by position, and for a property a renamed type reference
 * is passed on to the accessor methods. Its modifiers can be read as flags, but none can be set or
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	[Serializable]
	sealed class DelphiParameter : SourceParameter, IHasAssociatedTypes
	{
		#region Constructor
		/// <summary>
		/// Constructor - ctor was formely stemmed from @file
		/// </summary>
		/// <param name="file">The file the parameter belongs to</param>
		/// <param name="owner">The owner of the parameter</param>
		public DelphiParameter(SourceFile file, SourceObject owner)
			: base(file, owner)
		{
		}
		#endregion

		protected override SciExpression GetInitialValue()
		{
			using (IFileUpdater updater = file.GetUpdater())
			{
				FakeFieldNode node = (FakeFieldNode)NewParserHelper.Convert(updater.Get(this));
				// A value is only returned when the field is a formal parameter with an
				// initializer. Otherwise the result is null.
				if (node.field != null && node.field.kind == Node.Kind.FormalParam)
				{
					FormalParamNode fpn = (FormalParamNode)node.field;
					if (fpn.initializer != null)
						return ElementFactory.CreateExpression(fpn.initializer, file, this);
				}
			}

			return null;
		}

		public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner)
		{
			DelphiParameter clone = new DelphiParameter(file, owner);
			this.CloneTo(clone);
			return clone;
		}

		/// <summary>
		/// Produces the owner's qualified name, a dot and this name, for example "TFoo.Bar.AValue".
		/// </summary>
		public override String GetQualifiedName()
		{
			return ((SciElement)Owner).QualifiedName + '.' + this.GetName();
		}

		#region Protected methods

		/// <summary>
		/// Parameters such as 'A, B: Integer' share one field node. If the left sibling shares it,
		/// text from the end of that sibling's name to the end of this name is cut, so ', B' goes.
		/// Else if the right sibling shares it, text from this name's start to that sibling's name
		/// is cut, so 'A, ' goes. Otherwise the whole declaration is removed.
		/// </summary>
		protected override void doDelete()
		{
			using (IFileUpdater u = this.file.GetUpdater())
			{
				INode psn = u.Get(this.Owner);
				INode pn = u.Get(this);
				FakeFieldNode pfn = (FakeFieldNode)NewParserHelper.Convert(pn);
				INode lp, rp;

				AlgUtil.FindSibling<INode>(
					file.project.Helper.ChildPerformer.Parameters(psn), pn, out lp, out rp);

				FakeFieldNode lfn = (FakeFieldNode)NewParserHelper.Convert(lp);
				FakeFieldNode rfn = (FakeFieldNode)NewParserHelper.Convert(rp);

				if (lfn != null && lfn.field == pfn.field)
					u.Replace(lfn.name.endLoc, pfn.name.endLoc, "");
				else
				if (rfn != null && rfn.field == pfn.field)
					u.Replace(pfn.name.startLoc, rfn.name.startLoc, "");
				else
					u.Replace(pfn.field.startLoc, pfn.field.endLoc, "");
			}
		}
		public override String GetText()
		{
			return base.GetText();
		}
		/// <summary>
		/// Produces the form "Name : Type".
		/// </summary>
		public override String GetTextToPaste(SciElementKind destContainerkind)
		{
			return this.GetName() + " : " +
				this.Type.GetText();
		}
		/// <summary>
		/// The name must be a valid identifier. A change of letter case alone is accepted at once,
		/// because Delphi names compare case-insensitively. Any other name must not clash with the
		/// method's other parameters under the project's comparer.
		/// </summary>
		protected override bool CanSetName(string newName)
		{
			if (!NewParserHelper.IsValidId(newName))
				return false;

			if (String.Compare(newName, this.GetName(), true) == 0 &&
				!newName.Equals(this.GetName()))
				return true;        

			if (!SourceUtil.IsSafeName(newName, ((SciMethod)this.Owner).ParameterList, DelphiProject.GetNameComparer()))
				return false;

			return base.CanSetName(newName);
		}
		protected override SciPropertiesAsFlags GetReadible()
		{
			return
				SciPropertiesAsFlags.Parameter_Const |
				SciPropertiesAsFlags.Parameter_ByRef |
				SciPropertiesAsFlags.Parameter_Out;
		}
		protected override SciPropertiesAsFlags GetWritable()
		{
			return SciPropertiesAsFlags.None;
		}
		protected override bool doCanSetProperty(SciProperty p)
		{
			return false;
		}

		protected override bool doCanClearProperty(SciProperty p)
		{
			return false;
		}

		protected override void doSetProperty(SciProperty p)
		{
		}

		public override void doClearProperty(SciProperty p)
		{
		}

		/// <summary>
		/// Captures the owning method's parameter signature before the type changes; null for other
		/// owners.
		/// </summary>
		Object IHasAssociatedTypes.BeforeTypeChange()
		{
			if (this.Owner is DelphiMethod)
				return ((DelphiMethod)this.Owner).ParametersSignature;
			else
				return null;
		}

		/// <summary>
		/// The link is read as the old parameter signature, used with the implementation name to
		/// find the implementation. The parameter at the same index there gets newText as its type.
		/// Unit-class methods and a null link leave the text unchanged.
		/// </summary>
		void IHasAssociatedTypes.AdjustTypeText(Object link, string newText)
		{
			if (link != null)
			{
				DelphiMethod method = (DelphiMethod)this.Owner;
				if (method.InUnitClass)
					return;

				using (IFileUpdater updater = this.file.GetUpdater())
				{
					updater.Get(this.Owner);
					int position = ((SourceMethod)Owner).parameters.Find(this);

					MethodNode implNode = ((DelphiMethod)Owner).GetImplementation(method.ImplementationName, (String)link);
					if (implNode != null)
					{
						System.Collections.IEnumerable en = this.file.Helper.ChildPerformer.Parameters(NewParserHelper.Convert(implNode));

						FormalParamNode fpn = (FormalParamNode)((FakeFieldNode)NewParserHelper.Convert(
							(INode)AlgUtil.Nth(en, position))).field;

						if (fpn != null)
							updater.Replace(fpn.typeName.startLoc, fpn.typeName.endLoc, newText);
					}
				}
			}
		}

		/// <summary>
		/// For a procedure element, newName is handed to TransformToFunction. Otherwise the
		/// reference node's text is replaced, and the full type text with the reference swapped is
		/// carried on. For example, 'array of TOld' with reference TOld becomes 'array of TNew'.
		/// </summary>
		bool IHasAssociatedTypes.SetReferenceName(
			SciElement element,
			INode obj,
			string newName,
			IUpdaterProvider up)
		{
			using (IFileUpdater updater = up.GetUpdater())
			{
				if (element.SciProperties[SciProperty.Procedure])
				{
					IProcFuncTransformable to = element as IProcFuncTransformable;
					if (to != null)
						to.TransformToFunction(newName);
				}
				else
				{
					Node nm = NewParserHelper.Convert(obj);
					INode node = updater.Get(element);

					Node nodeTypeName = NewParserHelper.Convert(updater.File.Helper.Characteristics.GetTypeNode(node));

					// Both halves are cut from the text before the Replace below shifts its
					// offsets.
					String left = updater.FileText.Substring(nodeTypeName.startLoc, nm.startLoc - nodeTypeName.startLoc);
					String right = updater.FileText.Substring(nm.endLoc, nodeTypeName.endLoc - nm.endLoc);

					String newTypeText = left + newName + right;

					updater.Replace(nm.startLoc, nm.endLoc, newName);

					// update implementation [not for unitclass]
					if (this.Owner is DelphiMethod)
					{
						MethodNode implNode = ((DelphiMethod)this.Owner).GetImplementation();
						// Returns true without more edits when there is no implementation or it
						// has no parameter list.
						if (implNode == null || implNode.parms == null) return true;
						ParametersHolder ph = (ParametersHolder)Owner;
						System.Collections.IEnumerable en = updater.File.Helper.ChildPerformer.Parameters(NewParserHelper.Convert(implNode));
						INode node2 = (INode)AlgUtil.Nth(en, ph.GetParameters().Find(this));
						if (node2 == null) return true;

						Node implTypeText = NewParserHelper.Convert(updater.File.Helper.Characteristics.GetTypeNode(node2));
						// The matching implementation parameter, found by index, gets the whole
						// rebuilt type text, not just the new name.
						updater.Replace(implTypeText.startLoc, implTypeText.endLoc, newTypeText);
					}
					else if (this.Owner is DelphiProperty)
					{
						DelphiProperty property = (DelphiProperty)this.Owner;
						// Each accessor that refers to a method gets the new name as the type of
						// that method's parameter at this parameter's position.
						foreach (DelphiAccessor acc in property.accessors)
						{
							SciMember refMember = acc.GetReferencedMember();
							if (refMember != null && refMember.Kind == SciElementKind.Method)
							{
								SciMethod m = (SciMethod)refMember;
								ParametersHolder ph = (ParametersHolder)Owner;
								int par_pos = ph.GetParameters().Find(this);
								// The index parameters lead the accessor's parameters, the getter's
								// and the setter's alike (the setter's value is last), so the
								// property's parameter has the same position in both.
								SciParameter par = (SciParameter)AlgUtil.Nth(m.ParameterList.Parameters, par_pos);

								par.Type.SetText(newName);
							}
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// No references are linked to a parameter.
		/// </summary>
		System.Collections.Generic.IEnumerable<SciReference> IHasAssociatedTypes.GetReferenceLinkedTo()
		{
			return System.Linq.Enumerable.Empty<SciReference>();
		} 
		#endregion

	}
}
