/*
 * Runs refactorings against Pascal sources written into a fresh temp folder and checks the
 * rewritten text or the refactoring view's state. Rename and change-parameters run as IdeHost jobs
 * given the folder and their arguments, while import scope and the conflicting rename go through a
 * module opened in an announced project. The conflict test has an order to keep: an
 * Application.Idle handler must be hooked before Invoke so it can answer the modal rename dialog.
 * The test then pumps messages until the engine reports AfterRefactoringSetup, and finally reads
 * the last refactoring in the view.
 */
using System;
using System.IO;
using System.Windows.Forms;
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
            // A GUID-named folder per test keeps each test's files apart from those of earlier
            // runs and other tests.
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Shapes.pas");
            // Both TShape and TBox declare Area, so the assertions can tell whether the rename
            // touched only the declaration it resolved to: TShape's Area and its implementation
            // become Size, while TBox's keep their name.
            File.WriteAllText(file, "unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n    function Area: Integer;\n  end;\n  TBox = class\n    function Area: Integer;\n  end;\n\nimplementation\n\nfunction TShape.Area: Integer;\nbegin\n  Result := 1;\nend;\n\nfunction TBox.Area: Integer;\nbegin\n  Result := 2;\nend;\n\nend.\n");
            IdeHost.IdeCore.Start();

            // The job's arguments are the folder, the old name and the new name; the test treats a
            // result of 0 as success.
            Assert.Equal(0, IdeHost.Jobs030.Rename(new string[] { folder, "Area", "Size" }));

            string text = File.ReadAllText(file);
            Assert.Contains("TShape = class\n    function Size: Integer;", text);
            Assert.Contains("TBox = class\n    function Area: Integer;", text);
            Assert.Contains("function TShape.Size: Integer;", text);
            Assert.Contains("function TBox.Area: Integer;", text);
        }

        [Fact]
        public void RenameCannotBeAppliedWhenAFileSearchedBeforeTheLastHoldsANameConflict()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Boxes.pas");
            // TBox already has Height, so renaming Width to Height conflicts inside Boxes.pas
            // itself.
            File.WriteAllText(file, "unit Boxes;\n\ninterface\n\ntype\n  TBox = class\n  public\n    Width: Integer;\n    Height: Integer;\n  end;\n\nimplementation\n\nend.\n");
            // Run.pas only reads B.Width and holds no conflict, so the failure must come from the
            // earlier file.
            File.WriteAllText(Path.Combine(folder, "Run.pas"), "program Run;\nuses Boxes;\nvar B: TBox;\nbegin\n  WriteLn(B.Width);\nend.\n");
            IdeHost.IdeCore.Start();
            IOTAProject project = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sDelphiPersonality, false);
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            modules.Announce(project);
            IOTAModule module = modules.OpenModule(file);
            ((IOTASourceEditor)module.CurrentEditor).GetEditView(0).CursorPos = new OTAEditPos(5, 8);
            IRefactoringItem item = ((IRefactorable)module.GetService(typeof(IRefactorable))).GetRefactoring(RefactoringKinds.RenameRefactoringKind);
            item.Update();
            IdeHost.RefactoringView view = (IdeHost.RefactoringView)ElreviaIDE.GetService(typeof(IRefactoringUserInterface));
            // The view is shared across the collection, so its error count is taken as a baseline
            // and the test expects exactly one more.
            int errors = view.Errors;
            // The user names Height in the dialog and keeps the references shown before the rename.
            EventHandler answer = null;
            // Idle fires inside the dialog's modal loop, so this handler fills in the dialog the
            // first time a modal form is open.
            answer = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Modal)
                        continue;
                    // The handler unhooks itself before clicking OK so that later idle events
                    // cannot answer a second time.
                    Application.Idle -= answer;
                    form.Controls.Find("textBoxNewName", true)[0].Text = "Height";
                    ((CheckBox)form.Controls.Find("checkBoxViewRefs", true)[0]).Checked = true;
                    ((Button)form.Controls.Find("buttonOk", true)[0]).PerformClick();
                    return;
                }
            };
            // It is hooked before Invoke because the modal dialog keeps Invoke from returning
            // until someone answers it.
            Application.Idle += answer;
            IRefactoringEngine engine = (IRefactoringEngine)ElreviaIDE.GetService(typeof(IRefactoringEngine));
            bool searched = false;
            RefactoringEvent setUp = delegate { searched = true; };
            engine.AfterRefactoringSetup += setUp;
            try
            {
                item.Invoke();
                // Boxes.pas, searched first, holds the conflict; Run.pas, searched last, none.
                for (DateTime end = DateTime.Now.AddSeconds(30); !searched && DateTime.Now < end; )
                    Application.DoEvents();
            }
            finally
            {
                // Both handlers are removed even if Invoke throws, so no later test in the
                // collection gets answered or flagged by them.
                Application.Idle -= answer;
                engine.AfterRefactoringSetup -= setUp;
            }
            // The refactoring just run is the last one the view lists.
            IRefactoring refactoring = (IRefactoring)view.Refactorings[view.Refactorings.Count - 1];
            // the view's Refactor, once the search has ended
            for (DateTime end = DateTime.Now.AddSeconds(2); !refactoring.CanRefactor && DateTime.Now < end; )
                Application.DoEvents();

            Assert.Equal(errors + 1, view.Errors);
            // After the wait, CanRefactor must still be false: the conflict found in Boxes.pas
            // holds even though Run.pas, searched last, had none.
            Assert.False(refactoring.CanRefactor);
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

            // Given "uses SysUtils;", the unit name is appended after the existing entry with a
            // comma.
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

            // The arguments are the folder, the method name, the old parameter list and the new
            // one, with A and B swapped.
            Assert.Equal(0, IdeHost.Jobs030.ChangeParams(new string[] { folder, "Mix", "A, B: Integer", "B, A: Integer" }));

            // Mix(10, 3) passed 10 as A and 3 as B, so after the swap the call reads Mix(3, 10).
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

            // The const modifier has to travel with A, not stay at the first position.
            Assert.Equal(0, IdeHost.Jobs030.ChangeParams(new string[] { folder, "Say", "const A: string; B: string", "B: string; const A: string" }));

            Assert.Contains("procedure TTalk.Say(B: string; const A: string);\n", File.ReadAllText(Path.Combine(folder, "Talk.pas")));
            // The argument 'it''s' keeps its doubled quote and moves to second place, and '5'
            // moves to first.
            Assert.Contains("  T.Say('5', 'it''s');\n", File.ReadAllText(Path.Combine(folder, "Run.pas")));
        }
    }
}
