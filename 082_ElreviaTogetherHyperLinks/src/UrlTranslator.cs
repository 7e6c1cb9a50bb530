using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Text;
using Elrevia.Together.DesignModel.DSModel;
using System.Text.RegularExpressions;
using System;

namespace Elrevia.Together.HyperLinks {
	/// <summary>
	/// Translate from TGAPI UIN URL to UPV UID URL.
	/// 'element://model:project::BNP4G8TVB9Q8N/E0N1PM7TXFQOK' -> 'element://model:project::/1-HPWLQLIYATwO+++ldfGgg1'
	/// UPV MDR -> must be of form upv.md.cpp://<element uid>?<reference uid url>
	///   <element uid> : the uid url of the source element that contains the link
	///   <reference uid url> : the uid url of the target reference
	/// MDREditor -> must be of form element://model:project::<Domain>/<element UIN>?<Data Context Name>
	///   <Domain> : an arbitrary, undefined value
	///   <element UIN> : the uin of the *source* element (uin of Class1 1st the link)
	///   <Data Context Name> : the name of the target diagram containing the reference
	/// </summary>
	class UrlTranslator {
		/// <summary>
		/// Translates a TGAPI UIN URL to UPV URL.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static String externalizeReference(Element element) {
			// the content
			StringBuilder url = new StringBuilder("element://model:project::");
			// The domain is placed between "::" and "/", which is the projectname group
			// internalizeReference reads back.
			url.Append(element.getUniqueName().getDomain());
			url.Append("/");

			// the UIN of the element
			string sourceUIN =
				((PropertyMap)element).getPropertyValue("$referencedUin");
			// A non-empty "$referencedUin" takes the place of the element's own UIN.
			if (sourceUIN != null && sourceUIN.Length > 0) {
				url.Append(sourceUIN);
			} else {
				url.Append(element.getUniqueName().getUin());
			}

			// the View, scope URL
			string scopeView = ((PropertyMap)element).getPropertyValue("$containingView");
			// The view part is left out, together with its "?", when "$containingView" is null or
			// empty.
			if (scopeView != null && scopeView.Length > 0) {
				url.Append("?");
				url.Append(scopeView);
			}
			return url.ToString();
		}

		/// <summary>
		/// Translates the given url from the MDR into a TGAPI notation, e.g. that is UIN=UID.
		/// url = 'element://model:project::/E0N1PM7TXFQOK'
		/// to  = 'element://model:project::BLXWV3AJVL6PL/E0N1PM7TXFQOK'
		/// </summary>
		/// <param name="url">an url to convert</param>
		/// <returns>an converted variant of the url</returns>
		public static String internalizeReference(String url) {
			String ret = url;
			// Values that are not element URLs, null included, are returned unchanged, so property
			// values in other forms pass through GetHyperlinks as they are.
			if (url == null || !url.StartsWith("element://")) {
				return url;
			}
			try {
				// examine the url
				String regExpURL =
							"^(?<proto>\\w+)://model:project::(?<projectname>\\w*)/(?<uin>[^?]+)(\\?(?<view>[\\w\\d\\-:]+))?";
				Regex regExp = new Regex(regExpURL);
				Match matches = regExp.Match(url);

				// protocol, host, user, path, query, fragment				
				String proto = matches.Result("${proto}");
				String project;
				String uin;
				if ("element".Equals(proto)) {
					// The pattern defines no group named "project", so this holds no project name.
					project = matches.Result("${project}");
					uin = matches.Result("${uin}");
#pragma warning disable
					String view;
					view = matches.Result("${view}");
					if (uin != null) {
						// The UIN is converted to a UID and back again, which gives the UIN in the
						// form the model lookup uses.
						return DSUtils.UinHelper.getUin(DSUtils.UinHelper.getUid(uin));
					}
				}
			} catch (Exception) {
			}
			return ret;
		}
	}
}
