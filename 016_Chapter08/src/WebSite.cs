/*
 * Stores ten link strings behind a bounds-checked indexer, plus description, rating and beta-site
 * properties that read and write plain fields; GetCopy returns a shallow memberwise copy of the
 * whole object.
 */
namespace Chapter_08
{
    class WebSite
    {

        // Default Constants
        private const int MinLinksSize = 10;
        private const int MaxLinksSize = 10;

        /// <summary>
        /// Sized by MinLinksSize and never resized, so valid indexes are 0 through 9.
        /// </summary>
        private string[] m_links = new string[MinLinksSize];
        private string m_description;
        private WebSite m_betaSite;
        private int m_rating;

        public WebSite BetaSite
        {
            get
            {
                return m_betaSite;
            }
            set
            {
                m_betaSite = value;
            }
        }

        public WebSite GetCopy()
        {
            // Shallow copy: the clone shares m_links and m_betaSite with the original, so a write
            // through either object's indexer is seen by both.
            return MemberwiseClone() as WebSite;
        }

        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }
        public int Rating
        {
            get
            {
                return m_rating;
            }
            set
            {
                m_rating = value;
            }
        }

        public string this[int idx]
        {
            get
            {
                if (idx < 0
                 || idx >= m_links.Length)
                    return null;

                return m_links[idx];
            }
            set
            {
                // Out-of-range writes are dropped silently, matching the getter's null for
                // out-of-range reads.
                if (idx < 0
                 || idx >= m_links.Length)
                    return;

                m_links[idx] = value;
            }
        }

    }
}
