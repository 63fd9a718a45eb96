/// <summary>
/// Defines SNode, an abstract keyed tree node nested in an abstract Document. A node stores scalars
/// or arrays of int, long, double, bool and string under string keys. It creates one child with
/// putChild or a batch of count children with putChildren, and reads values back through get
/// overloads matched to the stored type. The node key, storage format and lookup behavior are all
/// left to subclasses.
/// </summary>
public abstract class Document
{	
	public abstract class SNode
	{
		public abstract string key();
		
		public abstract void put(string key, int v);
		public abstract void put(string key, long v);
		public abstract void put(string key, double v);
		public abstract void put(string key, bool v);
		public abstract void put(string key, string v);
		
		public abstract void put(string key, int[] v);
		public abstract void put(string key, long[] v);
		public abstract void put(string key, double[] v);
		public abstract void put(string key, bool[] v);
		public abstract void put(string key, string[] v);
		
		public abstract SNode putChild (string key);
		public abstract SNode[] putChildren(string key, int count);
		
		/// <summary>
		/// Each get takes defaultValue as the fallback value; its overload also picks the stored type to
		/// read.
		/// </summary>
		public abstract int get(string key, int defaultValue);
		public abstract long get(string key, long defaultValue);
		public abstract double get(string key, double defaultValue);
		public abstract bool get(string key, bool defaultValue);
		public abstract string get(string key, string defaultValue);
		
		public abstract int[] get(string key, int[] defaultValue);
		public abstract long[] get(string key, long[] defaultValue);
		public abstract double[] get(string key, double[] defaultValue);
		public abstract bool[] get(string key, bool[] defaultValue);
		public abstract string[] get(string key, string[] defaultValue);
		
		public abstract SNode getChild(string key);
		public abstract SNode[] getChildren(string key);
	}
}
