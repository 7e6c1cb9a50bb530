namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.Model;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.ModelBasics.DesignPerformers;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

	/// <summary>
	/// Describes how partitions are pasted.
	/// </summary>
    internal class PartitionPastePerformer : DMPasteNodePerformer
    {
        /// <summary>
        /// The constructor of the performer
        /// </summary>
        public PartitionPastePerformer()
            : base()
        { }

        /// <summary>
        /// Checks if an element can be moved from element container to an other container.
        /// </summary>
        /// <param name="element">the element which should be moved</param>
        /// <param name="container">the current container for the element</param>
        /// <param name="template">the template for the element</param>
        /// <returns>if this operation can be performed.</returns>
        protected override bool CanMove(Element element, Entity container, Entity template)
		{
			// Moving partitions through this performer is never allowed; moves are refused
			// whatever the element, container or template.
			bool can = false;
			
			return can;
		}

        /// <summary>
        /// Checks if an element can be copied from one container to another.
        /// </summary>
        /// <param name="element">the copied element</param>
        /// <param name="container">the container to copy the element to</param>
        /// <param name="buffer">is this element in the cut buffer</param>
        /// <param name="template">the template of the element</param>
        /// <returns>if the element can be copied</returns>
        protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, 
			Entity template)
        {
            bool can = false;

            // The base copy rules must pass first; only then does the dimension check get a chance
            // to refuse the copy.
            if (base.CanCopy(element, container, buffer, template))
            {
                can = this.IsViableCopy(element, container);
            }


            return can;
        }

        /// <summary>
        /// Moves the element to a new container.
        /// </summary>
        /// <param name="element">the element which is being moved from one container to another.</param>
        /// <param name="container">the destionation container</param>
        /// <returns>UniqueNameDescriptor or null if the operation fails</returns>
        protected override UniqueNameDescriptor Move(Element element, 
			ref Entity container, 
			Entity template)
        {
            UniqueNameDescriptor uniqueNameDescriptor = null;
            Entity partition = ModelSearchHelper.GetEntity(element);

            // Partitions can only change activity here; a move within the same activity is not
            // performed and returns null.
            Entity srcActivity = ActivityUtils.Model.GetParentActivity(partition);
            Entity dstActivity = ActivityUtils.Model.GetParentActivity(container);


            if (srcActivity != dstActivity)
            {
                // Links touching the partition or any subpartition are deleted before the move, so
                // no link crosses from one activity to another afterwards.
                Entity[] links = ActivityUtils.Model.GetLinksFromPartitionAndSubpartitions(partition);
                foreach (Entity link in links)
                {
                    link.delete();
                }

                // The base move runs only after link cleanup; it may update the container through
                // the ref parameter.
                uniqueNameDescriptor = base.Move(element, ref container, template);
            }

            return uniqueNameDescriptor;
        }

        /// <summary>
        /// Determines if a partition can be copy/pasted to a given destination container.
        /// </summary>
        /// <param name="element">The partition that is checked to be viable for copy/paste operations</param>
        /// <param name="container">The target container being examined for viability for the copy/paste operation.</param>
        /// <returns>true if the partition can be copied and pasted to a given container and false otherwise.</returns>
        private bool IsViableCopy(Element element, Entity container)
        {
            // A partition with an @isDimension property cannot be pasted into another
            // ActivityPartition; any other target, or a partition without the property, is
            // allowed.
            bool canCopy = ((PropertyMap)element).hasProperty("@isDimension") &&
                container.getUniqueName().getMetaclass() == "ActivityPartition";

            //Dimensional Partitions <cannot> be copy/pasted. 
            return !canCopy;
        }
    }
}
