/*
 * Declares bit-flag problem states, one bit each, combinable and serializable.
 */
using System;

namespace MultipleAttributes
{
    [Serializable]
    [Flags]
    public enum ProblemStatus
    {
        Assigned = 0x1,
        NoProblem = 0x2,
        Open = 0x4,
        Resolved = 0x8
    }
}
