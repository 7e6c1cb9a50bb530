/*
 * Routes model operations to pluggable performers that the model's registry selects by a performer
 * class string plus selection values such as meta infos and the entity's "$language" value. These
 * operations cover properties, creating and deleting entities, references and reference
 * collections, link moves, clipboard and paste work, child listings and lookups by name. Most
 * operations come as a pair: a private Can... method finds the performer, builds the argument
 * array and asks whether the action is allowed, and the action method then reuses that same
 * performer and array to run it. Creation, paste and reload flows gather a base performer plus
 * auxiliaries; the base produces a descriptor and each auxiliary receives it as an extra argument.
 * Notify... methods broadcast to every suitable performer after a change. Two instance hash sets
 * hold entities and names for calls still in progress, so nested calls for the same item return
 * early instead of recursing.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.Model3.Elements {
	

	/// <summary>
	///  This class contains mothods used to find corresponding performers 
	///  and launch them, in the case if no performers were found
	///  it either throw some exception or simply return wihtout any result
	/// </summary>
	internal class PerformerLauncher {

        /// <summary>
        /// Shared empty collection that FindAuxiliaryPropertyPerformers returns for elements that
        /// are not entities, so AddProperty and CanAddProperty can loop over auxiliaries without a
        /// null check.
        /// </summary>
        private static ICollection emptyPerformers = new ArrayList();
        /// <summary>
        /// Model whose ModelRegistry every Find... method queries at call time; GetProperties also
        /// hands it to each PropertyImpl wrapper it builds.
        /// </summary>
        private IModelEx model;

        #region Fields, constructors and method


        /// <summary>
        /// Hashet to store entities to check their registration class, when you find the class
        /// You should remove correcpong Entity from the hashtable to be able to use 
        /// the same nesting functionality next time
        /// </summary>
        private Hashset        registrationClassEntities = new Hashset();
        
        /// <summary>
        /// HashSet to avoid endless recursion during FindElement op
        /// </summary>
        private Hashset searchedNames = new Hashset();

		/// <summary>
		/// Stores only the model; no performer is looked up here, so every operation asks the
		/// registry afresh when it is called.
		/// </summary>
		internal PerformerLauncher(IModelEx model)
		{
            this.model = model;
		}

        /// <summary>
        /// Returns null for a deleted element, when no performer matches, or when the performer's
        /// answer is not a string. "$registrationClass" goes to the GetRegistrationClass performer
        /// chosen by the entity's metaclass; every other name goes to the CProperty or
        /// ReferenceProperty performer picked by FindPropertyPerformer.
        /// </summary>
        internal string GetPropertyValue(Element element, string propertyName)
		{
			string result = null;
			if (!element.isDeleted())
			{
				if ("$registrationClass" == propertyName)
				{
					//special case for the registration class
                    Entity entity = ModelSearchHelper.GetEntity(element);
					// Re-entry guard: if the performer, while computing GET_REGISTRATION_CLASS,
					// asks for this same entity's "$registrationClass" again, the nested call
					// returns the bare metaclass instead of calling the performer once more.
					if (registrationClassEntities.Contains(entity))
					{
						//currently called function get recursively called for the same entity
						return entity.getUniqueName().getMetaclass();
					}
					IPerformer performer = FindRegistrationClassPerformer(entity.getUniqueName().getMetaclass());
					if (performer != null)
					{
						// The entity is marked before calling out and unmarked in finally, so an
						// exception from the performer cannot leave it marked and make every later
						// request for it return the bare metaclass.
						registrationClassEntities.Add(entity);
						try
						{
                            result = performer.Perform(PerformerAction.GET_REGISTRATION_CLASS, new object[]
							{entity}) as string;
						}
						finally
						{
							registrationClassEntities.Remove(entity);
						}
					}
				}
				else
				{
					IPerformer propertyPerformer = FindPropertyPerformer(element, propertyName);
					if (propertyPerformer != null)
					{
	                    result = propertyPerformer.Perform(PerformerAction.GET_PROPERTY, new object[]
						{element, propertyName}) as string;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// False when no property performer matches; otherwise the performer's CAN_REMOVE_OBJECT
		/// answer, which the cast requires to be a boxed bool.
		/// </summary>
		internal bool CanRemoveObject(Element element, string propertyName)
		{
			bool result = false;
			IPerformer performer = this.FindPropertyPerformer(element, propertyName);
			if (performer != null)
			{
                result = (bool)performer.Perform(PerformerAction.CAN_REMOVE_OBJECT, new object[]
				{element, propertyName});
			}
			return result;
		}

		/// <summary>
		/// With a name, one matching performer supplies the enumeration; with null, the outputs of
		/// all matching performers are merged. Either way each property is then wrapped in a
		/// PropertyImpl bound to this model, and null comes back only when the named lookup found
		/// nothing.
		/// </summary>
		internal PropertyEnumeration GetProperties(Element element, string propertyName)
		{
			PropertyEnumeration result = null;
			if (propertyName != null)
			{
				IPerformer performer = this.FindPropertyPerformer(element, propertyName);
				if (performer != null)
				{
                    result = performer.Perform(PerformerAction.PROPERTY_GETALL, new object[]
					{element, propertyName}) as PropertyEnumeration;
				}
			}
			else
			{
				// Merge state: properties keeps first-come order, knownNames holds names from
				// performers already finished, newNames those from the current one, and
				// removedNames collects what any performer reports as removed.
				ArrayList properties = new ArrayList();
				Hashset knownNames = new Hashset();
				Hashset newNames = new Hashset();
				Hashset removedNames = new Hashset();
				// A null propertyName makes FindPropertyPerformers select with the "*" container
				// name, so performers registered for any property take part.
				ICollection performers = this.FindAllPropertyPerformers(element, propertyName);
				PropertyEnumeration propertyEnumeration = null;
				foreach (IPerformer performer in performers)
				{
					try
					{
                        propertyEnumeration = performer.Perform(PerformerAction.PROPERTY_GETALL, new object[] { element, propertyName }) 
                            as PropertyEnumeration;
						while (propertyEnumeration.hasMoreElements())
						{
							Property property = propertyEnumeration.next();
							string name = property.getName();
							// A name is skipped only when an earlier performer already gave it;
							// knownNames grows after the whole enumeration, so a name repeated
							// inside one performer's output is kept each time. Example: A gives x,
							// y and B gives y, z, so the list is x, y from A, z.
							if (name != null && !knownNames.Contains(name))
							{
								properties.Add(property);
								newNames.Add(name);
							}
						}
						knownNames.AddRange(newNames);
						newNames.Clear();
                        // Removed names are gathered from every performer and applied only after
                        // the merge, so a removal hides the name even when a different performer
                        // supplied it.
                        removedNames.AddRange( performer.Perform(PerformerAction.PROPERTY_REMOVED, 
                            new object[] { element }) as ICollection);
					}
					catch (Exception exception)
					{
						// A failing performer is logged and skipped; properties it added before
						// the failure stay in the list.
						GlobalLog.Instance.TraceException("Model",this, exception);
					}
				}
				ArrayList resultElements;
				// Example: merged x, y, z with removedNames {y} gives x, z; when nothing was
				// removed the merged list is used as it is.
				if (removedNames.Count == 0)
				{
					resultElements = properties;
				}
				else
				{
					resultElements = new ArrayList();
					foreach (Property property in properties)
					{
						if (!removedNames.Contains(property.getName()))
						{
							resultElements.Add(property);
						}
					}
				}
				result = EnumerationConverter.CreatePropertyEnumeration(resultElements);
			}
			// The enumeration is drained into a new list of PropertyImpl wrappers, so the
			// performer's enumeration is consumed here and a fresh one is returned to the caller.
			if (result != null)
			{
				ArrayList arrayList = new ArrayList();
				while (result.hasMoreElements())
				{
					arrayList.Add(new PropertyImpl(result.next(), model));
				}
				result = EnumerationConverter.CreatePropertyEnumeration(arrayList);
			}
			return result;
		}

        /// <summary>
        /// Union of GET_ALL_PROPERTY_NAMES over all matching performers, minus every name any of
        /// them reports as removed; the Hashset drops duplicates. Example: A gives {a, b}, B gives
        /// {b, c} and removes {a}, so the result is {b, c}. A performer that throws is logged, and
        /// names it added before the throw remain.
        /// </summary>
        internal ICollection GetPropertyNames(Element element)
        {
            Hashset propertyNames = new Hashset();
            Hashset removedNames = new Hashset();
            ICollection performers = this.FindAllPropertyPerformers(element, null);
            ICollection collection = null;
            foreach (IPerformer performer in performers)
            {
                try
                {
                    collection = performer.Perform(PerformerAction.GET_ALL_PROPERTY_NAMES, new object[] { element }) as ICollection;
                    propertyNames.AddRange(collection);
                    removedNames.AddRange(performer.Perform(PerformerAction.PROPERTY_REMOVED, new object[] { element }) as ICollection);
                }
                catch (Exception exception)
                {
                    GlobalLog.Instance.TraceException("Model", this, exception);
                }
            }
            // Removal runs only after every performer has contributed, so the order of performers
            // does not decide whether a removed name survives.
            foreach (string name in removedNames)
            {
                propertyNames.Remove(name);
            }
            return propertyNames;
        }

		/// <summary>
		/// False when no performer matches; otherwise the CAN_SET_PROPERTY_VALUE answer, with the
		/// template passed through to the performer unchanged.
		/// </summary>
		internal bool canSetPropertyValue(Element element, string propertyName, string value, Element template)
		{
			IPerformer performer = this.FindPropertyPerformer(element, propertyName);
			return performer != null && (bool)performer.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE,
				new object[] { element, propertyName, value, template });
		}

		/// <summary>
		/// SET_PROPERTY runs only after CAN_SET_PROPERTY_VALUE returned true; canSetPropertyValue
		/// looks the performer up again, so each call performs the lookup twice. Null when refused
		/// or when the answer is not a Property.
		/// </summary>
		internal Property setProperty(Element element, string propertyName, string value, Element template)
		{
			Property result = null;
			IPerformer performer = this.FindPropertyPerformer(element, propertyName);
			if (performer != null && canSetPropertyValue(element, propertyName, value, template))
			{
				result = performer.Perform(PerformerAction.SET_PROPERTY,
					new object[] { element, propertyName, value, template }) as Property;
			}
			return result;
		}

		/// <summary>
		/// Builds the full name set through GetPropertyNames, so a name reported as removed gives
		/// false, and each call queries every matching performer.
		/// </summary>
		internal bool hasProperty(Element element, string propertyName)
		{
			foreach (string name in GetPropertyNames(element))
			{
				if (name == propertyName)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Passes throwaway locals for the performer and the auxiliaries, which only AddProperty
		/// goes on to use.
		/// </summary>
		internal bool CanAddProperty(Element element, string propertyName, string value, Element target)
		{
			IPerformer performer = null;
			ICollection collection = null;
			return CanAddProperty(element, propertyName, value, ref performer, ref collection, target);
		}

		/// <summary>
		/// ADD_PROPERTY runs with the performer that the private check already found and approved,
		/// together with every auxiliary.
		/// </summary>
		internal Property AddProperty(Element element, string propertyName, string value, Element target)
		{
			Property result = null;
			IPerformer performer = null;
			ICollection collection = null;
			if ( CanAddProperty(element, propertyName, value, ref performer,ref collection, target))
			{
                result = performer.Perform(PerformerAction.ADD_PROPERTY, 
                    new object[] { element, propertyName, value, target }) as Property;
				if (result != null)
				{
					// Auxiliaries hear AFTER_ADD_PROPERTY only when the main performer produced a
					// Property; their return values are ignored.
					foreach (IPerformer auxiliaryPerformer in collection)
					{
                        auxiliaryPerformer.Perform(PerformerAction.AFTER_ADD_PROPERTY, 
                            new object[] { element, propertyName, value, target });
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Fills both ref outputs even when it returns false. Auxiliaries come from PropertySetAux
		/// for entities and are the shared empty collection for anything else; false when no main
		/// performer matches.
		/// </summary>
		private bool CanAddProperty(Element element, string propertyName, string value,
			ref IPerformer performer, ref ICollection auxiliaryPerformers, Element target)
		{
			bool result = false;
			performer = this.FindPropertyPerformer(element, propertyName);
			auxiliaryPerformers = this.FindAuxiliaryPropertyPerformers(element, propertyName);
			if (performer != null)
			{
				result = (bool)performer.Perform(PerformerAction.CAN_ADD_PROPERTY,
					new object[] { element, propertyName, value, target });
				if (result)
				{
					foreach (IPerformer auxiliaryPerformer in auxiliaryPerformers)
					{
						// The non-short-circuit & keeps asking every auxiliary after one refuses.
						// Example: main true, aux1 false, aux2 true gives false, and aux2 is still
						// asked.
						result = result & (bool)auxiliaryPerformer.Perform(PerformerAction.CAN_ADD_PROPERTY,
							new object[] { element, propertyName, value, target });
					}
				}
			}
			return result;
		}

		internal bool CanRemoveProperty(Element element, string propertyName, string value)
		{
			IPerformer performer = null;
			return CanRemoveProperty(element, propertyName, value, ref performer);
		}

		/// <summary>
		/// REMOVE_PROPERTY runs with the performer chosen by CanRemoveProperty, and only after it
		/// answered true; null otherwise or when the answer is not a Property.
		/// </summary>
		internal Property RemoveProperty(Element element, string propertyName, string value)
		{
			Property result = null;
			IPerformer performer = null;
			if (CanRemoveProperty(element, propertyName, value, ref performer))
			{
                result = performer.Perform(PerformerAction.REMOVE_PROPERTY, 
					new object[]
				{element, propertyName, value}) as Property;
			}
			return result;
		}

		/// <summary>
		/// Fills the ref performer from the lookup whether or not CAN_REMOVE_PROPERTY allows it;
		/// false when no performer matches.
		/// </summary>
		private bool CanRemoveProperty(Element element, string propertyName, string value, ref IPerformer performer)
		{
			bool result = false;
			performer = this.FindPropertyPerformer(element, propertyName);
			if (performer != null)
			{
				result = (bool)performer.Perform(PerformerAction.CAN_REMOVE_PROPERTY,
					new object[]
				{element, propertyName, value});
			}
			return result;
		}

		/// <summary>
		/// No separate check step: the REMOVE_DERIVED_PROPERTY answer is returned directly, or
		/// false when no performer matches.
		/// </summary>
		internal bool RemoveDerivedProperty(Element element, string propertyName)
		{
			bool result = false;
			IPerformer performer = this.FindPropertyPerformer(element, propertyName);
			if (performer != null)
			{
				result = (bool)performer.Perform(PerformerAction.REMOVE_DERIVED_PROPERTY, 
					new object[]
				{element, propertyName});
			}
			return result;
		}

		/// <summary>
		/// Entities notify PostProperty performers and other elements notify PostReferenceProperty
		/// performers, selected for this property; the argument array puts the new value before the
		/// old one.
		/// </summary>
		internal void NotifyPostProperty(Element element, string propertyName, string oldValue, string newValue)
		{
			string name = (element is Entity) ? "PostProperty" : "PostReferenceProperty";
			ICollection collection = this.FindPropertyPerformers(name, element, propertyName);
			if (collection != null && collection.Count > 0)
			{
				IEnumerator enumerator = collection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					((IPerformer)enumerator.Current).Perform(PerformerAction.PA_POST_SET_VALUE, 
						new object[]
					{element, propertyName, newValue, oldValue});
				}
			}
		}

		/// <summary>
		/// Every PostUniqueNameChange performer for the entity's meta info is told, and the new
		/// name comes before the old one in the arguments.
		/// </summary>
		internal void NotifyUniqueNameChanged(Entity entity, string oldUniqueName, string newUniqueName)
		{
			ICollection collection = this.FindAllPerformers("PostUniqueNameChange", new object[]
			{entity.getMetaInfo()});
			foreach (IPerformer performer in collection)
			{
                performer.Perform(PerformerAction.PA_POST_UNIQUENAMECHANGED, new object[]
				{entity, newUniqueName, oldUniqueName});
			}
		}

		/// <summary>
		/// Same performer class as the entity overload, but a different action and only the old
		/// name is passed.
		/// </summary>
		internal void NotifyUniqueNameChanged(Reference reference, string oldUniqueName)
		{
            ICollection collection = FindAllPerformers("PostUniqueNameChange", new object[] { reference.getMetaInfo() });
			foreach (IPerformer performer in collection)
			{
                performer.Perform(PerformerAction.PA_POST_ORIGIN_UNIQUENAMECHANGED, new object[] { reference, oldUniqueName });
			}
		}

        /// <summary>
        /// Entities use the CProperty performer class and all other elements use ReferenceProperty,
        /// with the selection array built by GetPropertyPerformerArguments.
        /// </summary>
        private IPerformer FindPropertyPerformer(Element element, string propertyName)
		{
			IPerformer result = null;
			object[] property = this.GetPropertyPerformerArguments(element, propertyName);
			if (element is Entity)
			{
				result = this.FindPerformer("CProperty", property);
			}
			else
			{
                result = FindPerformer("ReferenceProperty", property);
			}
			return result;
		}

		/// <summary>
		/// Only entities have auxiliaries here; they are the high-priority PropertySetAux
		/// performers selected with the same values as the main property performer.
		/// </summary>
		private ICollection FindAuxiliaryPropertyPerformers(Element element, string propertyName)
		{
			ICollection result = PerformerLauncher.emptyPerformers;
			if(element is Entity)
			{
				object[] property = this.GetPropertyPerformerArguments(element, propertyName);
				result = this.FindHighPriorityPerformers("PropertySetAux", property);
			}
			return result;
		}

		/// <summary>
		/// Selection uses the metaclass string alone, as a one-element array.
		/// </summary>
		private IPerformer FindRegistrationClassPerformer(string metaclass)
		{
			IPerformer result = null;
			object[] arguments = new object[]
			{
				metaclass
			};
            result = this.FindPerformer("GetRegistrationClass", arguments);
			return result;
		}

		/// <summary>
		/// Lets a performer derive the container name from metaclass, template and parent, and
		/// falls back to the metaclass when no performer matches or the answer is not a string.
		/// Example: metaclass "M" with no performer yields "M".
		/// </summary>
		private string GetRegistrationClass(string metaclass, Element template, Entity parent)
		{
			string text = null;
			IPerformer performer = this.FindRegistrationClassPerformer(metaclass);
			if (performer != null)
			{
                text = performer.Perform(PerformerAction.GET_REGISTRATION_CLASS_DERIVED,
					new object[]
				{metaclass, template, parent}) as string;
			}
			if (text == null)
			{
				text = metaclass;
			}
			return text;
		}

		/// <summary>
		/// Same entity versus other element split as FindPropertyPerformer, but collecting every
		/// suitable performer.
		/// </summary>
		private ICollection FindAllPropertyPerformers(Element element, string propertyName)
		{
			return (!(element is Entity)) ? this.FindPropertyPerformers("ReferenceProperty", element, propertyName) : FindPropertyPerformers("CProperty", element, propertyName);
		}

		private ICollection FindPropertyPerformers(string performerClass, Element element, string propertyName)
		{
			// A null name becomes "*", which selects performers registered for any property.
			string containerName = (propertyName == null) ? "*" : propertyName;
			object[] performerArguments = this.GetPropertyPerformerArguments(element, containerName);
			return this.FindAllPerformers(performerClass, performerArguments);
		}

        /// <summary>
        /// The shape of the selection array depends on the element: four values for an entity, five
        /// for a reference, with the property name always first and the language always last. The
        /// language is read from the entity itself or, for a reference, from the entity the
        /// reference points to.
        /// </summary>
        private object[] GetPropertyPerformerArguments(Element element, string propertyName)
		{
			object[] result = null;
			Entity entity = (!(element is Reference)) ? (element as Entity) : (element as Reference).getEntity();
			string language = this.GetLanguage(entity);
			if (element is Entity)
			{
                Entity parent = entity.getParent();
				// A root entity has no parent, so that slot holds null rather than being left out,
				// which keeps the positions of the later values fixed.
				MetaInfo parentMetaInfo = (parent != null) ? parent.getMetaInfo() : null;
                result = new object[]
				{
					propertyName,
					element.getMetaInfo(),
					parentMetaInfo,
					language
				};
			}
			else
			{
                Reference reference = (Reference)element;
                // References are selected by their parent reference and their collection's meta
                // info in place of a parent entity.
                MetaInfo parentMetaInfo = reference.getParentReference().getMetaInfo();
                result = new object[]
				{
					propertyName,
					reference.getMetaInfo(),
					parentMetaInfo,
					reference.getReferenceCollection().getMetaInfo(),
					language
				};
			}
			return result;
		}

		/// <summary>
		/// The three table methods differ only in performer class and action; all three go through
		/// CollectChildDescriptors.
		/// </summary>
		internal UinDescriptorTable GetChildEntities(Entity entity, bool recursive)
		{
            return CollectChildDescriptors("ChildEntities",
                PerformerAction.GET_CHILDREN_PROPERTY, entity, recursive);
		}

		internal UinDescriptorTable GetChildEntityDescriptors(Entity entity, bool recursive)
		{
            return CollectChildDescriptors("ChildEntities",
                PerformerAction.GET_CHILDREN_PROPERTY_DESCRIPTOR, entity, recursive);
		}

		internal UinDescriptorTable GetChildReferenceCollectionDescriptors(Entity entity, bool recursive)
		{
            return CollectChildDescriptors("ChildRefCollections",
                PerformerAction.GET_CHILDREN_REF_COLLECTION_PROPERTY_DESCRIPTOR, entity, recursive);
		}

		/// <summary>
		/// Each high-priority performer is asked for the entity's children, and each descriptor
		/// goes into the table together with the performer that produced it. The uin filter is
		/// rebuilt for every performer, so it only drops repeats within one performer's output; the
		/// same uin from two performers is added twice. fixup runs at the end even when nothing was
		/// added.
		/// </summary>
		private UinDescriptorTable CollectChildDescriptors(string performerClass, PerformerAction action, Entity entity, bool recursive)
		{
			UinDescriptorTable uinDescriptorTable = new UinDescriptorTable();
			string language = this.GetLanguage(entity);
            ICollection result;
            result = this.FindHighPriorityPerformers(performerClass,
					new object[]
				{
					entity.getMetaInfo(),
					language
				});
			if (result != null && result.Count > 0)
			{
                foreach (IPerformer performer in result)
				{
                    Hashset hashset = new Hashset();
                    IUniqueNameDescriptorEnumerator enumerator;
					enumerator = performer.Perform(action,
						new object[]
					{entity, recursive}) as IUniqueNameDescriptorEnumerator;
                    // A performer whose answer is not a descriptor enumerator is passed over by
                    // the null test.
                    while (enumerator != null && enumerator.MoveNext())
					{
						string uin = enumerator.CurrentDescriptor.getUin();
						if (!hashset.Contains(uin))
						{
							hashset.Add(uin);
							UniqueNameDescriptor currentDescriptor = enumerator.CurrentDescriptor;
							uinDescriptorTable.addDescriptor(currentDescriptor, performer);
						}
					}
				}
			}
			uinDescriptorTable.fixup();
			return uinDescriptorTable;
		}

		/// <summary>
		/// The descriptors of an entity's child nodes, links or reference collections as the
		/// first high-priority performer of their category that answers gives them; that
		/// performer is handed back to bind what is made of them.
		/// </summary>
		internal UniqueNameDescriptorEnumeration GetChildNodes(Entity entity, out IPerformer performer)
		{
			return GetChildDescriptors("ChildEntities", PerformerAction.GetChildNodes, entity, out performer);
		}

		internal UniqueNameDescriptorEnumeration GetChildLinks(Entity entity, out IPerformer performer)
		{
			return GetChildDescriptors("ChildEntities", PerformerAction.GetChildLinks, entity, out performer);
		}

		internal UniqueNameDescriptorEnumeration GetChildReferenceCollections(Entity entity, out IPerformer performer)
		{
			return GetChildDescriptors("ChildRefCollections", PerformerAction.GETCHILDREFERENCECOLLECTIONS, entity, out performer);
		}

		/// <summary>
		/// Unlike CollectChildDescriptors, this stops at the first performer that returns an
		/// enumerator and always passes false for the recursive flag. With no such performer, the
		/// out performer stays null and the returned enumeration is empty.
		/// </summary>
		private UniqueNameDescriptorEnumeration GetChildDescriptors(string performerClass, PerformerAction action, Entity entity, out IPerformer performer)
		{
			performer = null;
			ArrayList descriptors = new ArrayList();
			ICollection performers = this.FindHighPriorityPerformers(performerClass, new object[] { entity.getMetaInfo(), this.GetLanguage(entity) });
			if (performers != null)
			{
				foreach (IPerformer candidate in performers)
				{
					IUniqueNameDescriptorEnumerator enumerator = candidate.Perform(action, new object[] { entity, false }) as IUniqueNameDescriptorEnumerator;
					if (enumerator == null)
						continue;
					performer = candidate;
					while (enumerator.MoveNext())
						descriptors.Add(enumerator.CurrentDescriptor);
					break;
				}
			}
			return EnumerationConverter.CreateUniqueNameDescriptorEnumeration(descriptors);
		}

		/// <summary>
		/// After an entity's uin changed, the references that show it drop their cached values,
		/// which still hold the old one.
		/// </summary>
		internal void FixDependentReferences(EntityImpl entity, string uin, string otherUin)
		{
			// Walks every reference collection the model has cached and resets each reference
			// whose origin is this entity, as selected with the collection's
			// AcceptEntityReferences value. The cast requires the model to be the concrete Model
			// class.
			foreach (ReferenceCollectionImpl refCol in ((Elrevia.Together.OpenAPI3.Model.Elements.Model)model).GetCachedReferenceCollections())
			{
				ReferenceEnumeration refs = refCol.FindReferencesForOrigin(entity, refCol.AcceptEntityReferences);
				while (refs.hasMoreElements())
					((ReferenceImpl)refs.next()).ResetDependentElement();
			}
		}

		/// <summary>
		/// The "CreateReference" performer that fills a reference the model made for an origin by
		/// itself; null where none accepts it.
		/// </summary>
		internal void CreateAutoReference(ReferenceImpl reference, ReferenceCollection collection, Reference template, out IPerformer performer)
		{
			// The reference's own entity and parent reference serve as origin and owner.
			// CanCreateReference leaves the performer set even when LINK refuses, so this reset is
			// what makes a refusal reach the caller as null.
			performer = null;
			if (!this.CanCreateReference(reference.getEntity(), reference.getParentReference(), collection, template, ref performer))
				performer = null;
		}

		/// <summary>
		/// Passes throwaway holders for the performer list and arguments, which only CreateEntity
		/// uses.
		/// </summary>
		internal bool CanCreateEntity(Entity parent, string metaclass, Entity template)
		{
            ICollection collection = null;
            object[] array = null;
            return this.CanCreateEntity(parent, metaclass, template, out collection, ref array);
		}

        /// <summary>
        /// The base performer produces the new entity's descriptor through FIND_UIN_ENTRY; each
        /// auxiliary then receives the same arguments plus that descriptor and may add a pair of
        /// its own. Returns an empty array when creation is refused or the base performer gives no
        /// descriptor.
        /// </summary>
        internal DescriptorPerformerPair[] CreateEntity(Entity parent, string metaclass, Entity template)
		{
            object[] array = null;
            ICollection collection = null;
            ArrayList arrayList = new ArrayList();

            if(this.CanCreateEntity(parent, metaclass, template, out collection, ref array))
			{
                IEnumerator enumerator = collection.GetEnumerator();

                // CanCreateEntity only returns true after reading a first performer from this same
                // collection, so the enumeration is known to hold at least one entry here.
                enumerator.MoveNext(); //first valid performer
                
                IPerformer performer = (IPerformer)enumerator.Current;
                UniqueNameDescriptor descriptor = (UniqueNameDescriptor)performer.Perform(
                    PerformerAction.FIND_UIN_ENTRY, array);

                if (descriptor != null)
                {
                    arrayList.Add(new DescriptorPerformerPair(descriptor, performer));
                    while(enumerator.MoveNext())
                    {
                        performer = (IPerformer)enumerator.Current;
                        // A new array is built for each auxiliary: [parent, containerName,
                        // template, source, destination, baseDescriptor]. The appended value is
                        // always the base performer's descriptor, never an earlier auxiliary's.
                        object [] arguments = new object[array.Length + 1];
                        Array.Copy(array, 0, arguments, 0, array.Length);
                        arguments[arguments.Length -1] = descriptor;
                        UniqueNameDescriptor tempDescriptor = 
                            performer.Perform(PerformerAction.FIND_UIN_ENTRY,
                            arguments) as UniqueNameDescriptor;
                        if(tempDescriptor != null)
                        {
                            arrayList.Add(new DescriptorPerformerPair(tempDescriptor, performer));
                        }
                    }
                }
			}
            return (DescriptorPerformerPair[])arrayList.ToArray(typeof(DescriptorPerformerPair));
		}

        /// <summary>
        /// Resolves the container name through GetRegistrationClass, gathers the Create performer
        /// and its CreateAuxiliary performers, and asks only the first one for LINK. The five-value
        /// argument array is assigned only when a performer exists, so otherwise the caller's array
        /// stays as it was passed.
        /// </summary>
        private bool CanCreateEntity(Entity parent, string metaclass, Entity template, out ICollection performers, ref object[] arguments)
		{
			bool result = false;
			Element destination = null;
			Element source = null;
            string containerName = this.GetRegistrationClass(metaclass, template, parent);
            performers = this.FindCreatePerformers(parent, containerName, template, ref destination, ref source);
            if (performers != null)//performers can be empty collection
            {
                IEnumerator enumerator = performers.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    IPerformer performer = (IPerformer)enumerator.Current;
                    arguments = new object[] { parent, containerName, template, source, destination };
                    result = (bool)performer.Perform(PerformerAction.LINK, arguments);
                }
            }
			return result;
		}

        /// <summary>
        /// Every PostCreate performer selected by the new entity's meta info, the parent's meta
        /// info and the parent's language hears PA_POST_CREATE with parent, entity and template.
        /// </summary>
        internal void NotifyEntityCreated(Entity parent, Entity entity, Entity template)
		{
            ICollection result = this.FindAllPerformers("PostCreate",
				new object[]
			{entity.getMetaInfo(), parent.getMetaInfo(),
			 this.GetLanguage(parent)});

            if (result != null && result.Count > 0)
			{
				IEnumerator enumerator = result.GetEnumerator();
				while (enumerator.MoveNext())
				{
					IPerformer performer = (IPerformer)enumerator.Current;
                    performer.Perform(PerformerAction.PA_POST_CREATE,
						new object[]
					{parent, entity, template});
				}
			}
		}

        /// <summary>
        /// Public form that discards the template's Source and Destination elements and returns
        /// only the performer list.
        /// </summary>
        internal ICollection FindCreatePerformers(Entity parent, string metaclass, Entity template)
		{
            Element destination = null;
            Element source = null;
            return FindCreatePerformers(parent, metaclass, template, ref destination, ref source);
        }

		/// <summary>
		/// Source and Destination are read from the template as a PropertyMap, and their meta infos
		/// join the selection, so creation can pick performers by the element types at both ends.
		/// The local named propertyName holds the parent's language. Returns null when no Create
		/// performer matches; otherwise the base comes first, followed by every CreateAuxiliary
		/// performer.
		/// </summary>
		private ICollection FindCreatePerformers(Entity parent, string metaclass, Entity template, ref Element destination, ref Element source)
		{
			MetaInfo destinationMetaInfo = null;
			MetaInfo sourceMetaInfo = null;
			if (template != null)
			{
				destination = TemplateHelper.GetElement((PropertyMap)template, "Destination");
				if (destination != null)
				{
					destinationMetaInfo = destination.getMetaInfo();
				}
				source = TemplateHelper.GetElement((PropertyMap)template, "Source");
				if (source != null)
				{
					sourceMetaInfo = source.getMetaInfo();
				}
			}
            string propertyName = this.GetLanguage(parent);

            // The metaclass name is turned into meta info through the parent's own model.
            MetaInfo metaInfo = parent.getModel().getMetaInfo(metaclass);
            ICollection collection = null;
            IPerformer basePerformer = this.FindPerformer("Create", new object[] { metaInfo, parent.getMetaInfo(), sourceMetaInfo, destinationMetaInfo, propertyName });
            ArrayList arrayList = null;
			if (basePerformer != null)
			{
				arrayList = new ArrayList();
                arrayList.Add(basePerformer);
				collection = this.FindAllPerformers("CreateAuxiliary",
					new object[]
				{
					metaInfo,
					parent.getMetaInfo(),
					sourceMetaInfo,
					destinationMetaInfo,
					propertyName
				});
				arrayList.AddRange(collection);
			}
			return arrayList;
		}

        /// <summary>
        /// Returns an empty list when the main performer class has no match; otherwise the main
        /// performer comes first, followed by all auxiliaries selected with the same three values.
        /// </summary>
        private ICollection FindPerformerWithAuxiliaries(string performerClass,string auxiliaryClass, Element element, Element target, string containerProperty)
		{
            IPerformer iPerformer = FindPerformer(performerClass, new object[] { element.getMetaInfo(), target.getMetaInfo(), containerProperty });
            ArrayList arrayList = new ArrayList();
            if (iPerformer != null)
            {
                arrayList.Add(iPerformer);
                ICollection collection =
                FindAllPerformers(auxiliaryClass, 
                new object[] { element.getMetaInfo(), target.getMetaInfo(), containerProperty });
                if( collection != null)
                {
                    arrayList.AddRange(collection);
                }
            }
            return arrayList;
        }

		internal bool CanCreateReferenceCollection(Entity parent, string metaclass, Entity template)
		{
			IPerformer performer = null;
			object[] arguments = null;
			return CanCreateReferenceCollection(parent, metaclass, template, ref performer, ref arguments);
		}

		/// <summary>
		/// The performer chosen during the check reaches the caller through the ref parameter, so
		/// it can be paired with the returned descriptor; the descriptor is null when LINK refuses.
		/// </summary>
		internal UniqueNameDescriptor CreateReferenceCollection(Entity parent, string metaclass, Entity template, ref IPerformer performer)
        {
            UniqueNameDescriptor descriptor = null;
			object[] array = null;
            if(this.CanCreateReferenceCollection(parent, metaclass, template, ref performer, ref array ))
            {
                descriptor = performer.Perform(PerformerAction.FIND_UIN_ENTRY,array) as UniqueNameDescriptor;
            }
			return descriptor;
		}

        /// <summary>
        /// The name returned by GetRegistrationClass, not the raw metaclass, selects the
        /// CreateReferenceCollection performer and is passed to LINK as the container name.
        /// </summary>
        private bool CanCreateReferenceCollection(Entity parent, string metaclass, Entity template, ref IPerformer performer, ref object[] arguments)
        {
            bool result = false;
            //deal with new containers
            string containerName = this.GetRegistrationClass(metaclass, template, parent);
            performer = this.FindReferenceCollectionPerformer(parent, containerName, template);
            if (performer != null)
            {
                arguments = new object[] { parent, containerName, template };
                result = (bool)performer.Perform(PerformerAction.LINK, arguments);
            }
            return result;
        }


        /// <summary>
        /// Each PostCreateReferenceCollection performer selected by collection, entity and the
        /// entity's language is told, with the source collection passed along.
        /// </summary>
        internal void NotifyReferenceCollectionCreated(Entity entity, ReferenceCollection collection, ReferenceCollection source)
        {
            ICollection result = this.FindAllPerformers("PostCreateReferenceCollection",
                new object[]
            {
                collection.getMetaInfo(),
                entity.getMetaInfo(),
                this.GetLanguage(entity)
            });
            IEnumerator enumerator;
            if (result != null && result.Count > 0)
            {
                enumerator = result.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ((IPerformer)enumerator.Current).Perform(PerformerAction.AFTER_CREATE_REFERENCE_COLLECTION,
                        new object[]
                    {
                        entity,
                        collection,
                        source
                    });
                }
            }
        }
        /// <summary>
        /// Looks up with the metaclass exactly as given, without the registration-class mapping
        /// that the creation path applies.
        /// </summary>
        internal IPerformer GetReferenceCollectionPerformer(Entity parent, string metaclass, Entity template)
        {
            return this.FindReferenceCollectionPerformer(parent, metaclass, template);
        }

        /// <summary>
        /// Selection: the metaclass's meta info from the parent's model, the parent's meta info,
        /// and the parent's language.
        /// </summary>
        private IPerformer FindReferenceCollectionPerformer(Entity parent, string metaclass, Entity template)
        {
            string propertyName = this.GetLanguage(parent);
            MetaInfo metaInfo = parent.getModel().getMetaInfo(metaclass);
            IPerformer result = this.FindPerformer("CreateReferenceCollection", (
				new object[]
			{
				metaInfo,
				parent.getMetaInfo(),
				propertyName
			}));
            return result;
        }

        internal bool CanDeleteEntity(Entity entity)
        {
            IPerformer performer = null;
            object[]
                array = null;
            return this.CanDeleteEntity(entity, ref performer, ref array);
        }

        /// <summary>
        /// The selection array built during the check, [meta info, parent meta info, language], is
        /// reused to find the PreDelete performers. All of them run before the Delete performer,
        /// and only the Delete performer's answer becomes the result.
        /// </summary>
        internal bool DeleteEntity(Entity entity)
        {
            bool result = false;
            IPerformer iPerformer = null;
            object[] parameters = null;
            if (CanDeleteEntity(entity, ref iPerformer, ref parameters))
            {
                ICollection beforePerformers = FindAllPerformers("PreDelete", parameters);
                if (beforePerformers != null && beforePerformers.Count > 0)
                {
                    IEnumerator enumerator = beforePerformers.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        IPerformer beforePerformer = (IPerformer)enumerator.Current;
                        beforePerformer.Perform(PerformerAction.AFTER_DELETE_ENTITY, new object[] { entity });
                    }
                }
                result = (bool)iPerformer.Perform(PerformerAction.AFTER_DELETE_ENTITY, new object[] { entity });
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the selection array from the entity, so its parent and its "$language" value
        /// are read again at notification time.
        /// </summary>
        internal void NotifyEntityDeleted(Entity entity)
        {
            object[] array = null;
            this.BuildDeleteArguments(entity, ref array);
            ICollection collection = this.FindAllPerformers("PostDelete", array);
            if (collection != null && collection.Count > 0)
            {
                IEnumerator enumerator = collection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    IPerformer performer = (IPerformer)enumerator.Current;
                    performer.Perform(PerformerAction.AFTER_DELETE_ENTITY, new object[]
                    {
                        entity
                    });
                }
            }
        }

        /// <summary>
        /// A VetoException propagates to the caller; any other failure is logged and the method
        /// reports false. The selection array is returned by reference so that DeleteEntity can
        /// reuse it.
        /// </summary>
        private bool CanDeleteEntity(Entity entity, ref IPerformer performer, ref object[] task)
        {
            bool result = false;
            try
            {
                this.BuildDeleteArguments(entity, ref task);
                performer = this.FindPerformer("Delete", task);
                if (performer != null)
                {
                    result = (bool)performer.Perform(PerformerAction.BEFORE_DELETE_ENTITY, new object[] { entity });
                }
            }
            catch (VetoException ve)
            {
                throw ve;
            }
            catch (Exception exception)
            {
                GlobalLog.Instance.TraceException("Model",this, exception);
            }
            return result;
        }

        /// <summary>
        /// Three values: the entity's meta info, its parent's meta info (null for a root), and its
        /// language.
        /// </summary>
        private void BuildDeleteArguments(Entity entity, ref object[] task)
        {
            Entity parent = entity.getParent();
            MetaInfo parentMetaInfo = null;
            if (parent != null)
            {
                parentMetaInfo = parent.getMetaInfo();
            }
            string propertyName = this.GetLanguage(entity);
            task = new object[] { entity.getMetaInfo(), parentMetaInfo, propertyName };
        }

        internal bool CanMoveLink(Entity link, Entity source, Entity destination)
        {
            IPerformer performer = null;
            return CanMoveLink(link, source, destination, ref performer);
        }

        /// <summary>
        /// The same link performer first verifies with VERIFY_MOVE_ENTITY and then moves with
        /// MOVE_ENTITY; false when no performer matches or verification fails.
        /// </summary>
        internal bool MoveLink(Entity link, Entity source, Entity destination)
        {
            bool result = false;
            IPerformer performer = null;
            if ( CanMoveLink(link, source, destination, ref performer) )
            {
                result = (bool)performer.Perform(PerformerAction.MOVE_ENTITY, new object[]
                {link, source, destination});
            }
            return result;
        }

        private bool CanMoveLink(Entity link, Entity source, Entity destination, ref IPerformer performer)
        {
            bool result = false;
            performer = FindLinkPerformer(link);

            if (performer != null)
            {
                result = (bool)performer.Perform(PerformerAction.VERIFY_MOVE_ENTITY, new object[]
                {link, source, destination});
            }
            return result;
        }

        /// <summary>
        /// Every PostSetParticipants performer selected by the link's meta info and language
        /// receives the link with its new source and destination.
        /// </summary>
        internal void NotifyParticipantsSet(Entity link, Entity source, Entity destination)
        {
            ICollection result = this.FindAllPerformers("PostSetParticipants",
                new object[]
            {
                link.getMetaInfo(),
                this.GetLanguage(link)
            });
            IEnumerator enumerator;
            if (result != null && result.Count > 0)
            {
                enumerator = result.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ((IPerformer)enumerator.Current).Perform(PerformerAction.PA_POST_SET_PARTICIPANTS,
                        new object[]
                    {
                        link,
                        source,
                        destination
                    });
                }
            }
        }

        /// <summary>
        /// Null when no link performer matches or when the answer is not a string.
        /// </summary>
        internal string GetOppositeLinkPropertyName(Element element)
        {
            string result = null;
            IPerformer performer = FindLinkPerformer(element);
            if (performer != null)
            {
                result = performer.Perform(PerformerAction.GET_OPPOSITE_LINK_PROPERTY_NAME,
                    new object[]
                {
                    element
                }) as string;
            }
            return result;
        }
        /// <summary>
        /// Same lookup as GetOppositeLinkPropertyName, asking GET_LINK_DERIVED_PROPERTY_NAME
        /// instead.
        /// </summary>
        internal string GetLinkDerivedPropertyName(Element element)
        {
            string result = null;
            IPerformer performer = FindLinkPerformer(element);
            if (performer != null)
            {
                result = performer.Perform(PerformerAction.GET_LINK_DERIVED_PROPERTY_NAME,
                    new object[]
                {
                    element
                }) as string;
            }
            return result;
        }

        /// <summary>
        /// Uses the LinkReference performer directly, with no verification step before MOVE_ENTITY.
        /// </summary>
        internal bool MoveLinkReference(Reference reference, Reference source, Reference destination)
        {
            IPerformer performer = FindLinkPerformer(reference);
            return (bool)performer.Perform(PerformerAction.MOVE_ENTITY, new object[]
            {
                reference,
                source,
                destination
            });
        }

        /// <summary>
        /// The uin of a link's source or destination, as its link performer gives it; null
        /// without one.
        /// </summary>
        internal string getLinkSourceUin(Element link)
        {
            IPerformer performer = this.FindLinkPerformer(link);
            return performer == null ? null : performer.Perform(PerformerAction.GET_LINK_SOURCE, new object[] { link }) as string;
        }

        internal string getLinkDestinationUin(Element link)
        {
            IPerformer performer = this.FindLinkPerformer(link);
            return performer == null ? null : performer.Perform(PerformerAction.GET_LINK_DESTINATION, new object[] { link }) as string;
        }

        /// <summary>
        /// ModelSearchHelper.GetEntity maps the element to its entity, and with no entity there is
        /// no performer. Entities select the "Link" class and any other element "LinkReference",
        /// both with [entity meta info, parent meta info or null, language].
        /// </summary>
        private IPerformer FindLinkPerformer(Element element)
        {
            MetaInfo metaInfo = null;
            Entity entity = ModelSearchHelper.GetEntity(element);
            if (entity == null)
            {
                return null;
            }
            Entity parent = entity.getParent();
            if (parent != null)
            {
                metaInfo = parent.getMetaInfo();
            }
            string propertyName = this.GetLanguage(entity);
            string text = (element is Entity) ? "Link" : "LinkReference";
            return this.FindPerformer(text, new object[]
            {
                entity.getMetaInfo(),
                metaInfo,
                propertyName
            });
        }

        /// <summary>
        /// Both child-reference methods differ only in action and go through
        /// CollectChildReferenceDescriptors.
        /// </summary>
        internal UinDescriptorTable GetChildReferences(Reference reference, ReferenceCollectionImpl collection)
        {
            return CollectChildReferenceDescriptors(PerformerAction.CHILD_REFERENCES, reference, collection);
        }

        internal UinDescriptorTable GetChildReferenceDescriptors(Reference reference, ReferenceCollectionImpl collection)
        {
            return CollectChildReferenceDescriptors(PerformerAction.CHILD_REFERENCES_DESCRIPTOR, reference, collection);
        }

        /// <summary>
        /// Same merge as CollectChildDescriptors, but performers are chosen by reference and
        /// collection meta info with no language value, and each performer is given the reference
        /// and collection.
        /// </summary>
        private UinDescriptorTable CollectChildReferenceDescriptors(PerformerAction action, Reference reference, ReferenceCollectionImpl collection)
        {
            UinDescriptorTable uinDescriptorTable = new UinDescriptorTable();
            string performerClass = "ChildReferences";
            ICollection result;
            result = this.FindHighPriorityPerformers(performerClass,
					new object[]
				{
					reference.getMetaInfo(),
					collection.getMetaInfo()
				});

            if (result != null && result.Count > 0)
            {
                foreach (IPerformer performer in result)
                {
                    Hashset hashset = new Hashset();
                    IUniqueNameDescriptorEnumerator enumerator;
                    enumerator = performer.Perform(action,
						new object[]
					{reference, collection}) as IUniqueNameDescriptorEnumerator;
                    while (enumerator != null && enumerator.MoveNext())
                    {
                        string uin = enumerator.CurrentDescriptor.getUin();
                        if (!hashset.Contains(uin))
                        {
                            hashset.Add(uin);
                            UniqueNameDescriptor currentDescriptor = enumerator.CurrentDescriptor;
                            uinDescriptorTable.addDescriptor(currentDescriptor, performer);
                        }
                    }
                }
            }
            uinDescriptorTable.fixup();
            return uinDescriptorTable;
        }

        /// <summary>
        /// FIND_UIN_ENTRY receives the same four values that LINK approved; the chosen performer
        /// reaches the caller through the ref parameter.
        /// </summary>
        internal UniqueNameDescriptor CreateReference(Entity entity, Reference owner, ReferenceCollection collection, Reference template, 
            ref IPerformer performer){
            UniqueNameDescriptor result = null;
            if( this.CanCreateReference(entity, owner, collection, template, ref performer))
            {
                result = performer.Perform(PerformerAction.FIND_UIN_ENTRY, new object[]{entity, owner, collection, template}) as UniqueNameDescriptor;
            }
            return result;
        }

        internal bool CanCreateReference(Entity entity, Reference owner, ReferenceCollection collection, Reference template)
        {
            IPerformer performer = null;
            return CanCreateReference(entity, owner, collection, template, ref performer);
        }

        /// <summary>
        /// Failures, including those from reading the owner's or the reference's entity, are logged
        /// and swallowed, so a notification never throws to the caller. Selection uses owner
        /// entity, referenced entity, collection and the referenced entity's language.
        /// </summary>
        internal void NotifyReferenceCreated(Reference reference, Reference owner, ReferenceCollection collection)
        {
            try
            {
                Entity ownerEntity = owner.getEntity();
                Entity entity = reference.getEntity();
                ICollection result = this.FindAllPerformers("PostCreateReference",
                    new object[]
                {
                    ownerEntity.getMetaInfo(),
                    entity.getMetaInfo(),
                    collection.getMetaInfo(),
                    this.GetLanguage(entity)
                });

                if (result != null && result.Count > 0)
                {
                    IEnumerator enumerator = result.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        IPerformer performer = (IPerformer)enumerator.Current;
                        performer.Perform(PerformerAction.AFTER_CREATE_REFERENCE,
                            new object[]
                        {
                            reference,
                            owner,
                            collection
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                GlobalLog.Instance.TraceException("Model", this, exception);
            }
        }

        /// <summary>
        /// performer is set from the lookup even when LINK then refuses. Selection: entity meta
        /// info, owner meta info, collection meta info, and the entity's language.
        /// </summary>
        private bool CanCreateReference(Entity entity, Reference owner, ReferenceCollection collection, Reference template, ref IPerformer performer)
        {
            bool result = false;
            string propertyName = this.GetLanguage(entity);
            performer = this.FindPerformer("CreateReference",
                new object[]
            {
                entity.getMetaInfo(),
                owner.getMetaInfo(),
                collection.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                result = (bool)performer.Perform(PerformerAction.LINK, (
					new object[]
				{
					entity, owner, collection, template
				}));
            }
            return result;
        }

        /// <summary>
        /// No check step: the DeleteReference performer chosen by collection and reference meta
        /// info answers directly, or false when none matches.
        /// </summary>
        internal bool DeleteReference(Reference reference, ReferenceCollection collection)
        {
            bool result = false;
            IPerformer performer = this.FindPerformer("DeleteReference",
                new object[]
            {
                collection.getMetaInfo(),
                reference.getMetaInfo()
            });
            if (performer != null)
            {
                result = (bool)performer.Perform(PerformerAction.AFTER_DELETE_REFERENCE,
                    new object[]
                {
                    reference,
                    collection
                });
            }
            return result;
        }

        internal bool CanPasteShortcuts(Element[] src, Entity target, bool pasteOption, Entity master)
        {
            IPerformer performer = null;
            object[] arguments = null;
            return this.CanPasteShortcuts(src, target, pasteOption, master, ref performer, ref arguments);
        }

        /// <summary>
        /// Every PrePasteShortcut performer receives the very same argument array before the main
        /// performer runs; their results are ignored, and the main PASTE answer is returned.
        /// </summary>
        internal bool PasteShortcuts(Element[] src, Entity target, bool pasteOption, Entity master)
        {
            bool result = false;
            object[] args = null;
            IPerformer performer = null;
            if (this.CanPasteShortcuts(src, target, pasteOption, master, ref performer, ref args))
            {
                string propertyName = this.GetLanguage(target);
                ICollection beforePerformers = this.FindAllPerformers("PrePasteShortcut",
                    new object[]
                {
                    target.getMetaInfo(),
                    propertyName
                });
                if (beforePerformers != null && beforePerformers.Count > 0)
                {
                    IEnumerator enumerator = beforePerformers.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ((IPerformer)enumerator.Current).Perform(PerformerAction.PASTE, args);
                    }
                }
                result = (bool)performer.Perform(PerformerAction.PASTE, args);
            }
            return result;
        }

        /// <summary>
        /// Selection depends only on the target's meta info and language, not on the source
        /// elements. The argument array is [src, target, pasteOption, master].
        /// </summary>
        private bool CanPasteShortcuts(Element[] src, Entity target, bool pasteOption, Entity master, ref IPerformer performer, ref object[] args)
        {
            bool result = false;
            string propertyName = this.GetLanguage(target);
            performer = this.FindPerformer("PasteShortcut",
                    new object[]
            {
                target.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                args = new object[] { src, target, pasteOption, master };
                result = (bool)performer.Perform(PerformerAction.PASTE_ADD_EXECUTION, args);
            }
            return result;
        }

        /// <summary>
        /// Selection uses the source reference's meta info, the meta info of its entity's parent,
        /// and its collection's meta info; no check step precedes MOVE_REFERENCE_EXECUTION.
        /// </summary>
        internal bool MoveReference(Reference src, Reference dest)
        {
            IPerformer performer = this.FindPerformer("MoveReference",
                new object[]
            {
                src.getMetaInfo(),
                src.getEntity().getParent().getMetaInfo(),
                src.getReferenceCollection().getMetaInfo()
            });
            bool result = (bool)performer.Perform(PerformerAction.MOVE_REFERENCE_EXECUTION,
                new object[]
            {
                src, dest
            });
            return result;
        }

        internal bool CanPasteElement(Element element, Entity target, Entity master)
        {
            ICollection performers = null;
            object[] arguments = null;
            return CanPasteElement(element, target, master, out performers, out arguments);
        }

        /// <summary>
        /// The base performer yields the pasted element's descriptor through PASTE_FIND_UIN_ENTRY,
        /// and each auxiliary then gets [element, target, null, master, descriptor] and may add a
        /// pair of its own. The shared empty array comes back when nothing was pasted.
        /// </summary>
        internal DescriptorPerformerPair[] PasteElement(Element element, ref Entity target, Entity master)
        {
            ArrayList result = null;
            object[] arguments = null;
            ICollection performers = null;

            if (CanPasteElement(element, target, master, out performers, out arguments) && performers != null)
            {
                IEnumerator enumerator = performers.GetEnumerator();
                // CanPasteElement returns true only after reading a first performer from this
                // collection, so this MoveNext finds one.
                enumerator.MoveNext(); //first valid performer

                IPerformer performer = (IPerformer)enumerator.Current;
                UniqueNameDescriptor descriptor = (UniqueNameDescriptor)performer.Perform(
                    PerformerAction.PASTE_FIND_UIN_ENTRY, arguments);

                if (descriptor != null)
                {
                    result = new ArrayList();
                    result.Add(new DescriptorPerformerPair(descriptor, performer));
                    object[] args = new object[arguments.Length + 1];
                    Array.Copy(arguments, 0, args, 0, arguments.Length);
                    args[arguments.Length] = descriptor;
                    while (enumerator.MoveNext())
                    {
                        performer = (IPerformer)enumerator.Current;
                        UniqueNameDescriptor tempDescriptor = 
                            (UniqueNameDescriptor)performer.Perform(PerformerAction.PASTE_FIND_UIN_ENTRY,
                            args);
                        if (tempDescriptor != null)
                        {
                            result.Add(new DescriptorPerformerPair(tempDescriptor, performer));
                        }
                    }
                }
            }
            // The caller's target is reassigned from slot 1 of the argument array after the
            // performers ran, so a performer that stores a different entity there redirects the
            // caller; left untouched, it is the target that was passed in.
            target = arguments[1] as Entity;
            if( result != null)
            {
                return (DescriptorPerformerPair[])result.ToArray(typeof(DescriptorPerformerPair));
            }
            return UinDescriptorTable.EMPTY_UINPAIR_ARRAY;
        }

        /// <summary>
        /// Selection uses the source's entity meta info, the target's meta info and the source's
        /// language. Slot 2 of the arguments is null because this variant has no clipboard buffer,
        /// and only the first performer is asked PASTE_ELEMENT_CHECK.
        /// </summary>
        private bool CanPasteElement(Element element, Entity target, Entity master,
            out ICollection performers, out object[] result)
        {
            bool flag = false;
            Entity entity = ModelSearchHelper.GetEntity(element);
            string propertyName = this.GetLanguage(entity);
            performers =
                this.FindPerformerWithAuxiliaries("PasteElement",
                "PasteElementAuxiliary", entity, target, propertyName);
            result = new object[] { element, target, null, master };

            if (performers != null)
            {
                IEnumerator enumerator = performers.GetEnumerator();
                //to get the first element, if there is none consider 
                //paste operation as unavailable
                if (enumerator.MoveNext())
                {
                    IPerformer performer = (IPerformer)enumerator.Current;
                    flag = (bool)performer.Perform(PerformerAction.PASTE_ELEMENT_CHECK, result);
                }
            }
            return flag;
        }


        /// <summary>
        /// Every PostMove performer selected by the entity's meta info and language receives the
        /// entity, the container name, the target and the reference.
        /// </summary>
        internal void NotifyEntityMoved(Entity entity, string containerName, Entity target, Reference reference)
        {
            ICollection result = this.FindAllPerformers("PostMove",
                new object[]
            {
                entity.getMetaInfo(),
                this.GetLanguage(entity)
            });

            if (result != null && result.Count > 0)
            {
                IEnumerator enumerator = result.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    IPerformer performer = (IPerformer)enumerator.Current;
                    performer.Perform(PerformerAction.PA_POST_MOVE,
                        new object[]
                    {
                        entity,
                        containerName,
                        target,
                        reference
                    });
                }
            }
        }

        internal bool CanPasteElement(Element src, Entity target, IClipboardBuffer buffer, Entity master)
        {
            IPerformer performer = null;
            object[] arguments = null;
            return CanPasteElement(src, target, buffer, master, ref performer, ref arguments);
        }

        /// <summary>
        /// Buffer variant: a single PasteElement performer with no auxiliaries. The check
        /// (PASTE_ELEMENT_EXECUTION) and the paste (PASTE_ELEMENT_ADD_EXECUTION) share the
        /// four-value array [src, target, buffer, master]; null when refused.
        /// </summary>
        internal Element PasteElement(Element src, Entity target, IClipboardBuffer buffer, Entity master)
        {
            Element element = null;
            object[] arguments = null;
            IPerformer iPerformer = null;
            if (CanPasteElement(src, target, buffer, master, ref iPerformer, ref arguments))
            {
                element = (Element)iPerformer.Perform(PerformerAction.PASTE_ELEMENT_ADD_EXECUTION, arguments);
            }
            return element;
        }

        private bool CanPasteElement(Element src, Entity target, IClipboardBuffer buffer, Entity master,
            ref IPerformer performer, ref object[] arguments)
        {
            bool result = false;
            Entity entity = ModelSearchHelper.GetEntity(src);
            string propertyName = this.GetLanguage(entity);
            performer = this.FindPerformer("PasteElement",
            new object[]
            {
                entity.getMetaInfo(),
                target.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                arguments = new object[] { src, target, buffer, master };
                result = (bool)performer.Perform(PerformerAction.PASTE_ELEMENT_EXECUTION, arguments);
            }
            return result;
        }

        //paste to repository/clipboard
        internal bool CanPasteToRepository(Element element)
        {
            IPerformer performer = null;
            object[] arguments = null;
            return CanPasteToRepository(element, ref performer, ref arguments);
        }

		/// <summary>
		/// Runs PASTE_TO_REPOSITORY with the performer and one-element array that the check
		/// produced, only after it answered true.
		/// </summary>
		internal bool PasteToRepository(Element element)
		{
			bool result = false;
			object[] array = null;
			IPerformer performer = null;
			if ( CanPasteToRepository(element, ref performer, ref array) )
			{
                result = (bool)performer.Perform(PerformerAction.PASTE_TO_REPOSITORY, array);
			}
			return result;
		}

        /// <summary>
        /// Also uses the "PASTE_TO_CLIPBOARD" performer class; only the action tells the repository
        /// case apart from the clipboard case.
        /// </summary>
        private bool CanPasteToRepository(Element element, ref IPerformer performer, ref object[] arguments)
        {
            bool result = false;
            Entity entity = ModelSearchHelper.GetEntity(element);
            string propertyName = this.GetLanguage(entity);
            performer = this.FindPerformer("PASTE_TO_CLIPBOARD",
                new object[]
            {
                entity.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                arguments = new object[] { element };
                result = (bool)performer.Perform(PerformerAction.CAN_PASTE_TO_REPOSITORY, arguments);
            }
            return result;
        }

        /// <summary>
        /// Each of these four maps to one PerformerAction on the clipboard performer; false when
        /// the element's entity has no such performer.
        /// </summary>
        internal bool CanCopy(Element element) { return PerformCopyCut(PerformerAction.CanCopy, element); }
        internal bool AcceptCopy(Element element) { return PerformCopyCut(PerformerAction.Copy, element); }
        internal bool CanCut(Element element) { return PerformCopyCut(PerformerAction.CanCut, element); }
        internal bool AcceptCut(Element element) { return PerformCopyCut(PerformerAction.Cut, element); }

        /// <summary>
        /// Copy and cut ask the performer found as for the clipboard paste (the element's meta info
        /// and language).
        /// </summary>
        private bool PerformCopyCut(PerformerAction action, Element element)
        {
            Entity entity = ModelSearchHelper.GetEntity(element);
            IPerformer performer = this.FindPerformer("PASTE_TO_CLIPBOARD", new object[] { entity.getMetaInfo(), this.GetLanguage(entity) });
            return performer != null && (bool)performer.Perform(action, new object[] { element });
        }

        internal bool CanPasteToClipboard(Element element)
        {
            IPerformer performer = null;
            object[] arguments = null;
            return CanPasteToClipboard(element, ref performer, ref arguments);
        }

		/// <summary>
		/// Runs PASTE_TO_CLIPBOARD with the performer and one-element array from the check, only
		/// after CAN_PASTE_TO_CLIPBOARD answered true.
		/// </summary>
		internal bool PasteToClipboard(Element element)
		{
			bool result = false;
			object[] array = null;
			IPerformer performer = null;
			if ( CanPasteToClipboard(element, ref performer, ref array) )
			{
                result = (bool)performer.Perform(PerformerAction.PASTE_TO_CLIPBOARD, array);
			}
			return result;
		}

        private bool CanPasteToClipboard(Element element, ref IPerformer performer, ref object[] arguments)
        {
            bool result = false;
            Entity entity = ModelSearchHelper.GetEntity(element);
            string propertyName = this.GetLanguage(entity);
            performer = this.FindPerformer("PASTE_TO_CLIPBOARD",
                new object[]
            {
                entity.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                arguments = new object[] { element };
                result = (bool)performer.Perform(PerformerAction.CAN_PASTE_TO_CLIPBOARD, arguments);
            }
            return result;
        }


        //paste operation
        internal bool CanPaste(Element[] elements, Entity target, IClipboardBuffer buffer, Entity master)
        {
            IPerformer performer = null;
            object[] arguments = null;
            return this.CanPaste(elements, target, buffer, master, ref performer, ref arguments);
        }

        /// <summary>
        /// Every PrePaste performer runs the same PASTE_ELEMENT_ADD_EXECUTION action with the same
        /// array before the main Paste performer; only the main performer's answer is returned.
        /// </summary>
        internal bool Paste(Element[] elements, Entity target, IClipboardBuffer buffer, Entity master)
        {
            bool result = false;
            object[] args = null;
            IPerformer performer = null;
            if (this.CanPaste(elements, target, buffer, master, ref performer, ref args))
            {
                string propertyName = this.GetLanguage(target);
                ICollection collection = this.FindAllPerformers("PrePaste",
                    new object[]
                {
                    target.getMetaInfo(),
                    propertyName
                });
                if (collection != null && collection.Count > 0)
                {
                    IEnumerator enumerator = collection.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ((IPerformer)enumerator.Current).Perform(PerformerAction.PASTE_ELEMENT_ADD_EXECUTION, args);
                    }
                }
                result = (bool)performer.Perform(PerformerAction.PASTE_ELEMENT_ADD_EXECUTION, args);
            }
            return result;
        }

        /// <summary>
        /// Selection uses the target's meta info and language; the check action here is PASTE_ADD,
        /// over [elements, target, buffer, master].
        /// </summary>
        private bool CanPaste(Element[] elements, Entity target, IClipboardBuffer buffer, Entity master, ref IPerformer performer, ref object[] arguments)
        {
            bool result = false;
            string propertyName = this.GetLanguage(target);
            performer = this.FindPerformer("Paste",
                new object[]
            {
                target.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                arguments = new object[]
                {
					elements,
					target,
					buffer,
					master
                };

                result = (bool)performer.Perform(PerformerAction.PASTE_ADD, arguments);
            }
            return result;
        }

        internal bool CanPaste(Element[] elements, Entity target, Entity master)
        {
            IPerformer performer = null;
            object[] arguments = null;
            return this.CanPaste(elements, target, master, ref performer, ref arguments);
        }

        /// <summary>
        /// Bufferless variant: the arguments hold null for the buffer, and the PrePaste performers
        /// and then the main one all run PASTE_FIND_UIN_ENTRY, with the main performer's answer
        /// read as a bool.
        /// </summary>
        internal bool Paste(Element[] elements, Entity target, Entity master)
        {
            bool result = false;
            object[] args = null;
            IPerformer performer = null;
            if (this.CanPaste(elements, target, master, ref performer, ref args))
            {
                string propertyName = this.GetLanguage(target);
                ICollection collection = this.FindAllPerformers("PrePaste",
                    new object[]
                {
                    target.getMetaInfo(),
                    propertyName
                });
                if (collection != null && collection.Count > 0)
                {
                    IEnumerator enumerator = collection.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ((IPerformer)enumerator.Current).Perform(PerformerAction.PASTE_FIND_UIN_ENTRY, args);
                    }
                }
                result = (bool)performer.Perform(PerformerAction.PASTE_FIND_UIN_ENTRY, args);
            }
            return result;
        }

        /// <summary>
        /// Same Paste performer lookup as the buffer variant, but checked with PASTE_ELEMENT_CHECK.
        /// </summary>
        private bool CanPaste(Element[] elements, Entity target, Entity master, ref IPerformer performer, ref object[] arguments)
        {
            bool result = false;
            string propertyName = this.GetLanguage(target);
            performer = this.FindPerformer("Paste",
                new object[]
            {
                target.getMetaInfo(),
                propertyName
            });
            if (performer != null)
            {
                arguments = new object[]
                {
					elements,
					target,
					null,
					master
                };
                result = (bool)performer.Perform(PerformerAction.PASTE_ELEMENT_CHECK, arguments);
            }
            return result;
        }

        /// <summary>
        /// These four wrap CheckReadOnly with different actions. The two Change... callers discard
        /// the result and use the call only to run the action, so they also stop at the first
        /// performer that answers false.
        /// </summary>
        internal bool IsPasteReadOnly(ReferenceCollection collection)
        {
            return this.CheckReadOnly(collection, null, PerformerAction.PASTE_READ_ONLY);
        }

        internal void ChangeReadOnlyRecursivelyOnPaste(ReferenceCollection collection)
        {
            this.CheckReadOnly(collection, null, PerformerAction.PASTE_RECURSIVE_CHANGE_READ_ONLY);
        }

        internal void ChangeReadOnlyRecursively(ReferenceCollection collection)
        {
            this.CheckReadOnly(collection, null, PerformerAction.RECURSIVE_CHANGE_READ_ONLY);
        }

        internal bool IsOperationReadOnly(ReferenceCollection collection, ElementDelta delta)
        {
            return this.CheckReadOnly(collection, delta, PerformerAction.OPERATION_READ_ONLY);
        }

        /// <summary>
        /// True only when at least one RefCollection performer exists and every performer asked
        /// answers true; the loop stops at the first false, so later performers never run. Example:
        /// answers true, false, true give false after two calls; no performers give false.
        /// </summary>
        internal bool CheckReadOnly(ReferenceCollection collection, ElementDelta delta, PerformerAction action)
        {
            bool result = false;
            string containerName = "RefCollection";
            ICollection performers = this.FindHighPriorityPerformers(containerName,
                new object[]
            {
                collection.getMetaInfo()
            });
            if (performers != null && performers.Count > 0)
            {
                IEnumerator enumerator = performers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    IPerformer performer = (IPerformer)enumerator.Current;
                    result = (bool)performer.Perform(action,
                        new object[]
                    {
                        collection,
                        delta
                    });
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Asks every FindElement performer selected with "*" to resolve the name in the given
        /// context, and keeps each non-null descriptor with its performer; a null name gives an
        /// empty array.
        /// </summary>
        internal DescriptorPerformerPair[] FindElement(string name, params Element[] context)
        {
            ArrayList arrayList = new ArrayList();
            if (name != null)
            {
                ICollection result = this.FindAllPerformers("FindElement",
                    new object[]
                {
                    "*"
                });
                if (result.Count > 0)
                {
                    foreach (IPerformer performer in result)
                    {
                        UniqueNameDescriptor descriptor = (UniqueNameDescriptor)performer.Perform(PerformerAction.FIND_ELEMENT,
                            new object[]
                        {
                            name,
                            context
                        });
                        if (descriptor != null)
                        {
                            arrayList.Add(new DescriptorPerformerPair(
                                descriptor, performer));
                        }
                    }
                }
            }
            return (DescriptorPerformerPair[])arrayList.ToArray(typeof(DescriptorPerformerPair));
        }

        /// <summary>
        /// Only names containing ':' are searched, using the part before the first ':' to select
        /// performers. Example: "abc:def" selects with "abc" and passes the whole name to
        /// FIND_CONTAINER. A name without ':' gives an empty array; a name already being searched
        /// further up the call stack gives null instead.
        /// </summary>
        internal DescriptorPerformerPair[] FindContainer(string uniqueName)
        {
            if (searchedNames.Contains(uniqueName)) //avoid endless recursion
            {
                return null;
            }

            ArrayList arrayList = new ArrayList();
            try
            {
                // Recorded before any performer is called and removed in finally, so a performer
                // that calls back here with the same name gets null, and the mark never outlasts
                // this call.
                searchedNames.Add(uniqueName);
                if (uniqueName != null && uniqueName.IndexOf(':') != -1)
                {
                    //Not ALL model objects can be found via FIND_ELEMENT performer, so 
                    //first we search for model container
                    ICollection result = this.FindAllPerformers("FindElement",
                        new object[]
                    {
                        uniqueName.Substring(0, uniqueName.IndexOf(':'))
                    });

                    if (result.Count > 0)
                    {
                        foreach (IPerformer performer in result)
                        {
                            UniqueNameDescriptor descriptor = (UniqueNameDescriptor)performer.Perform(PerformerAction.FIND_CONTAINER,
                                new object[]
                            {
                                uniqueName
                            });

                            if (descriptor != null)
                            {
                                arrayList.Add(new DescriptorPerformerPair(descriptor, performer));                           
                            }
                        }
                    }
                }
            }
            finally
            {
                searchedNames.Remove(uniqueName);
            }
            return (DescriptorPerformerPair[])arrayList.ToArray(typeof(DescriptorPerformerPair));
        }


        //reload operation
        internal DescriptorPerformerPair[] ReloadElement(Entity entity)
        {
            // Selection uses the entity's meta info, its parent's meta info and its language, held
            // in containerName. The first performer gives a descriptor through
            // BEFORE_RELOAD_ELEMENT with [entity], and each auxiliary then gets [entity,
            // descriptor]. A missing performer or a null descriptor is traced at levels 80 or 90
            // and yields an empty array.
            string containerName = this.GetLanguage(entity);
            ICollection performers = 
                this.FindPerformerWithAuxiliaries("ReloadElement", "ReloadElementAuxiliary", entity, entity.getParent(), containerName);
            IEnumerator enumerator = performers.GetEnumerator();
            ArrayList arrayList = new ArrayList();

            if (enumerator.MoveNext())
            {
                object[] args = new object[] { entity };
                IPerformer performer = (IPerformer)enumerator.Current;
                UniqueNameDescriptor descriptor = (UniqueNameDescriptor)performer.Perform(PerformerAction.BEFORE_RELOAD_ELEMENT, args);
                if (descriptor != null)
                {
                    DescriptorPerformerPair pair = new DescriptorPerformerPair(descriptor, performer);
                    arrayList.Add(pair);
                    object[] arguments = new object[args.Length + 1];
                    Array.Copy(args, 0, arguments, 0, args.Length);
                    arguments[arguments.Length - 1] = descriptor;
                    while (enumerator.MoveNext())
                    {
                        performer = (IPerformer)enumerator.Current;
                        UniqueNameDescriptor temp = (UniqueNameDescriptor)performer.Perform(PerformerAction.BEFORE_RELOAD_ELEMENT, arguments);
                        if (temp != null)
                        {
                            arrayList.Add(new DescriptorPerformerPair(temp, performer));
                        }
                    }
                }
                else
                {
                    GlobalLog.Instance.Trace(90, "Logic error",
                        "Model", this, "PerformerLauncher.ReloadElement Null descriptor from ReloadElement", "Entity being reloaded: {0}", new object[] { entity });
                }
            }
            else
            {
                GlobalLog.Instance.Trace(80, "Logic error",
                    "Model", this, "PerformerLauncher.ReloadElement: no performer found", "Entity being reloaded: {0}", new object[] { entity });
            }
            return (DescriptorPerformerPair[])arrayList.ToArray(typeof(DescriptorPerformerPair));
        }

        #endregion

        #region searching for perfomer
        /// <summary>
        /// This function finds specified performer id registry
        /// </summary>
        /// <param name="performerClass"> Class name for which performer is sought</param>
        /// <param name="arguments"> Arguments used to select the performer</param>
        /// <returns>Performer that is sought or null</returns>
        internal IPerformer FindPerformer(string performerClass, params object[] arguments)
        {
            // Every single-performer lookup above ends here; the registry, not this class, decides
            // how the argument array is matched.
            return model.ModelRegistry.getPerformer(performerClass, arguments);
        }

        /// <summary>
        /// This function finds all performers of a specific class in registry
        /// </summary>
        /// <param name="performerClass"> class name for which performers are requested</param>
        /// <param name="arguments"> Arguments used to select the performers</param>
        /// <returns>collection of performers</returns>
        internal ICollection FindAllPerformers(string performerClass, params object[] arguments)
        {
            // Backs every notification broadcast and every auxiliary list above.
            return model.ModelRegistry.getAllSuitablePerformers(performerClass, arguments);
        }

        /// <summary>
        /// This function finds specified performers with high priority in registry
        /// </summary>
        /// <param name="performerClass"> Class name for which performer is sought</param>
        /// <param name="arguments"> Arguments used to select the performers</param>
        /// <returns>collection of high priority performers</returns>
        internal ICollection FindHighPriorityPerformers(string performerClass, params object[] arguments)
        {
            // Backs the child listings, the PropertySetAux auxiliaries and the read-only checks.
            return model.ModelRegistry.getHighPriorityPerformers(performerClass, arguments);
        }
        #endregion

        /// <summary>
        /// Method to get language property value
        /// </summary>
        /// <param name="entity">registered entity</param>
        /// <returns>language of entity</returns>
        private string GetLanguage(Entity entity)
        {
            // Reads the "$language" property value, or null for a null entity; this value is one
            // of the selection values in most lookups above.
            string result = null;
            if (entity != null)
            {
                result = entity.getPropertyValue("$language");
            }
            return result;
        }

    }

}    
