/*
 * Holds one static string-to-int map, KeyIndexes, which stays null until assigned.
 */
using System.Collections.Generic;

internal class LookupTables
{
	// Fields
    internal static Dictionary<string, int> KeyIndexes;
}
