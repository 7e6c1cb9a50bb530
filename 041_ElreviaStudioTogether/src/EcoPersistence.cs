/*
 * Persistence choices; persistent is listed first, so it is the zero value.
 */
namespace Elrevia.Studio.Together
{
	public enum EcoPersistence
	{
		persistent,
		transient
	}
}
