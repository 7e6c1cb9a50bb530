/*
 * Presents the destinations of an entity's child links of one link metaclass as a single
 * comma-separated property, and edits those links through it. Reading collects the qualified name
 * of each destination. It shortens a name to its relative form when the destination shares the
 * entity's namespace. When the always-write flag is set, it also keeps a cached base name on each
 * link's DS element and takes the order of names from the DS properties of the owner, renaming
 * stale entries. Writing parses the list, keeps the links that match, creates links to new
 * classifiers and deletes the links no longer named.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;
using System.Collections;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	public class CombinedPropertyPerformer:AdvancedPropertyPerformer {

		public CombinedPropertyPerformer(String linkRegClass,String propName,String dsPropName,
			Boolean alwaysWriteDsPropertyFlag):base(propName,dsPropName) {
			// The link metaclass used both to find existing child links and to create new ones.
			m_RelClassName=linkRegClass;
			// When true, the typed names are kept as DS properties of the owner and as cached base
			// names on the links, and reads follow that stored order.
			m_alwaysWriteDsPropertyFlag=alwaysWriteDsPropertyFlag;
		}

		private String m_RelClassName;

		private Boolean m_alwaysWriteDsPropertyFlag;

		protected override String GetValue(Element element,String propName) {
			Entity entity=element as Entity;
			if (entity==null) {
				// Non-entities and other property names produce an empty string, not null.
				return @"";
			}
			String result=@"";
			if (propName==PropertyName) {
				IDSElement dsElement=DMPerformerUtil.FindDSElement(entity);
				if (dsElement!=null) {
					Entity [] links=PerformerUtils.FindChildLinks(entity,m_RelClassName);
					Hashtable newBasesList=new Hashtable();    // actual base names
					Hashtable oldBasesList=new Hashtable();    // cached base names
					foreach (Entity linkedEntity in links) {
						if (((Link)linkedEntity).Destination!=null) {
							IDSElement dsLinkedEntity=DMPerformerUtil.FindDSElement(linkedEntity);
							String baseName=((Link)linkedEntity).Destination.getPropertyValue(@"$qualified_name");
							if (baseName!=null) {
								// Keyed by qualified name, so two links to the same destination
								// collapse into one entry.
								newBasesList[baseName]=linkedEntity;
								if (m_alwaysWriteDsPropertyFlag) {
									String oldCachedBase=dsLinkedEntity.getProperty(@"@mod__cachedBaseName");
									// A changed destination name is written into the link's cache,
									// and the old name is mapped to the new one so the stored list
									// can follow the rename.
									if (oldCachedBase!=baseName) {
										dsLinkedEntity.setProperty(@"@mod__cachedBaseName",baseName);
										if (oldCachedBase!=null) {
											oldBasesList[oldCachedBase]=baseName;
										}
									}
								}
							}
						}
					}
					StringBuilder sb=new StringBuilder();
					if (m_alwaysWriteDsPropertyFlag) {
						foreach (IDSProperty property in dsElement.GetProperties(InnerPropertyName)) {
							String value=property.Value;
							// Stale stored names are replaced with the current name of the
							// destination and written back to the DS property.
							if ((value!=null) && oldBasesList.Contains(value)) {
								value=oldBasesList[value] as String;
								property.Value=value;
							}
							// Blank stored entries are skipped.
							if ((value!=null) && (value.Trim().Length>0)) {
								String outValue=value;
								if (newBasesList.Contains(value)) {
									String linkedNamespace=((Link)newBasesList[value]).Destination.getPropertyValue(@"$Namespace");
									String mainNamespace=entity.getPropertyValue(@"$Namespace");
									if (mainNamespace==linkedNamespace) {
										// For example, "pkg.Foo" in namespace "pkg" is shown as
										// "Foo"; a name from another namespace stays fully
										// qualified.
										outValue=GetRelativeName(value,mainNamespace);
									}
								}
								sb.Append(outValue);
								sb.Append(@",");
							}
						}
					} else {
						// Without the flag, the order follows the enumeration order of the
						// hashtable, not the order of the links.
						foreach (String value in newBasesList.Keys) {
							String outValue=value;
							String linkedNamespace=((Link)newBasesList[value]).Destination.getPropertyValue(@"$Namespace");
							String mainNamespace=entity.getPropertyValue(@"$Namespace");
							if (mainNamespace==linkedNamespace) {
								outValue=GetRelativeName(value,mainNamespace);
							}
							sb.Append(outValue);
							sb.Append(@",");
						}
					}
					if (sb.Length>0) {
						// Drops the trailing comma, so "A,B," becomes "A,B".
						sb.Remove(sb.Length-1,1);
					}
					result=sb.ToString();
				}
			}
			return result;
		}

		/// <summary>
		/// Strips the "namespace." prefix only when the name begins with it; "pkg.Foo" with "pkg"
		/// gives "Foo", and "other.Foo" is returned unchanged.
		/// </summary>
		private String GetRelativeName(String name,String namespaceName) {
			String result=name;
			String prefix=namespaceName+@".";
			if (name.StartsWith(prefix)) {
				result=name.Substring(prefix.Length);
			}
			return result;
		}

		protected override Property SetValue(Element element,String propName,String propValue,Element aTemplate) {
			Property result=null;
			Entity entity=element as Entity;
			if (entity==null) {
				return result;
			}
			if (propName!=PropertyName) {
				return result;
			}
			IDSElement dsElement=DMPerformerUtil.FindDSElement(entity);
			if (dsElement!=null) {
				// All stored values are nulled first; when the flag is set they are re-added below
				// from the new text.
				if (InnerPropertyName!=null) {
					foreach (IDSProperty dsProp in dsElement.GetProperties(InnerPropertyName)) {
						dsProp.Value=null;
					}
				}
				Entity package=ModelSearchHelper.FindParentPackage(entity);
				Hashset newLinksList=new Hashset();
				Entity [] links=PerformerUtils.FindChildLinks(entity,m_RelClassName);
				Hashtable oldBasesList=new Hashtable();
				Hashtable oldShortBasesList=new Hashtable();
				foreach (Entity link in links) {
					if (((Link)link).Destination!=null) {
						String baseName=((Link)link).Destination.getPropertyValue(@"$qualified_name");
						if (baseName!=null) {
							oldBasesList[baseName]=link;
							// Existing links can be matched by the full name or by the name
							// relative to the destination's own namespace.
							oldShortBasesList[GetRelativeName(baseName,((Link)link).Destination.getPropertyValue(@"$Namespace"))]=link;
						}
					}
				} // foreach block
				if (propValue!=null) {
					// Each comma-separated entry is trimmed; "A, B" is handled as "A" and "B".
					foreach (String value in propValue.Split(@",".ToCharArray())) {
						String curValue=value.Trim();
						Entity foundLink=oldBasesList[curValue] as Entity;
						String baseName=curValue;
						if (foundLink==null) {
							foundLink=oldShortBasesList[curValue] as Entity;
							if (foundLink!=null) {
								// A match on the short name records the full qualified name, so
								// "Foo" is stored as "pkg.Foo".
								baseName=((Link)foundLink).Destination.getPropertyValue(@"$qualified_name");
							}
						}
						if (foundLink!=null) {
							newLinksList.Add(foundLink);
						} else {
							// search for a Classifier by name
							Entity foundEntity=ProjectUtils.FindEntityByQName(curValue,package,new Hashset(MetaInfoUtils.GetMetaInfo(element).getLinkDestinations(m_RelClassName)));
							// if found create a link to it
							if (foundEntity!=null) {
								Entity template=TemplateHelper.CreateTemplateForLink(entity,foundEntity);
								try {
									// A vetoed creation is ignored, and that name is simply not
									// linked.
									entity.createChildEntity(m_RelClassName,template);
								} catch (VetoException) {
									// do nothing
								}
							}
						}
						if (m_alwaysWriteDsPropertyFlag) {
							// The name is stored even when neither a link nor a classifier was
							// found.
							dsElement.addProperty(InnerPropertyName,baseName);
						}
					} // foreach block
				}
				// Removes only links that existed before this call and were not named again; links
				// created above are not in the old array. A null value therefore deletes every
				// link.
				foreach (Entity link in Hashset.Subtract(new Hashset(links),newLinksList)) {
					try {
						link.delete();
					} catch (VetoException) {
						// do nothing!
					}
				}
				// The returned adapter carries the raw text as given, not the normalized names.
				result=new PropertyAdapter(propName,propValue,element);
			}
			return result;
		}

		protected override Boolean CanSetValue(Element element,String propName,String propValue,Element template) {
			if (propName!=PropertyName) {
				return false;
			}
			Boolean result=true;
			// Null or blank text is allowed and clears the list.
			if ((propValue==null) || (propValue.Trim().Length==0)) {
				return result;
			}
			foreach (String value in propValue.Split(@",".ToCharArray())) {
				String curValue=value.Trim();
				// One entry that is not a valid class name rejects the whole value.
				if (!PerformerUtils.IsValidClassName(curValue)) {
					result=false;
					break;
				}
			}
			return result;
		}

		protected override PropertyEnumeration Properties(Element element,String propName) {
			ArrayList propertyList=new ArrayList();
			// Reports exactly one property, holding the value computed by GetValue for this
			// performer's own name.
			propertyList.Add(new PropertyAdapter(base.PropertyName,GetValue(element,base.PropertyName),element));
			return EnumerationConverter.CreatePropertyEnumeration(propertyList);
		}

		protected String LinkRegistrationClass {
			// Exposes the link metaclass to subclasses.
			get { return m_RelClassName; }
		}

	}
}
