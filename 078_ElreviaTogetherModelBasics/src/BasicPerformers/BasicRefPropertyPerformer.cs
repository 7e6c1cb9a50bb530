/*
 * Implements a performer that reads, lists and writes the visual properties stored on a
 * reference's diagram element. DoPerform maps six action codes to checks and operations. All of
 * them read the property name, owner reference and value from PerformerInput and write results to
 * PerformerOutput. A static table defines which property names are known and which are read-only.
 * The write path chains the known-name check, the read-only check, DoCanSetValue and DoSetValue in
 * that order.
 */
using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Filing;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>Standard property performer.</summary>
	public class BasicRefPropertyPerformer : BasicPerformer
	{
		protected string PropertyName
		{
			get
			{
				return (PerformerInput.getData(PerformerInput.NAME_ARGUMENT) as string);
			}//get
		}//PropertyName
		protected Reference PropertyOwner
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.REFERENCE_ARGUMENT) as Reference);
			}//get
		}//PropertyOwner
		protected string PropertyValue
		{
			get
			{
				// A value that is not a string reads as null.
				return (PerformerInput.getData(PerformerInput.VALUE_ARGUMENT) as string);
			}//get
		}//PropetyValue

		protected override void
				DoPerform(int nAction)
		{
			// Unknown action codes leave the output untouched.
			switch (nAction)
			{
			case PerformerInput.CAN_PERFORM:
				PerformHasProperty();//hasProperty
				break;
			case PerformerInput.DO_PERFORM:
				PerformGetValue();//getValue
				break;
			case PerformerInput.DO_GET_PROPERTIES:
				PerformGetProperties();//getProperties
				break;
			case PerformerInput.DO_PERFORM_SET_VALUE:
				PerformCanSetValue();//canSetValue
				break;
			case PerformerInput.DO_PERFORM_SET_NEW_VALUE:
				PerformSetValue();//setValue
				break;
			case PerformerInput.DO_PERFORM_ADD_VALUE:
				PerformCanAddProperty();//doCanAddProperty
				break;
			}//switch
		}//doPerform
		private void PerformHasProperty()
		{
			PerformerOutput.AsObject = DoHasProperty(PropertyName);
		}//hasProperty
		/// <summary>
		/// Only names in the static table count as properties; a null name gives false.
		/// </summary>
		protected virtual bool DoHasProperty(string sPropName)
		{
			bool bHasProperty = false;
			if (sPropName != null)
			{
				bHasProperty = s_ReadOnlyPropMap.ContainsKey(sPropName);
			}//if
			return bHasProperty;
		}//doHasProperty
		private void PerformGetValue() //getValue
		{
			bool hasProp = DoHasProperty(PropertyName);
			// The output is reset to null first, so an unknown name or a missing owner yields null
			// rather than an earlier result.
			PerformerOutput.AsObject = null;//setOutputData
			if (hasProp)
			{
				if (PropertyOwner != null)
				{
					PerformerOutput.AsObject =
						DoGetValue(PropertyOwner, PropertyName);
				}//if
			}//if
		}//doPerform
		 /// <returns>item - if item has property with given name
		 /// null - in all other cases (invalid arguments for e.g.)</returns>
		protected virtual string
				DoGetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement, string sPropName)
		{
			string sValue = null;
			IDSElement objIDSElement = null;
			if (objElement is Reference)
			{
				if (sPropName == PROPERTY_VALUE_SHORTCUT)
				{
					objIDSElement = null;
				}//if shortcut
				// For a reference, the element is first searched among the children of the parent
				// reference's diagram element by the reference's uid. If that fails, the reference
				// itself is looked up directly.
				IDSElement dsParentReferenceElement = FindDSElement((objElement as Reference).getParentReference());
				if (dsParentReferenceElement != null)
				{
					objIDSElement = FindFirstLevelDSElement
							(dsParentReferenceElement, DSUtils.getUid(objElement.getUniqueName().getUin()));
				}//if
				if (objIDSElement == null)
				{
					//то это элемент, расположенный в текущей диаграмме
					objIDSElement = FindDSElement(objElement);
				}//

			}//if
			else
			{
				objIDSElement = FindDSElement(objElement);
			}//else
			if (objIDSElement != null)
			{
				// The shortcut property comes from the element's flag as the bool's string form,
				// True or False, not from the stored properties.
				if (PROPERTY_VALUE_SHORTCUT.Equals(sPropName))
				{
					sValue = objIDSElement.IsShortcut.ToString();
				}//if
				else
				{
					sValue = objIDSElement.getProperty(sPropName);
				}//else
			}//elements
			return (sValue);
		}//getValue
		private void PerformGetProperties() //getProperties
		{
			PerformerOutput.AsObject = null;// setOutputData
			if (PropertyOwner != null)
			{
				PerformerOutput.AsObject = DoProperties(PropertyOwner);
			}//if
		}//doPerform
		/// <summary>
		/// Returns null when the reference has no diagram element. This lookup does not search
		/// under the parent reference.
		/// </summary>
		protected virtual PropertyEnumeration DoProperties(Reference objReference)//doGetProperties
		{
			PropertyEnumeration enum1 = null;
			IDSElement objIDSElement = FindDSElement(objReference);
			if (objIDSElement != null)
			{
				enum1 = EnumerationConverter.CreatePropertyEnumeration
					(objReference, objIDSElement.getProperties());
			}//element
			return (enum1);
		}//getProperties
		private void PerformCanSetValue()
		{
			PerformHasProperty();
			bool bHasProperty = PerformerOutput.AsBool;
			PerformerOutput.AsObject = false;
			// Setting is allowed only for a known, writable name with an owner. For example,
			// Shortcut is known but read-only, so it always yields false.
			if (bHasProperty && PropertyOwner != null && (!IsPropertyReadonly(PropertyName)))
			{
				PerformerOutput.AsObject = DoCanSetValue(PropertyName, PropertyValue, PropertyOwner);
			}//if
		}//canSetValue
		protected virtual bool
				DoCanSetValue(String sPropName, String sPropValue
			, Elrevia.Together.OpenAPI3.Model.Elements.Element objElement)
		{
			if ("background_color".Equals(sPropName) ||
					"foreground_color".Equals(sPropName))
			{
				// Color values are rejected when ColorUtils returns an empty string for them.
				if (ColorUtils.validateColorString(sPropValue).Length == 0)
				{
					return false;
				}//if
			}//if
			return true;
		}//doCanSetProperty
		private void PerformSetValue()
		{
			PerformCanSetValue();
			bool bCanSet = PerformerOutput.AsBool;
			PerformerOutput.AsObject = false;
			if (bCanSet)
			{
				PerformerOutput.AsObject = DoSetValue(PropertyName, PropertyValue, PropertyOwner);
			}//if
		}//setValue
		protected virtual bool
				DoSetValue(String sPropName, String sPropValue
			, Elrevia.Together.OpenAPI3.Model.Elements.Element objElement)
		{
			//is a bkgrd or fgrd color ?
			bool bResult = false;
			if ("background_color".Equals(sPropName) ||
					"foreground_color".Equals(sPropName))
			{
				// The color value is replaced by the string ColorUtils returns, so the stored form
				// may differ from the input.
				String convertedValue = ColorUtils.validateColorString(sPropValue);
				sPropValue = convertedValue;
			} //if

			IDSElement objIDSElement = null;
			//special processing here - it means that element should be located in diagram
			if (objElement is Reference)
			{
				IDSElement dsParentReferenceElement = FindDSElement((objElement as Reference).getParentReference());
				if (dsParentReferenceElement != null)
				{
					objIDSElement = FindFirstLevelDSElement
							(dsParentReferenceElement, DSUtils.getUid(objElement.getUniqueName().getUin()));
				}//if
				if (objIDSElement == null)
				{
					objIDSElement = FindDSElement(objElement);
				}
			}//if
			else
			{
				objIDSElement = FindDSElement(objElement);
			}//else
			// Returns false when no diagram element is found; in that case nothing is stored.
			if (objIDSElement != null)
			{
				objIDSElement.setProperty(sPropName, sPropValue);
				bResult = true;
			}
			return (bResult);
		}//doSetProperty
		private void PerformCanAddProperty()
		{
			PerformerOutput.AsObject = DoCanAddProperty(PropertyOwner);
		}///canAdd
		/// <summary>
		/// Adding properties is never allowed here; subclasses can override this.
		/// </summary>
		protected virtual bool DoCanAddProperty(Reference objReference)//doCanAdd
		{
			return false;
		}//doCanAdd
		/// <summary>
		/// Names missing from the table, and a null name, count as read-only.
		/// </summary>
		protected bool IsPropertyReadonly(String sName)
		{
			bool readOnly = true;
			if (sName != null)
			{
				Object readOnlyProp = s_ReadOnlyPropMap[sName];
				if (readOnlyProp != null)
				{
					readOnly = (bool)readOnlyProp;
				}
			}
			return readOnly;
		}//isPropertyReadonly
		public BasicRefPropertyPerformer() : base()
		{
		}//BasicRefPropertyPerformer

		/// <summary>
		/// Maps each known property name to its read-only flag. Nine layout and style names are
		/// writable, and Shortcut alone is read-only.
		/// </summary>
		private static Hashtable s_ReadOnlyPropMap = null;
		static BasicRefPropertyPerformer()
		{
			// Create and initialize a hastable that maps element styles
			s_ReadOnlyPropMap = new Hashtable();
			s_ReadOnlyPropMap.Add("Left", false);
			s_ReadOnlyPropMap.Add("Top", false);
			s_ReadOnlyPropMap.Add("Width", false);
			s_ReadOnlyPropMap.Add("Height", false);
			s_ReadOnlyPropMap.Add("background_color", false);
			s_ReadOnlyPropMap.Add("foreground_color", false);
			s_ReadOnlyPropMap.Add("3Dlook", false);
			s_ReadOnlyPropMap.Add("UserSize", false);
			s_ReadOnlyPropMap.Add("LinkPoints", false);
			s_ReadOnlyPropMap.Add("Shortcut", true);
		}//static
	}//BasicRefPropertyPerformer
}//namespace Elrevia.Together.ModelBasics.BasicPerformers
