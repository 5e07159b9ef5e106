/*
 * Holds a complex number as two doubles; Equals matches both parts exactly with ==.
 */
namespace Chapter_09
{
    public struct ComplexNumber
    {
        public double RealPart { get; set; }
        public double ImaginaryPart { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Rejects any other boxed type before the unboxing cast below.
            if (this.GetType() != obj.GetType()) return false;

            ComplexNumber other = (ComplexNumber)obj;

            return this.RealPart == other.RealPart &&
                   this.ImaginaryPart == other.ImaginaryPart;
        }
    }
}
