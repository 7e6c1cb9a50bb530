/*
 * Turns a parsed Pascal syntax tree back into source text and writes it through an
 * IndentedTextWriter, raising and lowering the indent level as constructs nest. SetWriter must be
 * called before any printing method, because every write goes through the writer field.
 * PrintStatement handles statements and PrintExpression handles declarations, types and
 * expressions, and the two recurse into each other and into PrintMethod, PrintDeclSection and the
 * attribute and property helpers. Two shared flags, printSeperator and printNewLine, decide
 * whether a statement ends with ';' and a line break. Nested constructs save these flags, set them
 * for their children and restore them afterwards. Comment text, asm blocks, compound nodes reached
 * as expressions and floating-point literals are copied from the symbol manager, so with no
 * manager they print nothing.
 */
using System;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
	internal class ASTPrinter
	{
		/// <summary>
		/// Supplies the indent string for every writer made here and the wrap column for
		/// WrapTextWriter.
		/// </summary>
		DelphiCodeGeneratorOptions options;
		/// <summary>
		/// Output target for every Write call. It stays null until SetWriter runs, so printing
		/// before that throws NullReferenceException.
		/// </summary>
		IndentedTextWriter writer;
		/// <summary>
		/// When true, PrintStatement ends the statement with ';'. Constructs that embed a child
		/// statement clear it so the ';' is written once, by the outer statement.
		/// </summary>
		bool printSeperator;
		/// <summary>
		/// When true, PrintStatement, PrintEnd, PrintMethod and PrintDeclSection finish with a line
		/// break.
		/// </summary>
		bool printNewLine;
		/// <summary>
		/// Gives the original source text of a node. It may be null, and then WriteNodeText writes
		/// nothing.
		/// </summary>
		DelphiProjectSymbolManager manager;

		/// <summary>
		/// Both flags start on, so a top-level statement prints as a complete line ending in ';'.
		/// The writer is left unset until SetWriter is called.
		/// </summary>
		public ASTPrinter (DelphiCodeGeneratorOptions options, DelphiProjectSymbolManager manager)
		{
			this.options       = options;
			printSeperator     = true;
			printNewLine       = true;
			this.manager       = manager;
		}

		/// <summary>
		/// Lets a caller stop the trailing line breaks that statements, sections, method headers
		/// and PrintEnd would otherwise write.
		/// </summary>
		public bool PrintNewLine
		{
			get { return printNewLine; }
			set { printNewLine = value; }
		}

		IndentedTextWriter NewIndentedWriter (TextWriter w)
		{
			return new IndentedTextWriter (w, options.IndentString); 
		}

		/// <summary>
		/// Builds a two-layer writer: a WrappedTextWriter over the target, using '|' and the
		/// configured wrap column, with an IndentedTextWriter on top. The wrapper gets a
		/// back-reference to the indenting writer only after that writer exists, so the wrapper can
		/// reach the indent state of the layer above it.
		/// </summary>
		IndentedTextWriter WrapTextWriter (TextWriter w, bool indentNextLines)
		{
			WrappedTextWriter tempWriter;
			tempWriter = new Elrevia.Delphi.WrappedTextWriter (w, '|', options.WrapLocation, true);
			IndentedTextWriter indentedWriter;
			indentedWriter = NewIndentedWriter (tempWriter);
			tempWriter.IndentedWriter = indentedWriter;
			return indentedWriter;
		}

		/// <summary>
		/// Wraps a plain TextWriter with the configured indent string and starting indent level.
		/// Passing null clears the writer, and a new writer must then be set before anything else
		/// is printed.
		/// </summary>
		public void SetWriter (TextWriter w, int indent)
		{
			if (w != null) {
				writer = NewIndentedWriter (w); 
				writer.Indent = indent;
			} else {
				writer = null;
			}
		}

		/// <summary>
		/// Uses the given writer as it is, keeping its current indent and any wrapping set up by
		/// the caller.
		/// </summary>
		public void SetWriter (IndentedTextWriter w)
		{ 
			writer = w;
		}		

		public void PrintBegin ()
		{ 
			WriteLine ("begin");	
		}

		public void PrintEnd ()
		{ 
			// The line break after "end;" depends on printNewLine, so a caller that joins several
			// blocks can hold it back.
			Write ("end;");
			if (printNewLine) WriteLine ();
		}

		/// <summary>
		/// Reads and writes the writer's own indent level, so the writer must be set before this is
		/// used.
		/// </summary>
		public int Indent
		{
			get { return writer.Indent; }
			set { writer.Indent = value; }
		}

		void Write (string s)
		{
			writer.Write(s);
		}

		void Write (char c)
		{
			writer.Write (c);
		}

		void WriteLine (string s)
		{
			writer.WriteLine(s);
		}

		void WriteLine ()
		{
			writer.WriteLine();
		}

		/// <summary>
		/// Copies the node's source text as the manager reports it. The text is not rebuilt from
		/// the node's fields.
		/// </summary>
		void WriteNodeText (Node n)
		{
			if (manager != null) {
				writer.Write (manager.TextForNode(n));
			}	
		}

		/// <summary>
		/// Writes only the comments placed before the node. A comment with style None gets no
		/// separator. Cpp and DocComment comments are always followed by a line break. Other styles
		/// get a space when inline and a line break otherwise.
		/// </summary>
		void PrintComment (Node node, bool inline)
		{
			for (CommentNode c = node.comment; c != null; c = c.next) {
				if (!c.isPostComment) {
					WriteNodeText (c);
					if (c.style != CommentStyle.None) {
						if (inline && (c.style != CommentStyle.Cpp) && (c.style != CommentStyle.DocComment)) {
							Write (" ");
						} else {
							WriteLine ();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same walk over the comment chain, but only for comments that follow the node. Here the
		/// None style is not singled out, so every post-comment gets a space or a line break.
		/// </summary>
		void PrintPostComments (Node node, bool inline)
		{
			for (CommentNode c = node.comment; c != null; c = c.next) {
				if (c.isPostComment) {
					WriteNodeText (c);
					if (inline && (c.style != CommentStyle.Cpp) && (c.style != CommentStyle.DocComment)) {
						Write (" ");
					} else {
						WriteLine ();
					}
				}
			}
		}

		/// <summary>
		/// Prints a chain linked through next, ending each statement with ';'. The caller's
		/// separator setting is restored in finally, even if printing throws. printNewLine is left
		/// as the caller set it.
		/// </summary>
		public void PrintLinkedStatements (Statement start)
		{
			bool oldPrintSeperator = printSeperator;
			try {
				printSeperator = true;
				while (start != null) {
					PrintStatement (start);
					start = start.next;
				}
			}
			finally {
				printSeperator = oldPrintSeperator;
			}
		}

		/// <summary>
		/// Maps one modifier to its keyword. None is written literally as "none", ClassOperator
		/// becomes two words, and any value not listed writes nothing.
		/// </summary>
		public void PrintModifier (Modifiers m)
		{
			switch (m) {
				case Modifiers.None:
					Write ("none");
					break;
				case Modifiers.Absolute:
					Write ("absolute");
					break;
				case Modifiers.Abstract:
					Write ("abstract");
					break;
				case Modifiers.Add:
					Write ("add");
					break;
				case Modifiers.Assembler:
					Write ("assembler");
					break;
				case Modifiers.Automated:
					Write ("automated");
					break;
				case Modifiers.CDecl:
					Write ("cdecl");
					break;
				case Modifiers.Class:
					Write ("class");
					break;
				case Modifiers.Contains:
					Write ("contains");
					break;
				case Modifiers.Default:
					Write ("default");
					break;
				case Modifiers.Deprecated:
					Write ("deprecated");
					break;
				case Modifiers.DispId:
					Write ("dispid");
					break;
				case Modifiers.Dynamic:
					Write ("dynamic");
					break;
				case Modifiers.Experimental:
					Write ("experimental");
					break;
				case Modifiers.Export:
					Write ("export");
					break;
				case Modifiers.External:
					Write ("external");
					break;
				case Modifiers.Far:
					Write ("far");
					break;
				case Modifiers.Final:
					Write ("final");
					break;
				case Modifiers.Forward:
					Write ("forward");
					break;
				case Modifiers.ILCode:
					Write ("ilcode");
					break;
				case Modifiers.Implements:
					Write ("implements");
					break;
				case Modifiers.Index:
					Write ("index");
					break;
				case Modifiers.Inline:
					Write ("inline");
					break;
				case Modifiers.Library:
					Write ("library");
					break;
				case Modifiers.Local:
					Write ("local");
					break;
				case Modifiers.Managed:
					Write ("managed");
					break;
				case Modifiers.Message:
					Write ("message");
					break;
				case Modifiers.Name:
					Write ("name");
					break;
				case Modifiers.Near:
					Write ("near");
					break;
				case Modifiers.NoDefault:
					Write ("nodefault");
					break;
				case Modifiers.Overload:
					Write ("overload");
					break;
				case Modifiers.Override:
					Write ("override");
					break;
				case Modifiers.ClassOperator:
					Write ("class operator");
					break;
				case Modifiers.Pascal:
					Write ("pascal");
					break;
				case Modifiers.Packed:
					Write ("packed");
					break;
				case Modifiers.Platform:
					Write ("platform");
					break;
				case Modifiers.Reintroduce:
					Write ("reintroduce");
					break;
				case Modifiers.Register:
					Write ("register");
					break;
				case Modifiers.Resident:
					Write ("resident");
					break;
				case Modifiers.SafeCall:
					Write ("safecall");
					break;
				case Modifiers.StdCall:
					Write ("stdcall");
					break;
				case Modifiers.Static:
					Write ("static");
					break;
				case Modifiers.Sealed:
					Write ("sealed");
					break;
				case Modifiers.Unmanaged:
					Write ("unmanaged");
					break;
				case Modifiers.Unsafe:
					Write ("unsafe");
					break;
				case Modifiers.VarArgs:
					Write ("varargs");
					break;
				case Modifiers.Virtual:
					Write ("virtual");
					break;
				case Modifiers.WinApi:
					Write ("winapi");
					break;
				case Modifiers.Helper:
					Write ("helper");
					break;
			}
		}

		/// <summary>
		/// Writes the section keyword on its own line, then the entries one level deeper, with a
		/// line break between entries but not after the last. For example, two VarNodes give "var",
		/// "  A: X;", "  B: Y;". PrintDeclSection writes the final line break.
		/// </summary>
		private void PrintStdSection (SectionNode sn, string name)
		{
			WriteLine (name);
			Indent += 1;
			bool doWriteLine = false;
			foreach (Node n in sn.nodes) {
				if (doWriteLine == true) {
					WriteLine ();
				}
				doWriteLine = true;
				PrintExpression (n);
			}
			Indent -= 1;
		}

		/// <summary>
		/// Prints one declaration section, or a list of them, followed by a single line break if
		/// printNewLine is set. A ThreadVarSection or an unlisted kind writes only that line break.
		/// </summary>
		public void PrintDeclSection (Node node)
		{
			switch (node.kind) {
				case Node.Kind.VarSection:
					PrintStdSection ((SectionNode)node, "var");
					break;
				case Node.Kind.ThreadVarSection:
					break;
				case Node.Kind.TypeSection:
					PrintStdSection ((SectionNode)node, "type");
					break;
				case Node.Kind.ConstSection:
					PrintStdSection ((SectionNode)node, "const");
					break;
				// Labels are joined on one line as "A, |B" and closed with ';'. The '|' is the
				// same character WrapTextWriter hands to WrappedTextWriter, and a writer set with
				// SetWriter(TextWriter, int) outputs it as is.
				case Node.Kind.LabelSection: {
					SectionNode s = (SectionNode)node;
					WriteLine ("label");
					Indent += 1;
					bool doWriteLine = false;
					foreach (Node n in s.nodes) {
						if (doWriteLine == true) {
							Write (", |");
						}
						doWriteLine = true;
						PrintExpression (n);
					}
					Write (";");
					Indent -= 1;
				}
					break;
				case Node.Kind.List:
					NodeList l = (NodeList)node;
					// An empty list returns before the trailing line break, so it leaves no blank
					// line.
					if (l.Count == 0) return;
					else {
						// Nested sections are printed with printNewLine off, so none of them adds
						// its own trailing break. Breaks are written only between them, and the
						// single final break comes after the flag is restored.
						bool orignew = printNewLine;
						printNewLine = false;
						bool doWriteLine = false;
						for (int i = 0; i < l.Count; i++) {
							if (doWriteLine == true) {
								WriteLine ();
							}
							doWriteLine = true;
							Node n = l [i];
							PrintDeclSection (n); 
						}
						printNewLine = orignew;
					}
					break;
			}
			if (printNewLine) WriteLine ();
		}

		// Prints: 
		// Methodname (<params>); 
		public void PrintMethod (MethodNode method)
		{
			// Builds the header in fixed order: attributes, comments, class prefix,
			// function/procedure, name, parameters, return type, ';' and the other directives. For
			// example, "class function Foo(const A: Integer): Boolean; static;".
			PrintAttributes (method, false);
			PrintComment (method, false);

			// class method.
			if (method.directives != null) {
				// The class and class operator directives are written here as prefixes, and the
				// directive loop below skips them so they do not appear twice.
				if (method.directives.Contains (Modifiers.Class)) {
					Write ("class ");
				} else if (method.directives.Contains (Modifiers.ClassOperator)) {
					Write ("class operator ");
				}
			}
			// A return type alone decides between function and procedure.
			if (method.returnType != null) {
				Write ("function ");
			} else {
				Write ("procedure ");
			}

			PrintExpression (method.name);
	
			// Parameters are joined with "; ", and each one prints without a trailing ';'. With no
			// parameters, no parentheses are written.
			if ((method.parms != null) && (method.parms.Count > 0)) {
				PrintComment(method.parms, true);
				Write ("(");
				
				bool first = true;
				foreach (FormalParamNode formalParam in method.parms) {
					if (!first) {
						Write ("; ");
					} else {
						first = false;
					}
					PrintExpression (formalParam);
				}
				Write (")");
			}
			if (method.returnType != null) {
				Write (": ");
				PrintExpression (method.returnType);
			}
			if (method.name != null)
				Write (";");
			// Every other directive follows as " name;", for example " overload; virtual;".
			for (Modifier m = method.directives; m != null; m = m.next) {
				if ((m.modifier != Modifiers.Class) && (m.modifier != Modifiers.ClassOperator)) {
					Write (" ");
					PrintModifier (m.modifier);
					Write (";");
				}
			}

			if (printNewLine) WriteLine ();
			// The body follows the header line. Post-comments are printed after the body, so they
			// end up below it.
			if (method.body != null) PrintBlock (method.body);
			PrintPostComments (method, false);
		}

		private void PrintBlock (Block block)
		{
			// The statements go through PrintExpression, not PrintStatement, so no separator or
			// line break is added here.
			PrintExpression (block.statements);
		}

		public void PrintStatement (Statement node)
		{
			// A null statement prints as a lone ';' on its own line, whatever the two flags are
			// set to.
			if (node == null) {
				WriteLine (";");
				return;
			} else {
				PrintComment (node, false);
				switch (node.kind) {
					case Node.Kind.Labeled: 
						Labeled l = (Labeled)node;
						// The label line is moved out one level and the indent restored, so the
						// label stands left of the statements around it.
						Indent -= 1;
						Write (Node.NameOf (l.label));
						WriteLine (":");
						Indent += 1;
						bool oldPrintSeperator = printSeperator;
						bool oldPrintNewLine = printNewLine;
						// The labelled statement is printed with both flags off. The flags are
						// restored before the shared ending below, so the ';' and line break come
						// once, from the caller's setting.
						printSeperator = false;
						printNewLine = false;
						if (l.statement != null)
							PrintStatement (l.statement);
						printSeperator = oldPrintSeperator;
						printNewLine = oldPrintNewLine;
						break;
					case Node.Kind.Drop:
						Node expr = ((Drop)node).expression;	
						PrintExpression (expr);
						break;
					case Node.Kind.Goto:
						Goto g = (Goto)node;
						Write ("goto ");
						Write (Node.NameOf (g.label));
						break;
					case Node.Kind.Raise:	
						Raise r = (Raise)node;
						Write ("raise ");
						PrintExpression (r.expression);
						if (r.atAddress != null) {
							Write (" at ");
							PrintExpression (r.atAddress);
						}
						break;
					case Node.Kind.Compound:       
						// Inside begin/end each statement gets its own ';' and line. After "end",
						// the shared ending adds ';' only if the enclosing context wants one.
						CompoundStatement l1 = (CompoundStatement)node;
						WriteLine ("begin");
						Indent += 1;
						bool oldSep2 = printSeperator;
						bool oldNL2 = printNewLine;
						printSeperator = true;
						printNewLine = true;
						PrintLinkedStatements (l1.statementList);
						Indent -= 1;
						printSeperator = oldSep2;
						printNewLine = oldNL2;
						Write ("end");				
						break;
					case Node.Kind.If:
						If i = (If)node;
						Write ("if ");
						if (i.expression != null) {
							PrintExpression (i.expression);
						} else {
							// A missing condition is printed as True so the output still has a
							// condition.
							Write ("True");
						}
						WriteLine (" then");
						bool oldSep3 = printSeperator;
						bool oldNL3 = printNewLine;
						// The branches are printed with both flags off. In Pascal a ';' before
						// else ends the if and breaks the else, so the only ';' comes after the
						// whole statement.
						printSeperator = false;
						printNewLine = false;
						if (i.thenPart != null) {
							// A compound branch is not indented further because its begin and end
							// sit at the if's level. Any other branch goes one level deeper.
							if (i.thenPart.kind != Node.Kind.Compound) {
								Indent += 1;
							}
							PrintStatement (i.thenPart);
							if (i.thenPart.kind != Node.Kind.Compound) {
								Indent -= 1;
							}
						}
						if (i.elsePart != null) {
							if (i.thenPart != null) {
								WriteLine ();
							}
							// An else branch that is another if stays on the "else" line, giving
							// "else if ..." chains without growing indentation.
							if (i.elsePart.kind == Node.Kind.If) {
								Write ("else ");
							} else {
								WriteLine ("else");
							}
							bool indentAndWriteStatement;
							// Compound and if else-branches keep the current indent. Any other
							// statement is indented one level. For example, "if A then B else C"
							// prints as "if A then", "  B", "else", "  C".
							switch (i.elsePart.kind) {
								case Node.Kind.Compound:
								case Node.Kind.If:
									indentAndWriteStatement = false;
									break;
								default:
									indentAndWriteStatement = true;
									break;
							}
							if (indentAndWriteStatement) {
								Indent += 1;
							}
							PrintStatement (i.elsePart);
							if (indentAndWriteStatement) {
								Indent -= 1;
							}
						}
						printSeperator = oldSep3;
						printNewLine = oldNL3;
						break;
					case Node.Kind.Case:
						CaseStatement c = (CaseStatement)node;
						Write ("case ");
						PrintExpression (c.expression);
						WriteLine (" of");
						Indent += 1;
						if (c.caseSelectors != null) {
							// Each selector prints as "1, 2:" on one line, with its statement one
							// level deeper. The statement uses the current flags, so it normally
							// ends with ';'.
							foreach (CaseSelector sel in c.caseSelectors) {
								bool doWriteLine = false;
								foreach (Node n in sel.labels) {
									if (doWriteLine == true) {
										Write (", ");
									}
									doWriteLine = true;
									PrintExpression (n);
								}
								WriteLine (":");
								Indent += 1;
								PrintStatement (sel.statement);
								Indent -= 1;
							}
						}
						// The selectors are outdented first, so "else" lines up with them and its
						// statements go one level deeper.
						Indent -= 1;
						if (c.elseStatementList != null) {
							WriteLine ("else");
							Indent += 1;
							PrintLinkedStatements (c.elseStatementList);
							Indent -= 1;
						}
						Write ("end");
						break;
					case Node.Kind.Repeat:
						Repeat repeat = (Repeat)node;
						WriteLine ("repeat");
						Indent += 1;
						// repeat takes a statement chain, so each inner statement gets its own
						// ';', and the loop closes with "until condition".
						PrintLinkedStatements (repeat.statementList);
						Indent -= 1;
						Write ("until ");
						PrintExpression (repeat.expression);
						break;
					case Node.Kind.While:
						While w = (While)node;
						Write ("while ");
						PrintExpression (w.expression);
						WriteLine (" do");
						// As with if, the body is printed with both flags off and goes one level
						// deeper unless it is a begin/end block. The loop's ';' comes from the
						// shared ending.
						if (w.statement != null) {
							bool oldNewLine = printNewLine;
							bool oldSep1 = printSeperator;
							printSeperator = false;
							printNewLine = false;
							if (w.statement.kind != Node.Kind.Compound) Indent += 1;
							PrintStatement (w.statement);
							if (w.statement.kind != Node.Kind.Compound) Indent -= 1;
							printSeperator = oldSep1;
							printNewLine = oldNewLine;
						}
						break;
					case Node.Kind.For:
						For f = (For)node;
						Write ("for ");
						PrintExpression (f.forSymbol);
						// For a To or DownTo loop this prints "for I := 0 to N do". For an In loop
						// it prints "for X in List do".
						if (f.forKind != For.ForKind.In) {
							Write (" := ");
							PrintExpression (f.initializer);
							if (f.forKind == For.ForKind.To)  {
								Write (" to ");
							} else {
								Write (" downto ");
							}
							PrintExpression (f.terminator);
						} else {
							Write (" in ");
							PrintExpression (f.inExpression);
						}
						WriteLine (" do");
						if (f.statement != null) {
							bool oldSep1 = printSeperator;
							bool oldNewLine = printNewLine;
							printSeperator = false;
							printNewLine = false;
							if (f.statement.kind != Node.Kind.Compound) Indent += 1;
							PrintStatement (f.statement);
							if (f.statement.kind != Node.Kind.Compound) Indent -= 1;
							printSeperator = oldSep1;
							printNewLine = oldNewLine;
						}			
						break;
					case Node.Kind.With:
						With wh = (With)node;
						Write ("with ");
						// The expression list is printed as given. A Comma node gives "with A, B
						// do".
						PrintExpression (wh.expressionList);
						WriteLine (" do");
						if (wh.statement != null) {
							if (wh.statement.kind != Node.Kind.Compound) Indent += 1;
							bool oldSep1 = printSeperator;
							bool oldNewLine = printNewLine;
							printSeperator = false;
							printNewLine = false;
							PrintStatement (wh.statement);
							printSeperator = oldSep1;
							printNewLine = oldNewLine;
							if (wh.statement.kind != Node.Kind.Compound) Indent -= 1;
						}
						break;
					case Node.Kind.Try:
						Try t = (Try)node;
						WriteLine ("try");
						bool oldNL4 = printNewLine;
						bool oldSep4 = printSeperator;
						// Statements inside try/finally/except always end with ';' and a line
						// break, whatever the context. The outer flags are restored only after
						// "end".
						printNewLine = true;
						printSeperator = true;
						Indent += 1;
						PrintLinkedStatements (t.statements);
						Indent -= 1;
						// A finally part takes precedence. The except clause is printed only when
						// there is no finally part.
						if (t.finallyStatements != null) {
							WriteLine ("finally");
							Indent += 1;
							PrintLinkedStatements (t.finallyStatements);
							Indent -= 1;
						} else if (t.exceptClause != null) {
							WriteLine ("except");
							if (t.exceptClause.Count > 0) {
								Node first = t.exceptClause [0];
								// The first entry decides the form of the whole clause. If it is
								// an On node, every entry must be an OnStatement, because the
								// foreach casts each one.
								if (first.kind == Node.Kind.On) {
									Indent += 1;
									foreach (OnStatement on in t.exceptClause) {
										// A handler without a declaration is the catch-all and
										// prints as "else".
										if (on.declaration != null) {
											Write ("on ");
											PrintExpression (on.declaration);
											WriteLine (" do");
										} else {
											WriteLine ("else");
										}
										if (on.statement != null) {
											if (on.statement.kind == Node.Kind.Compound) {
												PrintStatement (on.statement);
											} else {
												Indent += 1;
												PrintStatement (on.statement);
												Indent -= 1;
											}
										}
									}
									Indent -= 1;
								} else {
									Indent += 1;
									foreach (Statement s in t.exceptClause) {
										PrintStatement (s);
									}
									Indent -= 1;
								}
							}
						}
						Write ("end");
						printNewLine = oldNL4;
						printSeperator = oldSep4;
						break;				
					case Node.Kind.EmptyStatement:
						// An empty statement writes only its trailing comments and returns before
						// the separator and line break, so it leaves no text of its own.
						PrintPostComments (node, false);
						return;
					default:
						break;
				}
				// Shared ending for every case that breaks out of the switch, including unlisted
				// kinds that wrote nothing.
				if (printSeperator)
					Write (";");
				if (printNewLine)
					WriteLine ();
				PrintPostComments (node, false);				
			}
		}

		/// <summary>
		/// Writes the attribute target prefix once per bracket group. It follows the left operand
		/// of a binary node, or the right if there is no left, down to the leftmost attribute. For
		/// example, a Comma of an Assembly-target attribute and another attribute gives "assembly:
		/// ".
		/// </summary>
		private void PrintAttributeKind (Node node)
		{
			BinaryOp op = node as BinaryOp;
			if (op != null) {
				if(op.left != null) PrintAttributeKind(op.left);
				else if(op.right != null) PrintAttributeKind(op.right);
				else return;
			}
			if(node.kind == Node.Kind.Attribute) {
				Elrevia.Delphi.Attribute attr = (Elrevia.Delphi.Attribute)node;
				switch(attr.target) {
					case AttributeKind.None:
						break;
					case AttributeKind.Assembly:
						Write("assembly: ");
						break;
					case AttributeKind.Field:
						Write("field: ");
						break;
					case AttributeKind.Method:
						Write("method: ");
						break;
					case AttributeKind.Module:
						Write("module: ");
						break;
					case AttributeKind.Param:
						Write("param: ");
						break;
					case AttributeKind.Property:
						Write("property: ");
						break;
					case AttributeKind.Type:
						Write("type: ");
						break;
					case AttributeKind.Event:
						Write("event: ");
						break;
					case AttributeKind.Return:
						Write("return: ");
						break;
				}
			} 
		}

		private void PrintAttribute (Node node)
		{		
			// An Index node prints only its right side. A Comma joins both sides with ", ". An
			// attribute prints its name and, if present, its arguments in parentheses. Any other
			// kind writes nothing.
			switch(node.kind) {
				/* for each extra attribute we must print ", " */ 
				case Node.Kind.Index: {
					BinaryOp op = (BinaryOp)node;
					PrintAttribute(op.right);
				}
					break;
				case Node.Kind.Comma: {
					BinaryOp op = (BinaryOp)node;
					PrintAttribute(op.left);
					Write(", ");
					PrintAttribute(op.right);
				}
					break;
				case Node.Kind.Attribute: {
					Elrevia.Delphi.Attribute attr = (Elrevia.Delphi.Attribute)node; 
					PrintExpression(attr.name);
					if(attr.parms != null) {
						Write("(");
						PrintExpression(attr.parms);
						Write(")");
					}
				}

					break;
					
			}
		}

		/// <summary>
		/// Writes the directives space-separated as lower-cased enum names, skipping None. For
		/// example, StdCall becomes "stdcall". The names come from the enum, not from the
		/// PrintModifier table.
		/// </summary>
		private void PrintDirectives (Modifier modifier)
		{
			bool doWriteLine = false;
			while (modifier != null) {
				if (modifier.modifier != Modifiers.None) {
					if (doWriteLine == true) {
						Write (" ");
					}
					doWriteLine = true;
					Write (modifier.modifier.ToString ().ToLower ());
				}
				modifier = modifier.next;
			}
		}

		/// <summary>
		/// Each attribute node gets its own brackets. Outside inline mode each bracket group ends
		/// the line. Inline mode, used for parameters, keeps the brackets on the same line.
		/// </summary>
		private void PrintAttributes (AttributableNode an, bool inline)
		{
			if (an.attributes != null) {
				foreach (Node attr in an.attributes) {
					Write("[");
					PrintAttributeKind(attr);	
					PrintAttribute(attr);
					if(!inline)
						WriteLine("]");
					else
						Write("]");
				}
			}			
		}

		/// <summary>
		/// Array-property parameters print as "[A: Integer;| B: string]". The '|' after each ';' is
		/// the same character passed to WrappedTextWriter.
		/// </summary>
		private void PrintPropertyParameters (FormalParameters pars)		
		{
			Write ("[");
			for (int i = 0; i < pars.Count; i++) {
				PrintExpression (pars [i]);
				if (i != pars.Count - 1) {
					Write (";| ");
				}
			}
			Write ("]");
		}

		/// <summary>
		/// Specifiers are written in a fixed order. Each one is preceded by "| " once anything has
		/// been printed before it, and printSpace carries that state between them. For example,
		/// read and write give "| read FCount| write SetCount".
		/// </summary>
		private void PrintPropertySpecifiers (PropertySpecifiers ps, bool printSpace)
		{
			if (ps == null)
				return;
			if (ps.indexExpression != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("index ");
				PrintExpression (ps.indexExpression);
				printSpace = true;
			}
			if (ps.readIdent != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("read ");
				PrintExpression (ps.readIdent);
				printSpace = true;
			}
			if (ps.writeIdent != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("write ");
				PrintExpression (ps.writeIdent);
				printSpace = true;
			}
			if (ps.addIdent != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("add ");
				PrintExpression (ps.addIdent);
				printSpace = true;
			}
			if (ps.removeIdent != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("remove ");
				PrintExpression (ps.removeIdent);
				printSpace = true;
			}
			if (ps.implements != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("implements ");
				PrintExpression (ps.implements);
				printSpace = true;
			}
			if (ps.storedExpression != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("stored ");
				PrintExpression (ps.storedExpression);
				printSpace = true;
			}
			if (ps.defaultExpression != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("default ");
				PrintExpression (ps.defaultExpression);
				printSpace = true;
			}
			if (ps.noDefault == true) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("nodefault");
				printSpace = true;
			}
			if (ps.readOnly == true) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("readonly");
				printSpace = true;
			}
			if (ps.writeOnly == true) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("writeonly");
				printSpace = true;
			}
			// dispid is last and does not update printSpace, because nothing follows it.
			if (ps.dispId != null) {
				if (printSpace == true) {
					Write ("| ");
				}
				Write ("dispid ");
				PrintExpression (ps.dispId);
			}
		}

		// Print a node as if it were an expression.
		public void PrintExpression (Node node)
		{
			// A null node writes nothing, not even comments. Callers rely on this for optional
			// parts such as missing initializers.
			if (node == null)
				return;
			PrintComment (node, true);
			switch (node.kind) {
				case Node.Kind.AsmCompound:
					WriteNodeText (node);
					break;
				case Node.Kind.Property:
					PropertyNode prop = (PropertyNode)node;
					PrintAttributes (prop, false);
					Write ("property ");
					bool specifierprinted = false;
					if (prop.arrayParameters != null) {
						PrintPropertyParameters (prop.arrayParameters);
						specifierprinted = true;
					}
					if (prop.typeName != null) {
						Write (": ");
						PrintExpression (prop.typeName);
						specifierprinted = true;
					}
					PrintPropertySpecifiers (prop.specifiers, specifierprinted);
					Write (";");
					// A default array property gets an extra " default;" after the declaration's
					// own ';'.
					if (prop.isDefault == true) {
						Write (" default;");
					}
					break;
				case Node.Kind.PropertySpecifiers:
					PrintPropertySpecifiers ((PropertySpecifiers)node, true);
					break;
				case Node.Kind.Enum:
					Write ("(");
					EnumNode en = (EnumNode)node;
					PrintExpression (en.enums);
					Write (")");
					break;
				case Node.Kind.ConstExpr:
					ConstExprNode con = (ConstExprNode)node;
					PrintExpression (con.node);
					break;
				case Node.Kind.BasicType:
					BasicTypeNode basic = (BasicTypeNode)node;
					PrintExpression (basic.name);
					Write (" = ");
					PrintExpression (basic.typeDecl);
					Write (";");
					break;
				case Node.Kind.Type:
					TypeRef t = (TypeRef)node;
					// A type whose name is "string" prints as the keyword. Any other type prints
					// its full name.
					if (t.type.Name == "string") {
						Write ("string");
					} else {
						Write (t.type.FullName);
					}
					break;
				case Node.Kind.FileType:
					FileTypeRef ftype = (FileTypeRef)node;
					Write ("file");
					if (ftype.fileTypeOf != null) {
						Write (" of ");
						PrintExpression (ftype.fileTypeOf);
					}
					break;
				case Node.Kind.Var:
					VarNode v = (VarNode)node;
					PrintExpression (v.name);
					Write (": ");
					PrintExpression (v.varType);
					if (v.initializer != null) {
						Write (" = ");
						PrintExpression (v.initializer);
					}
					PrintDirectives (v.directives);
					Write (";");
					break;
				case Node.Kind.Const:
					ConstNode constNode = (ConstNode)node;
					PrintExpression (constNode.name);
					if (constNode.typeName != null) {
						Write (": ");
						PrintExpression (constNode.typeName);
					}
					Write (" = ");
					PrintExpression (constNode.value);
					PrintDirectives (constNode.directives);
					Write (";");
					break;
				case Node.Kind.FormalParam:
					FormalParamNode formalParam = (FormalParamNode)node;
					PrintAttributes (formalParam, true);
					// A parameter with any other modifier gets no keyword prefix. No ';' is
					// written here because PrintMethod and PrintPropertyParameters add the
					// separators.
					switch (formalParam.modifier) {
						case ParamModifier.Const:
							Write ("const ");
							break;
						case ParamModifier.Var:
							Write ("var ");
							break;
						case ParamModifier.Out:
							Write ("out ");
							break;
					}
					PrintExpression (formalParam.name);
					if (formalParam.typeName != null) {
						Write (": ");
						PrintExpression (formalParam.typeName);
					}
					if (formalParam.initializer != null) {
						Write (" = ");
						PrintExpression (formalParam.initializer);
					}
					break;
				case Node.Kind.Array:
					ArrayNode arrayNode = (ArrayNode)node;
					switch (arrayNode.arrayNodeType) {
						case ArrayNodeType.Const:
							Write ("array of const");
							break;
						case ArrayNodeType.String:
							Write ("string[");
							PrintExpression (arrayNode.arrayType);
							Write ("]");
							break;
						case ArrayNodeType.Open:
							Write ("array of ");
							PrintExpression (arrayNode.arrayType);
							break;
						// The index form writes only "array[". The ArrayRange node inside it
						// closes the bracket. For example, an ArrayRange holding 0..9 with type Of
						// and element Integer completes the text as "array[0..9] of Integer".
						case ArrayNodeType.Index:
							Write ("array[");
							PrintExpression (arrayNode.arrayType);
							break;
					}
					break;
				case Node.Kind.ArrayRange:
					ArrayRangeNode arrayRange = (ArrayRangeNode)node;
					PrintExpression (arrayRange.arrayIndex);
					// Any range type other than Of continues the index list with ", ", and its
					// arrayType is printed after that.
					if (arrayRange.arangeType == ArrayRangeType.Of) {
						Write ("] of ");
					} else {
						Write (", ");
					}
					PrintExpression (arrayRange.arrayType);
					break;
				case Node.Kind.ReturnType:
					ReturnTypeNode r = (ReturnTypeNode)node;
					PrintExpression (r.returnType);
					break;
				case Node.Kind.OnDecl:		// var e: Exception
					OnDeclaration onDecl = (OnDeclaration)node;
					if (onDecl.name != null) {
						PrintExpression (onDecl.name);
						Write (": ");
					}
					PrintExpression (onDecl.typeName);
					break;
				case Node.Kind.Inherited:
					BinaryOp inh = (BinaryOp)node;
					Write ("inherited");
					if (inh.left != null) {
						Write (" ");
						PrintExpression (inh.left);
					}
					break;
				case Node.Kind.Unresolved:	
					Write (((Unresolved)node).DisplayName);
				    break;
				case Node.Kind.Cast:
				case Node.Kind.Call: {		    // fun( ... )
					BinaryOp b = (BinaryOp)node;
					PrintExpression (b.left);
					// With no argument node, a call or cast prints only the callee, with no empty
					// parentheses.
					if (b.right != null) {
						Write ("(");
						PrintExpression (b.right);
						Write (")");
					}
				}
					break;
				case Node.Kind.SubRange: {		// from .. to
					BinaryOp b = (BinaryOp)node;
					PrintExpression (b.left);
					Write ("..");
					PrintExpression (b.right);
				}
					break;
				case Node.Kind.Comma: {			// left, right
					BinaryOp b = (BinaryOp)node;
					PrintExpression (b.left);
					if (b.right != null) {
						Write (", ");
						PrintExpression (b.right);
					}
				}
					break;					
				case Node.Kind.Paren: {		// (...)
					BinaryOp b = (BinaryOp)node;
					Write ("(");
					PrintExpression (b.left);
					Write (")");
				}
					break;
				case Node.Kind.Literal: {
					Literal lit = (Literal)node;
					// A null literal value is Pascal's nil.
					if (lit.value == null) {
						Write ("nil");
					} else {
						object value = lit.value;
						if (value is string) {
							string s = (string)value;
							Write ("'");
							// Quotes are doubled, and tab, CR and LF close the string, add a '#n'
							// character code and reopen it. For example, it's followed by a line
							// feed becomes 'it''s'#10''.
							for (int i = 0; i < s.Length; i++) {
								char c = s [i];
								if (c == '\'') {
									Write ("''");
								} else if (c == '\t') {
									Write ("'#9'");
								} else if (c == '\r') {
									Write ("'#13'");
								} else if (c == '\n') {
									Write ("'#10'");
								} else {
									Write (c);
								}
							}
							Write ("'");
						} else if (value is char) {
							// A char is quoted as it is, with no doubling of a quote character.
							char c = (char)value;
							Write ("'");
							Write (c);
							Write ("'");
						} else if (value is double) {
							// Floating-point literals are copied from the source text, so their
							// original spelling is kept.
							WriteNodeText (lit);
						} else if (value is float) {
							WriteNodeText (lit);
						} else if (value is int) {
                            // Hex integers print as '$' and upper-case hex digits. For example,
                            // 255 gives $FF and -1 gives $FFFFFFFF.
                            if (lit.isHex)
                            {
                                Write("$" + ((int)value).ToString("X"));
                            }
                            else
                            {
                                Write(((int)value).ToString());
                            }
                            
						} else {
							// Any other value type is written with its ToString result.
							Write (value.ToString ());
						}
					}
				}
					break;
				case Node.Kind.Self:
					Write ("Self");
					break;
				case Node.Kind.AddressOf: {	// @...
					BinaryOp a = (BinaryOp)node;
					Write ("@");
					PrintExpression (a.left);
				}
					break;
				case Node.Kind.PositiveOf: {	// +...
					BinaryOp p = (BinaryOp)node;
					Write ("+");
					PrintExpression (p.left);
				}
					break;
				case Node.Kind.NegativeOf: {	// -...
					BinaryOp n = (BinaryOp)node;
					Write ("-");
					PrintExpression (n.left);
				}
					break;
				case Node.Kind.Not: {			// not ...
					BinaryOp n = (BinaryOp)node;
					Write ("not ");
					PrintExpression (n.left);
				}
					break;
				case Node.Kind.Deref: {		// ^
					BinaryOp d = (BinaryOp)node;
					PrintExpression (d.left);
					Write ("^");
				}
					break;
				case Node.Kind.Assign: {		// :=
					BinaryOp a = (BinaryOp)node;
					PrintExpression (a.left);
					Write (" := ");
					PrintExpression (a.right);
				}
					break;
				case Node.Kind.Dot: {			// .
					BinaryOp d = (BinaryOp)node;
					PrintExpression (d.left);
					Write (".");
					PrintExpression (d.right);
				}
					break;
				case Node.Kind.As: {			// as
					BinaryOp a = (BinaryOp)node;
					PrintExpression (a.left);
					Write (" as ");
					PrintExpression (a.right);
				}
					break;
				case Node.Kind.Add: {			// +
					BinaryOp a = (BinaryOp)node;
					// Binary operators are written in tree order with no added parentheses, so
					// grouping comes only from Paren nodes. A tree for (A + B) * C without a Paren
					// node prints as A + B * C.
					PrintExpression (a.left);
					Write (" + ");
					PrintExpression (a.right);
				}
					break;
				case Node.Kind.Subtract: {		// -
					BinaryOp s = (BinaryOp)node;
					PrintExpression (s.left);
					Write (" - ");
					PrintExpression (s.right);
				}
					break;
				case Node.Kind.Multiply: {		// *
					BinaryOp m = (BinaryOp)node;
					PrintExpression (m.left);
					Write (" * ");
					PrintExpression (m.right);
				}
					break;
				case Node.Kind.Divide: {		// '/'
					BinaryOp d = (BinaryOp)node;
					PrintExpression (d.left);
					Write (" / ");
					PrintExpression (d.right);
				}
					break;
				case Node.Kind.Div: {			// div
					BinaryOp d = (BinaryOp)node;
					PrintExpression (d.left);
					Write (" div ");
					PrintExpression (d.right);
				}
					break;
				case Node.Kind.Mod: {			// mod
					BinaryOp m = (BinaryOp)node;
					PrintExpression (m.left);
					Write (" mod ");
					PrintExpression (m.right);
				}
					break;
				case Node.Kind.GT: {			// '>'
					BinaryOp g = (BinaryOp)node;
					PrintExpression (g.left);
					Write (" > ");
					PrintExpression (g.right);
				}
					break;
				case Node.Kind.LT: {			// '<'
					BinaryOp l = (BinaryOp)node;
					PrintExpression (l.left);
					Write (" < ");
					PrintExpression (l.right);
				}
					break;
				case Node.Kind.LE: {			// <=
					BinaryOp l = (BinaryOp)node;
					PrintExpression (l.left);
					Write (" <= ");
					PrintExpression (l.right);
				}
					break;
				case Node.Kind.GE: {			// >=
					BinaryOp g = (BinaryOp)node;
					PrintExpression (g.left);
					Write (" >= ");
					PrintExpression (g.right);
				}
					break;
				case Node.Kind.EQ: {			// =
					BinaryOp e = (BinaryOp)node;
					PrintExpression (e.left);
					Write (" = ");
					PrintExpression (e.right);
				}
					break;
				case Node.Kind.Colon: {
					BinaryOp e = (BinaryOp)node;
					PrintExpression (e.left);
					// Printed as "left : right" with spaces around the colon, unlike ": " in
					// declarations.
					Write (" : ");
					PrintExpression (e.right);
				}
					break;
				case Node.Kind.NE: {			// <>
					BinaryOp n = (BinaryOp)node;
					PrintExpression (n.left);
					Write (" <> ");
					PrintExpression (n.right);
				}
					break;
				case Node.Kind.And: {			// and
					BinaryOp a = (BinaryOp)node;
					PrintExpression (a.left);
					Write (" and ");
					PrintExpression (a.right);
				}
					break;
				case Node.Kind.Or: {			// or
					BinaryOp o = (BinaryOp)node;
					PrintExpression (o.left);
					Write (" or ");
					PrintExpression (o.right);
				}
					break;
				case Node.Kind.Xor: {			// xor
					BinaryOp x = (BinaryOp)node;
					PrintExpression (x.left);
					Write (" xor ");
					PrintExpression (x.right);
				}
					break;
				case Node.Kind.Shl: {			// shl
					BinaryOp s = (BinaryOp)node;
					PrintExpression (s.left);
					Write (" shl ");
					PrintExpression (s.right);
				}
					break;
				case Node.Kind.Shr: {			// shr
					BinaryOp s = (BinaryOp)node;
					PrintExpression (s.left);
					Write (" shr ");
					PrintExpression (s.right);
				}
					break;
				case Node.Kind.Is: {			// is
					BinaryOp b = (BinaryOp)node;
					PrintExpression (b.left);
					Write (" is ");
					PrintExpression (b.right);
				}
					break;
				case Node.Kind.In: {			// in
					BinaryOp b = (BinaryOp)node;
					PrintExpression (b.left);
					Write (" in ");
					PrintExpression (b.right);					
				}
					break;
				case Node.Kind.Index: {		// '['
					BinaryOp b = (BinaryOp)node;
					PrintExpression (b.left);
					Write ("[");
					PrintExpression (b.right);
					Write ("]");
				}
					break;
				case Node.Kind.SetOrArray: {	// [ ... ]
					SetOrArrayNode s = (SetOrArrayNode)node;
					Write ("[");
					PrintExpression (s.elements);
					Write ("]");
				}
					break;
				case Node.Kind.Set: {			// set of
					SetNode s = (SetNode)node;
					Write ("set of ");
					PrintExpression (s.ordinalSetType);
				}
					break;
				case Node.Kind.Record: {		// record
					RecordNode rec = (RecordNode)node;
					PrintExpression (rec.name);
					Write (" = ");
					// The record's directives must be set, because its modifier is read directly
					// and printed before "record".
					PrintModifier (rec.directives.modifier);
					WriteLine (" record");
					foreach (Node n in rec.members) {
						PrintExpression (n);
					}
					WriteLine ("end;");
				}
					break;
				case Node.Kind.ClassSection: {	// Definition of simple class-sections like private etc.
					ClassSectionNode m = (ClassSectionNode)node;
					// Members of a class section are printed one level deeper than the section.
					Indent += 1;

					foreach (Node n in m) {
						PrintExpression (n);
					}

					Indent -= 1;
				}
					break;

				case Node.Kind.Field: {		    // field variables in records and classes
					FieldNode f = (FieldNode)node;
					PrintExpression (f.name);
					Write (": ");
					PrintExpression (f.typeName);
					// A field ends its own line, unlike Var entries, which rely on the section
					// printer for breaks.
					WriteLine (";");
				}
					break;

				case Node.Kind.Method: {
					MethodNode meth = (MethodNode)node;
					PrintMethod (meth);
					break;
				}

				case Node.Kind.Compound: {
					// In expression position a compound node prints its source text, not its
					// statements.
					WriteNodeText (node);
					break;
				}
			}

			// Trailing comments are printed inline after any node kind, including unlisted ones
			// that wrote only their comments.
			PrintPostComments (node, true);
		}
	}
}
