/*
 * Static helpers that shuffle arrays and lists in place with Unity's random generator
 * (Fisher-Yates), and join array elements into a comma-separated string.
 */
using System;
using System.Collections.Generic;

public class ArrayUtil
{
	public ArrayUtil ()
	{
	}

	public static void ShuffleArray<T>(T[]arr) {
		for (int i = arr.Length - 1; i > 0; i--) {
			// The integer Range excludes its upper bound, so r falls in [0, i] and an element may
			// stay where it is.
			int r = UnityEngine.Random.Range(0, i + 1);
			T tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	public static void shuffleList<T>(List<T> list) {
		int size = list.Count;
		while(size > 1) {
			size--;
			int ind = UnityEngine.Random.Range(0, size + 1);
			T tmp = list[ind];
			list[ind] = list[size];
			list[size] = tmp;
		}
	}
	
	public static string IntToString<T>(T[]arr)
	{            
		string info = string.Empty;			
		for (int i=0; i<arr.Length;i++)
		{

			// {1,2,3} gives "1,2,3", and an empty array gives an empty string.
			info +=(i==0?string.Empty:",")+ arr[i];
		}
		return info;
	}
}
