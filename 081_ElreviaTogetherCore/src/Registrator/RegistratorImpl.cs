/*
 * Stores objects under registry conditions and finds them again. Exact conditions, and composite
 * conditions with an exact part, put objects into lists reached through nested hashtables keyed by
 * the condition's values. Priority conditions wrap the object in a RegistryPair, numbered by a
 * counter shared across the registrator. Lookup follows only exact conditions.
 */
using System;
using System.Collections;

namespace Elrevia.Together.Core.Registrator
{
	public class RegistratorImpl
	{
		private Hashtable m_mapExactRegistry = new Hashtable();
		private ArrayList m_regPriority = new ArrayList();
		private int m_nNextPriorityIdentificator = 1;

		public RegistratorImpl()
		{
		}

		public bool register(IRegistryCondition regCondition, Object regObject)
		{
			// A null condition counts as success, although nothing is stored.
			bool bRes = true;

			if ( regCondition == null )
			{
				return bRes;
			}
			// The priority check runs first, so a condition that is both priority and exact is
			// stored only as a priority entry.
			if ( regCondition is IPriorityCondition )
			{
				// PriorityCondition
				addPriorityCondition((IPriorityCondition)regCondition, regObject, m_regPriority);
			}
			else if ( regCondition is IExactCondition )
			{
				// ExactCondition
				IList conditions = getOrCreateExactConditionMap((IExactCondition)regCondition);
				conditions.Add(regObject);
			}
			else if ( regCondition is ICompositeRegistryCondition )
			{
				ICompositeRegistryCondition condition = (ICompositeRegistryCondition)regCondition;
				IList exactRegisrty = null;
				if ( condition.HasExactConditions )
				{
					exactRegisrty = getOrCreateExactConditionMap(condition.ExactCondition);
				}
				else
				{
					// A composite without an exact part goes into the shared priority list, either
					// as a RegistryPair or as the bare object.
					exactRegisrty = m_regPriority;
				}
				if ( condition.HasPriorityConditions )
				{
					addPriorityCondition(condition.PriorityCondition, regObject, exactRegisrty);
				}
				else
				{
					exactRegisrty.Add(regObject);
				}
			}
			else
			{
				bRes = false;
			}
			return bRes;
		}

		/// <summary>
		/// Walks one hashtable level per value except the last; the last value keys the item list.
		/// The first level is keyed by the last index, so with values (a, b, c) the list sits at
		/// map[2][a][b][c], apart from those of (a) or (a, b). An empty value array fails at the
		/// final index.
		/// </summary>
		private IList getOrCreateExactConditionMap(IExactCondition condition)
		{
			// Keying the root by value count gives each length its own subtree. A key at any given
			// depth therefore always holds the same kind of entry, a table or a list.
			Hashtable actHash = getOrCreateHashtable(m_mapExactRegistry, condition.RegistryValues.Length - 1);
			Object val;;
			int n = condition.RegistryValues.Length - 1;
			for ( int i = 0; i < n; i++  )
			{
				val = condition.RegistryValues[i];
				actHash = getOrCreateHashtable(actHash, val);
			}
			IList result = getOrCreateList(actHash, condition.RegistryValues[n]);
			return result;
		}

		private void addPriorityCondition(IPriorityCondition condition, Object registeredItem, IList conditionsList)
		{
			// Identifiers start at 1 and grow by one for each priority registration across all
			// lists, so they follow registration order.
			conditionsList.Add(new RegistryPair(condition, registeredItem, m_nNextPriorityIdentificator));
			m_nNextPriorityIdentificator ++;
		}

		// search
		public Object findRegisteredItem(IRegistryCondition regCondition)
		{
			Object result = null;
			IList items = findRegisteredItems(regCondition);
			if ( items != null && items.Count > 0 )
			{
				// Takes the earliest-added object in the matching list and unwraps a RegistryPair
				// to its Item; the result is null when nothing matches.
				result = items[0];
				if ( result is RegistryPair )
				{
					result = ((RegistryPair)result).Item;
				}
			}
			return result;
		}

		public IList findRegisteredItems(IRegistryCondition regCondition)
		{
			IList result = null;
			// A priority condition, or any condition that is not an IExactCondition, yields null.
			if ( regCondition is IPriorityCondition )
			{
				//the registry can be filled up with regular conditions only
			}
			else if ( regCondition is IExactCondition )
			{
				result = findExactItems((IExactCondition)regCondition);
			}else
			{
				//the registry can be filled up with regular conditions only
			}

			return result;
		}

		private IList findExactItems(IExactCondition cond)
		{
			// If no subtree exists for this length, an empty table stands in, so the final lookup
			// yields null. With no values at all, n is -1 and RegistryValues[n] throws.
			Hashtable actHash = m_mapExactRegistry[cond.RegistryValues.Length - 1] as Hashtable ?? new Hashtable();
			Object val;;
			int n = cond.RegistryValues.Length - 1;
			for ( int i = 0; i < n; i++  )
			{
				val = cond.RegistryValues[i];
				actHash = actHash[val] as Hashtable;
				if ( actHash == null )
				{
					break;
				}
			}
			IList result = null;
			if ( actHash != null )
			{
				// This is the stored list itself, so a caller that changes it changes the
				// registry.
				result = actHash[cond.RegistryValues[n]] as IList;
			}
			return result;
		}

		private Hashtable getOrCreateHashtable(Hashtable mapReg, Object val)
		{
			Hashtable result = mapReg[val] as Hashtable;
			if ( result == null )
			{
				result = new Hashtable();
				// Hashtable rejects null keys, so a null registry value throws here or in the
				// lookup above.
				mapReg.Add(val, result);
			}
			return result;
		}

		private IList getOrCreateList(Hashtable mapReg, Object val)
		{
			IList result = mapReg[val] as IList;
			if ( result == null )
			{
				result = new ArrayList();
				mapReg.Add(val, result);
			}
			return result;
		}
	}

	/// <summary>
	/// Pairs a priority condition with the registered object and its registration number.
	/// </summary>
	internal class RegistryPair
	{
		private IPriorityCondition m_cond;
		private Object m_regItem;
		private int m_nIdentificator = 0;

		internal RegistryPair(IPriorityCondition pCondition, Object registeredItem, int id)
		{
			m_cond = pCondition;
			m_regItem = registeredItem;
			m_nIdentificator = id;
		}

		public IPriorityCondition PriorityCondition
		{
			get { return m_cond; }
		}

		public Object Item
		{
			get { return m_regItem; }
		}

		public int Identificator
		{
			get { return m_nIdentificator; }
		}
	}
}
