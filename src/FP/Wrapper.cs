/*
 * Boxes a value type in a mutable reference wrapper with value-based equality. Wrap and Create
 * construct one, implicit conversions run both ways, and equality and hashing go through the
 * wrapped value's own Equals and GetHashCode.
 */
using System;

namespace FP
{
	public static class WrapperExtesion
	{
		public static Wrapper<T> Wrap<T>(this T wrapped)where T: struct, IEquatable<T>
		{
			return new Wrapper<T>(wrapped);
		}
	}
	public class Wrapper<T>: IEquatable<Wrapper<T>> where T: struct, IEquatable<T>
	{
		private T t;
		public Wrapper(T d)
		{
			t = d;
		}
		public static Wrapper<T1> Create<T1>(T1 d) where T1: struct,IEquatable<T1>
		{
			return new Wrapper<T1>(d);
		}

		/// <summary>
		/// Reads w.t without a null check, so converting a null Wrapper throws
		/// NullReferenceException.
		/// </summary>
		public static implicit operator T (Wrapper<T> w)
		{
			return w.t;
		}
		public static implicit operator Wrapper<T>(T d)
		{
			return new Wrapper<T>(d);
		}

		public static bool operator== (Wrapper<T> a, Wrapper<T> b)
		{
			if(ReferenceEquals(a, null) && ReferenceEquals(b, null)) {
				return true;
			}
			// A null left side with a non-null right side is unequal; otherwise the instance
			// Equals decides.
			return !ReferenceEquals(a, null) && a.Equals(b);
		}
		public static bool operator!= (Wrapper<T> a, Wrapper<T> b)
		{
			return ! (a == b);
		}
		public override bool Equals (object obj)
		{
			Wrapper<T> w = obj as Wrapper<T>;
			// A non-Wrapper argument becomes null through the as-cast, so the result is false.
			return Equals (w);
		}
		public override int GetHashCode ()
		{
			return t.GetHashCode ();
		}
		public bool Equals (Wrapper<T> other)
		{
			return !ReferenceEquals(other, null) && other.t.Equals(t);
		}

		public T Value
		{
			get
			{
				return t;
			}
			// Setting Value changes what Equals and GetHashCode return, since both read t.
			set 
			{
				t = value;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[Wrapper<{0}>: Value={1}]", typeof(T), t);
		}
	}
}
