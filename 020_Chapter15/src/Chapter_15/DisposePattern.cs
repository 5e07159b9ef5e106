using System;

namespace Chapter_15
{
    class DisposePattern
    {
        static void Main()
        {
            // This is the standard way to use the IDisposable interface        
            ResourceToDispose resource1 = null;

            // Here's what a using statement translates to by the compiler
            try
            {
                resource1 = new ResourceToDispose();
            }
            finally
            {
                // The null check covers a constructor that throws, leaving resource1 null, so
                // Dispose is only called on an object that exists.
                if (resource1 != null) resource1.Dispose();
            }

            // This is the preferred way
            using (ResourceToDispose resource2 = new ResourceToDispose())
            {
            }
        }
    }
}
