/*
 * Declares a designer configuration item extended with the metadata needed to show and edit it:
 * its type, TypeConverter, category levels, display text, read-only and browsable flags, and
 * default value, plus reset support.
 */
using Elrevia.Together.Core;
using Elrevia.Together.OpenAPI3.Config;
using System;
using System.ComponentModel;

namespace Elrevia.Together.Core.Config
{
  internal interface IBrowsableDesignerConfigItem : IDesignerConfigItem
	{
		TypeConverter Converter { get;}
		bool NeedToSave { get; set;}
		Type Type {get;}
		string Category {get;}
		string[] Levels {get;}
		string SubCategory {get;}
		string DisplayName {get;}
		string Description {get;}
		bool IsReadOnly {get;}
		bool IsBrowsable {get;}

	  object DefaultValue{get;}
	  bool CanResetValue();
	  void Reset();
	}
}
