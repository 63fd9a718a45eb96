/*
 * Converts between Maybe<T> and Either values where Dummy.Unit stands on the side without a T, and
 * supplies the Maybe factory. Maybe<T> is the abstract base of Just and Nothing. It defines
 * value-based equality against other Maybes and against both Either shapes, and an explicit cast
 * that unwraps a Just.
 */
using System;

namespace FP
{
	public static class MaybeUtil
	{
		public static Either<T, Dummy> toEither<T>(this Maybe<T> m) where T: class
		{
			// A Just becomes a Left carrying its value, and Nothing becomes a Right carrying
			// Dummy.Unit; the first toMaybe reverses this.
			return m.maybe(data=>Either.Left<T, Dummy>(data), 
			               ()=>Either.Right<T, Dummy>(Dummy.Unit));
		}

		/// <summary>
		/// A Left is wrapped with Maybe.Create, so a Left holding null comes back as a Just rather
		/// than Nothing.
		/// </summary>
		public static Maybe<T> toMaybe<T>(this Either<T, Dummy> eith) where T: class
		{
			return eith.eitherT<Maybe<T>,T,Dummy>(data=>Maybe.Create<T>(data), 
			                                      dummy=>Maybe.Nothing<T>());
		}
		public static Either<Dummy, T> toEitherRight<T>(this Maybe<T> m) where T: class
		{
			return m.maybe(data=>Either.Right<Dummy, T>(data), 
			               ()=>Either.Left<Dummy, T>(Dummy.Unit));
		}
		
		/// <summary>
		/// Chosen over the other toMaybe by the Either's type arguments; here Left means Nothing
		/// and Right carries the value.
		/// </summary>
		public static Maybe<T> toMaybe<T>(this Either<Dummy, T> eith) where T: class
		{
			return eith.eitherT<Maybe<T>, Dummy, T>(dummy=>Maybe.Nothing<T>(), 
			                                      data=>Maybe.Create<T>(data));
		}
	}

	public sealed class Maybe
	{
		public static Maybe<T> Create<T>(T data) where T: class
		{
			return new Immutable.Just<T> (data);
		}
		public static Maybe<T> Nothing<T>() where T: class
		{
			return Immutable.Nothing<T>.Instance;
		}
	}

	public static class MaybeExtesion
	{
		/// <summary>
		/// Uses the Action overload of maybe and captures the result in a local. This lets R be any
		/// type, including value types that the Func overload's class constraint rejects.
		/// </summary>
		public static R maybeT<T, R>(this Maybe<T> m, Func<T, R> something, Func<R> nothing) where T: class
		{
			R r = default(R);
			m.maybe(arg => {
				r = something(arg);
			}, 
			        () => {
				r = nothing();
			}
			);
			return r;
		}
	}

	public abstract class Maybe<T>: IEquatable<Maybe<T>> where T: class
	{
		public abstract R maybe<R> (Func<T,R> something, Func<R> nothing) where R: class;
		public abstract void maybe(Action<T> something, Action nothing);
		public abstract bool isNothing();
		public abstract bool doIfSomething<R>(Func<T, R> something);
		public abstract bool doIfSomething(Action<T> something);
		public abstract bool doIfNothing<R>(Func<R> nothing);
		public abstract bool doIfNothing(Action nothing);

		protected Maybe ()
		{
		}

		/// <summary>
		/// hasSomething is tracked separately because a Just may hold null, so a null result alone
		/// cannot signal Nothing; a Nothing throws.
		/// </summary>
		public static explicit operator T(Maybe<T> maybeT)
		{
			T result = null;
			bool hasSomething = false;
			maybeT.doIfSomething (arg => {
				result = arg;
				hasSomething = true;
			});
			if (hasSomething) {
				return result;
			} else {
				throw new Exception ("Can not cast Nothing to Something of " + typeof(T));
			}
		}

		public override bool Equals(object obj)
		{
			// A non-Maybe argument becomes null through the as-cast and yields false.
			Maybe<T> mtobj = obj as Maybe<T>;
			return !ReferenceEquals(mtobj, null) && Equals(mtobj);
		}
		public bool Equals(Maybe<T> other)
		{
			return !ReferenceEquals(other, null) && this == other;
		}
		/// <summary>
		/// Two nulls are equal and one null is not. Two Nothings are equal whatever the instance,
		/// and two Justs compare payloads with object.Equals, so Just(null) equals Just(null). A
		/// Just against a Nothing falls through to false.
		/// </summary>
		public static bool operator==(Maybe<T> a,Maybe<T> b)
		{
			if(ReferenceEquals(a, null) && ReferenceEquals(b, null)) {
				return true;
			}
			if (!ReferenceEquals(a, null) && !ReferenceEquals(b, null)) {
				if(a.isNothing() && b.isNothing()) {
					return true;
				}
				if(!a.isNothing() && !b.isNothing()) {
					bool isEquate = false;
					a.doIfSomething(arg1=>{
						b.doIfSomething(arg2=>{
							isEquate = object.Equals(arg1, arg2);
						});
					});
					return isEquate;
				}
			}
			return false;
		}

		public static bool operator!=(Maybe<T> a, Maybe<T> b)
		{
			return ! (a == b);
		}

		/// <summary>
		/// Nothing matches any Right, and a Just matches only a Left whose payload is equal by
		/// object.Equals.
		/// </summary>
		public static bool operator==(Maybe<T> a, Either<T,Dummy> b)
		{
			if(ReferenceEquals(a, null) && ReferenceEquals(b, null)) {
				return true;
			}
			if (!ReferenceEquals(a, null) && !ReferenceEquals(b, null)) {
				if(a.isNothing()) {
					return !b.isLeft();
				}
				if (!b.isLeft()) {
					return a.isNothing();
				}
				{
					bool isEquate = false;
					a.doIfSomething(arg1=>{
						b.doIfLeft(arg2=>{
							isEquate = object.Equals(arg1, arg2);
						});
					});
					return isEquate;
				}
			}
			return false;
		}
		
		public static bool operator!=(Maybe<T> a, Either<T,Dummy> b)
		{
			return ! (a == b);
		}

		/// <summary>
		/// The mirror of the previous overload: Nothing matches any Left, and a Just matches only a
		/// Right with an equal payload.
		/// </summary>
		public static bool operator==(Maybe<T> a, Either<Dummy,T> b)
		{
			if(ReferenceEquals(a, null) && ReferenceEquals(b, null)) {
				return true;
			}
			if (!ReferenceEquals(a, null) && !ReferenceEquals(b, null)) {
				if(a.isNothing()) {
					return b.isLeft();
				}
				if(b.isLeft()) {
					return a.isNothing();
				}
				{
					bool isEquate = false;
					a.doIfSomething(arg1=>{
						b.doIfRight(arg2=>{
							isEquate = object.Equals(arg1, arg2);
						});
					});
					return isEquate;
				}
			}
			return false;
		}

		public static bool operator!=(Maybe<T> a,Either<Dummy,T> b)
		{
			return ! (a == b);
		}
	}
}
