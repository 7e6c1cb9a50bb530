/*
 * Clears the abstract flag on an operation, property or indexer that is pasted or moved into a
 * container that is not abstract. The paste hook and the move hook each run the base behaviour
 * first, then the same SetAbstract check on the new or moved entity.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Paste
{
	using Elrevia.Together.ModelPerformers.CopyPaste;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Paste.ClassPastePerformer) ENABLED START*/
	public class ClassPastePerformer : SciPasteNodePerformer
	{
		#region Overrides SciPasteNodePerformer         
		protected override void PostPasteElement (Element element, Entity newEntity, Entity container, IClipboardBuffer buffer)
		{
			base.PostPasteElement (element, newEntity, container, buffer);
			SetAbstract(newEntity, container);
		}

		protected override void PostMoveElement (Element element, Entity entity, Entity container, Entity target, Entity template, UniqueNameDescriptor descriptor)
		{
			base.PostMoveElement (element, entity, container, target, template, descriptor);
			SetAbstract(entity, container);
		}
		private void SetAbstract(Entity pastedEntity, Entity container)
		{
			MetaInfo transportMetaInfo = ModelAccess.getInstance().getMetaInfo(pastedEntity.getPropertyValue("$registrationClass"));
			// The meta type comes from the registration class of the pasted entity. Members of any
			// other meta type are left untouched.
			if ("mt:Operation" == transportMetaInfo.TheMetaType || "mt:Property" == transportMetaInfo.TheMetaType || "mt:Indexer" == transportMetaInfo.TheMetaType)
			{
				// Flags are compared as strings against bool.TrueString, so only the exact value
				// "True" counts as abstract. For example, an abstract member pasted into an
				// abstract container keeps "True".
				bool containerAbstract = container.getPropertyValue("$abstract") == bool.TrueString;
				bool entityAbstract = pastedEntity.getPropertyValue("$abstract") == bool.TrueString;
				if (entityAbstract && !containerAbstract)
				{
					// A VetoException from the setter is swallowed. The member then stays
					// abstract, but the paste or move still completes.
					try
					{
						pastedEntity.setPropertyValue("$abstract", bool.FalseString);
					}
					catch (VetoException)
					{
					}
				}
			}
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
