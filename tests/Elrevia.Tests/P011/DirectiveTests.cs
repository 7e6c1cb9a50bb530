/*
 * Writes .aspx text to a temp file, opens it through VirtualFiles as an AspPageFile and checks the
 * parsed directives. It covers default values, where a newly set attribute is inserted, how the
 * directive kind is chosen, and how setting Html rewrites the file behind the directives. Each
 * test deletes its own file.
 */
using System;
using System.IO;
using Elrevia.Studio.AspHost;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P011
{
    public class DirectiveTests
    {
        /// <summary>
        /// A Page directive followed by a Register directive with no trailing newline, so the
        /// constant's Length is exactly where the directives end.
        /// </summary>
        private const string Directives = "<%@ Page Language=\"C#\" CodeBehind=\"Default.aspx.cs\" Inherits=\"Web._Default\" %>\n"
            + "<%@ Register TagPrefix=\"uc\" TagName=\"Menu\" Src=\"~/Controls/Menu.ascx\" %>";

        /// <summary>
        /// IdeCore.Start runs before VirtualFiles is used. The caller gets the file path back so it
        /// can delete the file.
        /// </summary>
        private static AspPageFile OpenPage(string text, out string file)
        {
            IdeCore.Start();
            file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".aspx");
            File.WriteAllText(file, text);
            return new AspPageFile(new VirtualFiles().OpenFile(file));
        }

        [Fact]
        public void APagesDirectivesAreReadAndANewAttributeGoesAfterTheLastOne()
        {
            string file;
            AspPageFile page = OpenPage(Directives + "\n<html></html>", out file);

            Assert.Equal("Default.aspx.cs", page.DocumentDirective.CodeBehind);
            Assert.Equal("Web._Default", page.DocumentDirective.CodeBehindClassName);
            // AutoEventWireup is not in the text, so true here is the default value.
            Assert.True(page.DocumentDirective.AutoEventWireup);
            Assert.Null(page.PageDirective.MasterPageFile);
            Assert.Equal("Register", ((Directive)page.Directives[1]).DirectiveName);
            // DirectivesEnd is the offset just past the last "%>". Example: with this constant it
            // equals Directives.Length, and Html is everything after it.
            Assert.Equal(Directives.Length, page.DirectivesEnd);
            Assert.Equal("\n<html></html>", page.Html);

            // Setting MasterPageFile on PageDirective shows up in DocumentDirective's dictionary.
            // The key is found in lower case, while "Language" is found in its written case.
            page.PageDirective.MasterPageFile = "~/Site.master";
            DirectiveAttribute added = (DirectiveAttribute)page.DocumentDirective.Dictionary["masterpagefile"];
            Assert.True(added.Modified);
            // The new attribute sits at the " %>" that closes the Page directive, before the
            // Register line. Its text starts with a space, so inserting it keeps the attributes
            // apart.
            Assert.Equal(Directives.IndexOf(" %>"), added.Offset);
            Assert.Equal(" MasterPageFile=\"~/Site.master\"", added.ToString());
            Assert.False(((DirectiveAttribute)page.DocumentDirective.Dictionary["Language"]).Modified);
            File.Delete(file);
        }

        [Fact]
        public void TheDocumentDirectiveIsTheFilesKindAndANamelessOneIsThePages()
        {
            string file;
            AspPageFile page = OpenPage("<%@ Control Language=\"C#\" %>", out file);
            // A Control directive gives a ControlDirective, and PageDirective is null because the
            // file is not a page.
            Assert.IsType<ControlDirective>(page.DocumentDirective);
            Assert.Null(page.PageDirective);
            File.Delete(file);

            // A directive with no name is read as a Page directive.
            page = OpenPage("<%@ Language=\"C#\" %>", out file);
            Assert.Equal("C#", page.PageDirective.Language);
            File.Delete(file);
        }

        [Fact]
        public void SettingThePagesHtmlRewritesItsBufferAfterTheDirectives()
        {
            string file;
            AspPageFile page = OpenPage(Directives + "<html></html>", out file);

            page.Html = "<p></p>";

            // The directives are kept byte for byte and only the text after DirectivesEnd is
            // replaced, both on disk and in Html.
            Assert.Equal(Directives + "<p></p>", File.ReadAllText(file));
            Assert.Equal("<p></p>", page.Html);
            File.Delete(file);
        }
    }
}
