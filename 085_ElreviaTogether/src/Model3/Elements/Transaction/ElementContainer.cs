/*
 * Ordered set of model elements keyed by unique-name id, kept in a LinkedHashtable. The first
 * element added for an id is kept. Element and id enumerators work on copied lists, so the
 * container can change while a caller enumerates. MakeContent sorts the contents into four kinds
 * for later processing.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	internal class ElementContainer : IEnumerable
	{
		private LinkedHashtable _elements;

		public ElementContainer()
		{
			_elements = new LinkedHashtable();
		}

		/// <summary>
		/// Copies go through the private constructor, which builds a new table from the source's
		/// entries instead of sharing it.
		/// </summary>
		public ElementContainer(ElementContainer original) : this(original._elements)
		{
		}

		private ElementContainer(LinkedHashtable elements)
		{
			_elements = new LinkedHashtable(elements);
		}
		public Int32 Count 
		{
			get 
			{
				return _elements.Count;
			}
		}

		public IIdEnumerator GetIdEnumerator()
		{
			return new IdEnumerator(new ArrayList(_elements.Keys));
		}

		internal ICollection getElementIdsCollection()
		{
			// Unlike GetIdEnumerator, this returns the live key collection with no copy.
			return _elements.Keys;
		}


		/// <summary>
		/// Splits the elements into nodes, links, reference collections and references.
		/// </summary>
		internal ElementContainerContent MakeContent()
		{
			ElementContainerContent content = new ElementContainerContent();
			foreach (Element element in _elements.Values)
			{
				// The collection check comes before the reference check, and the link test is used
				// only for elements that are neither.
				if (element is ReferenceCollection)
					content.m_arrRefCollections.Add(element);
				else if (element is Reference)
					content.m_arrReferences.Add(element);
				else if (Elrevia.Together.OpenAPI3.Model.Utils.LinkHelper.IsLink(element))
					content.m_arrLinks.Add(element);
				else
					content.m_arrNodes.Add(element);
			}
			return content;
		}

		public IElementEnumerator GetElementEnumerator()
		{
			return new ElementEnumerator(new ArrayList(_elements.Values));
		}

		public ElementContainer Copy()
		{
			return new ElementContainer(_elements);
		}

		public void Add(Element element)
		{
			// A repeated id is ignored, so the element added first stays.
			int id = element.getUniqueName().getID();
			if (!_elements.Contains(id))
			{
				_elements.Add(id, element);
			}
		}

		public void Remove(int id)
		{
			_elements.Remove(id);
		}

		public Element GetElement(int id)
		{
			return _elements[id] as Element;
		}

		public bool Contains(int id)
		{
			return _elements.Contains(id);
		}

		public void Merge(ElementContainer other)
		{
			// Copies the other container's entries into this table; the other container is not
			// changed.
			_elements.AddAll(other._elements);
		}

		public void Clear()
		{
			_elements.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return GetElementEnumerator();
		}
	}
}
