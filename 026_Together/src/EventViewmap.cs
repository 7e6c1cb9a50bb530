/*
 * Maps event members onto diagram shapes for C# and VB.NET. The static constructor assembles four
 * pattern strings from InplaceViewmap fragments. The instance constructor registers them as
 * case-insensitive regexes per language and format, only for FULL detail, and fills three property
 * sets. GetPropertiesToSet picks one of those sets by detail level, ignoring language and format.
 * updateCustomProperties runs the base update and then sets the shape's italic style from the
 * entity's abstract flag.
 */
using System.Drawing;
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


	internal class EventViewmap : ClassMemberViewmap
	{
		/// <summary>
		/// C# UML form: optional visibility, optional new modifier, name, then a colon and the
		/// type.
		/// </summary>
		private static string NAMEPAT;


		/// <summary>
		/// C# native form: the type comes first and is separated from the name by at least one
		/// whitespace character.
		/// </summary>
		private static string FIELDPROP_OR_VAL;


		/// <summary>
		/// VB counterpart of NAMEPAT, with the colon before the type.
		/// </summary>
		private static string VB_NAMEPAT;

		/// <summary>
		/// VB native form puts the field type after the name, with no colon.
		/// </summary>
		private static string VB_FIELDPROP_OR_VAL;
		
		/// <summary>
		/// Returned for FULL detail; it is the only set that includes "New".
		/// </summary>
		readonly private Hashset InnerProperties;
		/// <summary>
		/// Returned for SIGNATURE detail.
		/// </summary>
		readonly private Hashset AliasProperties;
		/// <summary>
		/// Returned for NAME detail; it holds $name alone.
		/// </summary>
		readonly private Hashset NameProperties;

		
		public EventViewmap()
		{
			ErrorTitle = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
			ErrorMessage = ResManager.CallerResourceProvider().GetString("ErrorMessage.Event");
			
//VISIBILITY NEW NAME	TYPE
			
			
			
			
			//- csharp members
			AddRegex("csharp", ClassDgrMemberFormat.UML, DiagramDetail.FULL,
												new Regex(NAMEPAT,RegexOptions.IgnoreCase)
												);
			// Only FULL detail is registered for each language and format; this constructor adds
			// no regex for SIGNATURE or NAME.
			AddRegex("csharp", ClassDgrMemberFormat.NATIVE, DiagramDetail.FULL,
												new Regex(FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
												);
			// - vbnet members
			AddRegex("vbnet", ClassDgrMemberFormat.UML, DiagramDetail.FULL,
												new Regex(VB_NAMEPAT,RegexOptions.IgnoreCase)
												);
			AddRegex("vbnet", ClassDgrMemberFormat.NATIVE, DiagramDetail.FULL,
												new Regex(VB_FIELDPROP_OR_VAL,RegexOptions.IgnoreCase)
												);
												
				//inner properties 
				InnerProperties = new Hashset();
			
			
				InnerProperties.Add("Visibility");
				InnerProperties.Add("New");
				
				InnerProperties.Add("$name");
				
				InnerProperties.Add("TypeName");
				
				
				//alias properties
				AliasProperties = new Hashset();
				AliasProperties.Add("Visibility");
				AliasProperties.Add("$name");
				AliasProperties.Add("TypeName");
				
				//name properties
				NameProperties = new Hashset();
				NameProperties.Add("$name");
				
				
		}
		
		/// <summary>
		/// The static constructor runs before the first instance constructor, so these strings are
		/// set when the Regex objects are built; a null pattern would make the Regex constructor
		/// throw.
		/// </summary>
		static EventViewmap()
		{
			
			// Element order is visibility, new, name, colon, type, and both leading parts may be
			// omitted.
			NAMEPAT = ("^(" +
										InplaceViewmap.CS_VISIBILITY_PUBLIC+"|"+InplaceViewmap.CS_VISIBILITY_PROTECTED+"|"+
										InplaceViewmap.CS_VISIBILITY_PRIVATE+"|"+InplaceViewmap.CS_VISIBILITY_PROTECTED_INTERNAL+"|"+
										InplaceViewmap.CS_VISIBILITY_INTERNAL+")?"+InplaceViewmap.SPACES+
										"("+InplaceViewmap.CS_NEW+")?"+InplaceViewmap.SPACES+
										InplaceViewmap.CS_NAME+
										InplaceViewmap.SPACES+
										"\\:"+InplaceViewmap.CS_TYPE+
										InplaceViewmap.SPACES+"$"
										);
			
			// Here "\\s+" rather than SPACES requires real whitespace between type and name.
			FIELDPROP_OR_VAL = ("^(" +
										InplaceViewmap.CS_VISIBILITY_PUBLIC+"|"+InplaceViewmap.CS_VISIBILITY_PROTECTED+"|"+
										InplaceViewmap.CS_VISIBILITY_PRIVATE+"|"+InplaceViewmap.CS_VISIBILITY_PROTECTED_INTERNAL+"|"+
										InplaceViewmap.CS_VISIBILITY_INTERNAL+")?"+InplaceViewmap.SPACES+
										"("+InplaceViewmap.CS_NEW+")?"+InplaceViewmap.SPACES+
										InplaceViewmap.CS_TYPE+"\\s+"+
										InplaceViewmap.CS_NAME+InplaceViewmap.SPACES+
										"$"
										);
										
			VB_NAMEPAT = ("^(" +
										InplaceViewmap.VB_VISIBILITY_PUBLIC+"|"+InplaceViewmap.VB_VISIBILITY_PROTECTED+"|"+
										InplaceViewmap.VB_VISIBILITY_PRIVATE+"|"+InplaceViewmap.VB_VISIBILITY_PROTECTED_INTERNAL+"|"+
									 InplaceViewmap.VB_VISIBILITY_INTERNAL+")?"+InplaceViewmap.SPACES+
										"("+InplaceViewmap.VB_NEW+")?"+InplaceViewmap.SPACES+
										InplaceViewmap.VB_NAME+
										InplaceViewmap.SPACES+
										"\\:"+InplaceViewmap.VB_TYPE+
										InplaceViewmap.SPACES+"$"
										);
			
			// VB_FIELD_TYPE follows the name directly after optional spaces.
			VB_FIELDPROP_OR_VAL = ("^(" +
										InplaceViewmap.VB_VISIBILITY_PUBLIC+"|"+InplaceViewmap.VB_VISIBILITY_PROTECTED+"|"+
										InplaceViewmap.VB_VISIBILITY_PRIVATE+"|"+InplaceViewmap.VB_VISIBILITY_PROTECTED_INTERNAL+"|"+
									 InplaceViewmap.VB_VISIBILITY_INTERNAL+")?"+InplaceViewmap.SPACES+
										"("+InplaceViewmap.VB_NEW+")?"+InplaceViewmap.SPACES+
										InplaceViewmap.VB_NAME+InplaceViewmap.SPACES+
										InplaceViewmap.VB_FIELD_TYPE+InplaceViewmap.SPACES+
										"$"
										);
		}
		

		
		
		override protected void updateCustomProperties(IElementShape shape, IDiagramElement diagel)
		{	
			// The base update runs first, so the italic setting below is applied after it.
			base.updateCustomProperties(shape, diagel);
			
			// The $abstract property, converted to a bool, switches italic on or off. The cast
			// requires the shape to be an IElementNodeShape, otherwise InvalidCastException is
			// thrown.
			bool isAbstract = ViewmapUtil.convertFromString(diagel.getEntityProperty("$abstract"));
			((IElementNodeShape)shape).Style.updateStyle(FontStyle.Italic, isAbstract);
		}

	

	
		override protected Hashset GetPropertiesToSet(string language, ClassDgrMemberFormat format, DiagramDetail detail)
		{
			Hashset props = null;
			
			// A detail value outside these three cases leaves props null.
			switch (detail)
			{
				case DiagramDetail.NAME:	
				{
					props = NameProperties;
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
	}
