/*
 * Reads, validates and writes the inspector properties of an interface by working on the code
 * class that backs the model element. Reads map a property name to a small integer code and pick a
 * source: the class itself, its doc comment, its containing file or namespace, or its inheritance
 * list. Writes cover only visibility, name, doc-comment tags and the extends text. Extends values
 * are comma-separated IDs that are checked against the project before the generalization links are
 * set through CMUtil.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Assist.Association;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class InterfacePropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new InterfacePropertyPerformer();
		}
	}

	public class InterfacePropertyPerformer : SciPropertyPerformer
	{
		#region Construction and Destruction

		public InterfacePropertyPerformer()
		{
		}

		#endregion

		/// <summary>
		/// Shared lookup from property name to the integer codes below. It is filled on first use
		/// and then kept for every instance.
		/// </summary>
		private static Hashtable _mapPropNameToInt = null;
		private const int COMMON_NAME = 0;
		private const int COMMON_FILENAME = 1;
		private const int COMMON_NAMESPACE = 2;
		private const int COMMON_EXTENDSTEXT = 3;
		private const int COMMON_VISIBILITY = 4;
		private const int COMMON_STEREOTYPE = 5;
		private const int COMMON_ALIAS = 6;
		private const int COMMON_PERSISTENCE = 7;
		private const int COMMON_AUTHOR = 8;
		private const int COMMON_VERSION = 9;
		private const int COMMON_SINCE = 10;
		private const int COMMON_PACKAGE = 11;
		private const int COMMON_BODY = 12;
		private const int COMMON_EXTENDS = 13;
		private const int COMMON_STATIC_ONLY = 14;

		#region SciPropertyPerformer Implementation

		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
			if (_mapPropNameToInt == null)
			{

				// Fifteen names are added. "ReadOnly" maps to COMMON_STATIC_ONLY, and both
				// "ExtendsText" and "Extends" are served here under different codes.
				Hashtable propNameToIntMap = new Hashtable(30, 0.5f);
				propNameToIntMap.Add("$name", COMMON_NAME); //$NON-NLS-1$
				propNameToIntMap.Add("$file", COMMON_FILENAME); //$NON-NLS-1$
				propNameToIntMap.Add("Namespace", COMMON_NAMESPACE); //$NON-NLS-1$
				propNameToIntMap.Add("ExtendsText", COMMON_EXTENDSTEXT); //$NON-NLS-1$
				propNameToIntMap.Add("Visibility", COMMON_VISIBILITY); //$NON-NLS-1$
				propNameToIntMap.Add("@stereotype", COMMON_STEREOTYPE); //$NON-NLS-1$
				propNameToIntMap.Add("Alias", COMMON_ALIAS); //$NON-NLS-1$
				propNameToIntMap.Add("$persistence", COMMON_PERSISTENCE); //$NON-NLS-1$
				propNameToIntMap.Add("@author", COMMON_AUTHOR); //$NON-NLS-1$
				propNameToIntMap.Add("Version", COMMON_VERSION); //$NON-NLS-1$
				propNameToIntMap.Add("Since", COMMON_SINCE); //$NON-NLS-1$
				propNameToIntMap.Add("Package", COMMON_PACKAGE); //$NON-NLS-1$
				propNameToIntMap.Add("Body", COMMON_BODY); //$NON-NLS-1$
				propNameToIntMap.Add("Extends", COMMON_EXTENDS); //$NON-NLS-1$
				propNameToIntMap.Add("ReadOnly", COMMON_STATIC_ONLY); //$NON-NLS-1$

				_mapPropNameToInt = propNameToIntMap;
			}

			string sValue = null;
			//modeling element always has a corresponding scielement.
			SciClass sciClass =
				CMUtil.FindCodeElement(objElement) as SciClass;
			// With no code class behind the element, every property reads as null.
			if (sciClass == null)
				return sValue;

			try
			{
				// A name missing from the map gives null, and unboxing it to int throws. The catch
				// below turns that into a null result, so unknown names read as null.
				switch ((int)_mapPropNameToInt[sPropertyName])
				{
					case COMMON_NAME:
						sValue = sciClass.Name;
						break;
					case COMMON_FILENAME:
						sValue = sciClass.ContainingFile.QualifiedName;
						break;
					case COMMON_NAMESPACE:
						sValue = sciClass.Namespace;
						break;
					case COMMON_VISIBILITY:
						sValue = PropConverter.getInstance().Access2Str(SciUtils.GetSciElementAccess(sciClass));
						break;
					case COMMON_EXTENDSTEXT:
						sValue = SciUtils.GetInheritanceList(sciClass.ExtendsList.Inheritences);
						break;
					case COMMON_STEREOTYPE:
					case COMMON_ALIAS:
					case COMMON_PERSISTENCE:
					case COMMON_AUTHOR:
					case COMMON_VERSION:
					case COMMON_SINCE:
						// These six names are read from the class's doc comment, using the
						// property name itself as the tag.
						sValue = SciUtils.GetDocCommentProperty(sciClass, sPropertyName);
						break;
					case COMMON_PACKAGE:
						sValue = sciClass.ContainingNamespace.QualifiedName;
						break;
					case COMMON_BODY:
						sValue = ((SciObject)sciClass).GetText();
						break;
					case COMMON_EXTENDS:
						// Each pass overwrites sValue, so the result is the ID of the last
						// super-interface that has a model node. With none, it stays null.
						foreach (SciInheritance inheritance in (SciList)sciClass.ExtendsList.Inheritences)
						{
							SciClass superInterface = inheritance.ReferencedElement as SciClass;
							if (superInterface != null)
							{
								Element superInterfaceNode = CMUtil.FindModelElement(superInterface);
								if (superInterfaceNode != null)
								{
									sValue =
										superInterfaceNode.getUniqueName().getID().ToString();
								}
							}
						}
						break;
					case COMMON_STATIC_ONLY:
						// The value comes from IsReadOnly on the model element rather than from
						// the code class, formatted as a bool string.
						sValue = IsReadOnly(objElement).ToString();
						break;
				}
			}
			catch (Exception) { }
			return sValue;
		}

		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			//modeling element always has a corresponding scielement.
			SciClass declaringInterface =
				CMUtil.FindCodeElement(objElement) as SciClass;
			
			try
			{
				// Only name, visibility and extends text are checked. Every other name is
				// accepted, and any exception inside a check yields false.
				switch (sPropertyName)
				{
					case "$name":
						return declaringInterface.CanSetName(sPropValue);
					case "Visibility":
						return SciUtils.CanSetSciElementAccess(declaringInterface,
							PropConverter.getInstance().Str2Access(sPropValue));
					case "ExtendsText":
						return CanSetExtendsInterfaces(declaringInterface, sPropValue);
					default:
						return true;
				}
			}
			catch (Exception)
			{
				//should not be here
				return false;
			}
		}

		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{
			bool bRet = false;
			// Trimmed once for visibility, doc-comment tags and extends. The "$name" case below
			// assigns the raw value instead.
			string propValue = sPropValue == null ? null : sPropValue.Trim();
			//modeling element always has a corresponding scielement.
			SciClass declaringInterface =
				CMUtil.FindCodeElement(objElement) as SciClass;

			try
			{
				switch (sPropName)
				{
					case "Visibility":
						bRet = SciUtils.SetSciElementAccess(declaringInterface,
							PropConverter.getInstance().Str2Access(propValue));
						break;

					case "@stereotype":
					case "Alias":
					case "$persistence":
					case "@author":
					case "Version":
					case "Since":
						bRet = SciUtils.SetDocCommentProperty(declaringInterface, sPropName, propValue);
						break;

					// The name is assigned without a further check here, so callers are expected
					// to ask DoCanSetValue first.
					case "$name":
						declaringInterface.Name = sPropValue;
						bRet = true;
						break;
					// Property names not listed here, such as "Namespace" or "Body", are not
					// written and return false.
					case
							"ExtendsText":
						bRet = SetExtends(declaringInterface, propValue);
						break;
				}
			}
			catch (Exception ex)
			{
			}
			return bRet;
		}

		protected override PropertyEnumeration DoProperties(Element objElement, string sPropertyName)
		{
			// A null or empty name falls back to the base enumeration of all properties.
			if (sPropertyName == null || string.Empty.Equals(sPropertyName))
				return base.DoProperties(objElement, sPropertyName);

			//modeling element always has a corresponding scielement.
			SciClass declaringInterface =
				CMUtil.FindCodeElement(objElement) as SciClass;
			ArrayList enumerationPropertyList = new ArrayList();
			try
			{
				// Only "Extends" produces entries: one per super-interface that resolves to a
				// model node, each carrying that node's ID. Any other name returns an empty
				// enumeration.
				switch (sPropertyName)
				{
					case "Extends":
						foreach (SciInheritance inheritance in (SciList)declaringInterface.ExtendsList.Inheritences)
						{
							SciClass superInterface = inheritance.ReferencedElement as SciClass;
							if (superInterface != null)
							{
								Element superInterfaceNode = CMUtil.FindModelElement(superInterface);
								if (superInterfaceNode != null)
								{
									enumerationPropertyList.Add(
										new PropertyAdapter("Extends", superInterfaceNode.
										getUniqueName().getID().ToString(), null));
								}
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
			}
			return EnumerationConverter.CreatePropertyEnumeration(enumerationPropertyList);
		}

		private bool SetExtends(SciClass declaringInterface, string newValue)
		{
			bool changed = true;

			if (declaringInterface == null)
				return false;

			Entity declaringInterfaceNode =
				CMUtil.FindModelElement(declaringInterface) as Entity;
			if (declaringInterfaceNode == null)
				return false;

			//Extends
			string[] newExtendsIds = null;
			// A null or blank value leaves the ID array null. That array is passed on to clear the
			// interface's generalizations.
			if (!(newValue == null || newValue.Trim().Length <= 0))
			{
				// For example, "A,B" gives two IDs. Pieces are not trimmed here, so "A, B" yields
				// " B".
				newExtendsIds = newValue.Split(new Char[] { ',' });
			}
			// CMUtil decides which generalization links to add or remove; its result becomes the
			// return value.
			changed = CMUtil.SetGeneralization(declaringInterfaceNode, newExtendsIds,
				"Generalization Link", declaringInterface.Project);

			return changed;
		}

		/// <summary>
		/// Answers whether every comma-separated ID names a class in the interface's project that
		/// the interface may extend. It is false when the interface or its model node is missing.
		/// </summary>
		private bool CanSetExtendsInterfaces(SciClass declaringInterface, string newExtendsIds)
		{
			bool bRet = false;
			if (declaringInterface != null)
			{
				Entity newExtendsNode =
					CMUtil.FindModelElement(declaringInterface) as Entity;
				if (newExtendsNode != null)
				{
					// An empty or blank list is always allowed, since it only clears the extends
					// list.
					if (newExtendsIds == null || newExtendsIds.Trim().Length == 0)
					{
						bRet = true;
					}
					else
					{
						// For example, "A, B" splits into "A" and " B", and each piece is trimmed
						// before lookup. The loop stops at the first ID that is unknown or cannot
						// be extended.
						string[] ifcIds = newExtendsIds.Split(new Char[] { ',' });
						bRet = true; //assume so
						for (int i = 0; i < ifcIds.Length; i++)
						{
							string id = ifcIds[i].Trim();
							SciClass extendsInterface =
								SciUtils.FindSciClass(id, declaringInterface.Project);
							if (extendsInterface == null)
							{
								bRet = false;
								break;
							}
							// A later ID is only reached if every earlier one passed, so bRet
							// holds the answer for the whole list.
							bRet = SciUtils.CanExtendsInterface(declaringInterface, extendsInterface);
							if (!bRet)
								break;
						}
					}
				}
			}
			return bRet;
		}
		#endregion
	}
}
