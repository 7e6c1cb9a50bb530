namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using Elrevia.Together.ModelPerformers.CopyPaste;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Model.Utils;

	/// <summary>
	/// After some discussion we decided to diable paste to prevent generalization cycle.
	/// </summary>
	internal class CSClassPastePerformer : SciPasteNodePerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CSClassPastePerformer(){}
		
		/// <see cref="BasicMovePerformer.CanMove(Element, Entity, Entity) "/>
		override protected bool CanMove(Element element, Entity container, Entity template)
		{
			// When we paste class T to the same class which is target of at
			// least on on generalization link L where source of L is T, we 
			// create cycle: example:
			//
			// T1---------> T3
			//  |           |
			// paste onto   |
			// T1           V
			// T2---------> T4
		
			bool result = false;
		
			if (base.CanMove (element, container, template))
			{
				// An element with no entity cannot be pasted.
				Entity entity = ModelSearchHelper.GetEntity (element);
				if (entity == null)
				{
					return false;
				}
				result = true;
				// Walks the container's direct children only, looking for generalization or
				// implementation links.
				EntityEnumeration children = container.children ();
				while (children.hasMoreElements ())
				{
					Entity nextElement = children.next ();
					string metaclass = nextElement.getUniqueName ().getMetaclass ();

					if (LinkHelper.IsLink (nextElement) == true)
					{
						if (metaclass == "Generalization Link" || metaclass ==  "Implementation Link")
						{	
							// Refused when such a link already points at the pasted class, since
							// pasting would create a cycle; entities are matched by ID.
							if (((Elrevia.Together.OpenAPI3.Model.Elements.Link) nextElement).Destination.getUniqueName ().getID () == entity.getUniqueName ().getID ())
							{
								result = false;
								break;
							}
						}
					}
				}
			}
		
			return result;
		}
	}
}
