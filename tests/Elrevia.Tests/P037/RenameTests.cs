using System;
using System.IO;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P037
{
    [Collection("SciModel")] // the rename opens a project, whose refactoring manager the IDE holds as one service
    public class RenameTests
    {
        [Fact]
        public void RenameChangesOnlyTheNamesThatResolveToTheDeclaration()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Shapes.pas");
            File.WriteAllText(file, "unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n    function Area: Integer;\n  end;\n  TBox = class\n    function Area: Integer;\n  end;\n\nimplementation\n\nfunction TShape.Area: Integer;\nbegin\n  Result := 1;\nend;\n\nfunction TBox.Area: Integer;\nbegin\n  Result := 2;\nend;\n\nend.\n");
            IdeHost.IdeCore.Start();

            Assert.Equal(0, IdeHost.Jobs030.Rename(new string[] { folder, "Area", "Size" }));

            string text = File.ReadAllText(file);
            Assert.Contains("TShape = class\n    function Size: Integer;", text);
            Assert.Contains("TBox = class\n    function Area: Integer;", text);
            Assert.Contains("function TShape.Size: Integer;", text);
            Assert.Contains("function TBox.Area: Integer;", text);
        }

        [Fact]
        public void ImportScopeAddsTheUnitByItsNameToTheUsesClause()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Shapes.pas");
            File.WriteAllText(file, "unit Shapes;\n\ninterface\n\nuses SysUtils;\n\nimplementation\n\nend.\n");
            IdeHost.IdeCore.Start();
            IOTAProject project = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sDelphiPersonality, false);
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            modules.Announce(project);
            IOTAModule module = modules.OpenModule(file);
            IImportScopeRefactoringItem item = (IImportScopeRefactoringItem)((IRefactorable)module.GetService(typeof(IRefactorable))).GetRefactoring(RefactoringKinds.ImportNamespaceKind);

            item.ImportScope("Classes");

            Assert.Contains("uses SysUtils, Classes;\n", File.ReadAllText(file));
        }

        [Fact]
        public void ChangeParamsReordersTheArgumentsOfACallInsideAnotherCall()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Calc.pas"), "unit Calc;\ninterface\ntype\n  TCalc = class\n    function Mix(A, B: Integer): Integer;\n  end;\nimplementation\nfunction TCalc.Mix(A, B: Integer): Integer;\nbegin\n  Result := A - B;\nend;\nend.\n");
            File.WriteAllText(Path.Combine(folder, "Run.pas"), "program Run;\nuses Calc;\nvar C: TCalc;\nbegin\n  WriteLn(C.Mix(10, 3));\nend.\n");
            IdeHost.IdeCore.Start();

            Assert.Equal(0, IdeHost.Jobs030.ChangeParams(new string[] { folder, "Mix", "A, B: Integer", "B, A: Integer" }));

            Assert.Contains("  WriteLn(C.Mix(3, 10));\n", File.ReadAllText(Path.Combine(folder, "Run.pas")));
        }

        [Fact]
        public void ChangeParamsKeepsAConstParameterApartAndQuotesStringArguments()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Talk.pas"), "unit Talk;\ninterface\ntype\n  TTalk = class\n    procedure Say(const A: string; B: string);\n  end;\nimplementation\nprocedure TTalk.Say(const A: string; B: string);\nbegin\nend;\nend.\n");
            File.WriteAllText(Path.Combine(folder, "Run.pas"), "program Run;\nuses Talk;\nvar T: TTalk;\nbegin\n  T.Say('it''s', '5');\nend.\n");
            IdeHost.IdeCore.Start();

            Assert.Equal(0, IdeHost.Jobs030.ChangeParams(new string[] { folder, "Say", "const A: string; B: string", "B: string; const A: string" }));

            Assert.Contains("procedure TTalk.Say(B: string; const A: string);\n", File.ReadAllText(Path.Combine(folder, "Talk.pas")));
            Assert.Contains("  T.Say('5', 'it''s');\n", File.ReadAllText(Path.Combine(folder, "Run.pas")));
        }
    }
}
