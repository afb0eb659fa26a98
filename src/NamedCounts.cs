/*
 * Holds one shared static map from string keys to integer counts.
 */
using System.Collections.Generic;

class NamedCounts
{
    internal static Dictionary<string, int> Counts;
}
