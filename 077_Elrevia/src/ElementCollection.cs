/*
 * Keeps a list of SCI elements, with duplicates allowed, offering add, remove, membership, lookup
 * by cached signature and enumeration over a snapshot.
 */
using Elrevia.SCI;
using Elrevia.SCI.VS;

using System;
using System.Collections;

/// <summary>Vector of SciObjects</summary> 

internal class
	ElementCollection: IEnumerable
{
	internal void Add(Elrevia.SCI.SciElement element)
	{
		elements.Add(element);
	}

	internal void Remove(Elrevia.SCI.SciElement element)
	{
		elements.Remove(element);
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		// Enumerating a copy lets callers Add or Remove while iterating.
		ArrayList list = new ArrayList(elements);
		return list.GetEnumerator();
	}

	internal Elrevia.SCI.SciElement FindBySignature(string signature)
	{
		// Returns the first match or null; every element must be a ClsElement, or the loop throws.
		foreach (Elrevia.SCI.VS.ClsElement element in elements)
		{
			if (element.getCashedSignature().Equals(signature))
			{
				return (Elrevia.SCI.SciElement) element;
			}
		}
		return null;
	}

	internal bool Contains(Elrevia.SCI.SciElement element)
	{
		return elements.Contains(element);
	}

	private ArrayList elements = new ArrayList();
}
