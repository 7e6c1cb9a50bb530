/*
 * Object-based counterpart of the ModelBatch delegate, taking an argument array.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Batch
{
	public interface ModelBatchProcessor
	{
		Object Process( Object[] data );
	}
}
