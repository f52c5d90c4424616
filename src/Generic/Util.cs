/*
 * Static helpers that return a new array with each string converted to upper or lower case,
 * leaving the input untouched.
 */
using UnityEngine;
using System;

namespace Generic
{
	public abstract class Util
	{
		/// <summary>
		/// Converts all elements in the given array to uppercase.
		/// </summary>
		/// <param name="array">Array.</param>
		public static string[] toUppercase(string[] array)
		{
			// An empty array gives an empty array; a null element throws NullReferenceException.
			// The conversion uses the current culture.
			string[] newArray = new string[array.Length];
			for (int i = 0; i < array.Length; i++) {
				newArray[i]=array[i].ToUpper();
			}
			return newArray;
		}
		
		/// <summary>
		/// Converts all elements in the given array to lowercase.
		/// </summary>
		/// <param name="array">Array.</param>
		public static string[] toLowercase(string[] array)
		{
			string[] newArray = new string[array.Length];
			for (int i = 0; i < array.Length; i++) {
				newArray[i]=array[i].ToLower();
			}
			return newArray;
		}
	}
}
