// Stands in for the native IDE core: the job of the OCL processor (064), calling it as the OCL
// notes' performer (047) does: the constraint text is parsed and analysed by ElreviaOCLProcessor,
// its errors marked on the expression, its model references collected by ConstraintsSerializer,
// and each constraint evaluated for a value of self. With --class, a plug-in's model extension
// (classes with attributes, constraints with their value specification and constraint link, as a
// UML plug-in's model keeps them) gives the model the classes the constraint names; the constraint
// is then stored on a constraint element of the model and read back as 047's performer reads it.
using System;
using System.Collections;
using com.tormera.modules.impl.ocl;
using com.tormera.modules.impl.ocl.cs;
using com.tormera.modules.impl.ocl.cs.haders;
using com.tormera.modules.impl.ocl.model;
using com.tormera.modules.impl.ocl.model.serialization;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using MetaInfo = com.tormera.modules.impl.ocl.model.MetaInfo;

namespace IdeHost
{
    public static class Jobs064
    {
        /// <summary>
        /// "context T inv: expression" [self] [--class Name attribute:Type ... ...]: the
        /// constraints' errors, model links and values, self being an Integer, Real, Boolean or
        /// String by its form; each --class adds a class to the model first, and a constraint
        /// whose context is one of them is stored in the model and read back.
        /// </summary>
        public static int OclCheck(string[] args)
        {
            // The processor takes its model from the modeling core (085's model accessor).
            int classes = Array.IndexOf(args, "--class");
            if (Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance == null)
                JobsModeling.StartCore(classes >= 0 ? new[] { new OclStore() } : new OclStore[0]);
            if (classes >= 0)
            {
                AddClasses(args, classes);
                Array.Resize(ref args, classes);
            }
            OclExpressionCS expression = new OclExpressionCSImpl(null, args[0]);
            ElreviaOCLProcessor processor = new ElreviaOCLProcessor();
            IList declarations = processor.analyse(expression);
            if (expression.hasErrors())
            {
                foreach (OclExpressionMarker error in expression.getErrorsAsList())
                    Console.WriteLine("error {0}:{1}: {2}", error.getLineNumber(), error.getStartColumn() + 1, error.getMessage());
                return 1;
            }
            object self = args.Length > 1 ? Value(args[1]) : null;
            ConstraintsSerializer serializer = new ConstraintsSerializer(expression);
            foreach (ContextDeclaration declaration in declarations)
            {
                declaration.accept(serializer, null);
                for (java.util.Iterator i = declaration.getConstraint().iterator(); i.hasNext(); )
                {
                    Constraint constraint = (Constraint)i.next();
                    object value = processor.getEvaluator().evaluate(constraint.getBodyExpression(), self);
                    Console.WriteLine("{0} {1}: {2}", constraint.getKind(), constraint.getName() ?? "", value ?? "undefined");
                }
            }
            foreach (ModelLink link in serializer.getModelLinks())
                Console.WriteLine("link {0} at {1}", link.getOriginalName(), link.getAbsoluteIndex());
            foreach (ContextDeclaration declaration in declarations)
            {
                var type = declaration is ClassifierContextDecl ? ((ClassifierContextDecl)declaration).getReferredClassifier() as ModelEntityHolder : null;
                if (type != null)
                    ReadBack(type.getOwnedElement(), args[0], self);
            }
            return 0;
        }

        /// <summary>
        /// Stores the constraint as a UML plug-in keeps a constraint on its context class: a
        /// Constraint element beside the class, with a ConstraintLink to it and a ValueSpecification holding
        /// the text after the context (MetaInfo). Then reads it back as 047's
        /// performer does: the header that HeaderRegistry makes from the constraint link (the
        /// factory of a constraint in a project), the text from the value specification, parsed,
        /// analysed and its links collected again; their places are in the stored text.
        /// </summary>
        static void ReadBack(Entity context, string text, object self)
        {
            OclStore.Names.Enqueue("c" + OclStore.Created);
            Entity constraint = context.getParent().createChildEntity("Constraint", null);
            OclStore.Names.Enqueue("c" + OclStore.Created);
            constraint.createChildEntity("ValueSpecification", null);
            OclStore.Names.Enqueue("c" + OclStore.Created);
            constraint.createChildEntity("ConstraintLink", null).setParticipants(constraint, context);
            string name = context.getPropertyValue("$name");
            MetaInfo.setConstraintText(constraint, text.Substring(text.IndexOf(name) + name.Length).Trim());

            Header header = HeaderRegistry.getInstance().getValidHeader(constraint);
            if (header == null)
            {
                Console.WriteLine("read back: no header for a constraint in a {0}", constraint.getParent().getUniqueName().getMetaclass());
                return;
            }
            string body = MetaInfo.getConstraintText(constraint);
            Console.WriteLine("stored: {0}", body);
            Console.WriteLine("read back: {0}", header.isValid() ? header.getText().Trim() : header.getNoContextMessage());
            OclExpressionCS expression = new OclExpressionCSImpl(header, body);
            ElreviaOCLProcessor processor = new ElreviaOCLProcessor();
            IList declarations = processor.analyse(expression);
            foreach (OclExpressionMarker error in expression.getErrorsAsList())
                Console.WriteLine("read back: error {0}:{1}: {2}", error.getLineNumber(), error.getStartColumn() + 1, error.getMessage());
            ConstraintsSerializer serializer = new ConstraintsSerializer(expression);
            foreach (ContextDeclaration declaration in declarations)
            {
                declaration.accept(serializer, null);
                for (java.util.Iterator i = declaration.getConstraint().iterator(); i.hasNext(); )
                {
                    Constraint read = (Constraint)i.next();
                    object value = processor.getEvaluator().evaluate(read.getBodyExpression(), self);
                    Console.WriteLine("read back: {0} {1}: {2}", read.getKind(), read.getName() ?? "", value ?? "undefined");
                }
            }
            foreach (ModelLink link in serializer.getModelLinks())
                Console.WriteLine("read back: link {0} at {1} of the stored text", link.getOriginalName(), link.getAbsoluteIndex());
        }

        /// <summary>--class Name attribute:Type ... [--class ...]: classes added to a project's
        /// root under the model (the model's namespace lists the classes its children hold)
        /// through the plug-in's model extension, each with its attributes.</summary>
        static void AddClasses(string[] args, int from)
        {
            OclStore.Names.Enqueue("IdeHost" + OclStore.Created);
            Entity project = ModelAccess.getInstance().createChildEntity("Project", null);
            Entity type = null;
            for (int i = from; i < args.Length; i++)
            {
                if (args[i] == "--class")
                    continue;
                string[] attribute = args[i].Split(':');
                OclStore.Names.Enqueue(attribute[0]);
                if (args[i - 1] == "--class")
                    type = project.createChildEntity("Class", null);
                else
                    type.createChildEntity("Attribute", null).setPropertyValue("$typeName", attribute[1]);
            }
        }

        class Node : NodeMetaData { public Node(string metaclass) : base(metaclass) { } }
        class LinkMeta : LinkMetaData { public LinkMeta(string metaclass) : base(metaclass) { } }

        /// <summary>The plug-in's store: projects under the model, their classes with attributes, and
        /// their constraints with a value specification and a constraint link; the
        /// properties set on them are kept by element.</summary>
        public class OclStore : ModelExtensionProvider, IPerformer
        {
            public static int Created;
            public static Queue Names = new Queue();
            static Hashtable children = new Hashtable();
            static Hashtable properties = new Hashtable();
            static Hashtable ends = new Hashtable();

            public OclStore() : base("Module.IdeHost.Ocl")
            {
                foreach (string metaclass in new[] { "Model", "Project", "Class", "Attribute", "Constraint", "ValueSpecification" })
                    addMetaData(new Node(metaclass));
                addMetaData(new LinkMeta("ConstraintLink"));
                addPerformer("Create", "Project", "Model", null, null, null, this);
                // a class takes the class diagram module's registration class (026's rc:Class, of type mt:Class)
                addPerformer("Create", "mt:Class", "Project", null, null, null, this);
                addPerformer("Create", "Constraint", "Project", null, null, null, this);
                addPerformer("Create", "Attribute", "Class", null, null, null, this);
                addPerformer("Create", "ValueSpecification", "Constraint", null, null, null, this);
                addPerformer("Create", "ConstraintLink", "Constraint", null, null, null, this);
                addPerformer("Link", "ConstraintLink", "Constraint", null, this);
                foreach (string parent in new[] { "Model", "Project", "Class", "Constraint" })
                    addPerformer("ChildEntities", parent, null, this);
                foreach (string property in new[] { "$name", "$qualified_name", "$typeName" })
                    addPerformer("CProperty", property, property == "$typeName" ? "Attribute" : "Class", this);
                addPerformer("CProperty", "$name", "Attribute", this);
                addPerformer("CProperty", MetaInfo.PROPERTY_MACRO_BODY, "ValueSpecification", this);
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                    case PerformerAction.VERIFY_MOVE_ENTITY:
                    case PerformerAction.CAN_SET_PROPERTY_VALUE:
                        return true;
                    case PerformerAction.MOVE_ENTITY:
                        ends[((Entity)data[0]).getUniqueName().getUin()] = new string[] { ((Entity)data[1]).getUniqueName().getUin(), ((Entity)data[2]).getUniqueName().getUin() };
                        return true;
                    case PerformerAction.GET_LINK_SOURCE:
                    case PerformerAction.GET_LINK_DESTINATION:
                        string[] uins = (string[])ends[((Element)data[0]).getUniqueName().getUin()];
                        return uins == null ? null : uins[action == PerformerAction.GET_LINK_SOURCE ? 0 : 1];
                    case PerformerAction.FIND_UIN_ENTRY:
                        // A new element: named by the job, listed as its parent's child, under the
                        // metaclass of the registration class it was created as (rc:Class's is Class).
                        Created++;
                        var element = new UniqueNameDescriptorAdapter(ModelAccess.getInstance().getMetaInfo((string)data[1]).TheMetaclass, (string)Names.Dequeue());
                        string parent = ((Element)data[0]).getUniqueName().getUin();
                        if (children[parent] == null)
                            children[parent] = new ArrayList();
                        ((ArrayList)children[parent]).Add(element);
                        return element;
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        return new UniqueNameDescriptorEnumerator((ArrayList)children[((Element)data[0]).getUniqueName().getUin()] ?? new ArrayList());
                    case PerformerAction.SET_PROPERTY:
                        properties[((Element)data[0]).getUniqueName().getUin() + (string)data[1]] = data[2];
                        return null;
                    case PerformerAction.GET_PROPERTY:
                        // A class's name is its own and its qualified name, in the project's root.
                        object value = properties[((Element)data[0]).getUniqueName().getUin() + (string)data[1]];
                        return value ?? (data[1] is "$name" or "$qualified_name" ? ((Element)data[0]).getUniqueName().getName() : null);
                }
                return null;
            }
        }

        static object Value(string text)
        {
            int i;
            double d;
            bool b;
            if (int.TryParse(text, out i)) return i;
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) return d;
            if (bool.TryParse(text, out b)) return b;
            return text;
        }
    }
}
