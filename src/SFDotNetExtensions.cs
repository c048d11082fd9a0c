/*
 * Static helpers that reflow space-separated text into lines or groups, append an item to an
 * array, format integers with group separators and swap list entries. Each text routine splits its
 * input on single spaces and rebuilds the result piece by piece. The other helpers stand alone and
 * share no state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


#pragma warning disable CS0219 // The variable `i' is assigned but its value is never used
public static class SFDotNetExtensions
{
	#region string editing
	
	/// <summary>
	/// Greedily packs words into lines whose length, counting one trailing space per word, stays
	/// within maxLength. A word longer than maxLength still gets a line to itself. Example: "aa bb
	/// cc" with maxLength 6 builds "aa bb " (length 6), then "cc " (9 would exceed 6), and returns
	/// "aa bb\ncc".
	/// </summary>
	public static string StringDividedIntoLinesOfMaxLength( this string stringIn, int maxLength )
	{
		string[] stringComponents = stringIn.Split( new string[]{" "}, StringSplitOptions.None );
		List<string> finalComponents = new List<string>();
		
		string str = string.Empty;
		int numComponentsThisLine = 0;
		foreach( string component in stringComponents )
		{
			int newLength = str.Length + 1 + component.Length;
			if( newLength <= maxLength )
			{
				str += component + " ";
				numComponentsThisLine++;
			}
			else
			{
				if( str.Length > 0 )
				{
					finalComponents.Add( str );
				}
				str = component + " ";
				numComponentsThisLine = 1;
			}
		}
		if( str.Length > 0 )
		{
			finalComponents.Add( str );
		}
		
		string finalStr = string.Empty;
		for( int c = 0; c < finalComponents.Count; c++ )
		{
			string thisStr = finalComponents[ c ];
			// Drops the trailing space that every collected line carries.
			finalStr += thisStr.Substring( 0, thisStr.Length - 1 );
			if( c != finalComponents.Count - 1 )
			{
				finalStr += "\n";
			}
		}
		
		return finalStr;
	}
	
	/// <summary>
	/// Wraps at spaces using a running count of word characters only, with spaces not counted. When
	/// that count exceeds maxLength, a newline goes before the current word and the count restarts
	/// at zero. A word containing a newline also resets the count and is followed by a line break
	/// instead of a space. Runs of spaces collapse because empty entries are dropped.
	/// </summary>
	public static string StringWordWrappedToMaxLength( this string inputString, int maxLength = 42 )
	{
		// Putting a space after each newline makes the newline end the word before it, so the
		// split isolates that word.
		string[] words = inputString.Replace("\n", "\n ").Split(new string[]{" "}, StringSplitOptions.RemoveEmptyEntries );
		
		System.Text.StringBuilder newString = new System.Text.StringBuilder( inputString.Length + 20 );
		
		int lineLength = 0;
		for( int i = 0; i < words.Length; i++ )
		{
			lineLength += words[ i ].Length;
			
			bool isReturnWord = words[ i ].Contains( "\n" );
			if( lineLength > maxLength || isReturnWord )
			{			
				lineLength = 0;
				
				if( !isReturnWord )
				{
					newString.Append ("\n");
				}
			}
			
			newString.Append( words[ i ] ); // just word
			
			if( isReturnWord )
			{
				newString.Append ("\n");
			}
			else if( i != words.Length-1 ) // space
			{
				newString.Append (" ");
			}
		}
		
		return newString.ToString();
	}
	
	/// <summary>
	/// Joins words with seperator. A new group starts when the current group's length plus the next
	/// word would exceed maxLength, and the separator's length is not counted. The groups are then
	/// joined with divider. Example: "ab cd ef" with seperator "-", divider "|" and maxLength 5
	/// builds "ab-cd" (2+2 is not over 5), then "ef" (5+2 is over 5), and returns "ab-cd|ef".
	/// </summary>
	public static string StringSeparatedWithDividerAtMaxLength( string stringIn, string seperator, string divider, int maxLength )
	{
		string[] stringComponents = stringIn.Split( new string[]{" "}, StringSplitOptions.None );
		
		// Logs every split component between blank-line markers to the Unity console on each call.
		Debug.Log( "\n\n\n" );
		foreach( string str in stringComponents )
		{
			Debug.Log( str );
		}
		Debug.Log( "\n\n\n" );
		
		List<string> finalComponents = new List<string>();
		
		string currentLine = string.Empty;
		foreach( string component in stringComponents )
		{
			if( (currentLine.Length + component.Length) > maxLength )
			{
				finalComponents.Add( currentLine );
				currentLine = string.Empty;
			}
			
			if( currentLine.Length > 0 )
			{
				currentLine += seperator;
			}
			
			currentLine += component;
		}
	
		if( currentLine.Length > 0 )
		{
			finalComponents.Add( currentLine );
		}
		
		string finalStr = string.Empty;
		for( int c = 0; c < finalComponents.Count; c++ )
		{
			string thisStr = finalComponents[ c ];
			finalStr += thisStr;
			if( c != finalComponents.Count - 1 )
			{
				finalStr += divider;
			}
		}
		
		return finalStr;
	}
	#endregion
	
	#region builtin array editing
	/// <summary>
	/// Builds a new array one slot longer, copies the items in order and puts newItem last; the
	/// input array is not written to.
	/// </summary>
	public static T[] NewBuiltinArrayWithItemAdded< T >( T[] array, T newItem )
	{
		T[] arrayWithItemAdded = new T[ array.Length + 1 ];
		
		for( int i = 0; i < array.Length; i++ )
		{
			arrayWithItemAdded[ i ] = array[ i ];
		}
		
		arrayWithItemAdded[ arrayWithItemAdded.Length - 1 ] = newItem;
		
		return arrayWithItemAdded;
	}
	#endregion
	
	#region number conversion and modification
	public static string NumberStringWithCommas( int numberValue )
	{
		// The n0 format adds the current culture's group separators and no decimals, e.g. 1234567
		// becomes "1,234,567" under an English culture.
		return String.Format("{0:n0}",  numberValue );
	}
	#endregion
	
	#region list stuff
	/// <summary>
	/// Exchanges the two entries in place through a temporary; equal indexes leave the list
	/// unchanged.
	/// </summary>
	public static void Swap< T >( this IList< T > list, int indexA, int indexB )
	{
	    T tmp = list[indexA];
	    list[indexA] = list[indexB];
	    list[indexB] = tmp;
	}
	#endregion
}
