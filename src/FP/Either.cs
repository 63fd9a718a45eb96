using System;

namespace FP
{
	public static class Either
	{
		public static Either<L, R> Left<L, R>(L data)
		{
			return new Immutable.Left<L, R> (data);
		}

		public static Either<L, R> Right<L, R>(R data)
		{
			return new Immutable.Right<L, R> (data);
		}
	}

	public static class EitherExtension
	{
		/// <summary>
		/// Maps whichever side is present to an R2.
		/// </summary>
		public static R2 eitherT<R2, L, R>(this Either<L, R> e, Func<L, R2> left, Func<R, R2> right)
		{
			R2 r = default(R2);
			e.doIfLeft (arg => {
				r = left(arg);
			});
			e.doIfRight (arg => {
				r = right(arg);
			});
			return r;
		}
	}

	/// <summary>
	/// Holds either an L (Left) or an R (Right).
	/// </summary>
	public abstract class Either<L, R>
	{
		protected Either ()
		{
		}

		public abstract bool isLeft();
		public abstract void doIfLeft(Action<L> left);
		public abstract void doIfRight(Action<R> right);
	}
}
