using System.Collections;
using Elrevia.Studio.Delphi.STAPI;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Populators
{
	/// <summary>
	/// PopulatorStatements
	/// </summary>
	internal class PopulatorStatements
	{
		#region Variables

		private ArrayList collection;
		private INodeHelper nodeHelper;
		private StatementCreationContext context;

		#endregion

		#region Constructors

		/// <summary>
		/// Statements are appended to the caller's own list. A null collection makes
		/// OnStatementNode do nothing.
		/// </summary>
		public PopulatorStatements(ArrayList collection, INodeHelper nodeHelper, StatementCreationContext context)
		{
			this.collection = collection;
			this.nodeHelper = nodeHelper;
			this.context = context;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Each node is converted and appended in the order the nodes arrive. A null node, or a
		/// conversion that yields null, adds nothing.
		/// </summary>
		public void OnStatementNode(IDelphiNode statementNode)
		{
			try
			{
				if(collection == null || statementNode == null) return;

				SciStatement stmt = AddStatement(statementNode);
				if(stmt != null) collection.Add(stmt);
			}
			catch
			{
				// This method is called from unmanaged code, so everything we throw east of 
				// here will result in a crash!
			}
		}
		#endregion // Public Methods

		#region Private Helpers

		private INodeHelper NodeHelper
		{
			get { return nodeHelper; }
		}

		/// <summary>
		/// Returns null when conversion throws, including when its result is not a SciStatement and
		/// the cast fails.
		/// </summary>
		private SciStatement AddStatement(IDelphiNode node)
		{
			try
			{
				SciStatement stmt = (SciStatement)NodeHelper.ConvertStatementNode(
					node, DelphiStatementFactory.Instance, context
					);

				return stmt;
			}
			catch
			{
				// This method is called from unmanaged code, so everything we throw east of 
				// here will result in a crash!
			}
			return null;
		}
		#endregion PrivateHelpers
	}
}
