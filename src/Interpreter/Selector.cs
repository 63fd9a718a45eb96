/*
 * Declares Selector, a public class with only an empty constructor.
 */
namespace Interpreter
{
	public class Selector
	{
		public Selector()
		{
		}
	}


}
