/*
 * Exercises the tracing add-in without its requirements server by feeding it Moq mocks of the
 * server's interop types. One test builds a source comment from a requirement and parses it back
 * into a sync key. Another checks when a key counts as out of date against a newer server version.
 * The last round-trips a commenting scheme through its serialized text.
 */
using System;
using System.Collections;
using Elrevia.Caliber.Tracing;
using Moq;
using Starbase.CaliberRM.Interop;
using Xunit;

namespace Elrevia.Tests.P062
{
    public class TraceCommentTests
    {
        // The requirements server is not here: the tests hand the add-in requirements of their own.
        static Mock<Requirement> NewRequirement(int major, int minor, IBaseline baseline)
        {
            // Every requirement has id 42, name Order total, type tag FR and project 7; only the
            // version and the baseline vary with the arguments.
            var req = new Mock<Requirement>();
            req.SetupGet(r => r.Name).Returns("Order total");
            req.SetupGet(r => r.IDNumber).Returns(42);
            // The requirement ID carries 42, the version major.minor and baseline number 3, the
            // values the parsed sync key is compared against.
            req.SetupGet(r => r.RequirementID).Returns(new RequirementIDFactoryClass().Create1(42, major, minor, 3));
            req.SetupGet(r => r.Version).Returns(Mock.Of<Starbase.CaliberRM.Interop.Version>(v => v.toString() == major + "." + minor));
            req.SetupGet(r => r.Project).Returns(Mock.Of<IProject>(p => p.Name == "Orders" && p.ProjectID.IDNumber == 7));
            req.SetupGet(r => r.RequirementType).Returns(Mock.Of<IRequirementType>(t => t.Name == "Functional" && t.Tag == "FR" && t.Version == Mock.Of<Starbase.CaliberRM.Interop.Version>()));
            req.SetupGet(r => r.Baseline).Returns(baseline);
            // An HTML description: the built comment shows it without tags and with &amp; turned
            // into &.
            req.SetupGet(r => r.Description).Returns(Mock.Of<Description>(d => d.Text == "<p>The total is the sum of the lines &amp; the tax.</p>"));
            req.SetupGet(r => r.Owner).Returns(Mock.Of<User>(u => u.Name == "ann"));
            req.SetupGet(r => r.Status).Returns(Mock.Of<UDAListValue>(s => s.SelectedValue == (object)"Approved"));
            req.SetupGet(r => r.Priority).Returns(Mock.Of<UDAListValue>(s => s.SelectedValue == (object)"High"));
            return req;
        }

        static Mock<Session> NewSession()
        {
            var session = new Mock<Session>();
            session.SetupGet(s => s.CaliberServer).Returns(Mock.Of<CaliberServer>(c => c.Host == "localhost"));
            session.SetupGet(s => s.CurrentUser).Returns(Mock.Of<User>(u => u.Name == "bob"));
            // Any manager name gets a manager whose cache is an empty mock.
            session.Setup(s => s.getManager(It.IsAny<string>())).Returns(Mock.Of<CaliberObjectManager>(m => m.Cache == Mock.Of<ObjectCache>()));
            return session;
        }

        [Fact]
        public void ACommentBuiltFromARequirementIsFoundAgainInTheSource()
        {
            Session session = NewSession().Object;
            string comment = new SourceCodeTraceManager().BuildCommentsFromRequirement(NewRequirement(1, 2, Mock.Of<IBaseline>(b => b.Name == "Release 1")).Object, session, session.CaliberServer, 1);
            // The comment is embedded between two classes, so the parser has to find it inside
            // ordinary source.
            string source = "class A { }\n" + comment + "class B { }\n";

            Assert.Contains("#region Orders Requirement: Order total - FR42", comment);
            Assert.Contains("//The total is the sum of the lines & the tax.", comment);
            Assert.Contains("//Version:  1.2", comment);
            ArrayList keys = CaliberRMAddinUtil.GetSynchKeysFromDocument(source);
            SynchKey key = Assert.Single(keys.ToArray()) as SynchKey;
            // Baseline 3, requirement 42, version 1.2, project 7 and the server host all come back
            // out of the comment text.
            Assert.Equal(new object[] { 3, 42, 1, 2, 7, "localhost" }, new object[] { key.BaselineIDNumber, key.RequirementIDNumber, key.RequirementMajorVersion, key.RequirementMinorVersion, key.ProjectIDNumber, key.CaliberServerHost });
            Assert.Equal(3L, key.LineNumber);
            Assert.StartsWith("#region", key.CommentText);
            // The region closes with a CRLF line end.
            Assert.EndsWith("#endregion\r\n", key.CommentText);
        }

        [Fact]
        public void ACommentIsOutOfDateOnlyWhenTheServerHoldsANewerVersion()
        {
            var baseline = new Mock<IBaseline>();
            var node = new Mock<RequirementTreeNode>();
            node.SetupGet(n => n.AssociatedObjectID).Returns(Mock.Of<CaliberObjectID>());
            baseline.SetupGet(b => b.RequirementTree).Returns(Mock.Of<RequirementTree>(t => t.Root == Mock.Of<ITreeNode>(r => r.findRequirementNode(42) == node.Object)));
            foreach (int minor in new int[] { 2, 3 })
            {
                var session = NewSession();
                // Any other ID returns version 1.2; the setup below is more specific to the tree
                // node's ID and, being later, takes precedence in Moq.
                session.Setup(s => s.get(It.IsAny<CaliberObjectID>())).Returns(NewRequirement(1, 2, baseline.Object).Object);
                Requirement latest = NewRequirement(1, minor, baseline.Object).Object;
                session.Setup(s => s.get(node.Object.AssociatedObjectID)).Returns(latest);
                // The key records version 1.2 in baseline 3, so only minor 3 on the server counts
                // as newer.
                SynchKey key = new SynchKey(new RequirementIDFactoryClass().Create1(42, 1, 2, 3), Mock.Of<IProject>(p => p.ProjectID.IDNumber == 7), session.Object.CaliberServer);

                Assert.Equal(minor > 2, key.IsOutOfDate(session.Object, new Hashtable()));
                // When the key is out of date it keeps the server's latest requirement; otherwise
                // NewRequirement is null.
                Assert.Equal(minor > 2 ? latest : null, key.NewRequirement);
            }
        }

        [Fact]
        public void ACommentingSchemeSurvivesItsSerializedFormAndAShortOneIsRefused()
        {
            CommentingScheme vb = CommentingScheme.GetCommentingScheme(4);
            // Rebuilds the scheme from its own serialized text, so each asserted property must
            // survive the round trip.
            CommentingScheme copy = new CommentingScheme(vb.SerializeObjectData());

            Assert.Equal(CommentType.LineCommenting, copy.CommentingStyle);
            Assert.Equal("'", copy.CommentLinePrefix);
            Assert.Equal("#End Region", copy.EndRegionFormatString);
            // A double quote in a region title is escaped by doubling it.
            Assert.Equal("\"\"", copy.RegionTitleEscapeSequences["\""]);
            // Assert.Throws matches the exact type, so this short serialized form must be refused
            // with a plain Exception, and scheme number 7 below with an ArgumentException.
            Assert.Throws<Exception>(() => new CommentingScheme(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("C#\n0\n//"))));
            Assert.Throws<ArgumentException>(() => CommentingScheme.GetCommentingScheme(7));
        }
    }
}
