/*
 * Declares a class that cannot be built from outside and whose static doTest method has an empty
 * body.
 */
namespace Common
{
	public class UnitTestCollector
	{
		private UnitTestCollector ()
		{
		}
		public static void doTest()
		{
		}
	}
}
