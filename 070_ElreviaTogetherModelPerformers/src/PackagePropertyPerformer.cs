/*
 * Reads and writes the properties of a package model element by first resolving it to its code
 * namespace. Name, qualified name and read-only state come from the namespace or the base class.
 * Alias and stereotype are held on a design-side element, found through the parent's
 * package-diagram reference collection. Each read and write starts by resolving the namespace, and
 * when the element is not one, a read returns null and a write returns false.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.ModelPerformers
{
	public class PackagePropertyPerformer : SciPropertyPerformer
	{
		public PackagePropertyPerformer()
		{
		}
        
		/// <summary>
		/// Returns null for any property name not listed and for elements that are not namespaces.
		/// Library import reports presence rather than content: an empty string for a namespace in
		/// a library project, null otherwise.
		/// </summary>
		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
			string retValue = null;
            
			SciNamespace pkg = CMUtil.FindCodeElement(objElement) as SciNamespace;
			if (pkg == null)
			{
				return retValue;
			}            

			switch (sPropertyName)
			{          
			case PropConverter.PROP_ALIAS:
			case PropConverter.PROP_STEREOTYPE:
				retValue = GetDocCommentProperty(sPropertyName);
				break;
			case PropConverter.PROP_NAME:
				retValue = pkg.Name;
				break;
			case PropConverter.PROP_PACKAGE:
				retValue = pkg.QualifiedName;
				break;
			case PropConverter.PROP_LIBRARYIMPORT:
				retValue = pkg.Project.Kind == SciProjectKind.Library ? "" : null;
				break;
			case PropConverter.PROP_READONLY:
                retValue = this.IsReadOnly(objElement).ToString();
				break;
			}
			return retValue;
		}

		/// <summary>
		/// Only a new name is checked, and the namespace decides; every other property, and any
		/// element without a namespace, is allowed.
		/// </summary>
		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			bool retValue = true;
      
			int len = sPropValue.Trim().Length;

			if (PropConverter.PROP_NAME.Equals(sPropertyName))
			{
              SciNamespace pkg = CMUtil.FindCodeElement(objElement) as SciNamespace;
				if (pkg != null)
				{
					retValue = pkg.CanSetName(sPropValue);
				}
			}
			return retValue;
		}

		/// <summary>
		/// Only alias, stereotype and name are written; any other name leaves the result false. An
		/// exception from either write is swallowed, so the result then stays false.
		/// </summary>
		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{
			bool retValue = false;
			SciNamespace pkg = CMUtil.FindCodeElement(objElement) as SciNamespace;
			if (pkg == null)
			{
				return retValue;
			}
			try
			{
				switch (sPropName)
				{
				case PropConverter.PROP_ALIAS:
				case PropConverter.PROP_STEREOTYPE:
					retValue = SetDocCommentProperty(sPropName, sPropValue);
					break;
				case PropConverter.PROP_NAME:
					pkg.Name = sPropValue;
					retValue = true;
					break;
				default:
					break;
				}
			}
			catch (Exception)
			{
			}
			return retValue;
		}

		/// <summary>
		/// Finds the design element for PropertyOwner in two steps. First it takes the first child
		/// reference collection of the parent entity whose metaclass is "Package Diagram". Then,
		/// within that collection, it takes the first reference whose entity has the same
		/// unique-name ID as the owner. It returns null if the owner, the parent, the collection or
		/// a matching reference is missing.
		/// </summary>
		private IDSElement GetDSElement()
		{
            IDSElement dsElement = null;
           
            Element element = this.PropertyOwner;

            if (element != null)
            {
                Entity parentEntity = element.getParent();
                if (parentEntity != null)
                {
                    ReferenceCollection collection = null;
                    ReferenceCollectionEnumeration childRefCollectionsEnum;

                    childRefCollectionsEnum = parentEntity.childReferenceCollections();

                    while (childRefCollectionsEnum.hasMoreElements())
                    {
                       
                        ReferenceCollection temp = childRefCollectionsEnum.next();
                        if ("Package Diagram".Equals(temp.getUniqueName().getMetaclass()))
                        {
                            collection = temp;
                            break;
                        }
                    }

                    if (collection != null)
                    {
                        int id = element.getUniqueName().getID();

                        Reference reference = null;
                        ReferenceEnumeration refEnum = collection.references();
                        int currentId;

                        while (refEnum.hasMoreElements())
                        {
                            Reference temp = refEnum.next();

                            Entity entity = temp.getEntity();

                            if (entity != null)
                            {
                                currentId = entity.getUniqueName().getID();
                                if (currentId == id)
                                {
                                    reference = temp;
                                    break;
                                }
                            }
                        }

                        if (reference != null)
                        {
                            dsElement = this.FindDSElement(reference);
                        }
                    }
                }
            }
            return dsElement;
		}

		/// <summary>
		/// Gives an empty string, not null, when no design element is found, so alias and
		/// stereotype read as empty while other unmatched cases of DoGetValue read as null.
		/// </summary>
		private string GetDocCommentProperty(string name)
		{
			string retValue = "";
			IDSElement dsElement = this.GetDSElement();
			if (dsElement != null)
			{
				retValue = dsElement.getProperty(name);				
			}
			return retValue;
		}

		private bool SetDocCommentProperty(string name, string value)
		{
			IDSElement dsElement = this.GetDSElement();
			if (dsElement != null)
			{
                dsElement.setProperty(name, value);				
			}
			return true;
		}
	}
}
