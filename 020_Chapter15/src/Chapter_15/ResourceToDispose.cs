using System;

// The source file for a simple implementation of the 
// IDisposable interface.

namespace Chapter_15
{
    class ResourceToDispose : IDisposable
    {
        private bool m_disposed = false;

        // The Dispose method required for the IDisposable interface     
        public void Dispose()
        {
            // Call the other private Dispose method, and
            // indicate that this was called by the user
            Dispose(true);

            // Once Dispose has run the finalizer is unnecessary, so suppressing it spares the
            // object an extra collection cycle before its memory is reclaimed.
            GC.SuppressFinalize(this);
        }

        // This is the core Dispose method. The argument indicates whether this 
        // method was called by a user.
        private void Dispose(bool calledByUser)
        {
            // The flag makes repeated calls do nothing, so Dispose may be called any number of
            // times.
            if (!m_disposed)
            {
                // If this is true, then the user called Dispose, 
                // so do the following...
                if (calledByUser)
                {
                    // Release file handles here, close any external files 
                    // use for streaming, etc.
                }

                // Note disposing has been done.
                m_disposed = true;
            }
        }

        // This is called when the object is destroyed. This only happens if 
        // the object goes out of scope without its Dispose method being
        // called first.
        ~ResourceToDispose()
        {
            // False, because other managed objects may already be finalized and must not be
            // touched here.
            Dispose(false);
        }
    }
}
