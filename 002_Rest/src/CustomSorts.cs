using System.Collections;
using System;

public static class CustomSorts
{ 

  /// <summary>
  /// Moves every element matching sortToEnd after all non-matching ones, keeping non-matching
  /// order; matching elements may be reordered. An empty list is left unchanged.
  /// </summary>
  public static void TwoClassSort(IList elementList, Predicate<System.Object> sortToEnd)
  {
    int num1 = -1;
    int num2 = -1;
    for (int index = 0; index < elementList.Count; ++index)
    {
      if (sortToEnd(elementList[index]))
      {
        // num1 marks the first matching element of the block being pushed toward the end; -1 means
        // none has been seen yet.
        if (num1 == -1)
        {
          num1 = index;
          num2 = index;
        }
        else
        {
          ++num2;
        }
      }
      else if (num1 != -1)
      {
        // Swapping the non-match with the first match of the block shifts the whole block one slot
        // right.
        object element = elementList[index];
        elementList[index] = elementList[num1];
        elementList[num1] = element;
        ++num1;
        ++num2;
      }
    }
  }
}
