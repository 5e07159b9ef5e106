/*
 * Implements IService1 by echoing the number as text, or by conditionally appending to the
 * composite's string.
 */
namespace HospitalService
{
    public class Service1 : IService1
    {
        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            // With the defaults (true, "Hello "), the returned object carries "Hello Suffix".
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }
}
