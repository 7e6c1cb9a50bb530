namespace Elrevia.Studio
{
	/// <summary>
	/// Úložiště informací o poloze v souboru
	/// </summary>
	public struct Location
	{
		public string Filename;
		public int Column;
		public int Line;
		public Location(string filename, int col, int line)
		{
			this.Filename = filename;
			this.Column = col;
			this.Line = line;
		}
	}
}
