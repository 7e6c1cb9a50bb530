/*
 * Declares a diagram type that reports its name as a string and a Constraints set of its own.
 */
using System;

namespace com.tormera.modules.nlayout.uml
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface DiagramType
	{
        /// <summary>
        /// Seven diagram kind names plus ANY_TYPE_NAME and WRONG_TYPE_NAME. Each value is a
        /// distinct upper-case string, and the value of USE_CASE_NAME has no underscore.
        /// </summary>
        public const System.String ACTIVITY_NAME = "ACTIVITY";

        public const System.String CLASS_NAME = "CLASS";

        public const System.String COLLABORATION_NAME = "COLLABORATION";

        public const System.String COMPONENT_NAME = "COMPONENT";

        public const System.String SEQUENCE_NAME = "SEQUENCE";

        public const System.String STATE_NAME = "STATE";

        public const System.String USE_CASE_NAME = "USECASE";

        public const System.String ANY_TYPE_NAME = "ANY";

        public const System.String WRONG_TYPE_NAME = "WRONG_TYPE";

        System.String getName();

        com.tormera.modules.nlayout.uml.DiagramType.Constraints getConstraints();

		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/util/ConstraintSet;")]
		public interface Constraints:com.tormera.modules.nlayout.util.ConstraintSet
		{
			
            /// <summary>
            /// Flag keys 1 and 2, distinct powers of two.
            /// </summary>
            public const int INVERSE_HIERARCHY = 1;
            public const int WHOLLY_LAYOUTED = 2;
		}
	}
}
