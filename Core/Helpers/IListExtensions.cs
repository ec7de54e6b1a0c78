/*
 * Adds an in-place Swap extension to any IList, exchanging two elements through a temporary
 * variable.
 */
using System.Collections.Generic;

namespace Core.Helpers
{
	public static class IListExtensions
	{
		public static void Swap<T>(this IList<T> list, int firstIndex, int secondIndex)
		{
			if (firstIndex == secondIndex)
				return;

		
			var tmp = list[firstIndex];
			list[firstIndex] = list[secondIndex];
			list[secondIndex] = tmp;

      
		}
	}
}
