/*
 * Defines an entry point that ignores its arguments and does nothing.
 */
namespace Chapter_11
{
	internal class Program
	{
		/// <summary>
		/// Returns immediately, so running the program produces no output.
		/// </summary>
		private static void Main(string[] args)
		{
		}
	}
}
