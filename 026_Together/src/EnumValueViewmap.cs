using System;
using System.Text;
using System.Text.RegularExpressions;

using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics;

using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;


	/// <summary>
	/// Label style for enumeration values, shown as a name with an optional "=value".
	/// </summary>
	internal class EnumValueViewmap : ShortTypeViewmap
	{
		
		readonly private Hashset InnerProperties;
		readonly private Hashset AliasProperties;
		
		private static string NAMEPAT;

		private static string FIELDPROP_OR_VAL;

		
		
		public EnumValueViewmap()
		{
			ErrorTitle = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
			ErrorMessage = ResManager.CallerResourceProvider().GetString("ErrorMessage.EnumValue");



			// Only FULL detail accepts an initial value in edited text; the other levels accept a
			// name alone.
			AddRegex("csharp", ClassDgrMemberFormat.UML, DiagramDetail.FULL,
				new Regex(NAMEPAT,RegexOptions.IgnoreCase)
				);
			AddRegex("csharp", ClassDgrMemberFormat.UML, DiagramDetail.SIGNATURE,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				);
			AddRegex("csharp", ClassDgrMemberFormat.UML, DiagramDetail.NAME,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				);
			AddRegex("csharp", ClassDgrMemberFormat.NATIVE, DiagramDetail.FULL,
				new Regex(NAMEPAT,RegexOptions.IgnoreCase)
				);
			AddRegex("csharp", ClassDgrMemberFormat.NATIVE, DiagramDetail.SIGNATURE,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				); 
			AddRegex("csharp", ClassDgrMemberFormat.NATIVE, DiagramDetail.NAME,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				);
			// - vbnet members
			AddRegex("vbnet", ClassDgrMemberFormat.UML, DiagramDetail.FULL,
				new Regex(NAMEPAT,RegexOptions.IgnoreCase)
				);
			AddRegex("vbnet", ClassDgrMemberFormat.UML, DiagramDetail.SIGNATURE,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				);
			AddRegex("vbnet", ClassDgrMemberFormat.UML, DiagramDetail.NAME,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				);
			AddRegex("vbnet", ClassDgrMemberFormat.NATIVE, DiagramDetail.FULL,
				new Regex(NAMEPAT,RegexOptions.IgnoreCase)
				);
			AddRegex("vbnet", ClassDgrMemberFormat.NATIVE, DiagramDetail.SIGNATURE,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				); 
			AddRegex("vbnet", ClassDgrMemberFormat.NATIVE, DiagramDetail.NAME,
				new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
				);
			//inner properties 
			InnerProperties = new Hashset();
			InnerProperties.Add("InitialValue");
			InnerProperties.Add("$name");
			
			
			//alias properties
			AliasProperties = new Hashset();
			AliasProperties.Add("$name");
			
			
		}
		

		/**
		 * Sets the display string of the element as the name of the shape.
		 */
		override protected void updateCustomProperties(IElementShape shape, IDiagramElement diagel)
		{
			// True is passed, yet this getDisplayString ignores isInner, so no visibility sign is
			// added.
			string displayString = getDisplayString(diagel.ElementEntity, diagel.Diagram.Options, true);
			
			shape.setPropertyValue("$name", displayString);
			
			
			
		}
		
		
		/**
		 * Returns display string for the given entity, diagram options and display mode.
		 * Overridden to add the initial value
		 * @param options to take in mind
		 * @param isInner true if text will be displayed on diagram and false otherwise
		 * @return String to display on diagram
		 */
		override public string getDisplayString(Entity entity, IDiagramOptions options, bool isInner)
	{
		// With no detail option set, SIGNATURE is used, which shows the name without the initial
		// value.
		int detail = (int)DiagramDetail.SIGNATURE;
		object oDetail = options.getOption("Diagram.DetailLevel");
		if(oDetail != null)
		{
			detail = (int)oDetail;
		}
		

		StringBuilder buf = new StringBuilder();
		string name = ((PropertyMap)entity).getPropertyValue("Alias");
		if(name == null || name.Length == 0)
		{
			name = ((PropertyMap)entity).getPropertyValue("$name");
		}
		buf.Append(name);
		if(detail == (int)DiagramDetail.FULL)
		{
			string initial = ((PropertyMap)entity).getPropertyValue("InitialValue");
			// An empty initial value adds no "=", so "Red" stays "Red" and is not shown as "Red=".
			if(initial != null && initial.Length > 0)
			{
				buf.Append("=");
				buf.Append(initial);
			}
		}

		return buf.ToString();
	}
		
		/**
	 * Returns immutable property map to set in shape for given language, format andnext detail level.
	 * @param language to take in mind
	 * @param format to take in mind
	 * @param detail to take in mind
	 */
		override protected Hashset GetPropertiesToSet(string language, ClassDgrMemberFormat format, DiagramDetail detail)
	{
		Hashset props = null;
		
		// Any detail value outside these three leaves props null.
		switch (detail)
		{
			case DiagramDetail.NAME:	
			{
				props = AliasProperties;
				break;
			}
			case DiagramDetail.SIGNATURE:	
			{
				props = AliasProperties;
				break;
			}
			case DiagramDetail.FULL:	
			{
				props = InnerProperties;
				break;
			}
		} 
		return props;
	}
		

		/// <summary>
		/// The patterns must be built before any instance constructor runs, because that
		/// constructor compiles them into Regex objects; a static constructor guarantees this.
		/// </summary>
		static EnumValueViewmap()
		{
			// The initial value must be digits, possibly after whitespace, or empty, so "Red = 3"
			// and "Red=" both match.
			NAMEPAT = ("^"+InplaceViewmap.SIMPLE_NAME+InplaceViewmap.SPACES+
				"(\\=(?<initial>(\\s*\\d+)?))?$");
			FIELDPROP_OR_VAL = ("^"+InplaceViewmap.SIMPLE_NAME+InplaceViewmap.SPACES+
				"$");
		}
}
