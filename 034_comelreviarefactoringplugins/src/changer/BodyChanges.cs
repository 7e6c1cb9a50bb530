/*
 * Makes a routine's body the target of the inherited text-change engine. The body's start offset
 * is the base offset, so changes given in file offsets become offsets into the body text. After
 * the changes are applied, the rebuilt text is parsed into a new code block and set as the
 * routine's body.
 */
using System;
using java.lang;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.diagnostic;
using com.elrevia.refactoring.plugins.diagnostic;
using Exception = java.lang.Exception;

namespace com.elrevia.refactoring.plugins.changer
{

	[JavaFlags(0x20)]
	public class BodyChanges : BaseChanges
	{
		private SciRoutine operation;

		[JavaFlags(0)]
		public BodyChanges(SciRoutine operation)
		{
			// The routine must be set before init, because init calls calculateBaseOffset and
			// createOldText, which both read it.
			this.operation = operation;
			init();
		}

		[JavaFlags(0x4)]
		public override int calculateBaseOffset()
		{
			SciCodeBlock body = operation.getBody();
			if (null == body)
			{
				Logger.getLogger().severe(
					"Newly setted operation body is null for operation "
					+ operation.getQualifiedName());
				return 0;
			}
			SciTextPositions pos = body.getPositions();
			if (null == pos)
			{
				Logger.getLogger().severe(
					"Body has null positions for operation " + operation.getQualifiedName());
				return 0;
			}
			// Example: a body starting at file offset 120 makes a change at file offset 150 land
			// at position 30 of the body text.
			int result = pos.getStartOffset();
			if (result < 0)
			{
				Logger.getLogger().severe("Body has wrong (negative) start offset for operation "
					+ operation.getQualifiedName());
				return 0;
			}
			return result;
		}

		[JavaFlags(0x4)]
		public override string createOldText()
		{
			SciCodeBlock body = operation.getBody();
			// A routine with no body gives empty old text rather than null.
			return null != body ? body.getText() : "";
		}

		[JavaFlags(0x4)]
		public override void setNewText(StringBuffer newText)
		{
			SciGenericFactory factory = operation.getProject().getGenericFactory();
			try
			{
				SciCodeBlock body = factory.newCodeBlock(newText.ToString());
				operation.setBody(body);
			}
			catch (SciGenericFactoryException e)
			{
				// If the rebuilt text cannot be parsed, the stack trace is printed and the routine
				// keeps its old body.
				e.printStackTrace();
			}
		}

		[JavaFlags(0x4)]
		public override SciObject getBase()
		{
			return operation;
		}

		[JavaFlags(0x4)]
		public override void  dumpBaseElement()
		{
			Diagnostic.trace("Routine="
				+ SciDiagnostic.toString(getBase()));
		}
	}
}
