/*
 * Builds the label shown for a delegate member on a class diagram. createTopShape makes a
 * DelegateShape bound to this viewmap, and updateTopProperties writes the label into the shape's
 * $name before the base update runs. getDisplayString reads the detail level and member format
 * from the diagram options. From these it builds the text: name, then a parameter list at FULL
 * detail, then the return type placed by format and language, then a visibility sign for inner
 * display.
 */
using System;
using System.Text;

using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;


internal class DelegateViewmap : ClassMemberLabelStyle
{
	public DelegateViewmap()
	{
		ErrorTitle = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
		ErrorMessage = ResManager.CallerResourceProvider().GetString("ErrorMessage.Delegate");
	}
	
	override protected IElementShape createTopShape(IDiagramElement diagel)
	{
		// The shape receives this viewmap, so it is tied to the instance that created it.
		DelegateShape shape = new DelegateShape(this);
		return shape;
	}
	
	override protected void updateTopProperties(IElementShape shape, IDiagramElement diagel)
	{
		// Passing false means the label never gets a visibility sign here.
		shape.setPropertyValue("$name", getDisplayString(diagel.ElementEntity, diagel.Diagram.Options, false));
		base.updateTopProperties(shape, diagel);
	}	
	
	/**
	 * Overridden to process params and return type.
	 * @param	entity	the Entity to get the name and signature
	 * @param	options current diagram options
	 * @param	isInner	INNER display or ALIAS display
	 */
	override public string getDisplayString(Entity entity, IDiagramOptions options, bool isInner)
	{
		// These defaults apply when the diagram has no option set: SIGNATURE detail and UML
		// format.
		int detail = (int)DiagramDetail.SIGNATURE;
		int format = (int)ClassDgrMemberFormat.UML;
		
		object oDetail = options.getOption("Diagram.DetailLevel");
		object oFormat = options.getOption("Diagram.MemberFormat");
		
		if(oDetail != null)
		{
			// The cast assumes the option is stored as a boxed int; any other type throws
			// InvalidCastException.
			detail = (int)oDetail;
		}
		
		
		
		if(oFormat != null)
		{
			format = (int)oFormat;
		}
		
		string language = ((PropertyMap)entity).getPropertyValue("$language");
		
		StringBuilder buf = new StringBuilder();
		//name
		string name = ((PropertyMap)entity).getPropertyValue("Alias");
		// A non-empty Alias takes precedence; an empty or missing Alias falls back to $name.
		if(name == null || name.Length == 0)
		{
			name = ((PropertyMap)entity).getPropertyValue("$name");
		}
		buf.Append(name);
		
		// Parentheses are written at FULL detail even when Params is missing, giving for example
		// "Changed()".
		if(detail == (int)DiagramDetail.FULL)
		{
			buf.Append("(");
			
			
			
			string parms = ((PropertyMap)entity).getPropertyValue("Params");
			if(parms != null)
			{
				
				
				// Only UML format converts the parameter text; NATIVE keeps it in the source
				// language's form.
				if((int)ClassDgrMemberFormat.UML == format)
				{
					parms = ParameterParserUtil.ConvertFromLanguageToUml(parms, ((PropertyMap)entity).getPropertyValue("$language"));
				}
				buf.Append(parms);
			}
			
			buf.Append(")");
		}
		
		
		// At NAME detail the label stops at the bare name: no return type and no visibility sign.
		if(detail != (int)DiagramDetail.NAME)
		{
			string returnType = GetShortTypeName(entity);
			// When $issubroutine equals "True" exactly, no return type is added; visibility is
			// still handled below.
			if( ! bool.TrueString.Equals(((PropertyMap)entity).getPropertyValue("$issubroutine")))
			{
			// Every non-NATIVE format appends ":type", e.g. "Changed:void" at SIGNATURE detail.
			if((int)ClassDgrMemberFormat.NATIVE != format)
			{
				buf.Append(":");
				buf.Append(returnType);
			}
			else
			{
				//language specific
				if(language == "csharp")
				{
					// The two inserts at index 0 run in this order so the result reads "type
					// name", e.g. "void Changed(...)".
					buf.Insert(0, " ");
					buf.Insert(0, returnType);
				}
				else if(language == "vbnet")
				{
					// VB only appends " As type" when the type is non-blank; other languages get
					// no return type in NATIVE format.
					if(returnType != null && returnType.Trim().Length > 0)
					{
					buf.Append(" As ");
					buf.Append(returnType);
				}
				}
			}
			}
			
			
			
			// The sign is inserted last at index 0, so it precedes everything, including a C#
			// native return type.
			if(isInner)
			{
				//visibility
				string visibility = ((PropertyMap)entity).getPropertyValue("Visibility");
				
				string visibilitySign = ViewmapUtil.getVisibilitySign(visibility);
				buf.Insert(0, visibilitySign);
			}
			
			
		}
		
		
		
		return buf.ToString();
	}
}
