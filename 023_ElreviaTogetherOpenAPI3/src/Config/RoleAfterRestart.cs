namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// Enumeration which represents the integer values for different roles set for Together.
	/// </summary>
	public enum RoleAfterRestart
	{
		/// <summary>
		/// Only Developer is numbered. The rest become 2, 3 and 4 in order, so reordering them
		/// changes their values.
		/// </summary>
		Developer = 1,
		BusinessModeler,
		Designer,
		Programmer
	}
}
