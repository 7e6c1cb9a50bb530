/*
 * Checks that renaming a form's event handler method also rewrites the matching OnClick line in
 * the form's .dfm file. One test goes through the rename job on a temporary project folder. The
 * other calls the refactoring engine's two after-refactoring hooks directly, with a rename
 * described in XML.
 */
using System;
using System.IO;
using System.Xml;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P028
{
    [Collection("SciModel")] // they open projects, whose refactoring manager the IDE holds as one service
    public class DesignerRefactoringTests
    {
        [Fact]
        public void RenamingAMethodRewritesTheFormEventNamingIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p028-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Unit1.pas"), "unit Unit1;\ntype\n  TForm1 = class(TForm)\n    procedure Button1Click(Sender: TObject);\n  end;\nprocedure TForm1.Button1Click(Sender: TObject);\n");
            File.WriteAllText(Path.Combine(folder, "Unit1.dfm"), "object Form1: TForm1\n  object Button1: TButton\n    OnClick = Button1Click\n  end\nend\n");
            IdeHost.IdeCore.Start();

            // The job takes the folder, the old method name and the new one, and must return 0.
            Assert.Equal(0, IdeHost.Jobs030.Rename(new string[] { folder, "Button1Click", "OkClick" }));

            Assert.Contains("    OnClick = OkClick", File.ReadAllLines(Path.Combine(folder, "Unit1.dfm")));
        }

        [Fact]
        public void ARenameWithoutARefactoringViewStillRewritesTheFormEvent()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p028-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only the unit header is written here, so the method and its new name reach the
            // engine solely through the XML description below.
            File.WriteAllText(Path.Combine(folder, "Unit1.pas"), "unit Unit1;\n");
            File.WriteAllText(Path.Combine(folder, "Unit1.dfm"), "object Form1: TForm1\n  object Button1: TButton\n    OnClick = Button1Click\n  end\nend\n");
            IdeHost.IdeCore.Start();
            XmlDocument node = new XmlDocument();
            // SY_METHOD marks a method symbol, Namespace names the unit, and OldName and NewName
            // carry the rename.
            node.LoadXml("<Refactoring Kind=\"RenameRefactoringKind\"><Symbol Kind=\"SY_METHOD\" OldName=\"Button1Click\" Namespace=\"Unit1\" NewName=\"OkClick\"/></Refactoring>");
            RefactoringEngine engine = (RefactoringEngine)ElreviaIDE.GetService(typeof(IRefactoringEngine));
            IRefactoring rename = new P031.BridgeTests.Rename();
            object[] positions = { new BufferPositions(Path.Combine(folder, "Unit1.pas"), "rename") };

            // Setup runs first, then the after hook, both with the same refactoring, node and
            // positions.
            engine.OnAfterRefactoringSetup(rename, node.DocumentElement, null, null, positions);
            engine.OnAfterRefactoring(rename, node.DocumentElement, null, null, positions);

            // The form file's line keeps its four-space indent, and only the handler name changes.
            Assert.Contains("    OnClick = OkClick", File.ReadAllLines(Path.Combine(folder, "Unit1.dfm")));
        }
    }
}
