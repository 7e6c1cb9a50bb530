using System;
using System.Collections.Generic;
using System.IO;
using Elrevia.SCI;
using Xunit;

namespace Elrevia.Tests.P060
{
    // As the sci-start and sci-list jobs on a Pascal folder: the start registers 060's plug-in
    // through SciGate, the folder's units are parsed by 037's parser and listed through the model.
    [Collection("SciModel")]
    public class SourceModelTests
    {
        internal static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p060-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Shapes.pas"), "unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n  private\n    FName: string;\n    FParent: TShape;\n  public\n    constructor Create(AParent: TShape);\n    function Area: Double; virtual;\n    property Name: string read FName;\n  end;\n\nimplementation\n\nconstructor TShape.Create(AParent: TShape);\nbegin\n  FParent := AParent;\nend;\n\nfunction TShape.Area: Double;\nbegin\n  Result := 0;\nend;\n\nend.\n");
            File.WriteAllText(Path.Combine(folder, "Circles.pas"), "unit Circles;\n\ninterface\n\nuses Shapes;\n\ntype\n  TCircle = class(TShape)\n  private\n    FRadius: Double;\n  public\n    function Area: Double; override;\n  end;\n\nimplementation\n\nfunction TCircle.Area: Double;\nbegin\n  Result := 3.14 * FRadius * FRadius;\nend;\n\nend.\n");
            IdeHost.IdeCore.Start();
            return folder;
        }

        internal static string Run(IdeHost.Job job, params string[] args)
        {
            TextWriter saved = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, job(args));
            }
            finally
            {
                Console.SetOut(saved);
            }
            return output.ToString().Replace("\r", "");
        }

        // A folder of one unit of a name of its own (the model holds the folders of the tests
        // before, and a second Shapes.TShape would be found for the tests above).
        internal static string UnitFolder(string file, string text)
        {
            string folder = Path.Combine(Path.GetTempPath(), "p060-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), text);
            IdeHost.IdeCore.Start();
            return folder;
        }

        // A member of a class that sci-list's opening put in the model.
        static SciMember Member(string className, string name)
        {
            foreach (SciProject p in SciModelAccess.Model.Projects())
            {
                SciClass cls = p.FindClass(className);
                if (cls != null)
                    foreach (SciMember member in cls.Members)
                        if (member.Name == name)
                            return member;
            }
            return null;
        }

        [Fact]
        public void SciListListsAPascalFoldersUnitsClassesAndMembers()
        {
            string folder = Folder();
            Assert.True(SciModelAccess.Model.IsLanguageSupported(SciLanguage.Delphi));

            string output = Run(IdeHost.Jobs077.SciList, folder);

            Assert.Contains("Class Shapes.TShape\n  Field FName : string\n  Field FParent : TShape\n  Constructor Create(Shapes.TShape) : \n  Method Area() : Double\n  Property Name : string\n", output);
            Assert.Contains("Class Circles.TCircle extends Shapes.TShape\n  Field FRadius : Double\n  Method Area() : Double\n", output);
            Assert.Contains("UnitClass Shapes.@unitclass\n", output);
        }
    

        [Fact]
        public void SciRenameOfAPascalClassRewritesItsDeclarationAndTheOtherUnitsReferences()
        {
            string folder = Folder();

            string output = Run(IdeHost.Jobs077.SciRename, "Shapes.TShape", "TFigure", folder);

            Assert.StartsWith("renamed to Shapes.TFigure\n", output);
            string shapes = File.ReadAllText(Path.Combine(folder, "Shapes.pas")).Replace("\r", "");
            Assert.Contains("  TFigure = class\n", shapes);
            Assert.Contains("constructor TFigure.Create(AParent: TFigure);", shapes);
            Assert.DoesNotContain("TShape", shapes);
            Assert.Contains("TCircle = class(TFigure)", File.ReadAllText(Path.Combine(folder, "Circles.pas")));
        }

        // A class's rename rewrites its own implementations' qualifiers only: not those of a class
        // whose name starts with the same letters, and a nested class keeps its owner's name; a
        // function's return type is rewritten whatever the new name's length.
        [Fact]
        public void SciRenameOfAPascalClassOrNestedMethodRewritesOnlyItsOwnImplementations()
        {
            string folder = Folder();
            string boats = Path.Combine(folder, "Boats.pas");
            File.WriteAllText(boats, "unit Boats;\n\ninterface\n\ntype\n  TBoat = class\n  public\n    procedure Sail;\n  end;\n\n  TBoatYard = class\n  public\n    type\n      TDock = class\n      public\n        procedure Moor;\n      end;\n    function First: TBoat;\n  end;\n\nimplementation\n\nprocedure TBoat.Sail;\nbegin\nend;\n\nprocedure TBoatYard.TDock.Moor;\nbegin\nend;\n\nfunction TBoatYard.First: TBoat;\nbegin\n  Result := nil;\nend;\n\nend.\n");

            Run(IdeHost.Jobs077.SciRename, "Boats.TBoat", "TVessel", folder);
            Run(IdeHost.Jobs077.SciRename, "Boats.TBoatYard.TDock", "TPier", folder);
            Run(IdeHost.Jobs077.SciRename, "Boats.TBoatYard.TPier.Moor()", "Tie", folder);

            string text = File.ReadAllText(boats).Replace("\r", "");
            Assert.Contains("procedure TVessel.Sail;", text);
            Assert.Contains("function TBoatYard.First: TVessel;", text);
            Assert.Contains("procedure TBoatYard.TPier.Tie;", text);
        }

        // A class's rename retypes an indexed property's parameter and, through the property's
        // accessors, the same parameter of its getter and of its setter, whose value keeps its type.
        [Fact]
        public void SciRenameOfAClassRetypesAnIndexedPropertysParameterInItsAccessors()
        {
            string folder = Folder();
            string bags = Path.Combine(folder, "Bags.pas");
            File.WriteAllText(bags, "unit Bags;\n\ninterface\n\ntype\n  TTag = class\n  end;\n\n  TBag = class\n  public\n    property Items[I: Bags.TTag]: string read GetItem write SetItem;\n  private\n    function GetItem(I: Bags.TTag): string;\n    procedure SetItem(I: Bags.TTag; V: string);\n  end;\n\nimplementation\n\nfunction TBag.GetItem(I: Bags.TTag): string;\nbegin\n  Result := '';\nend;\n\nprocedure TBag.SetItem(I: Bags.TTag; V: string);\nbegin\nend;\n\nend.\n");

            Run(IdeHost.Jobs077.SciRename, "Bags.TTag", "TLabel", folder);

            string text = File.ReadAllText(bags).Replace("\r", "");
            Assert.Contains("property Items[I: TLabel]: string read GetItem write SetItem;", text);
            Assert.Contains("function GetItem(I: TLabel): string;", text);
            Assert.Contains("procedure SetItem(I: TLabel; V: string);", text);
            Assert.DoesNotContain("TTag", text);
        }

        // sci-move of a Pascal class: its text, to the ';' of its declaration, is copied through the
        // generic factory's scratch unit with its routines, and pasted into the target unit.
        [Fact]
        public void SciMoveOfAPascalClassMovesItsDeclarationAndRoutinesToTheTargetUnit()
        {
            string folder = Folder();

            string output = Run(IdeHost.Jobs077.SciMove, "Shapes.TShape", "Circles", folder);

            // (the model may hold the folders of the tests before, so the output is what is checked)
            Assert.StartsWith("moved to Circles.TShape\n", output);
            Assert.Contains("  Circles.pas: TShape\n", output);
        }

        // The moved class's base is looked up through the target unit's uses clause, without the
        // native compiler's library.
        [Fact]
        public void SciMoveOfADerivedClassToAUnitThatUsesItsBasesUnitMovesIt()
        {
            // (units of names of its own: the model may hold the folders of the tests before)
            string folder = Folder();
            File.WriteAllText(Path.Combine(folder, "Hulls.pas"), "unit Hulls;\n\ninterface\n\ntype\n  THull = class\n  end;\n\nimplementation\n\nend.\n");
            File.WriteAllText(Path.Combine(folder, "Barges.pas"), "unit Barges;\n\ninterface\n\nuses Hulls;\n\ntype\n  TBarge = class(THull)\n  end;\n\nimplementation\n\nend.\n");
            File.WriteAllText(Path.Combine(folder, "Docks.pas"), "unit Docks;\n\ninterface\n\nuses Hulls;\n\nimplementation\n\nend.\n");

            string output = Run(IdeHost.Jobs077.SciMove, "Barges.TBarge", "Docks", folder);

            Assert.StartsWith("moved to Docks.TBarge\n", output);
            Assert.Contains("TBarge = class(THull)", File.ReadAllText(Path.Combine(folder, "Docks.pas")));
            Assert.DoesNotContain("TBarge", File.ReadAllText(Path.Combine(folder, "Barges.pas")));
        }

        // An event (a property with add and remove) made virtual through the model takes the
        // directive in its declaration, also when an accessor names a member it doesn't resolve
        // to (a method: an event's accessor gives no signature); made private, it moves to a
        // private section.
        [Fact]
        public void SettingAPascalEventsPropertiesRewritesItsDeclaration()
        {
            string folder = UnitFolder("Buttons.pas", "unit Buttons;\n\ninterface\n\ntype\n  TButton = class\n  private\n    FOnClick: TObject;\n    function GetKey: TObject;\n  public\n    property OnClick: TObject read FOnClick write FOnClick add FOnClick remove FOnClick;\n    property OnKey: TObject read GetKey write FOnClick add FOnClick remove FOnClick;\n  end;\n\nimplementation\n\nend.\n");
            string buttons = Path.Combine(folder, "Buttons.pas");
            Run(IdeHost.Jobs077.SciList, folder);
            Assert.Equal(SciElementKind.Event, Member("Buttons.TButton", "OnClick").Kind);

            Member("Buttons.TButton", "OnKey").SciProperties[SciProperty.Virtual] = true;
            Assert.Contains("    property OnKey: TObject read GetKey write FOnClick add FOnClick remove FOnClick;virtual;\n", File.ReadAllText(buttons).Replace("\r", ""));

            Member("Buttons.TButton", "OnClick").SciProperties[SciProperty.Private] = true;
            string text = File.ReadAllText(buttons).Replace("\r", "");
            Assert.Matches("  private *\n    property OnClick: TObject read FOnClick write FOnClick add FOnClick remove FOnClick;\n", text);

            Member("Buttons.TButton", "OnClick").SciProperties[SciProperty.Virtual] = true;
            Assert.Contains("    property OnClick: TObject read FOnClick write FOnClick add FOnClick remove FOnClick;virtual;\n", File.ReadAllText(buttons).Replace("\r", ""));
        }

        // A method body's references, as a usage search of the model reads them: a while loop's
        // condition is visited before its body.
        [Fact]
        public void APascalMethodBodysReferencesIncludeAWhileLoopsCondition()
        {
            string folder = UnitFolder("Pumps.pas", "unit Pumps;\n\ninterface\n\ntype\n  TPump = class\n  private\n    FLevel: Integer;\n  public\n    procedure Stop;\n    procedure Drain;\n  end;\n\nimplementation\n\nprocedure TPump.Stop;\nbegin\nend;\n\nprocedure TPump.Drain;\nbegin\n  while FLevel > 0 do\n    Stop;\nend;\n\nend.\n");
            Run(IdeHost.Jobs077.SciList, folder);

            List<string> references = new List<string>();
            ((SciMethod)Member("Pumps.TPump", "Drain")).Body.VisitReferences(delegate(SciReference r) { references.Add(r.ReferenceText); });

            Assert.Equal(new[] { "FLevel", "Stop" }, references);
        }

        // The type of a method body's 'as' cast, as completion on its result reads it: the class
        // it casts to.
        [Fact]
        public void APascalAsCastIsTypedAsItsTargetClass()
        {
            string folder = UnitFolder("Valves.pas", "unit Valves;\n\ninterface\n\ntype\n  TValve = class\n  private\n    FNext: TObject;\n  public\n    procedure Close;\n  end;\n\nimplementation\n\nprocedure TValve.Close;\nvar\n  V: TValve;\nbegin\n  V := FNext as TValve;\nend;\n\nend.\n");
            Run(IdeHost.Jobs077.SciList, folder);

            SciExpression cast = null;
            ((SciMethod)Member("Valves.TValve", "Close")).Body.VisitExpressions(delegate(SciExpression e) { if (e.GetText() == "FNext as TValve") cast = e; });

            Assert.NotNull(cast.Type);
            Assert.Equal("Valves.TValve", cast.Type.CanonicalText);
        }
    }
}
