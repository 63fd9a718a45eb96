/*
 * Implements the two cases of Maybe<T>. Nothing<T> is a singleton that runs only the nothing
 * callbacks, and Just<T> holds one value and runs only the something callbacks. The doIf methods
 * return whether their callback ran, so callers can branch on the case without reading the value.
 */
using System;

namespace FP.Immutable
{
	public sealed class Nothing<T>: Maybe<T> where T: class
	{
		private Nothing ()
		{
		}

		public static readonly Nothing<T> Instance= new Nothing<T> ();

		public override string ToString ()
		{
			return string.Format ("[Maybe<{0}>: Value=Nothing]",typeof(T));
		}

		public override int GetHashCode ()
		{
			// Every Nothing hashes to 0, which is the same as a Just holding null; equality still
			// tells them apart through isNothing.
			return 0;
		}

		public override void maybe (Action<T> something, Action nothing)
		{
			nothing ();
		}

		public override R maybe<R> (Func<T, R> something, Func<R> nothing)
		{
			return nothing ();
		}

		public override bool isNothing()
		{
			return true;
		}

		public override bool doIfSomething<R> (Func<T, R> something)
		{
			return false;
		}

		public override bool doIfSomething (Action<T> something)
		{
			return false;
		}

		/// <summary>
		/// The Func's result is discarded; only the fact that it ran is reported.
		/// </summary>
		public override bool doIfNothing<R> (Func<R> nothing)
		{
			nothing ();
			return true;
		}

		public override bool doIfNothing (Action nothing)
		{
			nothing ();
			return true;
		}
	}

	public sealed class Just<T>: Maybe<T> where T: class
	{
		private T _data;

		/// <summary>
		/// Internal, so outside the assembly Just values come from Maybe.Create; a null payload is
		/// accepted.
		/// </summary>
		internal Just(T data)
		{
			_data = data;
		}

		public override string ToString ()
		{
			return string.Format ("[Maybe<{0}>: Value=Just {1}]", typeof(T), _data.GenNullStrRep());
		}

		public override int GetHashCode ()
		{
			return _data != null ? _data.GetHashCode () : 0;
		}

		public override bool isNothing()
		{
			return false;
		}

		public override void maybe (Action<T> something, Action nothing)
		{
			something (_data);
		}

		public override R maybe<R> (Func<T, R> something, Func<R> nothing)
		{
			return something (_data);
		}

		public override bool doIfSomething<R> (Func<T, R> something)
		{
			something (_data);
			return true;
		}

		public override bool doIfSomething (Action<T> something)
		{
			something (_data);
			return true;
		}

		public override bool doIfNothing<R> (Func<R> nothing)
		{
			return false;
		}

		public override bool doIfNothing (Action nothing)
		{
			return false;
		}
	}

}
