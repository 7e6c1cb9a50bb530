/*
 * Looks up localized strings from the assembly's TogetherResources resources. It also provides a
 * description attribute whose text is treated as a resource key and translated on first read.
 */
namespace Elrevia.Studio.Together {
	using System;
	using System.Reflection;
	using System.Resources;
	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.InternalAPI.Diagnostics;

	public class TogetherResources	{
		
		private static ResourceManager _manager;
 		/// <summary>
 		/// The locale is initialized before the ResourceManager is created; this runs once, before
 		/// the first GetString call.
 		/// </summary>
 		static TogetherResources() {
			IdeService.Instance.InitLocale();

			_manager = new ResourceManager("TogetherResources", typeof(TogetherResources).Assembly);
		}
		
		/// <summary>
		/// Any exception yields "ResMgr Error: " followed by the key. A missing key returns null
		/// from ResourceManager.GetString.
		/// </summary>
		public static string GetString(string Key) {
			try {
				return _manager.GetString(Key);
			} catch {
				return ("ResMgr Error: " + Key);
			}
		}

	}

	[AttributeUsage(AttributeTargets.All)]
	public class LocalizableDescriptionAttribute : System.ComponentModel.DescriptionAttribute {
		private bool translated = false; //only translate once for the lifetime of the attribute.

		public LocalizableDescriptionAttribute(string description) : base(description) {
		}
		
		/// <summary>
		/// The first read replaces the stored key with its translation, and later reads return that
		/// translation.
		/// </summary>
		public override string Description {
			get {
				if(!translated)
				{
					DescriptionValue = TogetherResources.GetString(DescriptionValue);
					translated = true;
				}
				return DescriptionValue; 
			}
		}
	}
}
