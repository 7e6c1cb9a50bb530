/*
 * Creates new model elements for a Delphi project by writing small Delphi source snippets, parsing
 * them with the project's generic factory, and picking the wanted element out of the parse result.
 * Members, classes, delegates, inheritances, parameters and directives follow this text-then-parse
 * path; tags, namespaces, transferables and types are constructed directly. The second interface's
 * lower-case methods forward through AsSciFactory to the matching SciFactory method and cast the
 * result, turning integer kinds into enum values on the way.
 */
using System;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI;
using Elrevia.SCI.Impl;

namespace Elrevia.SCI.Impl.Delphi {
    internal class DelphiFactory : SciFactory, com.elrevia.tg.sci.SciFactory {
        /// <summary>
        /// Project whose generic factory parses every snippet; it is also passed to new namespaces
        /// and to CreateClass.
        /// </summary>
        private DelphiProject project;

        internal DelphiFactory(DelphiProject project) {
            this.project = project;
        }


        /// <summary>
        /// Looked up from the project on each use rather than cached.
        /// </summary>
        private SciGenericFactory GenericFactory {
            get { return project.GetGenericFactory(); }
        }

        /// <summary>
        /// Parses a single member declaration, with null passed as the second argument.
        /// </summary>
        private SciMember NewMember(String text) {
           return GenericFactory.NewMember(text, null);
        }

        /// <summary>
        /// A property cannot stand alone because its read and write clauses name the getter and
        /// setter, so a whole unit is parsed. The property is then dug out: the file's namespace
        /// declaration, its first class part, the class built from that part, and finally the
        /// class's first compound member.
        /// </summary>
        private SciMember NewMember(SciElementKind kind) {
            if(SciElementKind.Property == kind) {
                String text = "unit Untitled;\r\ninterface\r\n"
                    + "    type Class1 = class\r\n"
                    + "        procedure SetProperty1(val: Integer);\r\n"
                    + "        function GetProperty1: Integer;\r\n"
                    + "        property Property1 : Integer read GetProperty1 write SetProperty1;\r\n"
                    + "end;\r\nimplementation\r\n"
                    + "        procedure Class1.SetProperty1(val: Integer);\r\n"
                    + "        begin\r\n"
                    + "        end;\r\n"
                    + "        function Class1.GetProperty1: Integer;\r\n"
                    + "        begin\r\n"
                    + "            return 0;\r\n"
                    + "        end;\r\n"
                    + "end.\r\n";
                SciFile file = GenericFactory.NewFile(text);
                SciNamespaceDeclaration nd = (SciNamespaceDeclaration)AlgUtil.Find(file.Objects, 
                    delegate(Object o) {return o is SciNamespaceDeclaration;});
                Common.Source.SourceClassPart part = (Common.Source.SourceClassPart)AlgUtil.Find(nd.Objects, 
                    delegate(Object o) {return o is SciClassPart;});
                SciClass theClass = AbstractGenericFactory.CreateClass(project, part);
                SciMember property = (SciMember)AlgUtil.Find(theClass.Objects, 
                    delegate(Object o) {return o is SciCompoundMember;});
                return property;
            }
            // Constructor, destructor, method and field get a one-line declaration. UnitClass and
            // Event leave the text null and still go on to NewMember, while any other kind returns
            // null here.
            String memberText = null;
            switch(kind) {
                case SciElementKind.Constructor:
                    memberText = "constructor Create;\n";
                    break;
                case SciElementKind.Destructor:
                    memberText = "destructor Destroy; override;\n";
                    break;
                case SciElementKind.Method:
                    memberText = "procedure Proc1;\n";
                    break;
                case SciElementKind.Field:
                    memberText = "var Field1:integer;\n";
                    break;
                case SciElementKind.UnitClass:
                case SciElementKind.Event:
                    break;
                default: return null;
            }
            SciMember member = NewMember(memberText);
            // Constructors and destructors get a body that calls the inherited routine of the same
            // name, such as inherited Create.
            switch(kind) {
                case SciElementKind.Constructor:
                    ((SciRoutine)member).Body = GenericFactory.NewCodeBlock("begin\n\tinherited Create;\nend;\n");
                    break;
                case SciElementKind.Destructor:
                    ((SciRoutine)member).Body = GenericFactory.NewCodeBlock("begin\n\tinherited Destroy;\nend;\n");
                    break;
            }
            return member;
        }


        SciCodeBlock SciFactory.NewCodeBlock() {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Both variants are declared of object; the function form returns integer. The snippet is
        /// parsed as a class under a type keyword and cast to SciDelegate.
        /// </summary>
        SciDelegate SciFactory.NewDelegate(Boolean isProcedure) {
            String text = isProcedure?
                "Delegate1 = procedure of object;\n": "Delegate1 = function:integer of object;\n";
            return (SciDelegate)GenericFactory.NewClass("type\n" + text);
        }

        SciMemberDefinition SciFactory.NewMemberDefinition(SciMember SciMember) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// True reuses the Proc1 procedure template, while false parses a function Func returning
        /// integer.
        /// </summary>
        SciMethod SciFactory.NewMethod(Boolean isProcedure) {
            return isProcedure? (SciMethod)NewMember(SciElementKind.Method): (SciMethod)NewMember("function Func: integer;");
        }

        SciMethod SciFactory.NewMethod() {
            return (SciMethod)NewMember(SciElementKind.Method);
        }

        /// <summary>
        /// Returns a stub tag without any parsing.
        /// </summary>
        SciTag SciFactory.NewTag() {
            return new Common.Source.SourceTagStub();
        }

        SciFile SciFactory.NewFile() {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Parses a class deriving from the placeholder name Unknown and returns its first
        /// inheritance entry.
        /// </summary>
        SciInheritance SciFactory.NewInheritance() {
            SciClass theClass = GenericFactory.NewClass("type\nClass1 = class(Unknown)\nend;\n");
            return (SciInheritance)AlgUtil.Nth(theClass.Inheritances, 0);
        }

        SciMember SciFactory.NewMember(SciElementKind kind) {
            return NewMember(kind);
        }

        /// <summary>
        /// Built directly with the name Namespace1, not parsed.
        /// </summary>
        SciNamespace SciFactory.NewNamesapce() {
            return new Common.Source.SourceNamespace("Namespace1", null, project);        
        }

        /// <summary>
        /// UnitClass is refused here, before NewMember is reached.
        /// </summary>
        SciCompoundMember SciFactory.NewCompoundMember(SciElementKind kind) {
            if(SciElementKind.UnitClass == kind) return null;

            return (SciCompoundMember)NewMember(kind);
        }

        /// <summary>
        /// A single Integer parameter named param1.
        /// </summary>
        SciParameter SciFactory.NewParameter() {
            String text = "param1:Integer";
            return GenericFactory.NewParameter(text);
        }

        SciField SciFactory.NewField() {
            return (SciField)NewMember(SciElementKind.Field);
        }

        /// <summary>
        /// Each supported kind has a minimal declaration with a numbered placeholder name, parsed
        /// under a type keyword. Other kinds return null.
        /// </summary>
        SciClass SciFactory.NewClass(SciElementKind kind) {
            String text;
            switch(kind) {
                case SciElementKind.Class: text = "Class1 = class\nend;\n"; break;
                case SciElementKind.Delegate: text = "Delegate1 = procedure of object;\n";break;
                case SciElementKind.Enum: text = "Enum1 = (Field1);\n";break;
                case SciElementKind.Interface: text = "Interface1 = interface\nend;\n";break;
                case SciElementKind.Struct: text = "Struct1 = record\nend;\n";break;
                default: return null; 
            }
            return (SciClass) GenericFactory.NewClass("type\n" + text);
        }

        /// <summary>
        /// No accessor is created for any kind.
        /// </summary>
        SciAccessor SciFactory.NewAccessor(SciElementKind kind) {
            return null;
        }

        /// <summary>
        /// Only Using is handled. A throwaway unit with a uses clause is parsed, and the first
        /// object of the file is returned, with the foreach cast assuming it is a directive. Other
        /// kinds, or a file with no objects, return null.
        /// </summary>
        SciDirective SciFactory.NewDirective(SciDirectiveKind kind) {
            switch(kind) {
                case SciDirectiveKind.Using:
                    String text = "uses System;\n";
                    SciFile include = GenericFactory.NewFile("unit tempunit;\ninterface\n"
                        + text
                        + "\nimplementation\nend.");
                    foreach(SciDirective directive in include.Objects) {
                        return directive;
                    }
                    break;
            }
            return null;
        }

        SciTransferable SciFactory.NewTransferable() {
            return new DelphiTransferable();
        }

        /// <summary>
        /// SciFactory members are implemented explicitly, so they can only be called through an
        /// interface-typed reference. This property supplies one for the forwarding methods below.
        /// </summary>
        private SciFactory AsSciFactory { get { return this; } }


        com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciFactory.newMemberDefinition(com.elrevia.tg.sci.SciMember sciMember) {
            return (com.elrevia.tg.sci.SciMemberDefinition)AsSciFactory.NewMemberDefinition((SciMember)sciMember);
        }

        /// <summary>
        /// An attribute is made as a field.
        /// </summary>
        com.elrevia.tg.sci.SciAttribute com.elrevia.tg.sci.SciFactory.newAttribute() {
            return (com.elrevia.tg.sci.SciAttribute)AsSciFactory.NewField();
        }

        com.elrevia.tg.sci.SciTag com.elrevia.tg.sci.SciFactory.newTag() {
            return (com.elrevia.tg.sci.SciTag)AsSciFactory.NewTag();
        }

        /// <summary>
        /// An operation is made through the parameterless NewMethod, so it is always a procedure.
        /// </summary>
        com.elrevia.tg.sci.SciOperation com.elrevia.tg.sci.SciFactory.newOperation() {
            return (com.elrevia.tg.sci.SciOperation)AsSciFactory.NewMethod();
        }

        com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciFactory.newNamespace() {
            return (com.elrevia.tg.sci.SciNamespace)AsSciFactory.NewNamesapce();
        }

        com.elrevia.tg.sci.SciThrowSpecifier com.elrevia.tg.sci.SciFactory.newThrowSpecifier() {
            throw new Exception("The method or operation is not implemented.");
        }

        com.elrevia.tg.sci.SciJavaImport com.elrevia.tg.sci.SciFactory.newJavaImport() {
            throw new Exception("The method or operation is not implemented.");
        }

        com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciFactory.newCodeBlock() {
            return (com.elrevia.tg.sci.SciCodeBlock)AsSciFactory.NewCodeBlock();
        }

        com.elrevia.tg.sci.SciInheritance com.elrevia.tg.sci.SciFactory.newInheritance() {
            return (com.elrevia.tg.sci.SciInheritance)AsSciFactory.NewInheritance();
        }

        com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciFactory.newParameter() {
            return (com.elrevia.tg.sci.SciParameter)AsSciFactory.NewParameter();
        }

        /// <summary>
        /// The integer is cast straight to SciElementKind, so callers must pass the enum's numeric
        /// values.
        /// </summary>
        com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciFactory.newClass(Int32 kind) {
            return (com.elrevia.tg.sci.SciClass)AsSciFactory.NewClass((SciElementKind)kind);
        }

        com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciFactory.newFile() {
            return (com.elrevia.tg.sci.SciFile)AsSciFactory.NewFile();
        }

        /// <summary>
        /// As in newClass, the integer is cast directly, here to SciDirectiveKind.
        /// </summary>
        com.elrevia.tg.sci.SciDirective com.elrevia.tg.sci.SciFactory.newDirective(Int32 kind) {
            return (com.elrevia.tg.sci.SciDirective)AsSciFactory.NewDirective((SciDirectiveKind)kind);
        }

        com.elrevia.tg.sci.SciTransferable com.elrevia.tg.sci.SciFactory.newTransferable() {
            return (com.elrevia.tg.sci.SciTransferable)AsSciFactory.NewTransferable();
        }

        /// <summary>
        /// The new type only wraps the referenced element; nothing is parsed.
        /// </summary>
        SciType SciFactory.NewType(SciElement referencedElement) {
            return new Common.Instantiations.TypeOnRE(referencedElement);
        }

        SciInterfaceMemberSpecifier SciFactory.NewInterfaceMemberSpecifier(SciMember member) {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
