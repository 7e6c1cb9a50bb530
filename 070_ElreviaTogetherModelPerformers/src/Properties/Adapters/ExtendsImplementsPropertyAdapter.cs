/*
 * Presents an extends/implements reference as a property with a null value of its own and two
 * subproperties: the reference text under "$ExtendsText" and the identifier under "$Extends". The
 * constructor keeps both strings, and getSubproperties builds new child adapters from them on
 * every call.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.DesignPerformers.Adapters;
	
namespace Elrevia.Together.ModelPerformers.Properties.Adapters
{
	class ExtendsImplementsPropertyAdapter : PropertyAdapter
	{ 
		
		private readonly string _propertyName, _id, _text;
		
		public ExtendsImplementsPropertyAdapter(string propertyName, string id, string text) : base(propertyName, id, null)
		{
			_propertyName = propertyName;
			_id = id;
			_text = text;
		}

		public override PropertyMap getSubproperties() {
			
			Property textProp = new PropertyAdapter("$ExtendsText", _text, null);
			Property idProp = new PropertyAdapter("$Extends", _id, null);
			
			// Names and properties are parallel arrays, so index 0 pairs "$ExtendsText" with the
			// text child and index 1 pairs "$Extends" with the id child.
			string[] names = {"$ExtendsText", "$Extends"};
			Property[] properties = {textProp, idProp};
			return new PropertyMapAdapter(names, properties);			
		}
	}
}
