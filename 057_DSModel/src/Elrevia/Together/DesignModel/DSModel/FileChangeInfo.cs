using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.DesignModel.DSModel.Impl.caches;

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>
	/// Description of the return value of Query.updateFileChangeinfo method.
	/// </summary>
	public abstract class FileChangeInfo
	{
		/// <summary>
		/// Implementations look up a value by one of the key constants below; the set of keys an
		/// implementation answers is defined by that implementation.
		/// </summary>
		public abstract System.Object getData(System.String key);
		protected FileChangeInfo() {}

		// ---------------------------
		// string representation keys
		// ---------------------------

		/// <summary>
		/// Key of <b>IDSModelEntity</b> returned by getData()
		/// </summary>
		public const System.String MODEL_ENTITY = ("ment");

		/// <summary>
		/// Key of <b>IDSElement</b> returned by getData()
		/// </summary>
        public const string DS_ELEMENT = "delm";
    }
}
