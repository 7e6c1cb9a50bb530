/*
 * Turns a code element named by a unique-name string into a new model entity placed under the
 * model element of its container. Perform parses the string into a project name and an unqualified
 * name, then finds the project and asks find for the code element and its container. It maps the
 * element's kind to a metaclass and creates a child entity whose template carries the code
 * element. Init must run before Perform, and getResult returns the created entity, or null when
 * any step fails.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers {

/// <summary>
/// <code>SciElementPerformer</code> provides an UML representation of a SciElement.
/// </summary>
public class SciElementPerformer : Performer {

    /// <summary>
    /// Set by Init and read by Perform, so Init has to be called first.
    /// </summary>
    private PerformerInput Input;
    /// <summary>
    /// Created once with the performer, so every Perform call overwrites AsObject on the same
    /// output object.
    /// </summary>
    private PerformerOutput Output = PerformerOutput.Create();

    /*********************************************************************/
    /* Performer interface
    /*********************************************************************/
    public void Init(PerformerInput data) {
        this.Input = data;
    }

    public bool canPerform(int action) {
        // Only action 1 is supported; Perform itself does not check the action it receives.
        return (action == 1);
    }

    public void Perform(int action) {
        // Data slot 1 holds the unique-name string.
        String uin = (String)Input.getData(1);
        String projectName;
        String unqualifiedUin = SciUtils.convertUin2Qualified(uin, out projectName);
        SciElement element = null;
        SciElement relativeBase = null;
        Entity newEntity = null;

        SciProject project = null;
        //First try to find project by the name
        if (projectName != null)
        {
            // Top-level projects are matched by name; when one does not match, its dependencies
            // are searched for a DLL project with that name. The inner break leaves only the
            // dependency loop, and the outer loop then stops because project is set.
            IEnumerator iter = SciModelAccess.Model.Projects().GetEnumerator();
            while (iter.MoveNext() && project == null)
            {
                if (((SciProject)iter.Current).Name == projectName)
                {
                    project = (SciProject)iter.Current;
                    break;
                }
                else
                {
                    IEnumerator iter2 = SciModelAccess.Model.GetDependencies((SciProject)iter.Current).GetEnumerator();
                    while (iter2.MoveNext())
                    {
                        SciProject child = (SciProject)iter2.Current;
                        if (child.Kind == SciProjectKind.DLL && child.Name == projectName)
                        {
                            project = child;
                            break;
                        }
                    }
                }
            }
        }

        if (project == null)
        {
            //project name should have been converted into project uid in the 
            // SciUtils.convertQualified2Unique
            //So cannot find project by the name
            //Try just to use name

            IEnumerator iter = SciModelAccess.Model.Projects().GetEnumerator();
            // The loop goes on while find has not set both an element and a base, so a later
            // project is still tried after a partial hit.
            while ((element == null || relativeBase == null) && iter.MoveNext())
            {
                // find clears both outputs before searching, so after the dependency loop they
                // describe only the last project tried.
                SciProject child = (SciProject)iter.Current;
                if (!find(child, unqualifiedUin, out element, out relativeBase))
                {
                    IEnumerator iter2 = SciModelAccess.Model.GetDependencies(child).GetEnumerator();
                    while (iter2.MoveNext() && (!find((SciProject)iter2.Current, unqualifiedUin, out element, out relativeBase)));
                }                
            }
        }
        else
        {
            if (!find(project, unqualifiedUin, out element, out relativeBase))
            {
                IEnumerator iter2 = SciModelAccess.Model.GetDependencies(project).GetEnumerator();
                while (iter2.MoveNext() && (!find((SciProject)iter2.Current, unqualifiedUin, out element, out relativeBase)));
            }
        }

        // When find returned false, element may still be set while relativeBase is null; this
        // branch runs only when both are set.
        if (element != null && relativeBase != null)
        {
            String containerUin;
            // An empty qualified name marks the root namespace, whose model container is the
            // project itself, so the project's unique name is used instead.
            if (relativeBase.QualifiedName.Length == 0)
            {
                containerUin =
            SciHelper.getUin(relativeBase.Project);
            }
            else
            {
                containerUin = SciHelper.getUin(relativeBase);
            }
            // If no model element has that unique name, no entity is created and the result is
            // null.
            Entity container = (Entity)ModelAccess.getInstance().findElement(containerUin);
            if (container != null)
            {
                // A kind missing from m_MetaclassMapper gives a null metaclass here.
                String metaclass = getMetaclassName(element);
                newEntity = ((Container)container).createChildEntity(metaclass, createTemplate(container, element));
            }
        }
        Output.AsObject = newEntity;
        
    }

    /// <summary>
    /// Looks up unqualifiedUin in one project, trying classes, then members, then namespaces, and
    /// stops at the first hit. For a class the container is the containing class, or else the
    /// containing namespace. For a member it is the containing class, and for a namespace it is the
    /// parent namespace. An empty name selects the root namespace as both element and container.
    /// The method returns true only when both outputs are set.
    /// </summary>
    private bool find(SciProject project, String unqualifiedUin, out SciElement element, out SciElement relativeBaseElement)
    {
        element = null;
        relativeBaseElement = null;
        if (unqualifiedUin.Length == 0)
        {
            element = project.RootNamespace;
            relativeBaseElement = project.RootNamespace;
        }
        else          
        {
            //Search SciClass
            if ((element = project.FindClass(unqualifiedUin)) != null)
            {
                //Look at containing class first, and then namespace.
                if((relativeBaseElement = ((SciClass)element).ContainingClass) == null)
                    relativeBaseElement = ((SciClass)element).ContainingNamespace;
            }
            //Search SciMember
            else if ((element = project.FindMember(unqualifiedUin)) != null)
            {
                relativeBaseElement = ((SciMember)element).ContainingClass;
            }
            //Search SciNamespace
            else if ((element = project.FindNamespace(unqualifiedUin)) != null)
            {
                relativeBaseElement = ((SciNamespace)element).ParentNamespace();
            } 
        }
        return (element != null && relativeBaseElement != null);
    }

    public PerformerOutput getResult() {
        return Output;
    }

    /*********************************************************************/

    public void AfterPerform(UniqueName uin, int id) {
    }


    /// <summary>
    /// Maps SciElementKind values to metaclass names; the static constructor fills it once, and
    /// afterwards it is only read.
    /// </summary>
    private static Hashtable m_MetaclassMapper = new Hashtable();

    static SciElementPerformer()
    {
        m_MetaclassMapper.Add(SciElementKind.CLASS, PerfConstant.CLASS_NAME);
        m_MetaclassMapper.Add(SciElementKind.INTERFACE, PerfConstant.INTERFACE_NAME);
        m_MetaclassMapper.Add(SciElementKind.OPERATION, PerfConstant.OPERATION_NAME);
        m_MetaclassMapper.Add(SciElementKind.ATTRIBUTE, PerfConstant.ATTRIBUTE_NAME);
        m_MetaclassMapper.Add(SciElementKind.PROPERTY, PerfConstant.PROPERTY_NAME);
        m_MetaclassMapper.Add(SciElementKind.PACKAGE, PerfConstant.PACKAGE_NAME);
    }

    /// <summary>
    /// Define a metaclass by a SciElement.
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    private String getMetaclassName(SciElement element) {
        // The Hashtable indexer returns null for a kind with no entry, that is, any kind outside
        // the six registered ones.
        return (String)m_MetaclassMapper[element.Kind];
    }

    /// <summary>
    /// The template is created by the parent's model and carries the code element in its
    /// "SciElement" object property for the new entity.
    /// </summary>
    private Entity createTemplate(Entity parentElement, SciElement sciElement)
    {
        Entity retval = parentElement.getModel().createEntityTemplate();
        retval.setObjectPropertyValue("SciElement", sciElement);
        return retval;
    }
} // end of class

} // end of namespace
