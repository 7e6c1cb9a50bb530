/*
 * Formats class members for class diagrams as one-line signature strings, and styles their inner
 * shapes. The constructor registers an anchored, case-insensitive pattern for each language
 * ("csharp" or "vbnet"), member format and detail level, and fills the property-name sets.
 * getDisplayString reads the detail level and member format from the diagram options, asks
 * GetPropertiesToSet which properties apply, and builds the string from name, parameters, type and
 * visibility sign. updateInnerProperties puts that string on the shape and sets italic and
 * underline from the abstract and static flags. Because GetPropertiesToSet is virtual, a subclass
 * can change which parts appear without touching the formatting code.
 */
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramBasics.Shapes;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

class ClassMemberViewmap2: ShortTypeViewmap
	{
		/// <summary>
		/// Full C# method form: optional visibility, at most one modifier, the name, an optional
		/// parameter list in square brackets, then a colon and the type.
		/// </summary>
		private static String METHOD_CS_A = "^(" + CS_VISIBILITY_PUBLIC +"|"+ CS_VISIBILITY_PROTECTED +"|"+ CS_VISIBILITY_PRIVATE +"|"+ CS_VISIBILITY_PROTECTED_INTERNAL +"|"+ CS_VISIBILITY_INTERNAL + ")?" + SPACES
			+ "("+ CS_ABSTRACT + "|" + CS_STATIC + "|" + CS_OVERRIDE + "|" + CS_NEW + "|" + CS_EXTERN + "|" + CS_VIRTUAL + "|" + CS_SEALED + ")?" + SPACES 
			+ CS_NAME + SPACES 
			+ "(\\[" + PARAMS + "\\])?" + SPACES + "\\:" + CS_TYPE + SPACES + "$";     

		/// <summary>
		/// Short C# method form: the type comes before the name and there is no colon.
		/// </summary>
		private static String METHOD_CS_B = "^(" + CS_VISIBILITY_PUBLIC +"|"+ CS_VISIBILITY_PROTECTED +"|"+ CS_VISIBILITY_PRIVATE +"|"+ CS_VISIBILITY_PROTECTED_INTERNAL +"|"+ CS_VISIBILITY_INTERNAL + ")?" + SPACES
			+ "("+ CS_ABSTRACT + "|" + CS_STATIC + "|" + CS_OVERRIDE + "|" + CS_NEW + "|" + CS_EXTERN + "|" + CS_VIRTUAL + "|" + CS_SEALED + ")?" + SPACES 
			+ CS_TYPE + SPACES
			+ CS_NAME + SPACES 
			+ "(\\[" + PARAMS + "\\])?" + SPACES + "$";     

		/// <summary>
		/// Full VB method form: parentheses around the parameters are required, and the colon with
		/// its type is optional.
		/// </summary>
		private static String METHOD_VB_A = "^(" + VB_VISIBILITY_PUBLIC +"|"+ VB_VISIBILITY_PROTECTED +"|"+ VB_VISIBILITY_PRIVATE +"|"+ VB_VISIBILITY_PROTECTED_INTERNAL +"|"+ VB_VISIBILITY_INTERNAL + ")?" + SPACES
			+ "("+ VB_ABSTRACT + "|" + VB_STATIC + "|" + VB_OVERRIDE + "|" + VB_NEW + "|" + VB_OVERLOADS + "|" + VB_VIRTUAL + "|" + VB_SEALED + ")?" + SPACES 
			+ VB_NAME + SPACES 
			+ "\\(" + PARAMS + "\\)" + SPACES 
			+ "(\\:" + VB_TYPE + ")?" + SPACES + "$";     

		/// <summary>
		/// Short VB method form: parentheses are required, followed by an optional VB_FUNC_TYPE
		/// fragment in place of the colon form.
		/// </summary>
		private static String METHOD_VB_B = "^(" + VB_VISIBILITY_PUBLIC +"|"+ VB_VISIBILITY_PROTECTED +"|"+ VB_VISIBILITY_PRIVATE +"|"+ VB_VISIBILITY_PROTECTED_INTERNAL +"|"+ VB_VISIBILITY_INTERNAL + ")?" + SPACES
			+ "("+ VB_ABSTRACT + "|" + VB_STATIC + "|" + VB_OVERRIDE + "|" + VB_NEW + "|" + VB_OVERLOADS + "|" + VB_VIRTUAL + "|" + VB_SEALED + ")?" + SPACES 
			+ VB_NAME + SPACES
			+ "\\(" + PARAMS + "\\)" + SPACES + "("+ VB_FUNC_TYPE + ")?" + SPACES + "$";

		/// <summary>
		/// Full C# field form: no modifier group and no parameters, just the name, a colon and the
		/// type.
		/// </summary>
		private static readonly string FIELD_CS_A = "^(" + CS_VISIBILITY_PUBLIC +"|"+ CS_VISIBILITY_PROTECTED +"|"+ CS_VISIBILITY_PRIVATE +"|"+ CS_VISIBILITY_PROTECTED_INTERNAL +"|"+ CS_VISIBILITY_INTERNAL + ")?" + SPACES + SPACES
			+ CS_NAME + SPACES 
			+ "\\:" + CS_TYPE + SPACES 
			+ "$";    

		/// <summary>
		/// Short C# field form: the type comes before the name.
		/// </summary>
		private static readonly string FIELD_CS_B = "^(" + CS_VISIBILITY_PUBLIC +"|"+ CS_VISIBILITY_PROTECTED +"|"+ CS_VISIBILITY_PRIVATE +"|"+ CS_VISIBILITY_PROTECTED_INTERNAL +"|"+ CS_VISIBILITY_INTERNAL + ")?" + SPACES
			+ CS_TYPE + SPACES
			+ CS_NAME + SPACES 
			+ "$"; 

		/// <summary>
		/// VB field forms: the name may stand alone, because the type part is optional in both.
		/// </summary>
		private static readonly string FIELD_VB_A = "^(" + VB_VISIBILITY_PUBLIC +"|"+ VB_VISIBILITY_PROTECTED +"|"+ VB_VISIBILITY_PRIVATE +"|"+ VB_VISIBILITY_PROTECTED_INTERNAL +"|"+ VB_VISIBILITY_INTERNAL + ")?" + SPACES
			+ VB_NAME + SPACES 
			+ "(\\:" + VB_TYPE + ")?" + SPACES 
			+ "$";    
		private static readonly string FIELD_VB_B = "^(" + VB_VISIBILITY_PUBLIC +"|"+ VB_VISIBILITY_PROTECTED +"|"+ VB_VISIBILITY_PRIVATE +"|"+ VB_VISIBILITY_PROTECTED_INTERNAL +"|"+ VB_VISIBILITY_INTERNAL + ")?" + SPACES
			+ VB_NAME + SPACES 
			+ "(" + VB_FUNC_TYPE + ")?" + SPACES + "$";

		/// <summary>
		/// Level-3 set for vbnet. It is the only set here that contains Params, so it is the only
		/// one that lets getDisplayString append a parameter list.
		/// </summary>
		private Hashset _FullVB = new Hashset();
		/// <summary>
		/// Level-3 set for every language other than vbnet; it holds the same entries as _FullVB
		/// except Params.
		/// </summary>
		private Hashset inited = new Hashset();
		/// <summary>
		/// Level-1 set: the name only.
		/// </summary>
		private Hashset _ShortCSharpOrOthers = new Hashset();
		private Hashset _FullCSharpOrOthers = new Hashset();

		public ClassMemberViewmap2()
		{
			this.ErrorTitle = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
			this.ErrorMessage= ResManager.CallerResourceProvider().GetString("ErrorMessage.Property");

			// Each language gets six patterns, one per format and level: method forms at level 3,
			// field forms at level 2, and the shared in-place patterns at level 1.
			this.AddRegex("csharp",ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT,DiagramDetail.VIEWMAP_LEVEL_3,new Regex(METHOD_CS_A,RegexOptions.IgnoreCase));
			this.AddRegex("csharp",ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT,DiagramDetail.VIEWMAP_LEVEL_2,new Regex(FIELD_CS_A,RegexOptions.IgnoreCase));
			this.AddRegex("csharp",ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT,DiagramDetail.VIEWMAP_LEVEL_1,new Regex(InplaceViewmap.PATTERN_CS_A,RegexOptions.IgnoreCase));
			this.AddRegex("csharp",ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT,DiagramDetail.VIEWMAP_LEVEL_3,new Regex(METHOD_CS_B, RegexOptions.IgnoreCase));
			this.AddRegex("csharp",ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT,DiagramDetail.VIEWMAP_LEVEL_2,new Regex(FIELD_CS_B, RegexOptions.IgnoreCase));
			this.AddRegex("csharp",ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT,DiagramDetail.VIEWMAP_LEVEL_1,new Regex(InplaceViewmap.PATTERN_CS_A,RegexOptions.IgnoreCase));
			this.AddRegex("vbnet",	ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT,DiagramDetail.VIEWMAP_LEVEL_3,new Regex(METHOD_VB_A,RegexOptions.IgnoreCase));
			this.AddRegex("vbnet",	ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT,DiagramDetail.VIEWMAP_LEVEL_2,new Regex(FIELD_VB_A,RegexOptions.IgnoreCase));
			this.AddRegex("vbnet",	ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT,DiagramDetail.VIEWMAP_LEVEL_1,new Regex(InplaceViewmap.PATTERN_VB_A,RegexOptions.IgnoreCase));
			this.AddRegex("vbnet",	ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT,DiagramDetail.VIEWMAP_LEVEL_3,new Regex(METHOD_VB_B, RegexOptions.IgnoreCase));
			this.AddRegex("vbnet",	ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT,DiagramDetail.VIEWMAP_LEVEL_2,new Regex(FIELD_VB_B, RegexOptions.IgnoreCase));
			this.AddRegex("vbnet",	ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT,DiagramDetail.VIEWMAP_LEVEL_1, new Regex(InplaceViewmap.PATTERN_VB_A, RegexOptions.IgnoreCase));          	
			
			_FullVB.Add("Visibility");
			_FullVB.Add("$abstract");
			_FullVB.Add("Static");
			_FullVB.Add("New");
			_FullVB.Add("Extern");
			_FullVB.Add("Virtual");
			_FullVB.Add("Override");
			_FullVB.Add("Sealed");
			_FullVB.Add("$overloads");
			_FullVB.Add("$name");
			_FullVB.Add("TypeName");
			_FullVB.Add("Params");
			inited.Add("Visibility");
			inited.Add("$abstract");
			inited.Add("Static");
			inited.Add("New");
			inited.Add("Extern");
			inited.Add("Virtual");
			inited.Add("Override");
			inited.Add("Sealed");
			inited.Add("$overloads");
			inited.Add("$name");
			inited.Add("TypeName");
			_FullCSharpOrOthers.Add("Visibility");
			_FullCSharpOrOthers.Add("$name");
			_FullCSharpOrOthers.Add("TypeName");
			_ShortCSharpOrOthers.Add("$name");
		}
		#region update the shape when the diaglel is changed
		/// <summary>
		/// The shape's $name receives the full display string, not the bare name, so its text
		/// follows the current diagram options.
		/// </summary>
		protected override void updateInnerProperties(IElementNodeShape shape, IDiagramElement diagel)
		{
			shape.setPropertyValue("$name", getDisplayString(diagel.ElementEntity ,diagel.Diagram.Options , true));

			bool abstracted = ViewmapUtil.convertFromString(
				diagel.getEntityProperty("$abstract"));
			// A member whose container is an Interface is always italic, whatever its own
			// $abstract value says.
			if ("Interface".Equals(((IDiagramElement)diagel.ContainerHolder).Metaclass))
			{
				abstracted=true;
			}
			shape.Style.updateStyle(FontStyle.Italic,abstracted);
			bool bstatic = ViewmapUtil.convertFromString(
				diagel.getEntityProperty("Static"));
			shape.Style.updateStyle(FontStyle.Underline,bstatic);
		}
		#endregion update inner shape
		#region get the string of the inner shape
		public override String getDisplayString(Entity entity, IDiagramOptions options, bool isInner )
		{
			// With no options set, the defaults are level 2 and full format. That shows the
			// visibility sign, the name and ":type", but no parameters.
			int viewmapLevel = (int)DiagramDetail.VIEWMAP_LEVEL_2;
			ClassDgrMemberFormat signatureFormat = ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT;
			Object levelOption = options.getOption("Diagram.DetailLevel");
			if(levelOption!= null)
			{
				viewmapLevel = ((int)levelOption);
			}
			Object formatOption = options.getOption("Diagram.MemberFormat");
			if(formatOption != null)
			{
				signatureFormat = (ClassDgrMemberFormat)formatOption;
			}
			StringBuilder sb = new StringBuilder();
			// An empty or missing Alias falls back to $name, so an alias wins whenever it has
			// text.
			string _alias = ((PropertyMap)entity).getPropertyValue("Alias");
			if(_alias == null || _alias.Length == 0)
				_alias = ((PropertyMap)entity).getPropertyValue("$name");
			sb.Append(_alias);
			
			string language = ((PropertyMap)entity).getPropertyValue("$language");
			if(viewmapLevel == (int)DiagramDetail.VIEWMAP_LEVEL_3)
			{
				// A null parameter string becomes empty, so an entry with no parameters still
				// shows "()" or "[]".
				string param = ((PropertyMap)entity).getPropertyValue("Params");
				if(param == null)
					param = "";
				// With this class's own sets, only vbnet passes this test at level 3. An override
				// that includes Params for other languages makes them take the square-bracket
				// branch.
				if(GetPropertiesToSet(language, signatureFormat, (DiagramDetail)viewmapLevel).Contains("Params"))
				{
					if(ClassDgrMemberFormat.DIAGRAM_SIGNATURE_FULL_FORMAT == signatureFormat)
					{
						// Only the full format converts the parameters to UML notation; the short
						// format keeps the language's own text.
						param = ParameterParserUtil.ConvertFromLanguageToUml(param, language);
					}
					if ("vbnet".Equals(language))
					{
					sb.Append("(");
					sb.Append(param);
					sb.Append(")");
					}
					else
					{
						sb.Append("[");
						sb.Append(param);
						sb.Append("]");
					}
				}
			}
			// Level 1 shows the alias alone, with no type and no visibility sign.
			if(viewmapLevel != (int)DiagramDetail.VIEWMAP_LEVEL_1)
			{
			string typename = GetShortTypeName(entity);

				if(signatureFormat == ClassDgrMemberFormat.DIAGRAM_SIGNATURE_SHORT_FORMAT)
				{

					// For example, C# short format with alias "Count" and type "int" builds "int
					// Count". A language other than csharp or vbnet gets no type in the short
					// format.
					if(language == "csharp")
					{
						sb.Insert(0, " ");
						sb.Insert(0, typename);
					}else if(language == "vbnet")
					{
						// For VB, " As type" is added only when the type is not blank, so "Count"
						// with no type stays "Count".
						if(typename != null && typename.Trim().Length>0)
						{
							sb.Append(" As ");
							sb.Append(typename);
						}
					}
				}
				else
				{
					// For example, full format VB at level 3 with alias "Get", parameters "x" and
					// type "Integer" builds "Get(x'):Integer", where x' is x after UML conversion.
					sb.Append(":");
					sb.Append(typename);
				}
				// The sign is inserted last, so it comes before everything else, including a type
				// that was put in front of the name.
				string visibilityType=ViewmapUtil.getVisibilitySign(((PropertyMap)entity).getPropertyValue("Visibility"));
				sb.Insert(0, visibilityType);
			}
			return sb.ToString();
		}
		#endregion get the string of the inner shape
		#region Get properties which to be set
		/// <summary>
		/// Chooses the property set only by detail level, with language mattering only at level 3.
		/// It returns the shared set instances and gives null for any other level.
		/// </summary>
		protected override Hashset GetPropertiesToSet(string language, ClassDgrMemberFormat format, DiagramDetail detail)
		{
			Hashset retVal = null;
			switch(detail)
			{
				case DiagramDetail.VIEWMAP_LEVEL_1:
					retVal = _ShortCSharpOrOthers;
					break;
				case DiagramDetail.VIEWMAP_LEVEL_2:
					retVal = _FullCSharpOrOthers;
					break;
				case DiagramDetail.VIEWMAP_LEVEL_3:
					if("vbnet" == language)
					{
						retVal = _FullVB;
					}
					else
					{
						retVal = inited;
					}
					break;
			}
			return retVal;
		}
		
		#endregion
	}
