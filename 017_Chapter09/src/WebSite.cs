/*
 * Represents a web site whose text form is a fixed site address.
 */
namespace Chapter_09
{
    public class WebSite
    {
        public override string ToString()
        {
            return "http://www.publisher.example";
        }
    }
}
