/*
 * Exposes the registry's performer category groups as registration data and runs performer queries
 * against it. performerCategoryGroups builds one entry per group, holding the deduplicated
 * arguments of all its categories plus a child entry per category. makeParams turns each argument
 * into a parameter description whose value set is drawn by reflection. query accepts either a
 * group or a single category and maps each category name to a PerformerCategory field value. It
 * then lines the supplied capsules up with that category's arguments through argsFor and collects
 * the registry's matching performers.
 */
namespace Elrevia.Together.Model3.PerformerMine
{
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.Model3.Elements;
	using global::Elrevia.Together.OpenAPI3.Model.Elements;
    using global::Elrevia.Together.InternalAPI.Registrator;

	using System;
    using System.Collections;
    using System.Collections.Generic;
    using global::Elrevia.Together.OpenAPI3.Model.Extension.Performers;
    using global::Elrevia.Together.OpenAPI3.Properties;

    class PerformerMiningDeviceImpl : PerformerMiningDevice
    {

        public ICollection<RegistrationData> performerCategoryGroups()
        {
            ICollection<RegistrationData> result = new List<RegistrationData>();

            // Each group's name doubles as the PerformerCategory of its top-level entry, which is
            // how obtainFormalParameters and query find the group again.
            foreach (CategoryGroupManifest gm in ((IModelEx)ModelAccess.getInstance()).ModelRegistry.CategoryGroup_Manifests.Values)
            {
                RegistrationData top = new RegistrationData();
                top.PerformerCategory = gm.Name;
                obtainFormalParameters(top);
                top.categories = new RegistrationData[gm.GroupCount];

                for (int i = 0; i < top.categories.Length; i++)
                {
                    RegistrationData cat = new RegistrationData();
                    cat.PerformerCategory = gm[i].Category;
                    List<RegistrationData.Parameters> parms =
                        new List<RegistrationData.Parameters>();

                    // Child entries keep every argument of the category in declared order, without
                    // the deduplication applied at group level.
                    foreach (PerformerCategoryManifest.Argument arg in gm[i].Arguments)
                    {
                        parms.Add(makeParams(arg));
                    }

                    cat.parameters = parms.ToArray();
                    top.categories[i] = cat;
                }
                
                result.Add(top);
            }

            return result;
        }

        

        /// <summary>
        /// Builds the union of arguments over all categories of the named group. Duplicates are
        /// detected through Argument equality, which compares comparatorClass and valueDomain but
        /// not mandatory, so the first occurrence decides whether a merged argument is mandatory. A
        /// name that is not a group yields an empty parameter array.
        /// </summary>
        protected virtual void obtainFormalParameters(RegistrationData rd)
        {
            string cat = rd.PerformerCategory;
            List<RegistrationData.Parameters> parms = new List<RegistrationData.Parameters>();
            IDictionary<string, CategoryGroupManifest> all = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.CategoryGroup_Manifests;

            if (!all.ContainsKey(cat))
            {
                rd.parameters = parms.ToArray();
                return;
            }

            CategoryGroupManifest argu = all[cat];
            IDictionary<PerformerCategoryManifest.Argument, PerformerCategoryManifest.Argument> uniqParms =
                new Dictionary<PerformerCategoryManifest.Argument, PerformerCategoryManifest.Argument>();

            foreach (PerformerCategoryManifest mani in argu.Categories)
            {
                foreach (PerformerCategoryManifest.Argument arg in mani.Arguments)
                {
                    if (!uniqParms.ContainsKey(arg))
                    {
                        uniqParms.Add(arg, arg);
                    }
                }
            }

            foreach (PerformerCategoryManifest.Argument key in uniqParms.Keys)
            {
                RegistrationData.Parameters rdp = makeParams(key);
                parms.Add(rdp);
            }

            rd.parameters = parms.ToArray();
        }

        
        /// <summary>
        /// Its single public constant becomes the only offered value of the fallback string
        /// parameter built by makeParams.
        /// </summary>
        private struct DummyValueDomain
        {
            public const string NOTHING = "NOTHING";
        }

        /// <summary>
        /// Category and family arguments become RegistrationClassParameterAdapter instances that
        /// offer metaclass values. String arguments become StringParameterAdapter instances whose
        /// values are the public static fields of a type picked by the value domain. Any other
        /// kind, such as group or query-mode, yields null.
        /// </summary>
        private RegistrationData.Parameters makeParams(PerformerCategoryManifest.Argument arg)
        {
            RegistrationData.Parameters output = null;
            switch (arg.comparatorClass)
            {
                case PerformerCategoryManifest.ArgumentKind.CATEGORY:
                case PerformerCategoryManifest.ArgumentKind.FAMILY:
                    output = new RegistrationClassParameterAdapter
                        (arg.valueDomain, arg.mandatory, arg);
                    break;
                case PerformerCategoryManifest.ArgumentKind.STRING:
                    Type contValue = null;
                    switch (arg.valueDomain)
                    {
                        case PerformerCategoryManifest.ArgumentValueDomain.LANGUAGE:
                            contValue = typeof(PropertiesValue.Language);
                            break;
                        case PerformerCategoryManifest.ArgumentValueDomain.METACLASS:
                            contValue = typeof(Metaclass);
                            break;
                        case PerformerCategoryManifest.ArgumentValueDomain.PUIN_PREFIX:
                            contValue = typeof(PropertiesValue.Language);
                            break;
                        case PerformerCategoryManifest.ArgumentValueDomain.PROPERTY:
                            contValue = typeof(PropertySet);
                            break;
                    }

                    if (contValue != null)
                    {
                        output = new StringParameterAdapter(arg.valueDomain, contValue, arg.mandatory, arg);
                    }
                    else
                    {
                        // A string argument with any other value domain, e.g. Entity, still gets a
                        // parameter: it is named "<error>", marked mandatory and offers only the
                        // NOTHING constant.
                        output = new StringParameterAdapter
                            ("<error>", typeof(DummyValueDomain), true, arg);
                    }
                    break;
            }
            return output;
        }

        public ICollection query(RegistrationData regData, object[] parms, QueryType queryType)
        {
            ArrayList result = new ArrayList();
            List<PerformerCategoryManifest> pcma = new List<PerformerCategoryManifest>();

            // A non-null categories array marks a group entry built by performerCategoryGroups, so
            // every category of that group is queried. Otherwise PerformerCategory names one
            // category manifest.
            if (regData.categories != null)
            {
                CategoryGroupManifest gm = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.CategoryGroup_Manifests[regData.PerformerCategory];
                pcma.AddRange(gm.Categories);
            }
            else
            {
                PerformerCategoryManifest pcm = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.PerformerCategory_Manifests[regData.PerformerCategory];
                pcma.Add(pcm);
            }

            foreach (PerformerCategoryManifest pcm in pcma)
            {
                // Any exception while querying a category is swallowed, and that category
                // contributes nothing. This includes AddRange on a null tmp when queryType matches
                // none of the cases.
                try
                {
                    string ccStr = pcm.Category;
                    // The manifest's category string names a public field on PerformerCategory,
                    // and that field's static value is the key passed to the registry. Categories
                    // without such a field are skipped.
                    System.Reflection.FieldInfo fi = typeof(PerformerCategory).GetField(ccStr);
                    if (fi != null)
                    {
                        string cat = fi.GetValue(null) as string;
                        ICollection tmp = null;
                        object[] args = argsFor(parms, pcm);
                        switch (queryType)
                        {
                            // The registry returns at most one performer here, so it is wrapped in
                            // a list, which stays empty when nothing matches.
                            case QueryType.Exact:
                                object tmp2 = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.getPerformerWithRegValues(cat, args);
                                tmp = new ArrayList();
                                if (tmp2 != null)
                                {
                                    ((ArrayList)tmp).Add(tmp2);
                                }
                                break;
                            case QueryType.AllSuitable:
                                tmp = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.
                                    getAllSuitablePerformersWithRegValues(cat, args);
                                break;
                            case QueryType.HighPriority:
                                tmp = ((IModelEx)ModelAccess.getInstance()).ModelRegistry.
                                    getHighPriorityPerformersWithRegValues(cat, args);
                                break;
                        }
                        result.AddRange(tmp);
                    }
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first supplied entry whose capsule argument equals param under Argument
        /// equality, or null if there is none. Null entries are skipped, and every other entry is
        /// cast to Capsule.
        /// </summary>
        private object arg(object[] args, PerformerCategoryManifest.Argument param)
        {
            foreach (object cast in args)
            {
                if (cast != null && param.Equals(((Capsule)cast).Argument))
                {
                    return cast;
                }
            }
            return null;
        }

        // passes ValueComparatorInputValue.SUITABLE
        // for arguments without a value
        private object[] argsFor(object[] args, PerformerCategoryManifest pcm)
        {
            // Produces one value per manifest argument, in the manifest's order, so values line up
            // by position with the category's registration arguments. For example, arguments
            // (category, str) with only a matching StringCapsule supplied give { SUITABLE, its
            // string }.
            ArrayList result = new ArrayList();
            foreach (PerformerCategoryManifest.Argument parm in pcm.Arguments)
            {
                object tmp = arg(args, parm);
                object sv = null;
                if (tmp is MetaInfoCapsule)
                {
                    sv = ((MetaInfoCapsule)tmp).MetaInfo;
                }
                if (tmp is StringCapsule)
                {
                    sv = ((StringCapsule)tmp).String;
                }
                if (sv == null)
                {
                    sv = ValueComparatorInputValue.SUITABLE;
                }
                result.Add(sv);
            }
            return result.ToArray();
        }
    }
}
