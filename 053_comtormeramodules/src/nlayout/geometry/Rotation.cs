/*
 * Stores a 2D rotation as a sine and cosine pair, defaulting to the identity (cos 1, sin 0).
 * Building from an angle always gives a valid pair. Building from a pair falls back to the
 * identity when cos² + sin² is more than 1e-5 from 1.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;

namespace com.tormera.modules.nlayout.geometry
{
	public class Rotation
	{
		private double sin;

		private double cos;

		public Rotation() : this(0.0)
		{
		}

		public Rotation(double angle)
		{
			this.sin = 0.0;
			this.cos = 1.0;
			this.setCosSin(angle);
		}

		/// <summary>
		/// (0.6, 0.8) is kept, while (1, 1) has a squared sum of 2 and becomes the identity.
		/// </summary>
		public Rotation(double cos, double sin)
		{
			this.sin = 0.0;
			this.cos = 1.0;
			bool flag = Rotation.rotationIsValid(cos, sin);
			if (flag)
			{
				this.sin = sin;
				this.cos = cos;
			}
			else
			{
				this.sin = System.Math.Sin(0.0);
				this.cos = System.Math.Cos(0.0);
			}
		}

		private void setCosSin(double angle)
		{
			this.sin = System.Math.Sin(angle);
			this.cos = System.Math.Cos(angle);
		}

		public virtual bool isValid()
		{
			return Rotation.rotationIsValid(this.cos, this.sin);
		}

		public static bool rotationIsValid(double cos, double sin)
		{
			double num = 1E-05;
			return System.Math.Abs(cos * cos + sin * sin - 1.0) <= num;
		}

		/// <summary>
		/// Unchecked, so after separate setCos and setSin calls isValid can return false.
		/// </summary>
		public virtual void setCos(double cos)
		{
			this.cos = cos;
		}

		public virtual double getCos()
		{
			return this.cos;
		}

		public virtual void setSin(double sin)
		{
			this.sin = sin;
		}

		public virtual double getSin()
		{
			return this.sin;
		}

		public virtual void setRotation(double angle)
		{
			this.setCosSin(angle);
		}

		/// <summary>
		/// Goes through the validating constructor, so a copy of an invalid rotation is the
		/// identity.
		/// </summary>
		public virtual Rotation getCopy()
		{
			return new Rotation(this.cos, this.sin);
		}

		public override string ToString()
		{
			return new StringBuffer().append("(c=").append(this.cos).append(",s=").append(this.sin)
				.append(")")
				.ToString();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
