using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

namespace Elrevia.Together.Model3.Elements.Batch
{
	
	internal class BatchDeleteProcessor:BatchActionProcessor
	{
		public BatchDeleteProcessor():base()
		{
		}

        /// <summary>
        /// An exception from canDelete or delete is reported as Skip rather than thrown, so the
        /// batch can continue.
        /// </summary>
        public BatchActionResult ProcessElement(Element objElement)
		{
			BatchActionResult enRes = BatchActionResult.Skip;
			try
			{
				if (objElement.canDelete())
				{
					objElement.delete();
					enRes = BatchActionResult.Success;
				}
				else
				{
					enRes = BatchActionResult.Skip;
				}
			}
			catch (System.Exception)
			{
				enRes = BatchActionResult.Skip;
			}

			return enRes;
		}
	}
}
