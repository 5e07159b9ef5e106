/*
 * A SiteList whose getter returns null past the end instead of throwing.
 */
namespace Chapter_09
{
    public class FinancialSiteList : SiteList
    {
        public override string this[int index]
        {
            get
            {
                // Negative indexes still reach the base array and throw.
                if (index >= sites.Length) return null;

                else return base[index];
            }
            set
            {
                base[index] = value;
            }
        }
        
    }
}
