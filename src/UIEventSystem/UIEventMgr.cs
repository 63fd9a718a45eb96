/*
 * Dispatches events keyed by enum values. The static managers map holds one EvtMgr<E> per enum
 * type, made lazily by find or ahead of time by Register with a DefaultIntEnum. Each enum value
 * owns a multicast delegate slot found through slotIndex. Register returns an unsubscribe action,
 * and Raise runs a slot's handlers only on the UI thread, passing a callback that logs handler
 * exceptions. A per-raise trace stops an event from being raised again inside its own dispatch,
 * and raising GameMainEvent.OnDestroy disposes every manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UIEventSystem
{
	public sealed class UIEventMgr
	{
		public  const GameDebug.LogLevel debuglevel = GameDebug.LogLevel.NONE;

		/// <summary>
		/// Keyed by enum Type; values are typed as IDisposable so Clear can dispose them without
		/// knowing E.
		/// </summary>
		static Dictionary<Type, IDisposable> managers = new Dictionary<Type, IDisposable>();

		internal class EvtMgr<E>: IDisposable where E: struct
		{
			Action<E, object>[] dels;
			Dictionary<E, int> slotIndex;
			bool raisingEvent;
			/// <summary>
			/// One bit per slot, non-null only while a raise is in progress.
			/// </summary>
			BitArray trace; 
			public EvtMgr()
			{
			}

			public void Dispose()
			{
				GameDebug.LogWithFormat (debuglevel, "EvtMgr<{0}> is destroying", typeof(E));
				dels = null;
				slotIndex.Clear ();
				slotIndex = null;
				trace = null;
			}

			internal static EvtMgr<E> Create<T>(T t) where T: EnumerationHelper.IntEnum<E>
			{
				EvtMgr<E> em = new EvtMgr<E> ();
				var es = t.getEnums ();
				// Maps each enum value to its position in getEnums; Dictionary.Add throws if the
				// same value appears twice.
				em.slotIndex = new Dictionary<E, int> (es.Length);
				for (int i = 0; i < es.Length; i++) {
					em.slotIndex.Add (es [i], i);
				}
				em.dels = new Action<E, object>[es.Length];
				GameDebug.LogWithFormat (debuglevel, "event manager created for type {0}",typeof(E));
				return em;
			}
			
			internal void Register(E typ, Action<E,object> del)
			{
				int index = slotIndex [typ];
				// A null del leaves the slot unchanged, an empty slot takes del directly, and
				// otherwise del is appended to the multicast chain.
				dels [index] = dels [index] == null ? del : (del == null ? dels [index] : dels [index] + del);
			}
			internal void Remove(E typ, Action<E, object> del)
			{
				int index = slotIndex [typ];
				// Delegate subtraction drops the last occurrence of del, and removing the final
				// handler leaves the slot null.
				dels [index] = dels [index] == null ? null : dels [index] - del;
			}

			internal void Remove(Action<E, object> del)
			{
				for(int i = 0 ; i < dels.Length ; i++) {
					dels [i] = dels [i] == null ? null : dels [i] - del;
				}
			}

			private void ifNotRaisingDo(int index, E typ, Action act)
			{
				// During a dispatch, a slot already in the trace is logged and skipped. Bits stay
				// set until the outer raise ends, so if A's handlers raise B twice, the second B
				// is blocked too.
				if(raisingEvent) {
					if(trace.Get(index)) {
						GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR, "you can't raise event same event {0} again, directly or indirectly! event trace is:{1}",
						                         typ, trace.DebugString<E>());
					}
					else {
						trace.Set(index, true);
						act();
					}
				}
				else {
					// Outermost raise: a fresh trace is set up, and both it and the flag are reset
					// after the handlers return.
					trace = new BitArray (dels.Length, false);
					trace.Set(index, true);
					raisingEvent = true;
					act();
					raisingEvent = false;
					trace = null;
				}
			}

			internal void Raise(E typ, object arg)
			{
				int index = slotIndex [typ];
				if (dels [index] != null) {
					Action safeRaise = ()=> {
						// Reads dels[index] when it runs rather than capturing the delegate.
						dels[index].RunSubDelegates(e=>{
							GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR, "event handler {0} with argument {1} for enum type {2} throw exception",
							                         dels [index], arg, typ);
							GameDebug.LogException (e);
						}, typ, arg);
					};
					ifNotRaisingDo(index, typ, safeRaise);
				}
			}
		}

		private delegate void operate<E>(EvtMgr<E> mgr) where E: struct;

		private static void Clear()
		{
			GameDebug.LogWithFormat (debuglevel, "UIEventMgr Clear fired");
			foreach (var kv in managers) {
				kv.Value.Dispose ();
			}
			managers.Clear ();
		}

		/// <summary>
		/// Throws ArgumentException for non-enum E; otherwise returns the existing manager or
		/// creates and stores one.
		/// </summary>
		private static EvtMgr<E> find<E>(E typ) where E: struct
		{
			EvtMgr<E> em = null;
			var t = typeof(E);
			if (! t.IsEnum) {
				throw new ArgumentException ("UIEventMgr support only enumeration type! " + typeof(E) + " is not enum");
			}
			if (managers.ContainsKey (t)) {
				em = managers [t] as EvtMgr<E>;
			}
			if (em == null) {
				GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "event manager for type {0} not found",t);
				em = EvtMgr<E>.Create<EnumerationHelper.DefaultIntEnum<E>> (EnumerationHelper.DefaultIntEnum<E>.instance);
				managers.Add (t, em);
			}
			return em;
		}

		/// <summary>
		/// Returns true when a manager already existed, in which case enumRepresentation is
		/// ignored.
		/// </summary>
		public static bool Register<E>(EnumerationHelper.DefaultIntEnum<E> enumRepresentation) where E: struct
		{
			bool isExists = false;
			var t = typeof(E);
			if (! managers.ContainsKey (t)) {
				managers.Add (t, EvtMgr<E>.Create(enumRepresentation));
			}
			else {
				isExists = true;
			}
			return isExists;
		}

		private static bool operateTemplate<E>(E typ, operate<E> op) where E: struct
		{
			EvtMgr<E> mgr = find<E> (typ);
			if (mgr != null) {
				op (mgr);
			}
			// find either returns a manager or throws, so this returns true whenever it returns at
			// all.
			return mgr != null;
		}

		public static Action Register<E>(E typ, Action<E, object> del) where E: struct
		{
			operate<E> op = (EvtMgr<E> mgr)=>{
				mgr.Register (typ, del);
				GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Fenrivel Debug Msg: add handler {0}<{1}> for {2}", 
				                        del, del.GetHashCode(), typ);
			};
			if(operateTemplate(typ, op)) {
				return ()=>{
					// Looks the manager up again at call time, so after Clear it acts on a fresh
					// manager.
					EvtMgr<E> mgr = find<E>(typ);
					// Calls the untyped Remove, so del is dropped from every slot of E, not only
					// from typ.
					mgr.Remove(del);
					GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Fenrivel Debug Msg: remove handler {0}<{1}> for {2}", 
					                        del, del.GetHashCode(), typ);
				};	
			}
			return null;
		}

		public static bool Remove<E>(E typ, Action<E,object> del) where E: struct
		{
			operate<E> op = (EvtMgr<E> mgr)=>{
				mgr.Remove (typ, del);
			};
			return operateTemplate (typ, op);
		}

		public static bool Remove<E>(Action<E, object> del) where E: struct
		{
			operate<E> op = (EvtMgr<E> mgr)=>{
				mgr.Remove (del);
			};
			// default(E) only carries the enum type to find; the value itself is not used for a
			// slot.
			return operateTemplate (default(E), op);
		}

		public static bool Raise<E>(E typ, object arg) where E: struct
		{
			// Off the UI thread nothing is raised and false is returned.
			if (! MultiTasks.UIThreadEventMgr.isInUIThread ()) {
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "UIEventMgr: must Raise event in UI Thread");
				return false;
			}
			operate<E> op = (EvtMgr<E> mgr)=>{
				mgr.Raise (typ, arg);
			};
			var result = operateTemplate (typ, op);
			// Clear runs after the raise, so OnDestroy handlers still run first; later calls
			// rebuild empty managers on demand.
			if (typeof(E).Equals (typeof(EngineRule.GameMainEvent)) && object.Equals(typ, EngineRule.GameMainEvent.OnDestroy)) {
				Clear ();
			}
			return result;
		}
	}
}
