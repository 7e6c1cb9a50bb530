/*
 * Holds a source position as file name, column and line.
 */
namespace Elrevia.Delphi
{
	public struct Location
	{
		public string				Filename;
		public int					Column;
		public int					Line;
	}
}
