/*
 * Gives the nlayout engine layout option values as strings. getValue looks first at four fixed
 * options set in the constructor. If the option is not one of them, it reads the designer config
 * of the current diagram, found through the identifier that the LayoutConverter supplies. If the
 * config has no entry either, it returns the caller's default. ConvertFromConfigType turns config
 * enum values into the names nlayout expects, and the algorithm names match the handler properties
 * registered in LServiceManagerWW.
 */
using System;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.tormera.modules.nlayout.adjustment;
using Elrevia.Together.OpenAPI3.Config;
using System.Globalization;

namespace Elrevia.Together.Diagram.Layout.stub
{
[JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyManager;")]
public class PropertyManagerImpl : PropertyManager
{    
	private LayoutConverter layoutConverter;
	/// <summary>
	/// Fixed options that take precedence over any diagram config entry with the same key.
	/// </summary>
	private HashMap layoutProperties;
	
	public PropertyManagerImpl(LayoutConverter converter) : base()
	{
		layoutProperties = new HashMap();
		this.layoutConverter = converter;
        
		// Stored as strings, so getValue returns "true", "false", "Simple" and "10" for these
		// keys.
		layoutProperties.put("option.layout.compoundshapes", java.lang.Boolean.TRUE.ToString());
		layoutProperties.put("option.layout.optimizesize", java.lang.Boolean.FALSE.ToString());
		layoutProperties.put("option.layout.spring.kind", "Simple");
		layoutProperties.put("option.layout.sizeoffset", new Integer(10).ToString());
	}
	
	//comes from PropertyManager
	public virtual System.String getCurrentAlgorithm()
	{
		// Reads "Layout.CurrentAlgorithm" from the diagram's config and converts it, for example
		// Tree becomes "tree".
		IDesignerConfig pdc = TogetherConfigManagerAccess.Instance.GetConfigForDiagram(getDiagramUin());
		IDesignerConfigItem item = pdc.Items["Layout.CurrentAlgorithm"];

		return ConvertFromConfigType(item.Value);
	}
	
	//comes from PropertyManager
	public virtual System.String getValue(System.String propertyName, System.String defaultValue)
	{
        
		// Checked first, so the diagram config cannot override these four options.
		if (layoutProperties.containsKey(propertyName))
			return (System.String)layoutProperties.get(propertyName);
		
		IDesignerConfig pdc = TogetherConfigManagerAccess.Instance.GetConfigForDiagram(getDiagramUin());
		IDesignerConfigItem item = pdc.Items[propertyName];
		if (item != null)
		{
			System.String itemValue = defaultValue;

			// Enums are IFormattable too, so they are excluded here and sent to
			// ConvertFromConfigType. Other formattable values, such as numbers, are written with
			// the invariant culture, so 1.5 becomes "1.5" and not "1,5" under a comma-decimal
			// culture.
			if (item.Value is System.IFormattable && !(item.Value is System.Enum))
				itemValue = ((System.IFormattable)item.Value).ToString(null, CultureInfo.InvariantCulture);
			else
				itemValue = ConvertFromConfigType(item.Value);
			return itemValue;
		}

		//Not in the diagram config, return the default value.
		return defaultValue;
    
	}
	
	/// <summary>
	/// Maps each known layout config enum to a fixed name. A member of a known enum that is not
	/// listed gives null, and a value of any other type gives its ToString result.
	/// </summary>
	private static System.String ConvertFromConfigType(System.Object val)
	{
		if (val is Elrevia.Together.OpenAPI3.Config.LayoutAlgorithmType)
		{
			LayoutAlgorithmType algType = (LayoutAlgorithmType)val;
			// Hierarchical becomes "sugiyama", the handler name of the Sugiyama service.
			if (algType.Equals(LayoutAlgorithmType.Hierarchical))
			{
				return "sugiyama";
			}
			else if (algType.Equals(LayoutAlgorithmType.Tree))
			{
				return "tree";
			}
			else if (algType.Equals(LayoutAlgorithmType.Orthogonal))
			{
				return "orthogonal";
			}
			else if (algType.Equals(LayoutAlgorithmType.SpringEmbedder))
			{
				return "spring_embedder";
			}
			else if (algType.Equals(LayoutAlgorithmType.Automatic))
			{
				// Automatic and Together both become "legacy".
				return "legacy";
			}
			else if (algType.Equals(LayoutAlgorithmType.Together))
			{
				return "legacy";
			}
			else
			{
				return null;
			}
		}
		else if (val is Elrevia.Together.OpenAPI3.Config.LayoutNodePositioningStrategy)
		{
			LayoutNodePositioningStrategy lnps = (LayoutNodePositioningStrategy)val;
			if (lnps.Equals(LayoutNodePositioningStrategy.Smart))
			{
				return "Smart";
			}
			else if (lnps.Equals(LayoutNodePositioningStrategy.Tree))
			{
				return "Tree";
			}
			else if (lnps.Equals(LayoutNodePositioningStrategy.Balanced))
			{
				return "Balanced";
			}
			else
			{
				return null;
			}
		}
		else if (val is Elrevia.Together.OpenAPI3.Config.LayoutLayerOrderingHeuristics)
		{
			LayoutLayerOrderingHeuristics llos = (LayoutLayerOrderingHeuristics)val;
			if (llos.Equals(LayoutLayerOrderingHeuristics.Barycenter))
			{
				return "Barycenter";
			}
			else if (llos.Equals(LayoutLayerOrderingHeuristics.Barycenter))
			{
				return "Barycenter";
			}
			else if (llos.Equals(LayoutLayerOrderingHeuristics.Hybrid))
			{
				return "Hybrid";
			}
			else
			{
				return null;
			}
		}
		else if (val is Elrevia.Together.OpenAPI3.Config.LayoutSpringKind)
		{
			LayoutSpringKind lsks = (LayoutSpringKind)val;
			if (lsks.Equals(LayoutSpringKind.Simple))
			{
				return "Simple";
			}
			else if (lsks.Equals(LayoutSpringKind.FR))
			{
				return "FR";
			}
			else
			{
				return null;
			}
		}
		else if (val is Elrevia.Together.OpenAPI3.Config.LayoutJustification)
		{
			LayoutJustification ljs = (LayoutJustification)val;
			if (ljs.Equals(LayoutJustification.Top))
			{
				return "Top";
			}
			else if (ljs.Equals(LayoutJustification.Center))
			{
				return "Center";
			}
			else if (ljs.Equals(LayoutJustification.Bottom))
			{
				return "Bottom";
			}
			else
			{
				return null;
			}
		}
		else if (val is Elrevia.Together.OpenAPI3.Config.LayoutDirection)
		{
			LayoutDirection ljd = (LayoutDirection)val;
			if (ljd.Equals(LayoutDirection.Horizontal))
			{
				return "Horizontal";
			}
			else if (ljd.Equals(LayoutDirection.Vertical))
			{
				return "Vertical";
			}
			else
			{
				return null;
			}
		}
		else if (val is Elrevia.Together.OpenAPI3.Config.LayoutTogetherInheritance)
		{
			LayoutTogetherInheritance lti = (LayoutTogetherInheritance)val;
			if (lti.Equals(LayoutTogetherInheritance.VerticalUp))
			{
				return "VerticalUp";
			}
			else if (lti.Equals(LayoutTogetherInheritance.VerticalDown))
			{
				return "VerticalDown";
			}
			else if (lti.Equals(LayoutTogetherInheritance.HorizontalLeft))
			{
				return "HorizontalLeft";
			}
			else if (lti.Equals(LayoutTogetherInheritance.HorizontalRight))
			{
				return "HorizontalRight";
			}
			else
			{
				return null;
			}
		}
		else
		{
			// Values of any other type, such as strings, come back through ToString.
			return val.ToString();
		}
	}

	//comes from PropertyManager
	public virtual void setValue(System.String propertyName, System.String propertyValue)
	{
	}
	
	//comes from PropertyManager
	public virtual System.String getDefaultAlgorithm()
	{
		// Together converts to "legacy", so the default algorithm is the legacy service.
		return  ConvertFromConfigType(LayoutAlgorithmType.Together);
	}
	
	[JavaFlags(0)]
	public virtual System.String getDiagramUin()
	{
		// Every config lookup in this class uses the identifier returned here.
		return layoutConverter.getDiagramUin();
	}
}
}
