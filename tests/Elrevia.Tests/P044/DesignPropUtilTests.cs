/*
 * Tests how DesignPropUtil stores diagram layout as string properties on a Reference and reads it
 * back. PropertiesReference is a Reference that keeps only string properties in a hashtable.
 * Bounds become four numeric properties and link points a comma list. The hidden flag and
 * per-compartment ordering are properties that are removed again when cleared. The last test
 * checks LayoutItemAdapter's rectangle intersection.
 */
using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Xunit;

namespace Elrevia.Tests.P044
{
    // A diagram element's reference as the model hands it out: its string properties only.
    class PropertiesReference : Reference
    {
        /// <summary>
        /// Maps property name to value; a missing key means the property is not set.
        /// </summary>
        public Hashtable Values = new Hashtable();
        /// <summary>
        /// The Hashtable indexer returns null for a missing key, so an unset property reads as
        /// null.
        /// </summary>
        public string getPropertyValue(string name) { return (string)Values[name]; }
        /// <summary>
        /// The template is ignored and the call is forwarded to the two-argument overload.
        /// </summary>
        public Property setPropertyValue(string name, string value, Element template) { return setPropertyValue(name, value); }
        public Property setPropertyValue(string name, string value)
        {
            // A null value removes the entry, so clearing a flag leaves hasProperty false, as the
            // hidden-state test asserts.
            if (value == null) Values.Remove(name); else Values[name] = value;
            return null;
        }
        public bool hasProperty(string name) { return Values.ContainsKey(name); }

        /// <summary>
        /// Every other member throws, so a test fails at once if DesignPropUtil uses anything
        /// beyond getting, setting and checking string properties.
        /// </summary>
        public Property getProperty(string name) { throw new NotSupportedException(); }
        public bool hasPropertyValue(string name, string value) { throw new NotSupportedException(); }
        public PropertyEnumeration properties() { throw new NotSupportedException(); }
        public PropertyEnumeration properties(string name) { throw new NotSupportedException(); }
        public ICollection propertyNames() { throw new NotSupportedException(); }
        public bool canSetPropertyValue(string name, string value) { throw new NotSupportedException(); }
        public bool canAddProperty(string name, string value) { throw new NotSupportedException(); }
        public Property addProperty(string name, string value) { throw new NotSupportedException(); }
        public UniqueName getUniqueName() { throw new NotSupportedException(); }
        public Entity getParent() { throw new NotSupportedException(); }
        public Model getModel() { throw new NotSupportedException(); }
        public void delete() { throw new NotSupportedException(); }
        public bool canDelete() { throw new NotSupportedException(); }
        public bool isDeleted() { throw new NotSupportedException(); }
        public object getObjectPropertyValue(string name) { throw new NotSupportedException(); }
        public Enumeration objectPropertyValues(string name) { throw new NotSupportedException(); }
        public bool canSetObjectPropertyValue(string name, object value) { throw new NotSupportedException(); }
        public void setObjectPropertyValue(string name, object value) { throw new NotSupportedException(); }
        public bool canSetPropertyValue(string name, string value, Element template) { throw new NotSupportedException(); }
        public bool IsCut() { throw new NotSupportedException(); }
        public MetaInfo getMetaInfo() { throw new NotSupportedException(); }
        public int getElementType() { throw new NotSupportedException(); }
        public Element Source { get { throw new NotSupportedException(); } }
        public Element Destination { get { throw new NotSupportedException(); } }
        public bool canSetParticipants(Entity source, Entity dest) { throw new NotSupportedException(); }
        public bool setParticipants(Entity source, Entity dest) { throw new NotSupportedException(); }
        public Entity getEntity() { throw new NotSupportedException(); }
        public Reference getParentReference() { throw new NotSupportedException(); }
        public ReferenceCollection getReferenceCollection() { throw new NotSupportedException(); }
        public bool IsInitialized { get { throw new NotSupportedException(); } }
        public bool canAddReference(Entity element, Reference template) { throw new NotSupportedException(); }
        public Reference addReference(Entity element, Reference template) { throw new NotSupportedException(); }
        public ReferenceEnumeration references() { throw new NotSupportedException(); }
        public ReferenceEnumeration propertyReferences() { throw new NotSupportedException(); }
    }

    /// <summary>The view of diagram elements kept as reference properties for the design storage.</summary>
    public class DesignPropUtilTests
    {
        [Fact]
        public void BoundsAndLinkPointsAreSavedAsTheStorageNamesThemAndReadBack()
        {
            PropertiesReference node = new PropertiesReference();
            // Rectangle(40, 60, 120, 80) is stored as Left 40, Top 60, Width 120 and Height 80,
            // each as a decimal string.
            DesignPropUtil.SaveReferenceBounds(node, new Rectangle(40, 60, 120, 80));
            Assert.Equal(new object[] { "40", "60", "120", "80" },
                new object[] { node.Values["Left"], node.Values["Top"], node.Values["Width"], node.Values["Height"] });

            PropertiesReference link = new PropertiesReference();
            Point[] points = { new Point(10, 20), new Point(30, 20), new Point(30, 90) };
            // Each point is flattened to its x,y pair, in order: (10,20), (30,20), (30,90) becomes
            // "10,20,30,20,30,90".
            DesignPropUtil.SaveReferencePoints(link, points);
            Assert.Equal("10,20,30,20,30,90", link.Values["LinkPoints"]);
            // Loading parses the pairs back into points equal to the saved ones.
            Assert.Equal(points, DesignPropUtil.LoadReferencePoints(link));

            // an odd count, a single point or a word reads as no saved points
            foreach (string bad in new[] { "1,2,3", "1,2", "1,2,x,4" })
            {
                // The bad text is written straight into the table, skipping the save path.
                link.Values["LinkPoints"] = bad;
                Assert.Null(DesignPropUtil.LoadReferencePoints(link));
            }
        }

        [Fact]
        public void HiddenStateAndCompartmentOrderingAreSetAndCleared()
        {
            PropertiesReference reference = new PropertiesReference();
            // With no $hidden property, the reference reads as not hidden.
            Assert.False(DesignPropUtil.IsReferenceHidden(reference));
            DesignPropUtil.SaveReferenceHiddenProperty(reference, true);
            Assert.True(DesignPropUtil.IsReferenceHidden(reference));
            DesignPropUtil.SaveReferenceHiddenProperty(reference, false);
            // Saving false removes the property rather than storing a false value.
            Assert.False(reference.hasProperty("$hidden"));

            DesignPropUtil.SaveCompartmentOrdered(reference, "Attributes", true);
            Assert.True(DesignPropUtil.LoadCompartmentOrdered(reference, "Attributes"));
            // Ordering is kept per compartment name, so setting Attributes leaves Operations
            // unordered.
            Assert.False(DesignPropUtil.LoadCompartmentOrdered(reference, "Operations"));
            DesignPropUtil.SaveCompartmentOrdered(reference, "Attributes", false);
            Assert.False(DesignPropUtil.LoadCompartmentOrdered(reference, "Attributes"));
        }

        [Fact]
        public void ALayoutItemIntersectsARectangleThatEnclosesOrCrossesIt()
        {
            Elrevia.Together.Diagram.Basics.Diagram.LayoutItemAdapter shape =
                Elrevia.Together.Diagram.Basics.Diagram.LayoutItemAdapter.createAdapter(new Rectangle(10, 10, 20, 20));
            // The shape covers x and y from 10 to 30. (0,0,100,100) encloses it and the band y 15
            // to 20 crosses it, but (50,50,10,10) lies wholly outside.
            Assert.True(shape.intersects(0, 0, 100, 100));
            Assert.True(shape.intersects(0, 15, 100, 5));
            Assert.False(shape.intersects(50, 50, 10, 10));
        }
    }
}
