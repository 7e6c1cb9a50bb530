/*
 * Holds tab, indent, blank-line and attribute layout options, and Clone gives a field-by-field
 * copy so one instance can be changed without affecting another.
 */
using System;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// The <c>DelphiCodeDecoratorSettings</c> extends <c>ICloneable</c>.
	/// </summary>
	public class DelphiCodeDecoratorSettings:ICloneable
	{
		public bool KeepTabs;
		public int  TabSize;
		public int  IndentSize;
		public int  CurrentIndent;
		public int  AttributeIndent;
		public int  EmptyLinesBefore;
		public int PrevIndent;
		public bool MultiLineAttribs;

		///<summary>
		///Initalize new instance of DelphiCodeDecoratorSettings class 
		///</summary>
		public DelphiCodeDecoratorSettings()
		{
			KeepTabs     = false;
			TabSize      = 4;
			IndentSize   = 2;
			// The chained assignment sets all four counters to zero, so a new instance starts at
			// no indentation.
			AttributeIndent = EmptyLinesBefore = PrevIndent = CurrentIndent = 0;
			MultiLineAttribs = true;
		}

		public virtual object Clone()
		{
			// The copy is built with the constructor defaults, and then every field is overwritten
			// with this instance's values, including CurrentIndent and PrevIndent.
			var cds = new DelphiCodeDecoratorSettings();

			cds.KeepTabs        = KeepTabs;
			cds.TabSize         = TabSize;
			cds.IndentSize      = IndentSize;
			cds.CurrentIndent   = CurrentIndent;
			cds.AttributeIndent = AttributeIndent;
			cds.EmptyLinesBefore = EmptyLinesBefore;
			cds.MultiLineAttribs = MultiLineAttribs;
			cds.PrevIndent       = PrevIndent;

			return cds;
		}
	}
}
