using System.Collections;

namespace Elrevia.Together.ModelPerformers.Basics
{
	/// <summary>
	/// The uins that code elements had before their last change, each under its new uin, so that
	/// the delta (SciDeltaImpl) can follow a renamed element back to the model element it was.
	/// </summary>
	public class UinTable
	{
		public static readonly UinTable Instance = new UinTable();

		private readonly Hashtable previousUins = new Hashtable();

		public void Put(string newUin, string oldUin)
		{
			previousUins[newUin] = oldUin;
		}

		public string GetPreviousUin(string uin)
		{
			return previousUins[uin] as string;
		}

		public void Clear()
		{
			previousUins.Clear();
		}
	}
}
