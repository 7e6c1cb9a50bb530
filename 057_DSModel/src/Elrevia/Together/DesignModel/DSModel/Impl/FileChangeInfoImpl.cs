/*
 * Turns a flat array of alternating string keys and values into a lookup for getData. EMPTY_INFO
 * is a shared instance with no entries, so getData returns null for every key.
 */
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	/// <summary>
	/// Summary description for FileChangeInfoImpl.
	/// </summary>
	internal class FileChangeInfoImpl : FileChangeInfo
	{
		#region Instance members

		private readonly Hashtable m_info;
		/// <exclude/>
		public static readonly FileChangeInfo EMPTY_INFO =
			new Elrevia.Together.DesignModel.DSModel.Impl.FileChangeInfoImpl(new object[0]);

		public FileChangeInfoImpl(object[] data)
		{
			m_info = new Hashtable(data.Length / 2);
			// Pairs are read two at a time. An odd-length array throws on the last key's missing
			// value, and a repeated key keeps its last value.
			for(int i = 0; i < data.Length;i += 2)
			{
				string key = (string)data[i];
				object info = data[i + 1];
				m_info[key] = info;
			}
		}

		public override object getData(string key)
		{
			return m_info[key];
		}
		#endregion
	}
}
