/*
 * Extends List<int> with an ordered comparison that needs the same count and equal values at each
 * index, so [1,2] differs from [2,1].
 */
using System.Collections.Generic;

public static class MyExtention
{
    // 長さと並びが同じならtrue
    public static bool ListEqual(this List<int> self, List<int> other)
    {
        if (self.Count != other.Count) return false;
        for (int i = 0; i < self.Count; i++)
        {
            if (self[i] != other[i]) return false;
        }
        return true;
    }
}
