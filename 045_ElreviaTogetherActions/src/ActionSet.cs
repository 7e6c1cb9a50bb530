/*
 * Wraps the list of actions that an ActionCache collects for one context, and exposes it for
 * enumeration, counting and index lookup. The list is fetched once, in the constructor.
 */
using System.Collections;
using System.Collections.Generic;
using Elrevia.Together.Actions.Cache;
using Elrevia.Together.OpenAPI3.Actions;
namespace Elrevia.Together.Actions
{
	internal class ActionSet : IActionSet, IEnumerable
	{
		#region Fields

		// Avoiding a lot of Elrevia.Together.Actions.Cache. prefixes.
		private ActionCache m_Cache;
		private IActionContext m_Context;
		private List<IAction> m_Actions;

		#endregion

		#region Constructors

		/// <summary>
		/// Defaults to a sorted collection by passing true.
		/// </summary>
		public ActionSet(ActionCache cache, IActionContext context)
			: this(cache, context, true)
		{}

		public ActionSet(ActionCache cache, IActionContext context, bool sorted)
		{
			m_Cache = cache;
			m_Context = context;
			// Runs last, after m_Cache and m_Context are set, because the collection reads both.
			CollectActions(sorted);
		}

		#endregion Constructors

		#region IActionSet Members

		public IActionContext Context
		{
			get
			{
				return m_Context;
			}
		}

		#endregion IActionSet Members

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_Actions.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return m_Actions.Count;
			}
		}

		public IAction this[int nIndex]
		{
			get
			{
				// An out-of-range index throws from the List indexer.
				return m_Actions[nIndex] as IAction;
			}
		}

		#endregion IEnumerable Members

		#region Methods

		private void CollectActions(bool sorted)
		{
			// The returned list is kept as is, and Count, the indexer and enumeration all read it.
			m_Actions = m_Cache.CollectActions(m_Context, sorted);
		}
		#endregion Methods
	}
}
