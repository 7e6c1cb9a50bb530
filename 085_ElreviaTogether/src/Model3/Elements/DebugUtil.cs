/*
 * Two static hooks that the model calls after clearing content, after total updates and after each
 * finished transaction. Both bodies are empty, so every call returns at once without changing any
 * state.
 */
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Model3.Elements.Transaction;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.Model3.Elements
{
	class DebugUtil
	{
        public static void RefreshModelView(ModelImpl model) { }

		public static void Clear() { }
	}
}
