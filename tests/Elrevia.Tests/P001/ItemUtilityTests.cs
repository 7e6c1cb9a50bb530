/*
 * Tests the item and string utility tasks: copying files and items, finding, sorting,
 * de-duplicating, replacing, hashing, XPath reads, resource-string messages and version-info
 * lookups. All tests share one TaskRunner per test instance. Items carry an Order metadata value,
 * which lets a test tell apart items with the same spec or check the order of the output.
 */
using System;
using System.IO;
using Elrevia.Build.Tasks.Shared;
using Elrevia.Tests.P073;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P001
{
    [Collection("BuildTasks")]
    public class ItemUtilityTests
    {
        readonly TaskRunner runner = new TaskRunner();

        /// <summary>
        /// The Order value identifies which input item came back, even when two items have specs
        /// that differ only in case.
        /// </summary>
        static ITaskItem Unit(string spec, string order)
        {
            TaskItem item = new TaskItem(spec);
            item.SetMetadata("Order", order);
            return item;
        }

        static string[] Specs(ITaskItem[] items) { return Array.ConvertAll(items, i => i.ItemSpec); }

        [Fact]
        public void CopiesFilesIntoNewFolders()
        {
            string dir = TaskRunner.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "A");
            // The folder "sub" does not exist yet, so the copy must create it.
            Assert.True(runner.Run(new CopyFiles { SourceFiles = new ITaskItem[] { new TaskItem(Path.Combine(dir, "a.txt")) },
                DestinationFiles = new ITaskItem[] { new TaskItem(Path.Combine(dir, "sub", "b.txt")) } }));
            Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "sub", "b.txt")));
        }

        [Fact]
        public void CopiesItemsWithExtraMetadata()
        {
            // There are two metadata names but only one value. The expected result pairs them by
            // position: Form gets "Form1" and Kind gets "". The existing Order metadata is copied
            // along.
            CopyItem copy = new CopyItem { Source = new[] { Unit("a.pas", "1") }, MetaDataNames = new[] { "Form", "Kind" }, MetaDataValues = new[] { "Form1" } };
            Assert.True(runner.Run(copy));
            Assert.Equal("1", copy.Dest[0].GetMetadata("Order"));
            Assert.Equal("Form1", copy.Dest[0].GetMetadata("Form"));
            Assert.Equal("", copy.Dest[0].GetMetadata("Kind"));
        }

        [Fact]
        public void FindsItemsByFileNameIgnoringCase()
        {
            ITaskItem[] units = { Unit("a.pas", "1"), Unit("b.pas", "2"), Unit("A.PAS", "3") };
            FindItems find = new FindItems { Filenames = "a.pas;c.pas", Inputs = units };
            Assert.True(runner.Run(find));
            // "a.pas" matches both a.pas and A.PAS, orders 1 and 3. "c.pas" matches nothing and
            // adds nothing.
            Assert.Equal(new[] { "1", "3" }, Array.ConvertAll(find.Outputs, i => i.GetMetadata("Order")));

            FindItem one = new FindItem { Filename = "c.pas", In = units };
            Assert.True(runner.Run(one));
            // A name with no match still yields an item whose spec is that name.
            Assert.Equal("c.pas", one.Item.ItemSpec);
        }

        [Fact]
        public void SortsItemsByMetadataAsNumbersOrText()
        {
            // The sort writes its result back into Items. As integers, 9 < 10 < 100, giving b, a,
            // c.
            ItemSort sort = new ItemSort { Items = new[] { Unit("a", "10"), Unit("b", "9"), Unit("c", "100") }, MetaName = "Order", ValueIsInt = true, Ascending = true };
            Assert.True(runner.Run(sort));
            Assert.Equal(new[] { "b", "a", "c" }, Specs(sort.Items));

            // As text, "9" > "100" > "10" in descending order, so the order is b, c, a. The run
            // starts from the b, a, c order left by the first run.
            sort.ValueIsInt = false;
            sort.Ascending = false;
            Assert.True(runner.Run(sort));
            Assert.Equal(new[] { "b", "c", "a" }, Specs(sort.Items));
        }

        [Fact]
        public void JoinsItemsWithoutDuplicates()
        {
            ExpandItemNoDups join = new ExpandItemNoDups { Source = new[] { Unit("b.pas", "1"), Unit("a.pas", "2"), Unit("b.pas", "3") } };
            Assert.True(runner.Run(join));
            // The second b.pas is dropped, and the first one keeps its place.
            Assert.Equal("b.pas;a.pas", join.Value);
        }

        [Fact]
        public void ReplacesTextInEachDelimitedPart()
        {
            StringReplace replace = new StringReplace { Input = "a.pas;b.pas", Delimiter = ";", Replace = ".pas", With = ".dcu" };
            Assert.True(runner.Run(replace));
            Assert.Equal(new[] { "a.dcu", "b.dcu" }, replace.Output);
        }

        [Fact]
        public void HashesAFileWithSha256()
        {
            string file = Path.Combine(TaskRunner.TempDir(), "abc.txt");
            File.WriteAllText(file, "abc");
            GetFileHash hash = new GetFileHash { InputFile = new TaskItem(file) };
            Assert.True(runner.Run(hash));
            // This is the standard SHA-256 digest of the three bytes "abc", in uppercase hex.
            // WriteAllText adds no byte order mark.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", hash.Hash);

            // Hashing a file that does not exist makes the task fail rather than return an empty
            // hash.
            Assert.False(runner.Run(new GetFileHash { InputFile = new TaskItem(file + ".missing") }));
        }

        [Fact]
        public void ReadsXmlValuesByXPathWithNamespaces()
        {
            string file = Path.Combine(TaskRunner.TempDir(), "p.xml");
            File.WriteAllText(file, "<p xmlns='urn:p'><c n='Debug'/><c n='Release'>R</c></p>");
            // The document sits in the default namespace urn:p, so the XPath must use the "x"
            // prefix declared in the Namespaces fragment.
            GetXmlValues read = new GetXmlValues { InputFile = new TaskItem(file), XPath = "//x:c/@n", Namespaces = "<Namespace Prefix='x' Uri='urn:p'/>" };
            Assert.True(runner.Run(read));
            Assert.Equal(new[] { "Debug", "Release" }, Specs(read.Values));

            // Without a prefix, "//c" looks for elements in no namespace, so nothing matches.
            read.XPath = "//c";
            Assert.True(runner.Run(read));
            Assert.Empty(read.Values);
        }

        [Fact]
        public void LogsAMessageFromTheTasksResourceStrings()
        {
            // The first FormatString names a resource string and fills it with Arg0. The second is
            // used as literal text, and Arg1 and Arg2 fill {0} and {1}.
            Assert.True(runner.Run(new MessageMap { FormatString = "strUWPMissingFile", Arg0 = "app.png", Importance = "High" }));
            Assert.True(runner.Run(new MessageMap { FormatString = "Copied {0} to {1}", Arg1 = "a", Arg2 = "b" }));
            Assert.Equal(new[] { "File 'app.png' does not exist.", "Copied a to b" }, runner.Messages.ToArray());
        }

        [Fact]
        public void ReadsAVersionInfoValueAndFailsOnAMissingOne()
        {
            // Each pair is split at its first "=" only, so the Comments value stays "a=b".
            GetVersionInfoValue get = new GetVersionInfoValue { KeyValuePairs = new[] { "CompanyName=X", "Comments=a=b" }, Name = "Comments" };
            Assert.True(runner.Run(get));
            Assert.Equal("a=b", get.Value);

            get.Name = "FileVersion";
            Assert.False(runner.Run(get));
            Assert.Equal("No value for the version info key 'FileVersion'.", runner.Errors[0].Message);
        }
    }
}
