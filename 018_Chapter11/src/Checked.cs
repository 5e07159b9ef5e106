using System;
using System.IO;
public class Checked
{

	public static int Main(string[] args)
	{


		int a = 250000000;
        	int b = 150000000;

	try 
	{

		// 250000000 * 150000000 is about 3.75e16, far past int.MaxValue (about 2.1e9), so checked
		// throws OverflowException.
		int c = checked(a*b);

  	}
	catch(System.OverflowException e)
	{
		Console.WriteLine("\nOverflow Message: {0}", e.Message);

	}  // End of try
	catch(Exception e)
	{
		Console.WriteLine("\nMessage: {0}", e.Message);

	}
	finally
	{
		Console.WriteLine("Finally from Main()");

	}
  		return 0;

	}  // End of Main()

}  // End of Checked
public class Unchecked
{

	public static int Main(string[] args)
	{

	try 
	{

		// Int16 operands are promoted to int, so -32768 * 2 = -65536 fits and no OverflowException
		// is thrown.
		int a = Int16.MinValue * 2;

  	}
	catch(System.OverflowException e)
	{
		Console.WriteLine("\nOverflow Message: {0}", e.Message);

	}  // End of try
	catch(Exception e)
	{
		Console.WriteLine("\nMessage: {0}", e.Message);

	}
	finally
	{
		Console.WriteLine("\nFinally from Main()");

	}
  		return 0;
	}  // End of Main()

}  // End of Unchecked
public class ExceptionTester
{
	public static int Main(string[] args)
	{
  		ExceptionTester o = new ExceptionTester();

  		try 
		{
			o.GenerateException();
		}
		catch(Exception e)
		{
			Console.WriteLine("\nNow processing Main() Exception:");
			while (e != null) 
			{
				Console.WriteLine("\tInner: {0}", e.Message);
      				e = e.InnerException;
			}
		}  // End of outer try
		finally 
		{
			Console.WriteLine("Finally from Main()");
		}  // End of outer finally

		return 0;
	}  // End of Main()

	private void GenerateException()
	{
		int arraySize = 3;
		byte[] array = new byte[arraySize];

		int iterations = 5;

		// Each failed pass reopens and truncates the file and drops one item: 5 fails, 4 fails, 3
		// succeeds.
		while (true)
		{
		  	StreamWriter outs = new StreamWriter("exceptions.txt");
		  	try 
			{
		    			for (byte i = 0; i < iterations; ++i)
					{
		 				outs.WriteLine("Byte {0}: {1}", i + 1, i);
						array[i] = i;
					}  // End of Loop
					// The break is reached only after a full pass, and the finally still closes
					// the file on the way out.
					break;
			}  // End of Try
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("\nIndex Out of Range Exception from GenerateException: {0}", e.Message);
				--iterations;
			}
			catch(Exception e)
			{
				// Any other exception leaves iterations unchanged, so the loop would retry the
				// same count forever.
				Console.WriteLine("\nException from GenerateException: {0}", e.Message);
			}  // End of outer try
			finally 
			{
				Console.WriteLine("Finally from GenerateException.");
				outs.WriteLine("Close");
				outs.Close();
			}  // End of Finally
		}  // End of while
	}  // End of GenerateException

}  // End of ExceptionTester


public class Exceptions
{
	
	public static int Main(string[] args)
	{

		byte[] array = new byte[3];

	  	try 
		{
    			for (byte i=0; i<10; ++i)
			{
	 			Console.WriteLine("Byte {0}: {1}", i + 1, i);
				array[i] = i;
			}

		}
		catch(Exception e)
		{
			Console.WriteLine("{0}", e.Message);
		}

		return 0;
	}  // End of Main()


}
