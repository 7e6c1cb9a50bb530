/*
 * Detached element that holds copies of another element's property values: string properties in
 * one hashtable and object properties in another. Any other source element is copied through its
 * property enumeration and object-property map. Only the get, set and has members for these two
 * tables do real work; the other Element members return null or false, or do nothing.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Templates
{
	internal class BaseTemplate : Element, PropertyMap
	{
		/// <summary>
		/// Maps a property name to its string value; read by getPropertyValue and hasProperty.
		/// </summary>
		private Hashtable basicProperties=new Hashtable();
		private Hashtable objectProperties=new Hashtable();

		public BaseTemplate(Element element)
		{
			if(element != null)
			{
				if(element is BaseTemplate)
				{
					// Hashtable.Clone is shallow, so both templates share the same value objects.
					basicProperties=((BaseTemplate)element).basicProperties.Clone() as Hashtable;
					objectProperties=((BaseTemplate)element).objectProperties.Clone() as Hashtable;
				}
				else
				{
					// A source that is not a template must also be a PropertyMap and an
					// ElementImpl. For repeated property names the last value enumerated wins.
					PropertyEnumeration enumeration=((PropertyMap)element).properties();
					Property property;
					while(enumeration.hasMoreElements())
					{
						property=enumeration.next();
						basicProperties[property.getName()]=property.getValue();
					}
					IDictionaryEnumerator enumerator=((ElementImpl)element).GetObjectPropertyValues().GetEnumerator();
					while(enumerator.MoveNext())
					{
						// Goes through the setter, so a key that is not a string becomes null and
						// is skipped.
						setObjectPropertyValue(enumerator.Key as string, enumerator.Value);
					}
				}
			}
		}

		public bool isDeleted()
		{
			return false;
		}

		public int getElementType()
		{
			// The collection test must come first: ReferenceCollectionTemplate is also a Reference
			// and would otherwise report REFERENCE.
			if (this is ReferenceCollection) return ModelElementType.REFCOLLECTION;
			if (this is Reference) return ModelElementType.REFERENCE;
			return ModelElementType.ENTITY;
		}

		public Entity getParent()
		{
			return null;
		}

		public virtual MetaInfo getMetaInfo()
		{
			return null;
		}

		public bool canSetObjectPropertyValue(string propertyName, object propertyValue)
		{
			// Only a null name is refused; a Hashtable cannot take a null key.
			return (propertyName != null);
		}

		public object getObjectPropertyValue(string propertyName)
		{
			return objectProperties[propertyName];
		}

		public UniqueName getUniqueName()
		{
			return null;
		}

		public Enumeration objectPropertyValues(string propertyName)
		{
			return null;
		}

		public bool canDelete()
		{
			return false;
		}

		public void delete()
		{
		}

		public bool canDelete(PropertyMap propertyMap)
		{
			return false;
		}

		public void delete(PropertyMap propertyMap)
		{
		}

		public bool IsCut()
		{
			return false;
		}

		public Elrevia.Together.OpenAPI3.Model.Elements.Model getModel()
		{
			return null;
		}

		public void  setObjectPropertyValue(string propertyName, object propertyValue)
		{
			if(canSetObjectPropertyValue(propertyName, propertyValue))
			{
				objectProperties[propertyName]=propertyValue;
			}
		}

		public Property addProperty(string propertyName, string propertyValue)
		{
			return null;
		}

		public PropertyEnumeration properties(string propertyName)
		{
			return null;
		}

		public PropertyEnumeration properties()
		{
			return null;
		}

		public ICollection propertyNames()
		{
			return null;
		}

		public bool hasPropertyValue(string propertyName, string propertyValue)
		{
			return false;
		}

		public Property getProperty(string propertyName)
		{
			return null;
		}

		public bool canAddProperty(string propertyName, string propertyValue)
		{
			return false;
		}

		public string getPropertyValue(string propertyName)
		{
			// Null when the name is absent or the stored value is not a string.
			return basicProperties[propertyName] as string;
		}

		public bool canSetPropertyValue(string propertyName, string propertyValue, Element template)
		{
			return (propertyName != null);
		}

		public bool canSetPropertyValue(string propertyName, string propertyValue)
		{
			return canSetPropertyValue(propertyName, propertyValue, null);
		}

		public Property setPropertyValue(string propertyName, string propertyValue, Element template)
		{
			// Always returns null, even when the value was stored.
			if(canSetPropertyValue(propertyName, propertyValue))
			{
				basicProperties[propertyName]=propertyValue;
			}
			return null;
		}

		public Property setPropertyValue(string propertyName, string propertyValue)
		{
			return setPropertyValue(propertyName, propertyValue, null);
		}

		public bool hasProperty(string propertyName)
		{
			// A name stored with a null value counts as absent: after setPropertyValue("a", null),
			// hasProperty("a") is false.
			return (basicProperties[propertyName] != null);
		}

		public override int GetHashCode()
		{
			// Hashtable does not override GetHashCode, so this is the identity hash of the table
			// instance. Like Equals, it ignores contents.
			return basicProperties.GetHashCode();
		}

		public override bool Equals(Object obj)
		{
			return Object.ReferenceEquals(this, obj);
		}
	}
}
