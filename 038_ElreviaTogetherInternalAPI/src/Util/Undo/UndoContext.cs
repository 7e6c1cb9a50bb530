/*
 * Identifies an undo context by a string id. Equality and hash code use only that id, so two
 * instances with the same id match. One shared model-view context exists, and each diagram gets a
 * context whose id is the prefix plus the diagram's unique ID.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Undo;

namespace Elrevia.Together.InternalAPI.Util.Undo
{
	/// <summary>
	/// Undo Context.
	/// </summary>
	public class UndoContext : IUndoContext
	{
		private static IUndoContext _modelViewContext = new UndoContext("$undocontext.modelview");
        public const string DIAGRAM_CONTEXT_PREFIX = "diagram:";

        private string _contextId;

		public UndoContext(String id) 
		{
			_contextId = id;
		}


		public string ContextId 
		{
			get
			{
				return _contextId;
			}
		}

        public override bool Equals(Object obj) {
            return ((obj is IUndoContext) && (ContextId == ((IUndoContext)obj).ContextId));
        }

        public override int GetHashCode() 
		{
			return _contextId.GetHashCode();
		}

        public static IUndoContext CreateContextForDiagram(ReferenceCollection rc) 
		{
			// A diagram whose ID is "42" gets the context id "diagram:42".
			return new UndoContext(DIAGRAM_CONTEXT_PREFIX + rc.getUniqueName().getID());
		}

		public static IUndoContext ModelViewContext
		{
			get
			{
				return _modelViewContext;
			}
		}

	}
}
