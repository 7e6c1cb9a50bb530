using System;

namespace Elrevia.SCI
{

	/// <summary>
	/// The keys of the options table passed to SciLanguageHelper.PasteNewMember and PasteNewClass;
	/// an implementation matches them exactly, so the strings must not change.
	/// </summary>
	public class SciPasteParameter
	{
		/// <value>Name is destination name</value>
		public const string Name = "name";
		/// <value>Type is destiantion type</value>
		public const string Type = "type";
		/// <value>
		/// Boolean attribute. If true than field must be added to paste accessors
		/// </value>
		public const string PropertyAddField = "addfield";
		/// <value>.Accessors in Delphi, "get" in MicrosoftCS for attribute create</value>
		public const string PropertyCreateGetter = "createGetter";
		/// <value>.Accessors in Delphi, "set" in MicrosoftCS for attribute create</value>
		public const string PropertyCreateSetter = "createSetter";
		/// <value>new method instance for copying</value>
		public const string PropertyGetterReference = "getterReference";
		/// <value>new method instance for copying</value>
		public const string PropertySetterReference = "setterReference";
		/// <value>Accessor is ignored while pasting</value>
		public const string policySkipGetter = "policySkipGetter";
		/// <value>Accessor is ignored while pasting</value>
		public const string policySkipSetter = "policySkipSetter";
		/// <value>Force paste rather then show paste dialog</value>
		public const string policyForcePaste = "policyForcePaste";
		/// <summary>
		/// Boolean option for copying the accessors during the paste.
		/// </summary>
		public const string policyCopyAccessors = "policyCopyAccessors";
	}
}
