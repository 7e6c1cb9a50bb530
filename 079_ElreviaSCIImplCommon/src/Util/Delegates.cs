namespace Elrevia.SCI.Impl.Common.Util
{
	/// <summary>
	/// Summary description for Delegates.
	/// </summary>
	public delegate bool NameEqual(string s1, string s2);
}
