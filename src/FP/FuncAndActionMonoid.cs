/*
 * Supplies identity and composition for functions. FuncUtil builds them generically, FuncSpec<A>
 * exposes them for Func<A,A> as a SemiGroup through a shared static instance, and Dummy exposes a
 * single shared Unit value.
 */
using System;

namespace FP
{
	public sealed class FuncUtil
	{
		public FuncUtil ()
		{

		}

		public static Func<A, A> UNIT<A>()
		{
			return a=>a;
		}

		/// <summary>
		/// Runs f first and then g: with f = x+1 and g = x*2, input 3 gives 8.
		/// </summary>
		public static Func<A, C> Combine<A, B, C>(Func<A, B> f, Func<B, C> g)
		{
			return a => g(f(a));
		}

	}

	public sealed class FuncSpec<A>: SemiGroup<Func<A, A>>
	{
		private FuncSpec()
		{

		}

		public Func<A,A> UNIT
		{
			get
			{
				return FuncUtil.UNIT<A>();
			}
		}

		public Func<A,A> Combine(Func<A,A> f, Func<A,A> g)
		{
			return FuncUtil.Combine(f, g);
		}

		public static FuncSpec<A> instance = new FuncSpec<A>();
	}
	public sealed class Dummy
	{
		private Dummy()
		{			
		}

		public static readonly Dummy Unit = new Dummy (); 
	}
}
