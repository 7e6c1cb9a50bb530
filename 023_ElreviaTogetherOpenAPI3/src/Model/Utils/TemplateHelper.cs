/*
 * Builds and fills template elements that refer to other elements by unique-name ID written as a
 * decimal string. Link templates get "Source" and "Destination", and child templates get "Parent".
 * GetElementId and GetElement read such an ID back and resolve it through ModelAccess.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;



namespace Elrevia.Together.OpenAPI3.Model.Utils {

	public class TemplateHelper {

		public static Element GetElement(PropertyMap template, string propName) {

			Element src = null;

			int srcId = GetElementId(template, propName);

			// Any negative id, including the -1 failure marker, gives null without a lookup.
			if (srcId >= 0) {

				src = ModelAccess.getInstance().findElement(srcId);

			}

			return src;

		}



		public static int GetElementId(PropertyMap template, string propName) {

			/*

             *  获取指定属性的 Element ID

             */

			int srcId = -1;

			if (template != null) {

				string srcIdStr = template.getPropertyValue(propName);

				// A null template, a missing or empty value, or non-numeric text all give -1. For
				// example, "42" gives 42 and "abc" gives -1.
				if (srcIdStr != null && srcIdStr.Length > 0) {

					try {

						srcId = Int32.Parse(srcIdStr);

					} catch {

						srcId = -1;

					}

				}

			}

			return srcId;

		}





		public static void FillTemplateWithParent(Element template, Element parent) {

			template.setPropertyValue("Parent", parent.getUniqueName().getID().ToString());

		}



		public static Entity CreateTemplateForLink(Entity source, Entity destination) {

			Entity link = ModelAccess.getInstance().createEntityTemplate();

			FillTemplateForLink(link, source, destination);



			return link;

		}



		public static void CreateTemplateForLink(ref Entity template, Entity source, Entity destination) {

			// A fresh template is created only when the caller passes null; an existing one is
			// filled in place.
			if (template == null) {

				template = ModelAccess.getInstance().createEntityTemplate();

			}

			FillTemplateForLink(template, source, destination);

		}



		public static Reference CreateTemplateForLinkReference(Reference source, Reference destination) {

			Reference link = ModelAccess.getInstance().createReferenceTemplate();

			FillTemplateForLink(link, source, destination);



			return link;

		}



		public static Reference CreateTemplateForLinkReference(Reference parentRef, Reference source, Reference destination) {

			Reference link = ModelAccess.getInstance().createReferenceTemplate();

			FillTemplateForLink(link, source, destination);



			return link;

		}



		public static void FillTemplateForLink(Element template, Element source, Element destination) {

			// A null end leaves the matching property unset rather than clearing it.
			if (source != null) {

				template.setPropertyValue("Source", source.getUniqueName().getID().ToString());

			}

			if (destination != null) {

				template.setPropertyValue("Destination", destination.getUniqueName().getID().ToString());

			}

		}



		public static void FillTemplateForLink(Element template, Element parent, Element source, Element destination) {

			// Parent is written before Source and Destination.
			FillTemplateWithParent(template, parent);

			FillTemplateForLink(template, source, destination);

		}



		public static Reference CreateTemplateForReference(Reference parentRef) {

			Reference entity = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().createReferenceTemplate();

			FillTemplateWithParent(entity, parentRef);



			return entity;

		}



		public static Reference CreateTemplateForReference() {

			Reference entity = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().createReferenceTemplate();



			return entity;

		}



	}

}
