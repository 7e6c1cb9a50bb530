/*
 * Keeps a constraint's $body property and its SemanticLink children in step with the OCL text.
 * Writing the body deletes the SemanticLink children, ignoring vetoed deletions. When the language
 * is "ocl" and a valid context header exists, it then parses the text and creates or reuses a link
 * for each model element the parse resolves. Finally it stores the language and text on the
 * ValueSpecification child. Reading the body replays the stored links over the text, replacing
 * each recorded name with the linked element's current name, then reparses and saves the result.
 * Parse errors are kept on the constraint through OclUtils.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using com.tormera.modules.impl.ocl.cs.haders;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using com.tormera.modules.impl.ocl.model.serialization;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.OpenAPI3.Resources;
using com.tormera.modules.impl.ocl;
using com.tormera.modules.impl.ocl.cs;

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
		
	public class MacroBodyPropertyPerformer : PropertiesPerformer
	{
		public MacroBodyPropertyPerformer()
			: base() {}

        /// <summary>
        /// Errors are cleared first, so a body that is never parsed (non-OCL language or no valid
        /// header) is left with no errors recorded.
        /// </summary>
        protected override Property SetValue(Element element, string propName, string propValue, Element template)
        {
			Entity constraint = ModelSearchHelper.GetEntity(element);
            if (constraint == null)
            {
                return null;
            }
            OclUtils.SetOclErrors(constraint, (IList)null);
            /* search for value specification */
            Entity valSpec = null;
            EntityEnumeration childEnum = constraint.childEntities();
			while (childEnum.hasMoreElements())
			{
				Entity childEntity = childEnum.next();
				string metaclass = childEntity.getUniqueName().getMetaclass();
				// Links are deleted before parsing so the parse rebuilds them against the new
				// text; a vetoed delete leaves that link in place, where ParseConstraint may reuse
				// or delete it.
				if ("SemanticLink" == metaclass)
				{
					try
					{	childEntity.delete();	}
					catch (Elrevia.Together.OpenAPI3.Model.Elements.VetoException)
					{ }
				}
				else if ("ValueSpecification" == metaclass)
				{
					// If several ValueSpecification children exist, the last one enumerated is
					// used.
					valSpec = childEntity;
				}
            }
            if (valSpec == null)
            {
				return null;
            }

			// Reads the constraint's @language property, which ModelProvider registers to the
			// language performer for constraints.
			string language = this.GetConstraintProperty(constraint);
			if ("ocl" == language)
			{
				// Parsing happens only with a valid context header; otherwise the text is stored
				// unparsed and the deleted links are not recreated.
				Header cDHeader = HeaderRegistry.getInstance().getValidHeader(constraint);
				if (cDHeader != null)
				{
					if (cDHeader.isValid())
						this.ParseConstraint(propValue, constraint);
				}
			}

			// Caches of the attached elements are cleared after the links changed, so their cached
			// properties are recomputed.
			childEnum = constraint.childEntities();
			while (childEnum.hasMoreElements())
			{
				Entity childEntity = childEnum.next();
				if (childEntity.getUniqueName().getMetaclass() == "ConstraintLink")
				{
					if ( childEntity.Destination != null )
					{
						((Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache)childEntity.Destination).ClearPropertyCache(null, true);
					}
				}
            }
			/* if we do not want to loose the constraint language we have to set it before parsing the ocl expression */
			valSpec.setPropertyValue("@language", language);
			// The value returned is the Property from the @body write, not an adapter for $body.
			return valSpec.setPropertyValue("@body", propValue);
        }

		private string GetConstraintProperty(Entity constraint)
		{
			string result = constraint.getPropertyValue("@language");		
			return result;
		}

		/// <summary>
		/// Unlike SetValue, reading can rewrite the body. For OCL, each link's recorded name at its
		/// recorded offset is replaced with the destination's current name, and the rewritten text
		/// is reparsed and saved.
		/// </summary>
		protected override string GetValue(Element element, string propName)
        {
			Entity constraint = ModelSearchHelper.GetEntity(element);
            if (constraint == null)
            {
                return null;
            }
            OclUtils.SetOclErrors(constraint, (IList)null);
            Entity valSpec = null;
            EntityEnumeration childEnum = constraint.childEntities();
			while (childEnum.hasMoreElements())
			{
				Entity childEntity = childEnum.next();
                string metaclass = childEntity.getUniqueName().getMetaclass();
				if ("ValueSpecification" == metaclass)
				{
					valSpec = childEntity;
				}
            }
            if (valSpec == null)
            {
				return null;
            }

            // A null body or a non-OCL language returns the stored text unchanged.
            string body = valSpec.getPropertyValue("@body");
			string language = this.GetConstraintProperty(constraint);
			if (body != null && "ocl" == language)
			{
				StringBuilder modifyableBody = new StringBuilder(body.Trim());
				// addi is the running length change from earlier replacements. For example,
				// replacing "age" at index 10 with "ageInYears" gives addi = 7, so a link recorded
				// at index 20 is then looked up at 27.
				int addi = 0;
				ArrayList links = new ArrayList();
				ArrayList linkKeys = new ArrayList();
				childEnum = constraint.childEntities();
				while (childEnum.hasMoreElements())
				{
					Entity childEntity = childEnum.next();
					if ("SemanticLink" == childEntity.getUniqueName().getMetaclass())
					{
						links.Add(childEntity);
						// Links without a parsable @index get int.MaxValue and sort last;
						// updateLink then leaves the body unchanged for them.
						linkKeys.Add(LinkIndex(childEntity));
					}
				}
				// Each link adjusts addi in turn, so the links are applied in ascending
				// @index order.
				object[] linkArr = links.ToArray();
				int[] keyArr = (int[])linkKeys.ToArray(typeof(int));
				// Sorting with a keys array reorders linkArr in step with keyArr.
				Array.Sort(keyArr, linkArr);
				foreach (Entity link in linkArr)
				{
					addi = updateLink(modifyableBody, link, addi);
				}
				body = modifyableBody.ToString();
			
                // Reparsing the rewritten text refreshes each link's @index and @originalName, so
                // the next read starts from the new text.
                this.ParseConstraint(body, constraint);

				// Saving the rewritten body means later reads replay links against it rather than
				// against the earlier text.
				valSpec.setPropertyValue("@body", body);
			}
			return body;
        }
		
		/// <summary>
		/// Reconciles SemanticLink children with the model references found in body. An existing
		/// link to the same destination is reused and updated, a new one is created otherwise, and
		/// every link present on entry that was not reused is deleted at the end.
		/// </summary>
		private void ParseConstraint(string body, Entity constraint)
		{
			// knownLinks holds the links present on entry and freshLinks the ones reused by this
			// parse; their difference is deleted at the end.
			Hashset knownLinks = new Hashset();
            Hashset freshLinks = new Hashset();
            EntityEnumeration childEnum = constraint.childEntities();
			while (childEnum.hasMoreElements())
			{
				Entity childEntity = childEnum.next();
                if (childEntity.getUniqueName().getMetaclass() == "SemanticLink")
				{
					knownLinks.Add(childEntity);
				}
            }

			/* parser */
			Header header = HeaderRegistry.getInstance().getValidHeader(constraint);
			if (header != null && header.isValid())
			{
				OclExpressionCS expressionCS = new OclExpressionCSImpl(header, body);
				ElreviaOCLProcessor processor = new ElreviaOCLProcessor();
				IList processed = processor.analyse(expressionCS);
				// Errors are written even when the list is empty, replacing those from any earlier
				// parse.
				OclUtils.SetOclErrors(constraint, expressionCS.getErrorsAsList());
				if (!expressionCS.hasErrors())
				{
					ConstraintsSerializer sSV = new ConstraintsSerializer(expressionCS);
					foreach (object o in processed)
					{
						ContextDeclaration cd = o as ContextDeclaration;
						if (cd != null)
						{
							// Visiting each context declaration with the serializer collects the
							// ModelLinks that the loop below turns into SemanticLinks.
							cd.accept(sSV, null);
						}
					}

					foreach (ModelLink nml in sSV.getModelLinks())
					{
						Entity nmlDestination = nml.getDestination();
						if (nmlDestination == null)
						{
							continue;
						}
						// The template is used only when a new link has to be created.
						Entity template = TemplateHelper.CreateTemplateForLink(constraint, nmlDestination);
						Entity equivalentLink = this.FindEquivalentLink(constraint, nmlDestination);
						if (equivalentLink == null)
						{
							try
							{
								// A vetoed creation leaves equivalentLink null, and that reference
								// gets no link.
								equivalentLink = constraint.createChildEntity("SemanticLink", template);
							}
							catch (VetoException)
							{
							}
						}
						else
						{
							freshLinks.Add(equivalentLink);
						}
						if (equivalentLink != null)
						{
							// @index is the reference's absolute offset in body, @originalName is
							// the text written there, and @linkType chooses how updateLink
							// computes the replacement.
							equivalentLink.setPropertyValue("@index", nml.getAbsoluteIndex().ToString());
							equivalentLink.setPropertyValue("@originalName", nml.getOriginalName());
							equivalentLink.setPropertyValue("@linkType", nml.getReferenceType().getValue());
                            // For a parameter reference, the parameter's position and type name
                            // are recorded so getParameterName can find it again by position; cnt
                            // counts parameters in $Parameters order.
                            if ((nml.getReferenceType().getValue() == ModelLinkType.BY_PARAMETER_VALUE) && (nmlDestination.getUniqueName().getMetaclass() == "Operation"))
							{
								PropertyEnumeration propEnum = nmlDestination.properties("$Parameters");
								int cnt = 0;
								while (propEnum.hasMoreElements())
								{
									Property parameter = propEnum.next();
									PropertyMap pmap = parameter.getSubproperties();
									if (nml.getOriginalName() == pmap.getPropertyValue("$name"))
									{
										equivalentLink.setPropertyValue("@paramType", pmap.getPropertyValue("$typeName"));
										equivalentLink.setPropertyValue("@paramNumber", cnt.ToString());
										break;
									}									
									cnt++;
								}
							}
						}
					}
				}
			}
			else if (body != null && body.Trim().Length > 0)
			{
				// With no valid header, a non-blank body gets a single stub error built from the
				// resource text; a blank body keeps whatever errors the caller left.
				OclUtils.SetOclErrors(constraint, oclContextErrorTemplate);
			}

            /* obsolete links are removed by: */
			{
				// Links created during this parse are not in knownLinks, so they are never deleted
				// here.
				Hashset knownLinksWithoutCurrent = Hashset.Subtract(knownLinks, freshLinks);
				foreach (Elrevia.Together.OpenAPI3.Model.Elements.Entity oldLink in knownLinksWithoutCurrent)
				{
					try
					{
						oldLink.delete();
					}
					catch (Elrevia.Together.OpenAPI3.Model.Elements.VetoException)
					{
					}
				}
			} 
		}

        /// <summary>
        /// Returns the first non-deleted SemanticLink child whose destination equals the given
        /// element, or null when the destination is null or nothing matches.
        /// </summary>
        private Entity FindEquivalentLink(Entity constraint, Entity equivalentDestination)
		{
			Entity result = null;
			if (equivalentDestination != null)
			{
				EntityEnumeration constraintChildEnum = constraint.childEntities();
				while (constraintChildEnum.hasMoreElements())
				{
					Entity existingLink = constraintChildEnum.next();
					if (!existingLink.isDeleted() && 
						existingLink.getUniqueName().getMetaclass() == "SemanticLink" &&
						equivalentDestination.Equals(existingLink.Destination))
					{
						result = existingLink;
						break;
					}
				}
			}
			return result;
		}
			
		private int LinkIndex(Entity link)
		{
			int index;
			string indexS = link.getPropertyValue("@index");
			if (indexS == null || !int.TryParse(indexS.Trim(), out index))
			{
				return int.MaxValue;
			}
			return index;
		}

		private int updateLink(StringBuilder body, Entity link, int addi)
		{
			string indexS = link.getPropertyValue("@index");
			indexS = (indexS != null) ? indexS.Trim() : indexS;
			if (indexS == null || "".Equals(indexS))
			{
				DebugMonitor.Trace("OCL", "Empty property @index specified.");
				return addi;
			}
			try {
				int absoluteIndex = int.Parse(indexS) + addi;
				string originalName = link.getPropertyValue("@originalName");
				string linkType     = link.getPropertyValue("@linkType");				
				if (originalName == null || linkType == null)
				{
					DebugMonitor.Trace("OCL", "Empty property @originalName or @link specified.");
				}
				originalName = originalName.Trim();
				linkType     = linkType.Trim();

				string currB = body.ToString();
				// The name must sit exactly at the offset; if the text has moved, the link is
				// ignored.
				if (currB.IndexOf(originalName, absoluteIndex) == absoluteIndex)
				{
					Entity destination = (link as Link).Destination as Entity;
					string replacement = null;
					if (destination != null)
					{
						if (ModelLinkType.BY_FQ_NAME_VALUE == linkType)
						{
							replacement = Util.getOCLNameFQName(destination);
						}
						else if (ModelLinkType.BY_PARAMETER_VALUE == linkType)
						{
							replacement = getParameterName(destination, link);
						}
						else
						{
							if (ModelLinkType.BY_NAME_VALUE == linkType)
							{							
								replacement = destination.getPropertyValue("$name");
							}
							else if (ModelLinkType.BY_LINK_SUPPLIER_ROLE_VALUE == linkType)
							{
								replacement = destination.getPropertyValue("@supplierRole");
							}
							else if (ModelLinkType.BY_LINK_CLIENT_ROLE_VALUE == linkType)
							{
								replacement = destination.getPropertyValue("@clientRole");
							}
							else if (ModelLinkType.BY_ASSOCIATION_END_ROLE_VALUE == linkType)
							{
								replacement = destination.getPropertyValue("@role");
							}
							if (replacement != null)
							{
								// Spaces become underscores; for example, a name "order total" is
								// inserted as "order_total".
								replacement = replacement.Trim().Replace(' ', '_');
							}
						}
					}

					if (replacement != null)
					{
						// For example, replacing "qty" (3 characters) with "quantity" (8) adds 5
						// to addi for every later link.
						addi = addi - originalName.Length + replacement.Length;
						body.Remove(absoluteIndex, originalName.Length);				
						body.Insert(absoluteIndex, replacement);
					}
				}
			} catch (Exception e) {
				DebugMonitor.TraceException(this, e);
			}
			return addi;
		}

		private string getParameterName(Entity operation, Entity link)
		{
			if (operation.getUniqueName().getMetaclass() != "Operation")
			{
				return null;
			}
			string paramNoStr = link.getPropertyValue("@paramNumber");
			paramNoStr = (paramNoStr != null) ? paramNoStr.Trim() : paramNoStr;
			if (paramNoStr == null || "".Equals(paramNoStr))
			{
				DebugMonitor.Trace("OCL", "Empty property @paramNumber specified.");
				return null;
			}
			try{
				int paramNo = int.Parse(paramNoStr);
				int cnt = 0;
				PropertyEnumeration propEnum = operation.properties("$Parameters");
				while (propEnum.hasMoreElements())
				{
                    // Parameters before the wanted position are skipped; a position past the end
                    // falls through to null.
                    if (paramNo != cnt)
                    {
                        propEnum.next();
                    }
					else
					{
						Property parameter = propEnum.next();
						PropertyMap pmap = parameter.getSubproperties();
						string pt = link.getPropertyValue("@paramType");					
						string pTypeName = pmap.getPropertyValue("$typeName").Replace(' ', '_');
						if (pt == null || !pt.Equals(pTypeName))
						{
							break;
						}
						return pmap.getPropertyValue("$name").Trim().Replace(' ', '_');
					}
					cnt++;
				}
			} catch (Exception e) {
				DebugMonitor.TraceException(this, e);
			}
			return null;
		}

        /// <summary>
        /// Message used as the single error when no valid context header is found for a non-blank
        /// body.
        /// </summary>
        private static string oclContextErrorTemplate = ResourcesAccess.ResManager.CallerResourceProvider().GetString("unable_to_determine_context");
    }
}
