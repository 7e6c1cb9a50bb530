using System;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.Together.OpenAPI3.DesignPatterns.Templet
{
	/// <summary>
	/// Default implementation of the <code>IPatternMetaMetaclass</code> interface.
	/// </summary>
	public class PatternMetaMetaclass : IPatternMetaMetaclass, ICollection<IPatternMetaProperty>, IEnumerable<IPatternMetaProperty>, IEnumerable
	{
		private string metaclass;
		private string display;
		private string id;

		private bool isDiagram;
		private bool isContainer;
		private bool isLink;

		/// <summary>
		/// Properties keep their insertion order and duplicates are allowed. Only Add can change
		/// the list.
		/// </summary>
		private List<IPatternMetaProperty> properties = new List<IPatternMetaProperty>();

		/// <summary>
		/// Initializes a <code>PatternMetaMetaclass</code> instance based on specified values of its data members.
		/// </summary>
		/// <param name="metaclass">name of the metaclass.</param>
		/// <param name="display">display name that may be shown in any UI element.</param>
		/// <param name="id">unique id of the metaclass.</param>
		/// <param name="diagram">indicates whether the metaclass is a diagram metaclass.</param>
		/// <param name="container">
		/// indicates whether the metaclass is a container metaclass, i.e. it can have nested nodes.
		/// </param>
		/// <param name="link">indicated whether the metaclass is a link.</param>
		public PatternMetaMetaclass(String metaclass, String display, String id, bool diagram, bool container, bool link)
		{
			this.metaclass = metaclass;
			this.display = display;
			this.id = id;

			isDiagram = diagram;
			isContainer = container;
			isLink = link;
		}

		#region IPatternMetaMetaclass Members

		///<summary>Implementation of appropriate <code>IPatternMetaMetaclass</code> method.</summary>
		public string Metaclass
		{
			get { return metaclass; }
		}

		///<summary>Implementation of appropriate <code>IPatternMetaMetaclass</code> method.</summary>
		public string Display
		{
			get { return display; }
		}

		///<summary>Implementation of appropriate <code>IPatternMetaMetaclass</code> method.</summary>
		public string PersistentId
		{
			get { return id; }
		}

		///<summary>Implementation of appropriate <code>IPatternMetaMetaclass</code> method.</summary>
		public bool IsDiagram
		{
			get{return isDiagram;}
		}

		///<summary>Implementation of appropriate <code>IPatternMetaMetaclass</code> method.</summary>
		public bool IsContainer
		{
			get { return isContainer; }
		}

		///<summary>Implementation of appropriate <code>IPatternMetaMetaclass</code> method.</summary>
		public bool IsLink
		{
			get { return isLink; }
		}

		#endregion
		#region ICollection<IPatternMetaProperty> Members

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public void Add(IPatternMetaProperty property)
		{
			properties.Add(property);
		}

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public void Clear()
		{
			// The list can only grow, so Clear and Remove throw even though IsReadOnly reports
			// false.
			throw new System.NotSupportedException();
		}

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public bool Contains(IPatternMetaProperty item)
		{
			return properties.Contains(item);
		}

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public void CopyTo(IPatternMetaProperty[] array, int arrayIndex)
		{
			properties.CopyTo(array, arrayIndex);
		}

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public int Count
		{
			get { return properties.Count; }
		}

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public bool IsReadOnly
		{
			get { return false; }//we don't care about this, IPatternMetaMetaclass should expose all properties provides.
		}

		///<summary>Implementation of appropriate <code>ICollection</code> method.</summary>
		public bool Remove(IPatternMetaProperty item)
		{
			throw new System.NotSupportedException();
		}

		#endregion
		#region IEnumerable<IPatternMetaProperty> Members

		IEnumerator<IPatternMetaProperty> IEnumerable<IPatternMetaProperty>.GetEnumerator()
		{
			// The List enumerator is a struct that implements the generic interface, so this cast
			// never yields null.
			return (properties.GetEnumerator() as IEnumerator<IPatternMetaProperty>);
		}

		#endregion
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			// The non-generic path returns the same enumeration through the boxed List enumerator.
			return (properties.GetEnumerator());
		}

		#endregion
	}
}
