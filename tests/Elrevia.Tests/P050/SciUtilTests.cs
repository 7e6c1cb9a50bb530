/*
 * Builds Moq mocks of the sci model: operations with a name, a signature and an abstract flag, and
 * enumerations that drain a queue. Classes return a new member enumeration and extends list on
 * every call. With these, the test checks the order of SciUtil.allMembers and how it filters
 * overridden operations.
 */
using System.Collections.Generic;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using Moq;
using Xunit;

namespace Elrevia.Tests.P050
{
    public class SciUtilTests
    {
        /// <summary>
        /// The property id that mocked operations answer with their abstract flag; any other id
        /// returns Moq's default of false.
        /// </summary>
        const int PROPERTY_ABSTRACT = 9;

        static SciOperation Operation(string name, bool isAbstract)
        {
            var op = new Mock<SciOperation>();
            op.Setup(o => o.getName()).Returns(name);
            // The signature is the name followed by "()", so the derived and base "open"
            // operations share a signature.
            op.Setup(o => o.getSignature()).Returns(name + "()");
            op.Setup(o => o.hasProperty(PROPERTY_ABSTRACT)).Returns(isAbstract);
            return op.Object;
        }

        static SciMemberEnumeration Members(params SciMember[] members)
        {
            // Each call builds a new queue, and the enumeration consumes it as nextSciMember is
            // called.
            var queue = new Queue<SciMember>(members);
            var e = new Mock<SciMemberEnumeration>();
            e.Setup(m => m.hasMoreElements()).Returns(() => queue.Count > 0);
            e.Setup(m => m.nextSciMember()).Returns(() => queue.Dequeue());
            return e.Object;
        }

        static SciInheritanceList Extends(params SciClass[] bases)
        {
            var queue = new Queue<SciClass>(bases);
            var e = new Mock<SciInheritanceEnumeration>();
            e.Setup(m => m.hasMoreElements()).Returns(() => queue.Count > 0);
            e.Setup(m => m.nextSciInheritance()).Returns(() =>
                Mock.Of<SciInheritance>(i => i.getReferencedElement() == queue.Dequeue()));
            return Mock.Of<SciInheritanceList>(l => l.inheritances() == e.Object);
        }

        static SciClass Class(SciMember[] members, params SciClass[] bases)
        {
            var c = new Mock<SciClass>();
            // Returning a new enumeration on every call matters here: allMembers runs twice, and a
            // shared enumeration would already be exhausted on the second run.
            c.Setup(m => m.members()).Returns(() => Members(members));
            c.Setup(m => m.getExtendsList()).Returns(() => Extends(bases));
            return c.Object;
        }

        static List<object> ToList(java.util.Enumeration e)
        {
            var list = new List<object>();
            while (e.hasMoreElements()) list.Add(e.nextElement());
            return list;
        }

        // Members come out class first, then its bases; with overridden operations filtered, a
        // concrete base operation takes the place of the abstract one it implements.
        [Fact]
        public void AllMembersListsClassThenBasesAndReplacesAbstractOperations()
        {
            SciOperation derivedOpen = Operation("open", true);
            SciOperation baseOpen = Operation("open", false), baseSize = Operation("size", false);
            SciClass baseClass = Class(new SciMember[] { baseOpen, baseSize });
            SciClass derived = Class(new SciMember[] { derivedOpen }, baseClass);

            // The abstract derived open drops out, which leaves the base's open and size in base
            // order.
            Assert.Equal(new object[] { baseOpen, baseSize }, ToList(SciUtil.allMembers(derived, true)));
            // The shared container and its pooled keys start afresh on the next call.
            Assert.Equal(new object[] { derivedOpen, baseOpen, baseSize }, ToList(SciUtil.allMembers(derived, false)));
        }
    }
}
