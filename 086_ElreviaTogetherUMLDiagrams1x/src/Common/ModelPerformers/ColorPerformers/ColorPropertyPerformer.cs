/*
 * Works out the "background_color" of a diagram reference. It starts from the stored property
 * value, and the diagram's designer config can replace it. When that config has "ColorModellingOn"
 * set, the first stereotype of the entity that appears in the table of profiles picks the color
 * held in the config item of that profile. If no color is found, the default color is returned.
 */
using System;
using System.Drawing;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.ColorPerformers {
	public class ColorPropertyPerformer : PropertyPerformer {

		/// <summary>
		/// Method intended to be used for debug purposes to set the 
		/// default color for the performer. Usually the default value 
		/// (white) should be not changed.
		/// </summary>
		/// <param name="defaultColor">The color to be used as default.</param>
		public ColorPropertyPerformer(Color defaultColor):this() {
			m_defaultColor=defaultColor;
		}

		public ColorPropertyPerformer():base(@"background_color") {
			// Maps stereotype values to the names of designer config items that hold the color for
			// each profile.
			m_stereotypesToProfileNames[@"thing"]="CM.Thing";
			m_stereotypesToProfileNames[@"place"]="CM.Place";
			m_stereotypesToProfileNames[@"party"]="CM.Party";
			m_stereotypesToProfileNames[@"role"]="CM.Role";
			m_stereotypesToProfileNames[@"description"]="CM.Description";
			m_stereotypesToProfileNames[@"moment_interval"]="CM.MomentInterval";
			m_stereotypesToProfileNames[@"mi_detail"]="CM.MIDetail";
		}

		private Color m_defaultColor=Color.White;
		private Hashtable m_stereotypesToProfileNames=new Hashtable();

		protected override String GetValue(Element element,String propName) {
			// Only references are colored; other elements get null.
			if (!(element is Reference)) {
				return null;
			}
			String result=base.GetValue(element,propName);
			Entity entity=ModelSearchHelper.GetEntity(element);
			// The config is looked up by the unique id of the diagram that owns the reference's
			// collection.
			IDesignerConfig designerConfig=TogetherConfigManagerAccess.Instance.GetConfigForDiagram(((Reference)element).getReferenceCollection().getUniqueName().getUin());
			Boolean customColorsSupported=false;
			if (designerConfig!=null) {
				try {
					IDesignerConfigItem colorModellingConfigItem=designerConfig.Items[@"ColorModellingOn"];
					if (colorModellingConfigItem!=null) {
						// A missing item or a failed cast is traced and swallowed, which leaves
						// custom colors switched off.
						customColorsSupported=(Boolean)colorModellingConfigItem.Value;
					}
				} catch (Exception e) {
					Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException(this,e);
				}
				// if there is a supported UML profile stereotype, and the entity is modelled with, use it for color
				if (entity!=null) {
					if (customColorsSupported) {
						PropertyEnumeration propertiesEnum=entity.properties(@"@stereotype");
						while (propertiesEnum.hasMoreElements()) {
							String materialStereotype=propertiesEnum.next().getValue();
							if (materialStereotype!=null) {
								// A stereotype not in the table yields null here, and the loop
								// goes on to the next stereotype.
								String profileName=m_stereotypesToProfileNames[materialStereotype] as String;
								if (profileName!=null) {
									try {
										// A profile color overrides any stored value.
										Color profileColor=(Color)designerConfig.Items[profileName].Value;
										result=ColorUtils.getColorString(profileColor);
									} catch (Exception e) {
										Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException(this,e);
									}
									// The loop stops at the first mapped stereotype, even when
									// reading its color failed; in that case the stored value is
									// kept.
									break;
								}
							}
						}
					} // if
				} // if
			}
			// This covers the case where nothing is stored and no profile color applied, for
			// example on a non-entity reference.
			if (result==null) {
				result=ColorUtils.getColorString(m_defaultColor);
			}
			return result;
		}
	}
}
