/*
 * Builds debug strings naming which members of enum E are set in a BitArray, or have positive
 * counts in an int array. Position i maps to the i-th value from
 * DefaultIntEnum<E>.instance.getEnums().
 */
using System.Collections;
using System.Text;
using UIEventSystem;

public static class BitArrayExt
{
	public static string DebugString<E>(this BitArray bitarr) where E: struct
	{
		var sb = new StringBuilder ();
		sb.AppendFormat ("Enumeration {0} Collection:", typeof(E));
		var es = EnumerationHelper.DefaultIntEnum<E>.instance.getEnums ();
		for (int i = 0; i < bitarr.Length; i++) {
			if (bitarr [i]) {
				// Each hit is written with a leading comma, so the first one directly follows the
				// colon, as in "Collection:,A,C".
				sb.AppendFormat (",{0}", es [i]);
			}
		}
		return sb.ToString ();
	}

	public static string DebugString<E>(this int[] traceLeft) where E: struct
	{
		var sb = new StringBuilder ();
		sb.AppendFormat ("Enumeration {0} Collection:", typeof(E));
		var es = EnumerationHelper.DefaultIntEnum<E>.instance.getEnums ();
		for (int i = 0; i < traceLeft.Length; i++) {
			if (traceLeft [i] > 0) {
				sb.AppendFormat (",<{0}:{1}>", es [i], traceLeft [i]);
			}
		}
		return sb.ToString ();
	}
}
