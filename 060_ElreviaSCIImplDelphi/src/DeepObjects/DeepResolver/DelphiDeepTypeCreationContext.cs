/*
 * Adapts an expression into an ITypeCreationContext. Scope, project, file and language are read
 * from that expression, or are null or "delphi" when it is null. GetText returns null and
 * GetPositions reports getted false. A type built on this context therefore shows the text of the
 * expression's own owner and empty positions.
 */
using SCI = Elrevia.SCI;
using Resolver = Elrevia.SCI.Impl.Delphi.resolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using SourceBase = Elrevia.SCI.Impl.Common.Source;
using STAPI = Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.resolver;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver
{
	internal class DelphiDeepTypeCreationContext : ITypeCreationContext
	{
		private SCI.SciExpression ownerExpression;
		public DelphiDeepTypeCreationContext(SCI.SciExpression ownerExpression)
		{
			this.ownerExpression = ownerExpression;
		}

		#region ITypeCreationContext Members

		public SCI.SciObject Owner
		{
			get
			{
				return ownerExpression;
			}
		}

		public SCI.SciScope ContainingScope
		{
			get
			{
				if (ownerExpression == null)
					return null;
				return ownerExpression.ContainingScope;
			}
		}

		public SCI.SciProject Project
		{
			get
			{
				if (ownerExpression == null)
					return null;
				return ownerExpression.Project;
			}
		}

		public SCI.SciFile ContainingFile
		{
			get
			{
				if (ownerExpression == null)
					return null;
				return ownerExpression.ContainingFile;
			}
		}

		public string Language
		{
			get
			{
				if (ownerExpression == null)
					return "delphi";
				return ownerExpression.Language;
			}
		}

		public string GetText()
		{
			return null;
		}

		/// <summary>
		/// A null owner expression gives an empty string, but an expression that has no owner gives
		/// null, so callers see two different empty results.
		/// </summary>
		public string GetOwnerText()
		{
			if (ownerExpression == null) 
				return string.Empty;
			if (ownerExpression.Owner == null) 
				return null;
			return ownerExpression.Owner.GetText();
		}

		public SCI.SciTextPositions GetPositions(out bool getted)
		{
			getted = false;
			return new SCI.SciTextPositions();
		}

		#endregion
	}
}
