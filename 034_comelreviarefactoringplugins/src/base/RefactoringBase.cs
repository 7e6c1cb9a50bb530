/*
 * Gives refactorings a shared base with two pieces of behavior. toString(context) builds one
 * tracing line from the invocation context's file, its selection range and its selected objects.
 * canProcessLanguage hands the language check to RefactoringUtils.isLanguageLegal.
 */
using System;

namespace com.elrevia.refactoring.plugins.@base
{
	
	using api = com.elrevia.refactoring.api;

	using base_Renamed = com.elrevia.refactoring.@base;
	using plugins_diagnostic = com.elrevia.refactoring.plugins.diagnostic;
	using sci = com.elrevia.tg.sci;
	using util = com.elrevia.refactoring.plugins.util;
	
	public abstract class RefactoringBase:base_Renamed.AbstractRefactoring
	{
		public virtual System.String toString(api.RefactoringInvocationContext context)
		{
			if (context == null)
				return "null";
			
			sci.SciFile file = context.getFile();
			
			// The line starts with the file and its range. For example, file a.B with selection 10
			// to 25 gives "a.B 10-25". A null file gives "null" with no range.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(file != null?file.getQualifiedName() + ' ' + context.getSelectionStart() + '-' + context.getSelectionEnd():"null");
			sb.Append(' ');
			
			sci.SciObject[] nodes = context.getSciObjects();
			if (nodes == null)
				sb.Append("null");
			else
			{
				// Selected objects are joined with commas and no spaces, and each one is rendered
				// by SciDiagnostic.toString. An empty array leaves the text ending in the single
				// space.
				for (int i = 0; i < nodes.Length; i++)
				{
					if (i > 0)
						sb.Append(',');
					sb.Append(plugins_diagnostic.SciDiagnostic.toString(nodes[i]));
				}
			}
			
			return sb.ToString();
		}
		
		public override bool canProcessLanguage(System.String language)
		{
			return util.RefactoringUtils.isLanguageLegal(language);
		}
		
		public RefactoringBase()
		{
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		override public System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
