/*
 * A five-slot list of site strings, read and written through a virtual indexer.
 */
namespace Chapter_09
{
    public class SiteList
    {
        protected string[] sites = new string[5];

        public virtual string this[int index]
        {
            get
            {
                // Indexes outside 0 to 4 throw IndexOutOfRangeException.
                return sites[index];
            }
            set
            {
                sites[index] = value;
            }
        }
    }
}
