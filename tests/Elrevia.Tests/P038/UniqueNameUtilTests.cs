/*
 * Tests how unique names (uins) are built and parsed. A uin is a colon-separated string: a domain
 * and an element kind come first, then project and location in an order that depends on the kind,
 * then a dotted qualified name. The tests build project, package and source-code uins and read
 * them back through the out parameters of convertUin2Qualified. They also round-trip the reference
 * and parent encodings, whose decoders return the input with a null second part when it is not
 * well formed.
 */
using Elrevia.Together.InternalAPI.Util.Persistence;
using Xunit;

namespace Elrevia.Tests.P038
{
    public class UniqueNameUtilTests
    {
        [Fact]
        public void PackageUinsNestUnderTheProjectAndReadBack()
        {
            // A ':' in the project name is escaped as '|' and comes back unescaped.
            string project = UniqueNameUtil.buildProjectPUIN("My:App", false);
            // A package under a project gives a uml:package uin: the escaped project name, then
            // the location src, then the package name.
            string package = UniqueNameUtil.buildChildPackagePUIN(project, "model");
            // A child package keeps the parent's fields and adds ".sub" to the dotted qualified
            // name.
            string child = UniqueNameUtil.buildChildPackagePUIN(package, "sub");
            Assert.Equal("project:src:My|App", project);
            Assert.Equal("uml:package:My|App:src:model", package);
            Assert.Equal("uml:package:My|App:src:model.sub", child);

            string name, domain, location;
            // The three-out overload returns the qualified name and splits out the project
            // (unescaped, "My:App"), the domain and the location.
            Assert.Equal("model.sub", UniqueNameUtil.convertUin2Qualified(child, out name, out domain, out location));
            Assert.Equal(new[] { "My:App", "uml", "src" }, new[] { name, domain, location });
        }

        [Fact]
        public void SourceCodeUinsPutTheLocationBeforeTheProject()
        {
            // The arguments are given as domain, kind, project, location and name, but the
            // location comes before the project in the result.
            string uin = UniqueNameUtil.buildNodePUIN("csharp", "class", "App", "src", "N.C");
            Assert.Equal("csharp:class:src:App:N.C", uin);
            string project, elementType;
            // The two-out overload gives only the project and the element type, here "App" and
            // "class".
            Assert.Equal("N.C", UniqueNameUtil.convertUin2Qualified(uin, out project, out elementType));
            Assert.Equal(new[] { "App", "class" }, new[] { project, elementType });
            Assert.True(UniqueNameUtil.isSourceCodePUIN(uin));
            // Only project and UML package uins have child packages.
            Assert.Null(UniqueNameUtil.buildChildPackagePUIN(uin, "p"));
        }

        [Fact]
        public void LibraryAndVersionAreReadFromTheLeadingFields()
        {
            // Only the library flag differs between these two calls, and isLibraryPUIN tells the
            // two results apart.
            Assert.True(UniqueNameUtil.isLibraryPUIN(UniqueNameUtil.buildProjectPUIN("Lib", true)));
            Assert.False(UniqueNameUtil.isLibraryPUIN(UniqueNameUtil.buildProjectPUIN("Lib", false)));
            // guessVersion returns -1 both for text with no colon and for an unrecognised leading
            // field.
            Assert.Equal(-1, UniqueNameUtil.guessVersion("no separator"));
            Assert.Equal(-1, UniqueNameUtil.guessVersion("unknown:x"));
        }

        [Fact]
        public void ReferenceAndParentUinsDecodeOnlyWhenWellFormed()
        {
            string origin, parent;
            Assert.Equal("ref", UniqueNameUtil.decodeReferenceUin(UniqueNameUtil.encodeReferenceUin("ref", "orig"), out origin));
            Assert.Equal("orig", origin);
            // "a%b%c" is not a well-formed reference encoding. The decoder returns only the text
            // before the first '%', and origin is null.
            Assert.Equal("a", UniqueNameUtil.decodeReferenceUin("a%b%c", out origin));
            Assert.Null(origin);
            Assert.Equal("child", UniqueNameUtil.decodeParentUin(UniqueNameUtil.encodeParentUin("child", "par"), out parent));
            Assert.Equal("par", parent);
            // "x%y" is not a well-formed parent encoding, so it comes back whole with a null
            // parent.
            Assert.Equal("x%y", UniqueNameUtil.decodeParentUin("x%y", out parent));
            Assert.Null(parent);
        }

        [Fact]
        public void OldUinOfAChildMovedToTheProjectRootKeepsItsPackage()
        {
            string package = UniqueNameUtil.buildChildPackagePUIN(UniqueNameUtil.buildProjectPUIN("App", false), "n");
            // The class now at the project root, with qualified name C, gets its old uin by
            // putting the package name in front: n.C.
            Assert.Equal("csharp:class:src:App:n.C",
                UniqueNameUtil.getOldUinOfChild(package, "project:src:App", "csharp:class:src:App:C"));
            string project, elementType;
            // Only the element type is checked, and it shows that a package uin is read as kind
            // "package".
            UniqueNameUtil.convertUin2Qualified(package, out project, out elementType);
            Assert.Equal("package", elementType);
        }
    }
}
