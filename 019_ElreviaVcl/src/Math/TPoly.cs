namespace Elrevia.Vcl.Math {
	/// <summary>
	/// The cash-flow polynomial at one point, as PolyX leaves it: the positive and the negative
	/// flows apart, each with x times its derivative.
	/// </summary>
	internal struct TPoly {
		public double Neg;
		public double Pos;
		public double DNeg;
		public double DPos;
	}
}
