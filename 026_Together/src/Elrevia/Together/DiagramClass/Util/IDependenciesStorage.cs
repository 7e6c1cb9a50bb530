/*
 * Declares an int-keyed store: get an entry by key, put key-value pairs, and remove by key or by
 * exact pair.
 */
namespace Elrevia.Together.DiagramClass.Util{

public interface IDependenciesStorage
{
	Elrevia.Together.OpenAPI3.Model.Enums.IdEnumeration Get(int key);
	void Put( int key, int val);

	void Remove( int key );

	void Remove( int key, int val);
}
}
