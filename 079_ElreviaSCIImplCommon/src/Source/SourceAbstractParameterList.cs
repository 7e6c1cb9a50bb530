/*
 * Models a source element's parameter list as both a parameter list and a paste container, with
 * concrete subclasses supplying the parameter model, the file, the owning element and the
 * signature hooks. Text reads and writes go through a file updater that finds the owner's node and
 * its parameter-list character range. New text is checked first: it must parse, have unique names
 * and valid nodes, and may have to avoid matching another member's signature. The lower-case
 * interface methods forward to the explicit SciParameterList and SciContainer members through
 * self-casting properties.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.SCI;

using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.Common.Source
{
	public abstract class SourceAbstractParameterList : SciParameterList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciParameterList
	{
		#region abstract protected
		protected abstract Parameters Parameters
		{
			get;
		}

		protected abstract SourceFile File
		{
			get;
		}

		protected abstract SourceElement Owner
		{
			get;
		}

		protected abstract bool SignatureComparisionNeeded();

		protected abstract string CompliteSig(string parametersSignature);
		#endregion

		/// <summary>
		/// Joins each parameter's canonical type text with commas, prefixed by "out@" and/or "ref@"
		/// from its modifiers. For example, an out parameter of type T followed by one of type U
		/// gives "out@T,U". An empty list gives "".
		/// </summary>
		public string GetParametersSignature()
		{
			StringBuilder result = new StringBuilder();
			foreach (SourceParameter param in Parameters)
			{
				if (result.Length != 0)
					result.Append(',');

				if (SourceElement.HaveProperty(param.modifiers, SciProperty.Parameter_Out))
					result.Append("out@");
				if (SourceElement.HaveProperty(param.modifiers, SciProperty.Parameter_ByRef))
					result.Append("ref@");
				result.Append(((SciType)param.Type).GetCanonicalText());
			}
			return result.ToString();
		}

		#region Painting

		private string GetText()
		{
			// The updater is disposed on exit, so the node and positions are read only inside this
			// block.
			using (IFileUpdater updater = Owner.file.GetUpdater())
			{
				INode parameterListNode = updater.Get(Owner);
				SciTextPositions positions = Owner.file.Helper.Characteristics.GetParameterListPositions(parameterListNode);
				// Substring takes a length, so the end offset is turned into End minus Start.
				return Owner.file.Text.Substring(positions.StartOffset, positions.EndOffset - positions.StartOffset);
			}
		}

		protected virtual void SetText(string newText)
		{
			using (IFileUpdater updater = Owner.file.GetUpdater())
			{
				INode parameterListNode = updater.Get(Owner);
				SciTextPositions positions = Owner.file.Helper.Characteristics.GetParameterListPositions(parameterListNode);
				updater.Replace(positions.StartOffset, positions.EndOffset, newText);
				updater.AddToAdjustList(Owner);
				Owner.FixChanged();
				// The replaced text no longer matches the old parameter objects, so each one is
				// marked deleted after the owner is queued for adjusting.
				foreach (SourceParameter p in Parameters)
					p.MarkDeleted();
			}
		}

		public int Count
		{
			get
			{
				return AlgUtil.Count(Parameters);
			}
		}

		private bool CanSetText(string newText)
		{
			Helper helper = Owner.file.Helper;

			// A null parse result means the text is not a parameter list.
			IEnumerable tree = helper.ParseParameterListText(newText);
			if (tree == null) return false;

			Hashtable names = new Hashtable();
			foreach (INode node in tree)
			{
				string name = helper.Characteristics.GetName(node);
				// Names are checked for duplicates before each node is validated, so a repeated
				// name fails even if the node is otherwise valid.
				if (names.ContainsKey(name)) return false;
				names[name] = name;

				if (!helper.Validation.IsValidParameterNode(node)) return false;
			}

			// The new signature is compared only when the subclass asks for it and the owner is a
			// member. The owner itself is skipped, so keeping its current signature is allowed.
			if (SignatureComparisionNeeded())
			{
				string newSig = CompliteSig(NodeUtil.parametersSignature(tree, Owner.ContainingScope, helper));
				if (Owner is SourceMember)
				{
					SciClass own = ((SourceMember)Owner).GetContainingClass();
					foreach (SourceMember member in own.Members)
					{
						if (member != Owner && member.Signature.Equals(newSig))
							return false;
					}
				}
			}
			return true;
		}

		#region Implementation of SciParameterList
		string SciParameterList.Text
		{
			get
			{
				return GetText();
			}
			set
			{
				// Text that fails CanSetText is ignored without any error.
				if (CanSetText(value))
					SetText(value);
			}
		}

		bool SciParameterList.CanSetText(string text)
		{
			return CanSetText(text);
		}

		IEnumerable SciParameterList.Parameters
		{
			get
			{
				return Parameters.NewChildsContainer();
			}
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return true;
		}

		protected virtual void doPaste(SourceParameter obj, int pos, bool before)
		{
			using (IFileUpdater updater = File.GetUpdater())
			{
				string text = obj.GetTextToPaste(SciElementKind.Other);
				INode owner = updater.Get(Owner);
				INode anchor = null;
				// A negative position means no anchor, so PasteParameter gets a null anchor node.
				// Otherwise the anchor is the node at that index among the owner's parameter
				// nodes.
				if (pos >= 0)
				{
					IEnumerable parameters = File.Helper.ChildPerformer.Parameters(owner);
					anchor = (INode)AlgUtil.Nth(parameters, pos);
				}

				File.Helper.Write.PasteParameter(owner, text, anchor, before, updater);
			}
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor_, bool before)
		{
			using (IFileUpdater updater = File.GetUpdater())
			{
				SourceParameter p = (SourceParameter) obj;
				SourceParameter anchor = (SourceParameter)anchor_;
				// The anchor's index is looked up in the owner's parameters, so doPaste can find
				// the matching syntax node.
				int pos = -1;
				if (anchor != null)
				{
					pos = ((ParametersHolder) Owner).GetParameters().Find(anchor);
				}

				// The text is written first. Then a clone of the pasted parameter is made in this
				// file and inserted into the model at the same anchor. The clone, not the
				// argument, is returned.
				doPaste(p, pos, before);
				SourceObject sp = p.CloneTo(File, (SourceObject)Owner);
				Parameters.Paste(sp, anchor, before);
				updater.AddToAdjustList(Owner);
				Owner.FixChanged();
				return sp;
			}
		}

		IEnumerable SciContainer.Objects
		{
			get
			{
				return Parameters;
			}
		}
		#endregion
		#endregion
		#region JSci interface
		private SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}

		private SciParameterList AsSciParameterList
		{
			get
			{
				return this;
			}
		}

		com.elrevia.tg.sci.enums.SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters()
		{
			return new Impl.JSciEnum.SciParameterEnumerationAdapter(AsSciParameterList.Parameters);
		}

		string com.elrevia.tg.sci.SciParameterList.getText()
		{
			return AsSciParameterList.Text;
		}

		void com.elrevia.tg.sci.SciParameterList.setText(string text)
		{
			AsSciParameterList.Text = text;
		}

		bool com.elrevia.tg.sci.SciParameterList.canSetText(string text)
		{
			return AsSciParameterList.CanSetText(text);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(
			com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}
		#endregion
	}
}
