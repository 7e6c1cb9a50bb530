using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P051
{
    // The refactoring dialogs (and 029's find-usages dialog) open under Xvfb with the layout and
    // texts of their resx.
    public class DialogsTests
    {
        [Fact]
        public void TheRefactoringDialogsOpen()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, IdeHost.Jobs051.Dialogs(new string[0]));
            }
            finally
            {
                Console.SetOut(console);
            }
            string text = output.ToString();
            Assert.Contains("ChangeSignatureDialog \"Change Parameters\"", text);
            Assert.Contains("DataGrid dgParameters", text);
            Assert.Contains("SafeDeleteDialog \"Safe Delete\"", text);
            Assert.Contains("Button btnOk \"OK\"", text);
            Assert.Contains("SfuDialog \"Search for Usages\"", text);
            Assert.DoesNotContain(": closed", text);
        }
    }
}
