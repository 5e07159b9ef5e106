using System;
using System.IO;

public class TooManyItemsException : ApplicationException
{
	public TooManyItemsException():base(
	@"

**TooManyItemsException**  You added too many items
to this container.  Try specifying a smaller number
or increasing the container size.

") {}

}  // End of TooManyItemsException

public class NewException
{
	public static int Main(string[] args)
	{
  		NewException o = new NewException();

  		try 
		{
			o.GenerateException(5);
		}
		catch(Exception e)
		{
			Console.WriteLine("\nMessage: {0}", e.Message);
		}  // End of outer try
		finally 
		{
			Console.WriteLine("Finally from Main()");
		}  // End of outer finally

		return 0;
	}  // End of Main()

	private void GenerateException(int iterations)
	{
		int arraySize = 3;
		byte[] array = new byte[arraySize];

	  	// The writer is created before the try block, so a failure to open the file never reaches
	  	// the finally that closes it.
	  	StreamWriter outs = new StreamWriter("exceptions.txt");

		try 
		{
			// With three slots, five iterations throw here before anything is written, so the file
			// holds only the "Close" line.
			if (iterations > array.Length)
			{
				throw new TooManyItemsException();
			}
    			for (byte i = 0; i < iterations; ++i)
			{
	 			outs.WriteLine("Byte {0}: {1}", i + 1, i);
				array[i] = i;
			}  // End of Loop
		}
		finally
		{
			Console.WriteLine("Finally from GenerateException.");
			outs.WriteLine("Close");
			outs.Close();
		}  // End of Inner Finally

	}  // End of GenerateException()

}

public class Exceptions4
{
	public static int Main(string[] args)
	{
  		Exceptions4 o = new Exceptions4();

  		try 
		{
			o.GenerateException();
		}
		catch(Exception e)
		{
			// Walks the InnerException chain, printing the wrapper's message first and then the
			// original index error.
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


	public void GenerateException()
	{
		int arraySize = 3;
		int iterations = 5;
		byte[] array = new byte[arraySize];
	  	StreamWriter outs = new StreamWriter("exceptions.txt");

	  	try 
		{
    			for (byte i = 0; i < iterations; ++i)
			{
	 			outs.WriteLine("Byte {0}: {1}", i + 1, i);
				array[i] = i;
			}  // End of Loop
		}
		catch (IndexOutOfRangeException e)
		{
			Console.WriteLine("\nIndex Out of Range Exception from GenerateException: {0}", e.Message);
			// Wrapping keeps the IndexOutOfRangeException as the inner exception; the finally
			// still runs before Main sees it.
			throw new Exception("Thrown from GenerateException.", e);
		}
		catch(Exception e)
		{
			Console.WriteLine("\nException from GenerateException: {0}", e.Message);
		}  // End of outer try
		finally 
		{
			Console.WriteLine("Finally from GenerateException.");
			outs.WriteLine("Close");
			outs.Close();
		}  // End of Finally
	}  // End of GenerateException()

}  // End of Exceptions4


public class Exceptions3
{
	public static int Main(string[] args)
	{

		int arraySize = 3;
		int iterations = 5;
		byte[] array = new byte[arraySize];
	  	StreamWriter outs = new StreamWriter("exceptions.txt");

	  	try 
		{
    			for (byte i=0; i<iterations; ++i)
			{
	 			outs.WriteLine("Byte {0}: {1}", i + 1, i);
				array[i] = i;
			}  // End of Loop
		}
		catch (IndexOutOfRangeException e)
		{
			Console.WriteLine("Index Out of Range Exception: {0}", e.Message);
		}
		catch(Exception e)
		{
			Console.WriteLine("Exception: {0}", e.Message);
		}  // End of outer try
		finally 
		{
			outs.WriteLine("Close");
			outs.Close();
		}  // End of Finally

		return 0;
	}  // End of Main()


}


public class Exceptions2
{
	
	public static int Main(string[] args)
	{

		byte[] array = new byte[3];
	  	StreamWriter outs = new StreamWriter("exceptions.txt");

	  	try 
		{
    			for (byte i=0; i<10; ++i)
			{
	 			outs.WriteLine("Byte {0}: {1}", i + 1, i);
				// The fourth pass (i = 3) throws, so the loop never gets close to its bound of 10.
				array[i] = i;
			}  // End of Loop
		}
		catch(Exception e)
		{
			Console.WriteLine("{0}", e.Message);
		}  // End of outer try
		finally 
		{
			outs.WriteLine("Close");
			outs.Close();
		}  // End of Finally

		return 0;
	}  // End of Main()

}
