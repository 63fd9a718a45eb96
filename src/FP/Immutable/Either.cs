/*
 * The two cases of Either: Left holds an L and Right holds an R. Each case runs only the callback
 * for its own side and ignores the other. The constructors are internal, so only code in this
 * assembly can create a case.
 */
using System;

namespace FP.Immutable
{
	public sealed class Left<L, R>: Either<L, R>
	{
		private L _data;

		internal Left(L data)
		{
			_data = data;
		}

		public override bool isLeft()
		{
			return true;
		}

		public override void doIfLeft (Action<L> left)
		{
			left (_data);
		}

		public override void doIfRight (Action<R> right)
		{
		}
	}

	public sealed class Right<L, R>: Either<L, R>
	{
		private R _data;

		internal Right(R data)
		{
			_data = data;
		}

		public override bool isLeft()
		{
			return false;
		}

		public override void doIfLeft (Action<L> left)
		{
		}

		public override void doIfRight (Action<R> right)
		{
			right (_data);
		}
	}
}
