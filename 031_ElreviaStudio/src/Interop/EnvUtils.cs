/*
 * Replaces each $(NAME) in a string, where NAME is made of word characters, with the environment
 * variable of that name.
 */
using System.Text.RegularExpressions;
using System;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop {
	public class EnvUtils {
		public static string ExpandVariables(string macro) {
			Regex regex = new Regex(@"\$\((?<name>\w+)\)");
			string str = regex.Replace(macro, delegate(Match match) {
				string matchResult = match.Result("${name}");
				string valueFromEnvVar = Environment.GetEnvironmentVariable(matchResult);
				return valueFromEnvVar;
			});
			return str;
		}
	}
}
