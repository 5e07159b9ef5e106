/*
 * Internal holder for per-customer gender, income and visit-count figures.
 */
namespace Chapter_09
{
    sealed class CustomerStats
    {
        internal bool Gender { get; set; }
        internal decimal Income { get; set; }
        internal int NumberOfVisits { get; set; }
    }
}
