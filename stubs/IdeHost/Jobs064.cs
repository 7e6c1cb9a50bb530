// Stands in for the native IDE core: the job of the OCL processor (064), calling it as the OCL
// notes' performer (047) does: the constraint text is parsed and analysed by ElreviaOCLProcessor,
// its errors marked on the expression, its model references collected by ConstraintsSerializer,
// and each constraint evaluated for a value of self.
using System;
using System.Collections;
using com.tormera.modules.impl.ocl;
using com.tormera.modules.impl.ocl.cs;
using com.tormera.modules.impl.ocl.model.serialization;
using Elrevia.Together.OpenAPI3.Model.Elements;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;

namespace IdeHost
{
    public static class Jobs064
    {
        /// <summary>
        /// "context T inv: expression" [self]: the constraints' errors, model links and values,
        /// self being an Integer, Real, Boolean or String by its form.
        /// </summary>
        public static int OclCheck(string[] args)
        {
            // The processor takes its model from the modeling core (085's model accessor).
            if (Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance == null)
                JobsModeling.StartCore();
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
            return 0;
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
