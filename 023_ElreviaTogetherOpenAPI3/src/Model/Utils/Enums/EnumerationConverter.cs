using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// Utility to ease translation of collection type to various Enumeration implementations.
    /// </summary>
    public class EnumerationConverter {

        /// <summary>
        /// Shared by every EmptyElementEnumeration; the adapter copies it, so its contents never
        /// reach a caller.
        /// </summary>
        private static ArrayList EMPTY = new ArrayList();

        /// <summary>
        /// Creates a PropertyEnumeration from an ArrayList of Objects.
        /// </summary>
        /// <param name="arrSource"> a container of Objects</param>
        /// <returns> a PropertyEnumeration that iterates over arrSource</returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration" />
        public static PropertyEnumeration CreatePropertyEnumeration(ArrayList arrSource) {
            // The adapter copies arrSource. Items are cast to Property only when next is called,
            // so an item of the wrong type fails at that point, not here.
            return new PropertyEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Creates a PropertyEnumeration from a hash of key-value pair entries.
        /// </summary>
        /// <param name="htSource"> a container of Objects</param>
        /// <returns> a PropertyEnumeration that iterates over Values of htSource</returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration" />
        public static PropertyEnumeration CreatePropertyEnumeration(Hashtable htSource) {
            // Only the values of the hashtable are enumerated; their order follows the hashtable's
            // enumeration order and is not fixed.
            return new PropertyEnumerationImpl(htSource);
        }


        /// <summary>
        /// Creates a PropertyEnumeration from a hash of key-value pair (as string) entries.
        /// For the creation of PropertyAdapter all three parameters are necessary.
        /// </summary>
        /// <param name="objElement"> apppropriate element for PropertyAdapter.</param>
        /// <param name="objPairs"> a container of Objects</param>
        /// <returns> a PropertyEnumeration that iterates over Values of objPairs</returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration" />
        public static PropertyEnumeration CreatePropertyEnumeration(Element objElement,
                                                      IDictionaryEnumerator objPairs) {
            // Every key and value must be a string; any other type throws InvalidCastException
            // while the enumeration is being built. The enumeration is built in full before this
            // method returns.
            return new PropertyEnumerationImpl(objElement, objPairs);
        }
        /// <summary>
        /// Creates an ElementEnumeration from a collection of objects. Note:
        /// all elements in the collection should conform to <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Element"/>.
        /// </summary>
        /// <param name="arrSource">the collection of Elements being enumerated.</param>
        /// <returns> an ElementEnumeration that iterates over those Elements of the input
        /// collection that are of type Element or of a subtype of Element.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ElementEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Element" />
        public static ElementEnumeration CreateElementEnumeration(ArrayList arrSource) {
            // Nothing is filtered. An item that is not an Element throws from the cast in next,
            // rather than being skipped as the summary above says.
            return new ElementEnumerationImpl(arrSource);
        }

        /// <summary>
        /// Creates a valid but empty ElementEnumeration
        /// </summary>
        public static ElementEnumeration EmptyElementEnumeration {
            get {
                // A new instance is created on each read of this property, so two callers never
                // share a cursor.
                return new ElementEnumerationImpl(EMPTY);
            }
        }
        /// <summary>
        /// Creates an EntityEnumeration from a collection of objects. Note:
        /// all elements in the collection should conform to <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Entity"/>.
        /// </summary>
        /// <param name="arrSource">the collection of Elements being enumerated.</param>
        /// <returns> an ElementEnumeration that iterates over those Entities of the input
        /// collection that are of type Entity or of a subtype of Entity.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Entity" />
        public static EntityEnumeration CreateEntityEnumeration(ArrayList arrSource) {
            // Items are not filtered; an item of the wrong type fails when next casts it.
            return new EntityEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Creates a ReferenceCollectionEnumeration from a collection of ReferenceCollection elements.
        /// Note, the input collection is not checked for homogeneous structure.
        /// </summary>
        /// <param name="arrSource">the collection of ReferenceCollections being enumerated.</param>
        /// <returns> a ReferenceCollectionEnumeration that iterates over those references
        /// collections of the input
        /// collection that are of type ReferenceCollection or of a subtype of ReferenceCollection.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ReferenceCollectionEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection" />
        public static ReferenceCollectionEnumeration CreateReferenceCollectionEnumeration(
            ArrayList arrSource) {
            // Items are not filtered; an item of the wrong type fails when next casts it.
            return new ReferenceCollectionEnumerationImpl(arrSource);
        }

        /// <summary>
        /// Creates a ReferenceEnumeration from a collection of reference elements.
        /// Note, the input collection is not checked for homogeneous structure.
        /// </summary>
        /// <param name="arrSource">the collection of Reference being enumerated.</param>
        /// <returns> a ReferenceEnumeration that iterates over all references
        /// of the input collection that are of type Reference or of a subtype of Reference.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Reference" />
        public static ReferenceEnumeration CreateReferenceEnumeration(ICollection arrSource) {
            // Items are not filtered; an item of the wrong type fails when next casts it.
            return new ReferenceEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Creates a ReferenceEnumeration from a particular reference.
        /// </summary>
        /// <param name="reference">a specific reference, or null.</param>
        /// <returns> a ReferenceEnumeration that iterates exactly over the particular reference.
        /// If reference is null, the result is a valid but empty enumeration.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.Reference" />
        public static ReferenceEnumeration CreateReferenceEnumeration(Reference reference) {
            // A null reference yields an empty enumeration; hasMoreElements is false from the start.
            if (reference == null) {
                return new ReferenceEnumerationImpl(EMPTY);
            }
            return new ReferenceEnumerationImpl(reference);
        }
        /// <summary>
        /// Creates a StringEnumeration from a collection of strings. Note: the collection
        /// is not checked for really containing typed string elements.
        /// </summary>
        /// <param name="arrSource">the collection of strings being enumerated.</param>
        /// <returns> a StringEnumeration that iterates over all strings conatined in the
        /// collection.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.StringEnumeration" />
        public static StringEnumeration CreateStringEnumeration(ICollection arrSource) {
            // The cast to string happens in next, so an item that is not a string throws only when
            // it is reached.
            return new StringEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Creates an IdEnumeration from a collection of element ids (ints).
        /// </summary>
        public static IdEnumeration CreateIdEnumeration(ICollection arrSource) {
            return new IdEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Creates a UniqueNameDescriptorEnumeration from a collection of UniqueNameDescriptor.
        /// Note: the input collection has to contain  elements of type
        /// <tt>UniqueNameDescriptor</tt>.
        /// </summary>
        /// <param name="arrSource">the collection of Elements being enumerated.</param>
        /// <returns> a UniqueNameDescriptorCollection that iterates over those
        /// UniqueNameDescriptors of any component of the input collection that are of type
        /// UniqueNameDescriptor, but not null.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.UniqueNameDescriptorEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor" />
        public static UniqueNameDescriptorEnumeration CreateUniqueNameDescriptorEnumeration(
            ArrayList arrSource) {
            // Items are not filtered, so null entries are returned as they are; an item of another
            // type throws when next casts it.
            return new UniqueNameDescriptorEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Creates an ElementDeltaDetailEnumeration from a collection of ElementDeltaDetails.
        /// Note: the input collection has to contain  elements of type
        ///
        /// <tt>ElementDeltaDetailEnumeration</tt>.
        /// </summary>
        /// <param name="arrSource">the collection of ElementDeltaDetails being enumerated.</param>
        /// <returns> a ElementDeltaDetailEnumeration that iterates over those
        /// ElementDeltaDetail of any component of the input collection which
        /// type  ElementDeltaDetail, but not null.
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ElementDeltaDetailEnumeration" />
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Elements.ElementDeltaDetail" />
        public static ElementDeltaDetailEnumeration CreateElementDeltaDetailEnumeration(
            ArrayList arrSource) {
            // Items are not filtered, so null entries are returned as they are; an item of another
            // type throws when next casts it.
            return new ElementDeltaDetailEnumerationImpl(arrSource);
        }
        /// <summary>
        /// Translates an enumaration to a collection.
        /// The ElementSelection implementations for the return value are based on <code>ArrayList</code>.
        /// Using this function is very time-critical and memory-critical so zou should use it sparingly.
        /// The recommended way to iterate with less overhead over Elements is to use the
        /// ElementSelection-Interface.
        ///
        /// Use this method to iterate over a (typically unmodifyable) collection (for example of
        /// a given model file). A modifyable collection could be complicated, if the source Enumeration
        /// is modifyable
        /// </summary>
        /// <param name="source"> an ElementEnumeration</param>
        /// <returns> a Collection.
        /// This collection is a snapshot copy of the enumeration contents, and is in a sense
        /// similar to a ToArray of the input collection
        /// </returns>
        /// <see cref="Elrevia.Together.OpenAPI3.Model.Enums.Enumeration" />
        [Obsolete("toCollection will be removed in the 2.0 release of OpenAPI-Model")]
        public static ICollection toCollection(Enumeration source) {
            ArrayList c=new ArrayList();
            // This consumes the source and does not reset it, so the source is used up when the
            // method returns. A null source throws here.
            while(source.hasMoreElements()) {
                c.Add(source.nextElement());
            }
            return c;
        }
        
        /// <summary>
        /// Translates an enumeration to a collection.
        /// </summary>
        /// <param name="source">an <see cref="EntityEnumeration"/></param>
        /// <returns>a <see cref="ICollection"/> if the input <paramref name="source"/> was not <see langword="null"/>.</returns>
        public static ICollection<Entity> toCollection(EntityEnumeration source)
        {
            // This consumes the source without resetting it. A null source throws
            // NullReferenceException at the hasMoreElements call.
            List<Entity> target = new List<Entity>();
            while (source.hasMoreElements())
            {
                target.Add(source.next());
            }

            // The result is a read-only view over a fresh list, so callers cannot add to the
            // snapshot.
            return target.AsReadOnly();
        }

        /// <summary>
        /// Translates an enumeration to a collection.
        /// </summary>
        /// <param name="source">an <see cref="ReferenceCollectionEnumeration"/></param>
        /// <returns>a <see cref="ICollection"/> if the input <paramref name="source"/> was not <see langword="null"/>.</returns>
        public static ICollection<ReferenceCollection> toCollection(ReferenceCollectionEnumeration source)
        {
            // This consumes the source without resetting it; the snapshot is returned read-only.
            List<ReferenceCollection> target = new List<ReferenceCollection>();
            while (source.hasMoreElements())
            {
                target.Add(source.next());
            }

            return target.AsReadOnly();
        }

   
        
        private class IdEnumerationImpl : EnumerationAdapter, IdEnumeration {
            public IdEnumerationImpl(ICollection arrSource)
                : base(arrSource) {
            }

            public int next() {
                return (int) nextElement();
            }

            public bool hasElement(int id) {
                foreach (object item in Collection)
                    if (Equals(item, id)) return true;
                return false;
            }
        }

        private class StringEnumerationImpl : EnumerationAdapter, StringEnumeration {
            public StringEnumerationImpl(ICollection arrSource)
                : base(arrSource) {
            }

            public string next() {
                return (string) nextElement();
            }

            public bool hasElement(string element) {
                foreach (object item in Collection)
                    if (Equals(item, element)) return true;
                return false;
            }

        }

 

        private class PropertyEnumerationImpl : EnumerationAdapter, PropertyEnumeration {
            public PropertyEnumerationImpl(ArrayList arrSource)
              : base(arrSource) {
            }

            /// <summary>
            /// The parameterless base constructor creates the list, and then each Add fills it. Add
            /// moves the cursor back to 0, which has no effect before iteration begins.
            /// </summary>
            public PropertyEnumerationImpl(Hashtable htSource) {
                IDictionaryEnumerator it = htSource.GetEnumerator();
                while (it.MoveNext()) {
                    Add(it.Value);
                }
            }

            public PropertyEnumerationImpl(Element objElement, IDictionaryEnumerator objPairs) {
                // The enumerator is advanced from its current position and is not reset first, so
                // entries it has already passed are left out.
                while (objPairs.MoveNext()) {
                    string key = (string)objPairs.Key;
                    string value = (string)objPairs.Value;
                    PropertyAdapter pa = new PropertyAdapter(key, value, objElement);
                    Add(pa);
                }
            }

            public Property next() {
                return (Property)nextElement();
            }
        }


        private class ElementEnumerationImpl : EnumerationAdapter, ElementEnumeration {
            public ElementEnumerationImpl (ArrayList arrSource) : base(arrSource) {
            }

            public Element next() {
                return (Element) nextElement();
            }
        }


        private class EntityEnumerationImpl : EnumerationAdapter, EntityEnumeration {
            public EntityEnumerationImpl(ArrayList arrSource) : base(arrSource) {
            }
            public Entity next() {
                return (Entity) nextElement();
            }
        }


        private class ReferenceCollectionEnumerationImpl : EnumerationAdapter,
                                                           ReferenceCollectionEnumeration {
            public ReferenceCollectionEnumerationImpl(ArrayList arrSource) : base(arrSource) {
            }
            public ReferenceCollection next() {
                return (ReferenceCollection) nextElement();
            }
        }


        private class ReferenceEnumerationImpl : EnumerationAdapter, ReferenceEnumeration {
            public ReferenceEnumerationImpl(ICollection arrSource) : base(arrSource) {
            }

            /// <summary>
            /// The base list starts empty, and Add appends even a null reference.
            /// </summary>
            public ReferenceEnumerationImpl(Reference reference) { Add(reference);
            }

            public Reference next() {
                return (Reference) nextElement();
            }
        }

        
        private class UniqueNameDescriptorEnumerationImpl : EnumerationAdapter,
                                                            UniqueNameDescriptorEnumeration {
            public UniqueNameDescriptorEnumerationImpl (ArrayList arrSource) :
                base (arrSource) {}

            public UniqueNameDescriptor next() {
                return (UniqueNameDescriptor) nextElement();
            }
        }


        private class ElementDeltaDetailEnumerationImpl : EnumerationAdapter,
                                                          ElementDeltaDetailEnumeration {
            public ElementDeltaDetailEnumerationImpl (ArrayList arrSource) :
                base (arrSource) {}

            public ElementDeltaDetail next() {
                return (ElementDeltaDetail) nextElement();
            }
        }

        public EnumerationConverter() {
        }
    }
}
