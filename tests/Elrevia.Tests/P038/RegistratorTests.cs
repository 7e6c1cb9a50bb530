/*
 * Tests two registries whose keys are arrays of strings compared position by position, one
 * comparator per position. The ordered priority registrator returns the best match for a key. The
 * composed one first needs an exact match on a separate key array and then does the same priority
 * lookup among what was registered under it. Each test registers items and asserts which item a
 * lookup returns, and that a bad registration is refused with false.
 */
using System.Linq;
using Elrevia.Together.InternalAPI.Registrator;
using Xunit;

namespace Elrevia.Tests.P038
{
    public class RegistratorTests
    {
        /// <summary>
        /// Supplies one string comparator per key position, so keys here have at most two parts.
        /// </summary>
        static IValueComparator[] TwoStrings()
        {
            return new IValueComparator[] { new StringComparator(), new StringComparator() };
        }

        [Fact]
        public void OrderedPriorityRegistratorPrefersTheClosestRegistration()
        {
            OrderedPriorityRegistrator registrator = new OrderedPriorityRegistrator(TwoStrings());
            // A null registry value matches any input weakly, an equal one fully.
            registrator.registerItem(new object[] { "Class", null }, "any class");
            registrator.registerItem(new object[] { "Class", "Java" }, "java class");
            // A one-part key is also found by a two-part lookup such as ("Interface", "Java"), as
            // the third assertion shows.
            registrator.registerItem(new object[] { "Interface" }, "interface");

            Assert.Equal("java class", registrator.getRegistryItem(new object[] { "Class", "Java" }, true));
            // "C#" does not equal "Java", so only the registration with null in that position
            // still matches.
            Assert.Equal("any class", registrator.getRegistryItem(new object[] { "Class", "C#" }, true));
            Assert.Equal("interface", registrator.getRegistryItem(new object[] { "Interface", "Java" }, true));
            // Nothing is registered with "Package" as the first part, so the lookup returns null
            // and does not throw.
            Assert.Null(registrator.getRegistryItem(new object[] { "Package", "Java" }, true));

            // With false, every match comes back, best first: the exact "Java" entry, then the
            // null one. With true, only the best match is returned.
            Assert.Equal(new object[] { "java class", "any class" },
                registrator.getRegistryItems(new object[] { "Class", "Java" }, false).Cast<object>().ToArray());
            Assert.Equal(new object[] { "java class" },
                registrator.getRegistryItems(new object[] { "Class", "Java" }, true).Cast<object>().ToArray());
            // Registering a null item is refused, and registerItem reports this by returning
            // false.
            Assert.False(registrator.registerItem(new object[] { "Class" }, null));
        }

        [Fact]
        public void ComposedRegistratorLooksUpByExactKeysThenPriority()
        {
            ComposedSingleOrderedRegistrator registrator = new ComposedSingleOrderedRegistrator(TwoStrings());
            registrator.registerItem(new object[] { "MetaclassName" }, new object[] { "Class", null }, "Class");
            registrator.registerItem(new object[] { "MetaclassName" }, new object[] { "Class", "de" }, "Klasse");
            registrator.registerItem(new object[] { "PropertyName" }, new object[] { "Class", "de" }, "Name");

            Assert.Equal("Klasse", registrator.getRegistryItem(new object[] { "MetaclassName" }, new object[] { "Class", "de" }));
            // There is no "fr" entry under MetaclassName, so the lookup falls back to the
            // registration with a null language.
            Assert.Equal("Class", registrator.getRegistryItem(new object[] { "MetaclassName" }, new object[] { "Class", "fr" }));
            Assert.Equal("Name", registrator.getRegistryItem(new object[] { "PropertyName" }, new object[] { "Class", "de" }));
            // No item is registered under the exact key ImageName, so the result is null even
            // though the priority keys would match.
            Assert.Null(registrator.getRegistryItem(new object[] { "ImageName" }, new object[] { "Class", "de" }));
            // An empty exact key array is not accepted.
            Assert.False(registrator.registerItem(new object[0], new object[] { "Class" }, "x"));
        }
    }
}
