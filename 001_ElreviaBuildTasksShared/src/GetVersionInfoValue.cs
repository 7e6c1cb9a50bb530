/*
 * Looks up Name among "name=value" strings and returns the text after the first '=' as Value,
 * failing the task when no value is found unless AllowEmptyValue is set.
 */
using System;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared {
	public class GetVersionInfoValue : Task {

		#region Fields

		private const char Separator = '=';

		#endregion

		#region Task

		[Required]
		public string[] KeyValuePairs { get; set; }

		[Required]
		public string Name { get; set; }

		public bool AllowEmptyValue { get; set; }

		[Output]
		public string Value { get; private set; }

		public override bool Execute() {
			var value = GetValue();
			// A missing name and an empty value such as "Name=" both count as empty; with
			// AllowEmptyValue set, Value becomes null or empty and the task still succeeds.
			if (string.IsNullOrEmpty(value) && !AllowEmptyValue) {
				Log.LogError(ResourceStrings.strMissingVersionInfoValue, Name);
				return false;
			}
			Value = value;
			return true;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Pairs without '=' are skipped, the name match is ordinal and case-sensitive, and the
		/// first match wins; "V=1=2" yields "1=2" for name "V".
		/// </summary>
		private string GetValue() {
			foreach (var pair in KeyValuePairs) {
				var index = pair.IndexOf(Separator);
				if (index != -1) {
					var theName = pair.Substring(0, index);
					if (theName == Name) {
						var theValue = pair.Substring(theName.Length + 1);
						return theValue;
					}
				}
			}
			return null;
		}

		#endregion

	}

}
