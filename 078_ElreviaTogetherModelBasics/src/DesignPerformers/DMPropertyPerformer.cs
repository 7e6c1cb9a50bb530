/*
 * Reads and writes the properties of model elements by passing them to the design-store
 * counterparts that FindDSElement returns. Two pseudo-properties, "$referencedUin" and
 * "$containingView", are computed and not stored. DoCanSetValue refuses any change on a read-only
 * diagram and applies a naming rule to "$name", while DoSetValue writes through with no checks of
 * its own. The private name helpers search diagram storage, or a diagram's element tree, for an
 * existing element with the same metaclass and name.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using System;

namespace Elrevia.Together.ModelBasics.DesignPerformers {

	public class DMPropertyPerformer : BasicPropertyPerformer {
		
		protected override string DoGetValue( Element objElement, string sPropName ) {
			// Returns an empty string when the element has no design-store counterpart.
			string sValue = "";
			IDSElement dsElement = FindDSElement( objElement );
			if( null != dsElement ) {
				switch (sPropName) {
					case "$referencedUin":
						sValue = DSUtils.UinHelper.getReferencedUin(dsElement);
						break;
					case "$containingView":
						// A diagram has no containing view and gives null. Any other element gives
						// the uin of the diagram that holds it.
						sValue = dsElement is IDSDiagram ? null : DSUtils.getUin(dsElement.Diagram.getUid());
						break;
					default:
						sValue = dsElement.getProperty(sPropName);
						break;
				}
			}
			return sValue;
		}
		
		protected override bool DoCanSetValue( string sPropertyName, string sPropValue, Element objElement ) {
			bool canSetValue = false;
			IDSElement dsElement = FindDSElement( objElement );
			if( null == dsElement ) {
				return false;
			}
			// Read-only status comes from the diagram itself, or from the containing diagram for a
			// diagram element.
			if( (dsElement is IDSDiagram) ? ((IDSDiagram)dsElement).IsReadonly : dsElement.Diagram.IsReadonly ) {
				return false;
			}
			switch( sPropertyName ) {
				case "$name":
					// The overload taking IDSElement is chosen here because dsElement is declared
					// as IDSElement.
					canSetValue = CanSetDiagramName(sPropValue, dsElement);
					break;
				default:
					canSetValue = base.DoCanSetValue(sPropertyName, sPropValue, objElement);
					break;
			}
			return canSetValue;
		}
		
		protected override bool DoSetValue( string sPropName, string sPropValue, Element objElement ) {
			bool bRet = false;
			IDSElement dsElement = FindDSElement( objElement );
			if( null != dsElement ) {
				// No validation is done here; callers are expected to ask DoCanSetValue first.
				dsElement.setProperty(sPropName, sPropValue);
				bRet = true;
			}
			return bRet;
		}
		
		protected override bool DoCanAddProperty( Element objElement ) {
			bool canAddProp = false;
			// "$name" can never be added as a property. The name and value checked come from the
			// base-class PropertyName and PropertyValue, not from parameters.
			if (!"$name".Equals(PropertyName)) {
				IDSElement dsElement = FindDSElement( objElement );
				if (null != dsElement) {
					canAddProp = dsElement.CanAddProperty(PropertyName, PropertyValue);
				}
			}
			return canAddProp;
		}
		
		protected override Property DoAddProperty( Element objElement, string sName, string sValue ) {
			Property objProp = null;
			IDSElement dsElement = FindDSElement( objElement );
			if( null != dsElement ) {
				// Gives null when the element is missing or when addProperty returns no meta
				// property.
				IDSMetaProperty dsProp = dsElement.addProperty(sName, sValue);
				if( null != dsProp ) {
					objProp = DSUtils.CreateProperty(dsProp, GetMetainfo(), objElement);
				}
			}
			return objProp;
		}
		
		protected override PropertyEnumeration DoProperties( Element objElement, string sPropertyName ) {
			MetaInfo objMetainfo = GetMetainfo();
			IDSElement objDsElement = FindDSElement( objElement );
			return DSUtils.GenerateDSProperties( sPropertyName, objMetainfo, objElement, objDsElement);
		}

		/// <summary>
		/// Returns the first participant in the given role. It returns null when the link is not an
		/// Entity or the role is empty.
		/// </summary>
		protected Element GetLinkParticipant(Element objLink, string sRole) {
			Element objPart = null;
			if (objLink is Entity) {
				Entity e = (Entity) objLink;
				ElementEnumeration ee = e.participants(sRole);
				if (ee.hasMoreElements()) {
					objPart = ee.next();
				}
			}
			return objPart;
		}

		private bool CanSetDiagramName(string name, IDSElement element) {
			// The name must be non-null and not blank after trimming, and its first character must
			// be a letter or digit. "1st" passes, while "_x" and " a" fail, since index 0 of the
			// untrimmed name is checked. A diagram must also accept the name through CanSetName.
			bool ret = name != null && name.Trim().Length > 0 && Char.IsLetterOrDigit(name, 0);
			if (element is IDSDiagram) {
				ret &= ((IDSDiagram)element).CanSetName(name);
			}
			return ret;
		}

		/// <summary>
		/// Returns true when no element of the same metaclass already has the given name. For a
		/// diagram, all stored diagrams are searched; for any other element, the root elements of
		/// its diagram are searched.
		/// </summary>
		private bool CanSetDiagramName(string diagram, Element element) {
			bool isCorrect = false;
			IDSElement dsElement = FindDSElement(element);
	   		if (null != dsElement) {
		      if (dsElement is IDSDiagram) {
				   isCorrect = CheckDiagramName(diagram, element.getUniqueName().getMetaclass());
		      }
		      else {
				     IDSDiagram dsDiagram = (IDSDiagram) dsElement.Diagram;
				     int count = dsDiagram.RootElementsCount;
				     for (int index = 0; index < count; index++) {
				        isCorrect = CheckElementName(dsDiagram.getRootElementAt(index), diagram, element.getUniqueName().getMetaclass());
				        if (isCorrect) {
				           break;
				        }
				     }
		      }
	   	}
		  return !isCorrect;
		}
		
		private bool CheckElementName(IDSDiagramElement dsElement, string sDuplicatedName, string sMetaclass) {
			bool ret = false;
			// A reference is skipped along with its whole subtree.
			if (((IDSElement)dsElement).IsReference) {
			   return false;
			}
			string metaclass = ((IDSElement)dsElement).getProperty("$metaclass");
			if (metaclass.Equals(sMetaclass)) {
				ret = sDuplicatedName.Equals(((IDSElement)dsElement).getProperty("$name"));
			}
			if (!ret) {
				int count = dsElement.ChildElementsCount;
				// Searches depth-first and stops at the first matching name.
				for (int ii = 0; ii < count && !ret; ii++) {
					ret = CheckElementName(dsElement.getChildElementAt(ii), sDuplicatedName, sMetaclass);
				}
			}
			return ret;
		}
		
		private bool CheckDiagramName(string sDuplicatedName, string sMetaclass) {
			bool ret = false;
			IDSDiagramStorage storage = DSDiagramStorageAccess.getInstance();
			int count = storage.DiagramsCount;
			// Stops at the first diagram whose metaclass and name both match. The name comparison
			// is case-sensitive.
			for (int ii = 0; ii < count && !ret; ii++) {
				IDSDiagram diagram = storage.DSModelCache.getDiagramAt(ii);
				string meta = ((IDSElement)diagram).getProperty("$metaclass");
				if( meta.Equals(sMetaclass) ) {
					string nameValue = ((IDSElement)diagram).getProperty("$name");
					ret = sDuplicatedName.Equals(nameValue);
				}
			}
			return ret;
		}
	}
}
