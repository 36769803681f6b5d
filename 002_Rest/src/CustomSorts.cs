/*
 * Partitions a list in place, in one pass, so elements the predicate accepts end up after all
 * others, while the rest keep their relative order.
 */
using System.Collections;
using System;

public static class CustomSorts
{ 

  public static void TwoClassSort(IList elementList, Predicate<System.Object> sortToEnd)
  {
    int blockStart = -1;
    int blockEnd = -1;
    for (int index = 0; index < elementList.Count; ++index)
    {
      if (sortToEnd(elementList[index]))
      {
        // blockStart is -1 until the first matching element is seen.
        if (blockStart == -1)
        {
          blockStart = index;
          blockEnd = index;
        }
        else
        {
          ++blockEnd;
        }
      }
      else if (blockStart != -1)
      {
        // Swapping with the block's first match moves the block one slot right, so matches may
        // reorder: [A1,A2,b] becomes [b,A2,A1].
        object element = elementList[index];
        elementList[index] = elementList[blockStart];
        elementList[blockStart] = element;
        ++blockStart;
        ++blockEnd;
      }
    }
  }
}
