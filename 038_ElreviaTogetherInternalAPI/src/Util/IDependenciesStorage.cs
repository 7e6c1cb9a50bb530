using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// Maps int keys to sets of ids; a key can be removed entirely or only for one value.
	/// </summary>
	public interface IDependenciesStorage {
		IIdEnumerator Get(int key);
		void Put(int key, int val);
		void Remove(int key);
		void Remove(int key, int val);
	}
}
