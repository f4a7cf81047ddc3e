/*
 * Declares one assembly-wide static map from string keys to integer values.
 */
using System.Collections.Generic;

internal class Registry{
    internal static Dictionary<string, int> Entries;
}
