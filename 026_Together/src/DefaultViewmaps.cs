/*
 * Builds the one-line text that class diagrams show for class members (fields), in C# or VB.NET
 * style, and sets up what in-place edits of that text must look like. ShortTypeViewmap supplies
 * two helpers: one shortens a type name when it lies in the owning class's namespace, the other
 * drops empty strings from an array. ClassMemberViewmap registers a regex for each language,
 * member format and detail level, and picks the set of entity properties that an edit at each
 * detail level may set. getDisplayString reads the detail level and member format from the diagram
 * options, and updateCustomProperties writes its result into the shape's $name property and
 * underlines static members.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class ShortTypeViewmap : InplaceViewmap
{
	/// <summary>
	/// Starts from the $shortType property and replaces it only when TypeName is qualified with
	/// exactly the parent entity's Namespace. If getParent returns null, the Namespace lookup
	/// throws.
	/// </summary>
	protected string GetShortTypeName(Entity field)
	{
		//Get namespace
		Entity sourceClass = field.getParent();
		string sourceClassNS = sourceClass.getPropertyValue("Namespace");
		string fullTypeNameValue = field.getPropertyValue("TypeName");
		string shortTypeNameValue = field.getPropertyValue("$shortType");		
		string fullTypeNameNS = null;
			
		if(fullTypeNameValue!=null)
		{
			int dotIndex = fullTypeNameValue.LastIndexOf('.');
			// A dot at index 0 or no dot leaves the namespace unset. The default result is then
			// kept.
			if(dotIndex>0)
			{ 
				//If "this.ns.type" Eval "ns"
				fullTypeNameNS = fullTypeNameValue.Substring(0,dotIndex);		//"this.ns"
				// Example: Namespace "A.B" and TypeName "A.B.Foo" give dotIndex 3 and prefix
				// "A.B", so the result is "Foo". TypeName "A.C.Foo" keeps $shortType.
				if(sourceClassNS!=null && sourceClassNS.Equals(fullTypeNameNS))
				{
					shortTypeNameValue = fullTypeNameValue.Substring(dotIndex+1,fullTypeNameValue.Length-(dotIndex+1));	//"type"					
				}
			}
		}
		return shortTypeNameValue;
	}

	/// <summary>
	/// Keeps entries that are neither null nor zero-length, in their original order.
	/// Whitespace-only strings are kept, an empty input gives an empty array, and a null array
	/// throws.
	/// </summary>
	protected string[] RemoveEmpty(string[] strArray)
	{
		ArrayList retList = new ArrayList ();
		for(int idx=0; idx<strArray.Length;idx++)
		{
			if(strArray[idx]!=null && strArray[idx].Length>0)
			{
				retList.Add(strArray[idx]);
			}
		}
		return (string[])retList.ToArray(typeof(string));
	}
}

internal class ClassMemberViewmap : ShortTypeViewmap
{
	/// <summary>
	/// Each pattern is anchored at both ends and starts with an optional visibility group. Forms 1
	/// and 2 also allow an optional modifier group and an optional "=value". Forms 1 and 3 place
	/// ":type" after the name (optional in the VB variants). The C# forms 2 and 4 put the type
	/// before the name, separated by whitespace.
	/// </summary>
	private static string ATT_REG_EXPR_1_CS = "^(" + CS_VISIBILITY_PUBLIC + "|" + CS_VISIBILITY_PROTECTED + "|" + CS_VISIBILITY_PRIVATE + "|" + CS_VISIBILITY_PROTECTED_INTERNAL + "|" + CS_VISIBILITY_INTERNAL + ")?" + SPACES + "(" + CS_CONST + "|" + CS_STATIC + "|" + CS_READONLY + "|" + CS_NEW + ")?" + SPACES + CS_NAME + SPACES + "(\\=" + CS_INITIAL_VALUE + ")?" + SPACES + "\\:" + CS_TYPE + SPACES + "$" ;
	private static string ATT_REG_EXPR_1_VB = "^(" + VB_VISIBILITY_PUBLIC + "|" + VB_VISIBILITY_PROTECTED  + "|" + VB_VISIBILITY_PRIVATE +  "|" + VB_VISIBILITY_PROTECTED_INTERNAL + "|" + VB_VISIBILITY_INTERNAL + ")?" + SPACES + "(" + VB_CONST + "|" + VB_STATIC + "|" + VB_READONLY + "|" + VB_NEW + ")?" + SPACES  + VB_NAME + SPACES + "(\\=" + VB_INITIAL_VALUE + ")?" + SPACES + "(\\:" + VB_TYPE + ")?" + SPACES + "$";
	private static string ATT_REG_EXPR_2_CS = "^(" + CS_VISIBILITY_PUBLIC + "|" + CS_VISIBILITY_PROTECTED + "|" + CS_VISIBILITY_PRIVATE + "|" + CS_VISIBILITY_PROTECTED_INTERNAL + "|" + CS_VISIBILITY_INTERNAL + ")?" + SPACES + "(" + CS_CONST + "|" + CS_STATIC + "|" + CS_READONLY + "|" + CS_NEW + ")?" + SPACES + CS_TYPE + "\\s+" + CS_NAME + SPACES + "(\\=" + CS_INITIAL_VALUE + ")?" + SPACES + "$";
	private static string ATT_REG_EXPR_2_VB = "^(" + VB_VISIBILITY_PUBLIC + "|" + VB_VISIBILITY_PROTECTED + "|" + VB_VISIBILITY_PRIVATE + "|" + VB_VISIBILITY_PROTECTED_INTERNAL + "|" + VB_VISIBILITY_INTERNAL + ")?" + SPACES + "(" + VB_CONST + "|" + VB_STATIC + "|" + VB_READONLY + "|" + VB_NEW + ")?" + SPACES + VB_NAME + SPACES + "(" + VB_FIELD_TYPE + ")?" + SPACES + "(\\=" + VB_INITIAL_VALUE + ")?" + SPACES + "$";
	private static string ATT_REG_EXPR_3_CS = "^(" + CS_VISIBILITY_PUBLIC + "|" + CS_VISIBILITY_PROTECTED + "|" + CS_VISIBILITY_PRIVATE + "|" + CS_VISIBILITY_PROTECTED_INTERNAL + "|" + CS_VISIBILITY_INTERNAL + ")?" + SPACES + CS_NAME + SPACES + "\\:" + CS_TYPE + SPACES + "$";
	private static string ATT_REG_EXPR_4_CS = "^(" + CS_VISIBILITY_PUBLIC + "|" + CS_VISIBILITY_PROTECTED + "|" + CS_VISIBILITY_PRIVATE + "|" + CS_VISIBILITY_PROTECTED_INTERNAL + "|" + CS_VISIBILITY_INTERNAL + ")?" + SPACES + CS_TYPE + "\\s+" + CS_NAME + SPACES + "$";
	private static string ATT_REG_EXPR_3_VB = "^(" + VB_VISIBILITY_PUBLIC + "|" + VB_VISIBILITY_PROTECTED + "|" + VB_VISIBILITY_PRIVATE + "|" + VB_VISIBILITY_PROTECTED_INTERNAL + "|" + VB_VISIBILITY_INTERNAL + ")?" + SPACES + VB_NAME + SPACES + "(\\:" + VB_TYPE + ")?" + SPACES + "$";
	private static string ATT_REG_EXPR_4_VB = "^(" + VB_VISIBILITY_PUBLIC + "|" + VB_VISIBILITY_PROTECTED + "|" + VB_VISIBILITY_PRIVATE + "|" + VB_VISIBILITY_PROTECTED_INTERNAL + "|" + VB_VISIBILITY_INTERNAL + ")?" + SPACES + VB_NAME + SPACES + "(" + VB_FIELD_TYPE + ")?" + SPACES + "$";

	/// <summary>
	/// Returned by reference from GetPropertiesToSet, so a caller that modifies a set changes it
	/// for every later call.
	/// </summary>
	private Hashset fullProperties = new Hashset();
	private Hashset visibilityProperties = new Hashset();
	private Hashset nameProperties = new Hashset();

	public ClassMemberViewmap()
		: base ( )
	{
		ErrorTitle = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ErrorMessage.Title" );
		ErrorMessage = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "ErrorMessage.Attribute" );

		// Twelve registrations: for each language and format, FULL detail uses form 1 (full
		// format) or form 2 (short format), VISIBILITY uses form 3 or form 4, and NAME uses the
		// shared name-only pattern. All are case-insensitive.
		AddRegex ( "csharp", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL, DiagramDetail.FULL, new Regex(ATT_REG_EXPR_1_CS, RegexOptions.IgnoreCase ) );
		AddRegex ( "csharp", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL, DiagramDetail.VISIBILITY, new Regex(ATT_REG_EXPR_3_CS, RegexOptions.IgnoreCase ) );
		AddRegex ( "csharp", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL, DiagramDetail.NAME, new Regex(InplaceViewmap.PATTERN_CS_A, RegexOptions.IgnoreCase ) );

		AddRegex ( "csharp", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT, DiagramDetail.FULL, new Regex( ATT_REG_EXPR_2_CS, RegexOptions.IgnoreCase ) );
		AddRegex ( "csharp", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT, DiagramDetail.VISIBILITY, new Regex( ATT_REG_EXPR_4_CS, RegexOptions.IgnoreCase ) );
		AddRegex ( "csharp", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT, DiagramDetail.NAME, new Regex( InplaceViewmap.PATTERN_CS_A, RegexOptions.IgnoreCase ) );

		AddRegex ( "vbnet", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL, DiagramDetail.FULL, new Regex( ATT_REG_EXPR_1_VB, RegexOptions.IgnoreCase ) );
		AddRegex ( "vbnet", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL, DiagramDetail.VISIBILITY, new Regex( ATT_REG_EXPR_3_VB, RegexOptions.IgnoreCase ) );
		AddRegex ( "vbnet", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL, DiagramDetail.NAME, new Regex( InplaceViewmap.PATTERN_VB_A, RegexOptions.IgnoreCase ) );

		AddRegex ( "vbnet", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT, DiagramDetail.FULL, new Regex( ATT_REG_EXPR_2_VB, RegexOptions.IgnoreCase ) );
		AddRegex ( "vbnet", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT, DiagramDetail.VISIBILITY, new Regex( ATT_REG_EXPR_4_VB, RegexOptions.IgnoreCase ) );
		AddRegex ( "vbnet", ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT, DiagramDetail.NAME, new Regex( InplaceViewmap.PATTERN_VB_A, RegexOptions.IgnoreCase ) );

		fullProperties.Add("Visibility");
		fullProperties.Add("Const");
		fullProperties.Add("Static");
		fullProperties.Add("New");
		fullProperties.Add("ReadOnlyModifier");
		fullProperties.Add("InitialValue");
		fullProperties.Add("$name");
		fullProperties.Add("TypeName");

		visibilityProperties.Add("Visibility");
		visibilityProperties.Add("$name");
		visibilityProperties.Add("TypeName");

		nameProperties.Add("$name");
	}
                             
	/// <summary>
	/// Passes true for isInner and writes the text under "$name". The cast below needs the shape to
	/// be an IElementNodeShape, otherwise the Style access throws.
	/// </summary>
	protected override void updateCustomProperties(IElementShape shape, IDiagramElement diagel)
	{
		string name = getDisplayString(diagel.ElementEntity, diagel.Diagram.Options, true);					  
		shape.setPropertyValue( "$name", name ); 
		// The Static property string is converted to a bool, which switches the underline on or
		// off.
		bool isStatic1 = ViewmapUtil.convertFromString(diagel.getEntityProperty( "Static" ));
		(shape as IElementNodeShape).Style.updateStyle(FontStyle.Underline, isStatic1);
	}

	/// <summary>
	/// With no options set, detail falls back to VISIBILITY and format to FULL. The Alias wins over
	/// $name unless it is null or empty. At NAME detail only the name is returned.
	/// </summary>
	public override string getDisplayString(Entity entity, IDiagramOptions options, bool isInner)
	{
		DiagramDetail detailLevel = DiagramDetail.VISIBILITY;
		ClassDgrMemberFormat format = ClassDgrMemberFormat.DGR_MEMBER_FORMAT_FULL;

		object level = options.getOption("Diagram.DetailLevel");
		if(level!=null)
			detailLevel = (DiagramDetail)level;
		
		object formatObj = options.getOption("Diagram.MemberFormat");			
		if(formatObj!=null)
			format = (ClassDgrMemberFormat)formatObj;
		
		string lang = entity.getPropertyValue("$language");
		
		StringBuilder str = new StringBuilder();
		string name = (entity.getPropertyValue("Alias"));
		if(name==null || name.Length==0)
			name = (entity.getPropertyValue("$name"));
		str.Append(name);

		if(detailLevel!=DiagramDetail.NAME)
		{
			// If anything here throws, the text built so far is kept and the visibility sign is
			// still added.
			try
			{
				string typeName = GetShortTypeName(entity);
				string defValue = (entity.getPropertyValue("InitialValue"));

				// Short C# gives "type name". Short VB gives "name As type", but only when the
				// type is not blank. Any other language gets no type in short format.
				if(format==ClassDgrMemberFormat.DGR_MEMBER_FORMAT_SHORT)
				{
					if(lang=="csharp")
					{
						// The space is inserted first so that the type inserted at index 0 ends up
						// before it.
						str.Insert(0," ");
						str.Insert(0, typeName);
					}
					else if(lang=="vbnet")
					{
						if(typeName!=null && typeName.Trim().Length > 0)
						{
							str.Append(" As ");
							str.Append( typeName);
						}
					}
					appendInitialValue(defValue, detailLevel, str);
				}
				else
				{					
					//:type = default value
					appendInitialValue(defValue, detailLevel, str);
					// Full format puts the initial value before the type. Example: name "count",
					// value "0", type "int" at FULL detail give "count=0:int".
					str.Append(":");
					str.Append(typeName);
				}
			}
			catch(Exception)
			{
			}
			// Prepended last, so the sign leads even the type in short C# form, such as the sign
			// followed by "int count".
			string vis = ViewmapUtil.getVisibilitySign(entity.getPropertyValue("Visibility"));
			str.Insert(0, vis);  
		}

		return str.ToString();
	}

	private void appendInitialValue(string defValue, DiagramDetail detailLevel, StringBuilder str)
	{
		// Adds "=value" only at FULL detail and only for a non-empty value.
		if( detailLevel == DiagramDetail.FULL && defValue != null && defValue.Length > 0 )
		{
			str.Append( "=");
			str.Append( defValue);
		}
	}

	/// <summary>
	/// Chooses by detail level alone, ignoring language and format. An unlisted detail value
	/// returns null.
	/// </summary>
	protected override Hashset GetPropertiesToSet(string language, ClassDgrMemberFormat format, DiagramDetail detail)
	{
		Hashset properties = null;
		switch(detail)
		{
			case DiagramDetail.NAME:
				properties = nameProperties;
				break;
			case DiagramDetail.VISIBILITY:
				properties = visibilityProperties;
				break;
			case DiagramDetail.FULL:
				properties = fullProperties;
				break;
		}
		return properties;
	}
}
