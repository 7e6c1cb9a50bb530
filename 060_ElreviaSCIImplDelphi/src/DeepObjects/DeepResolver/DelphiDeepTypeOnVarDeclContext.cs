/*
 * Builds type context from a variable-declaration syntax node. Text and start and end locations
 * come from the node through the node helper. Scope, project, file and language come from the
 * owner source object, which must not be null. GetOwnerText returns the node text too, so a type's
 * GetText and ReferenceText agree.
 */
using SCI = Elrevia.SCI;
using Resolver = Elrevia.SCI.Impl.Delphi.resolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using SourceBase = Elrevia.SCI.Impl.Common.Source;
using STAPI = Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.resolver;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver
{
	internal class DelphiDeepTypeOnVarDeclContext : ITypeCreationContext
	{
		private SourceBase.SourceObjectBase owner;
		private STAPI.INodeHelper nodeHelper;
		private STAPI.IDelphiNode node;

		public DelphiDeepTypeOnVarDeclContext(SourceBase.SourceObjectBase owner, STAPI.IDelphiNode node, STAPI.INodeHelper nodeHelper)
		{
			this.owner = owner;
			this.node = node;
			this.nodeHelper = nodeHelper;
		}

		#region ITypeCreationContext Members

		public SCI.SciObject Owner
		{
			get
			{
				return owner;
			}
		}

		public SCI.SciScope ContainingScope
		{
			get
			{
				return Owner.ContainingScope;
			}
		}

		public SCI.SciProject Project
		{
			get
			{
				return Owner.Project;
			}
		}

		public SCI.SciFile ContainingFile
		{
			get
			{
				return Owner.ContainingFile;
			}
		}

		public string Language
		{
			get
			{
				return Owner.Language;
			}
		}

		public string GetText()
		{
			return nodeHelper.GetNodeText(node);
		}

		public string GetOwnerText()
		{
			return GetText();
		}

		/// <summary>
		/// Positions are always available here, so getted is set true and types use these node
		/// locations directly.
		/// </summary>
		public SCI.SciTextPositions GetPositions(out bool getted)
		{
			getted = true;
			return new SCI.SciTextPositions(nodeHelper.GetStartLoc(node), nodeHelper.GetEndLoc(node));
		}

		#endregion
	}

}
