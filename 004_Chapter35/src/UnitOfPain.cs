/*
 * Value type whose Multiply picks an extreme long from a private flag.
 */
namespace Chapter_35
{
    struct UnitOfPain
    {
        private bool m_doesThisHurt;
 
        public long Multiply()
        {
 
            // A default UnitOfPain has the flag false, so this yields long.MaxValue.
            if (m_doesThisHurt)
                return long.MinValue;
            else
                return long.MaxValue;
        }
    }
}
