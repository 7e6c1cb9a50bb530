/*
 * Wraps the framework's CSharpCodeProvider so that one object serves as both code generator and
 * compiler. It adds WriteTo helpers that turn code DOM pieces into C# text placed at a given
 * indent. Every WriteTo that emits whole lines sends the generator's output through Indented,
 * which buffers it and re-emits it line by line with the indent prefix; the base type list is
 * written inline instead. One CodeGeneratorOptions instance, fixed at construction, supplies the
 * indent string and other formatting to every WriteTo call.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;

namespace Elrevia.CSharp.CodeDom
{
	/// <summary>
	/// Writes C# for the code DOM as the designer's code updates need it: a compile unit,
	/// namespace, type or member at an indent level, a type's attributes or base types. The C#
	/// text itself comes from the framework's C# code generator, which also does what the
	/// provider is asked for (generating and compiling).
	/// </summary>
	internal class Generator : ICodeGenerator, ICodeCompiler
	{
		readonly CSharpCodeProvider provider = new CSharpCodeProvider();
		readonly ICodeGenerator generator;
		readonly ICodeCompiler compiler;
		/// <summary>
		/// Shared by every WriteTo call; its IndentString is the unit that Indented repeats.
		/// </summary>
		readonly CodeGeneratorOptions options;

		internal Generator() : this(null)
		{
		}

		internal Generator(CodeGeneratorOptions options)
		{
			// A null options argument, as the parameterless constructor passes, falls back to
			// default CodeGeneratorOptions.
			this.options = options ?? new CodeGeneratorOptions();
#pragma warning disable 618
			// CreateGenerator and CreateCompiler are marked obsolete, so warning 618 is turned off
			// around them; both objects are made once and live as long as this Generator.
			generator = provider.CreateGenerator();
			compiler = provider.CreateCompiler();
#pragma warning restore 618
		}

		/// <summary>Writes what write produces, each line indented indent times.</summary>
		void Indented(TextWriter writer, int indent, Action<TextWriter> write)
		{
			// Buffers the whole output first so it can be split into lines and prefixed.
			StringWriter text = new StringWriter();
			write(text);
			string prefix = "";
			for (int i = 0; i < indent; i++)
				prefix += options.IndentString;
			// Line ends are normalized to LF before splitting, so CRLF and LF output split the
			// same way.
			string[] lines = text.ToString().Replace("\r\n", "\n").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				// Generated text ends with a line break, which leaves an empty last element, and
				// skipping it avoids an extra blank line. With indent 2 and a four-space
				// IndentString the prefix is eight spaces, and "a\n\nb\n" splits into a, empty, b,
				// empty, giving eight spaces plus a, a blank line, then eight spaces plus b.
				if (i == lines.Length - 1 && lines[i].Length == 0)
					break;
				// Blank lines get no prefix, so no trailing whitespace is written.
				writer.WriteLine(lines[i].Length == 0 ? "" : prefix + lines[i]);
			}
		}

		internal void WriteTo(CodeCompileUnit unit, TextWriter writer, int indent)
		{
			Indented(writer, indent, w => generator.GenerateCodeFromCompileUnit(unit, w, options));
		}

		internal void WriteTo(CodeNamespace space, TextWriter writer, int indent)
		{
			Indented(writer, indent, w => generator.GenerateCodeFromNamespace(space, w, options));
		}

		internal void WriteTo(CodeTypeDeclaration type, TextWriter writer, int indent)
		{
			Indented(writer, indent, w => generator.GenerateCodeFromType(type, w, options));
		}

		/// <summary>A member of the type, new or in place of the one it replaces.</summary>
		internal void WriteTo(CodeTypeDeclaration type, CodeTypeMember member, TextWriter writer, int indent, bool replacement)
		{
			// Members go through the provider, because ICodeGenerator has no method for a single
			// member.
			Indented(writer, indent, w => provider.GenerateCodeFromMember(member, w, options));
		}

		/// <summary>Attribute sections, one a line: [Name(arguments)].</summary>
		internal void WriteTo(CodeAttributeDeclarationCollection attributes, TextWriter writer, int indent)
		{
			Indented(writer, indent, w =>
			{
				foreach (CodeAttributeDeclaration a in attributes)
				{
					w.Write("[" + a.Name);
					if (a.Arguments.Count > 0)
					{
						w.Write("(");
						for (int i = 0; i < a.Arguments.Count; i++)
						{
							if (i > 0) w.Write(", ");
							if (!string.IsNullOrEmpty(a.Arguments[i].Name)) w.Write(a.Arguments[i].Name + " = ");
							// Each value is a code DOM expression written by the generator, so a
							// string comes out quoted, and a named argument is preceded by its
							// name and " = ". An attribute Category with one unnamed argument
							// "Data" becomes [Category("Data")].
							generator.GenerateCodeFromExpression(a.Arguments[i].Value, w, options);
						}
						w.Write(")");
					}
					w.WriteLine("]");
				}
			});
		}

		/// <summary>A base type list: the types' C# names separated by commas.</summary>
		internal void WriteTo(CodeTypeReferenceCollection types, TextWriter writer, int indent)
		{
			// Written on the current line with no indent or line break; GetTypeOutput gives each
			// type's C# spelling, and every type after the first is preceded by ", ".
			for (int i = 0; i < types.Count; i++)
				writer.Write((i > 0 ? ", " : "") + generator.GetTypeOutput(types[i]));
		}

		/// <summary>
		/// The interface members below forward unchanged to the wrapped generator and compiler,
		/// using the options passed in rather than the stored ones.
		/// </summary>
		string ICodeGenerator.CreateEscapedIdentifier(string value) { return generator.CreateEscapedIdentifier(value); }
		string ICodeGenerator.CreateValidIdentifier(string value) { return generator.CreateValidIdentifier(value); }
		void ICodeGenerator.GenerateCodeFromCompileUnit(CodeCompileUnit e, TextWriter w, CodeGeneratorOptions o) { generator.GenerateCodeFromCompileUnit(e, w, o); }
		void ICodeGenerator.GenerateCodeFromExpression(CodeExpression e, TextWriter w, CodeGeneratorOptions o) { generator.GenerateCodeFromExpression(e, w, o); }
		void ICodeGenerator.GenerateCodeFromNamespace(CodeNamespace e, TextWriter w, CodeGeneratorOptions o) { generator.GenerateCodeFromNamespace(e, w, o); }
		void ICodeGenerator.GenerateCodeFromStatement(CodeStatement e, TextWriter w, CodeGeneratorOptions o) { generator.GenerateCodeFromStatement(e, w, o); }
		void ICodeGenerator.GenerateCodeFromType(CodeTypeDeclaration e, TextWriter w, CodeGeneratorOptions o) { generator.GenerateCodeFromType(e, w, o); }
		string ICodeGenerator.GetTypeOutput(CodeTypeReference type) { return generator.GetTypeOutput(type); }
		bool ICodeGenerator.IsValidIdentifier(string value) { return generator.IsValidIdentifier(value); }
		bool ICodeGenerator.Supports(GeneratorSupport supports) { return generator.Supports(supports); }
		void ICodeGenerator.ValidateIdentifier(string value) { generator.ValidateIdentifier(value); }

		CompilerResults ICodeCompiler.CompileAssemblyFromDom(CompilerParameters o, CodeCompileUnit e) { return compiler.CompileAssemblyFromDom(o, e); }
		CompilerResults ICodeCompiler.CompileAssemblyFromDomBatch(CompilerParameters o, CodeCompileUnit[] e) { return compiler.CompileAssemblyFromDomBatch(o, e); }
		CompilerResults ICodeCompiler.CompileAssemblyFromFile(CompilerParameters o, string f) { return compiler.CompileAssemblyFromFile(o, f); }
		CompilerResults ICodeCompiler.CompileAssemblyFromFileBatch(CompilerParameters o, string[] f) { return compiler.CompileAssemblyFromFileBatch(o, f); }
		CompilerResults ICodeCompiler.CompileAssemblyFromSource(CompilerParameters o, string s) { return compiler.CompileAssemblyFromSource(o, s); }
		CompilerResults ICodeCompiler.CompileAssemblyFromSourceBatch(CompilerParameters o, string[] s) { return compiler.CompileAssemblyFromSourceBatch(o, s); }
	}
}
