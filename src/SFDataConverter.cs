/*
 * Static helpers that turn ints, shorts, floats and UTF-8 strings into bytes and back, copy byte
 * ranges and convert to and from Base64. The event classes build and read every message through
 * them. Numbers go through BitConverter, and the reversal steps run only when performEndianCheck
 * is true. While it is false, bytes keep the machine's native order, so sender and receiver must
 * share that order.
 */
using System;
using System.Text;
using UnityEngine;

public class SFDataConverter
{
	/// <summary>
	/// Gates every Array.Reverse call; nothing in this class assigns it.
	/// </summary>
	static bool performEndianCheck = false;

	
	/// <summary>
	/// sets the bytes of an array to a values array of bytes at a starting index.
	/// for example if you pass ([0,0,0,0],[1],1)
	/// the array becomes ([0,1,0,0])
	/// </summary>
	public static void SetBytesOfArrayToValuesAtStartIndex( byte[] bytesArray, byte[] valuesToCopy, int index )
	{
		//iterated over all of the values, setting them
		for( int i = 0; i < valuesToCopy.Length; i++ )
		{
			// There is no bounds check. A copy that runs past the end throws
			// IndexOutOfRangeException, and the bytes before that point are already written.
			bytesArray[i + index] = valuesToCopy[i];
		}
	}

	public static byte[] BytesOfArrayWithLengthAndStartIndex( byte[] bytesArray, int length, int startIndex )
	{
		// Written as startIndex > Length - length so the sum cannot overflow. Example: a 10-byte
		// array allows length 4 from index 6 but not from 7.
		if( length < 0 || startIndex < 0 || startIndex > bytesArray.Length - length )
		{
			throw new ArgumentOutOfRangeException( "length", "requested range lies outside the array" );
		}

		byte[] retBytes = new byte[length];

		for( int i = 0; i < length; i++ )
		{
			retBytes[i] = bytesArray[startIndex + i];
		}

		return retBytes;

	}

	/// <summary>
	/// Converts a float to an array of bytes.  keeps array size same.
	/// </summary>
	public static byte[] FloatToBytes( float floatVal )
	{
		//grab the bytes and switch them around if we have to...
		
		byte[] retBytes = BitConverter.GetBytes( floatVal );
		if( BitConverter.IsLittleEndian && performEndianCheck )
			Array.Reverse( retBytes );

		return retBytes;
	}

	/// <summary>
	/// convert the float value out of a bytes array
	/// </summary>
	public static float BytesToFloat( byte[] floatBytes )
	{
		//unswitch them first...
		if( BitConverter.IsLittleEndian && performEndianCheck )
		{
			// Clones first so the reversal leaves the caller's array unchanged.
			floatBytes = (byte[]) floatBytes.Clone();
			Array.Reverse( floatBytes );
		}
		return BitConverter.ToSingle( floatBytes, 0 );
	}

	public static float BytesToFloat( byte[] floatBytes, int startIndex )
	{
		//unswitch them first...
		if( BitConverter.IsLittleEndian && performEndianCheck )
		{
			floatBytes = (byte[]) floatBytes.Clone();
			Array.Reverse( floatBytes );
		}
		return BitConverter.ToSingle( floatBytes, startIndex );
	}
	
	
	public static byte[] Int32ToBytes( int intValue )
	{
		byte[] retBytes = BitConverter.GetBytes( intValue );
		if( BitConverter.IsLittleEndian && performEndianCheck)
			Array.Reverse( retBytes );

		return retBytes;
	}
	
	public static int BytesToInt32( byte[] intBytes )
	{
		if( BitConverter.IsLittleEndian && performEndianCheck )
		{
			intBytes = (byte[]) intBytes.Clone();
			Array.Reverse( intBytes );
		}

		return BitConverter.ToInt32(intBytes, 0); 
	}

	public static int BytesToInt32( byte[] intBytes, int startIndex )
	{
		if( BitConverter.IsLittleEndian && performEndianCheck )
		{
			intBytes = (byte[]) intBytes.Clone();
			Array.Reverse( intBytes );
		}
		
		return BitConverter.ToInt32(intBytes, startIndex); 
	}

	public static byte[] Int16ToBytes( Int16 intValue )
	{
		
		byte[] retBytes = BitConverter.GetBytes( intValue );
		if( BitConverter.IsLittleEndian && performEndianCheck)
			Array.Reverse( retBytes );
		
		return retBytes;
	}
	
	public static Int16 BytesToInt16( byte[] intBytes )
	{
		if( BitConverter.IsLittleEndian && performEndianCheck )
		{
			intBytes = (byte[]) intBytes.Clone();
			Array.Reverse( intBytes );
		}
		
		return BitConverter.ToInt16(intBytes, 0); 
	}
	
	public static Int16 BytesToInt16( byte[] intBytes, int startIndex )
	{
		if( BitConverter.IsLittleEndian && performEndianCheck )
		{
			intBytes = (byte[]) intBytes.Clone();
			Array.Reverse( intBytes );
		}
		
		return BitConverter.ToInt16(intBytes, startIndex); 
	}
	
	public static byte[] Base64StringToBytes( string str )
	{
		return Convert.FromBase64String( str );
	}
	
	public static string BytesToBase64String( byte[] input )
	{
		return Convert.ToBase64String( input );
	}
	
	public static byte[] UTF8StringToBytes( string str )
	{
		//convert the string to bytes
		UTF8Encoding encoding = new UTF8Encoding();
		// A null string makes GetBytes throw ArgumentNullException.
		byte[] dataBytes = encoding.GetBytes(str);
		
		return dataBytes;
		
	}

	public static string BytesToUTF8String( byte[] input )
	{
		return BytesToUTF8String( input, input.Length, 0 );
	}

	public static string BytesToUTF8String( byte[] input, int byteLength, int startIndex )
	{
		UTF8Encoding encoding = new UTF8Encoding();
		// A range past the array end throws ArgumentOutOfRangeException. A default UTF8Encoding
		// decodes malformed bytes to U+FFFD instead of throwing.
		string decodedString = encoding.GetString(input, startIndex, byteLength);

		return decodedString;
	}
	
	
	public static string BytesToDecimalDisplayString( byte[] myArr )
	{
		string outStr = string.Empty;
		
		for( int i = 0; i < myArr.Length; i++ )
		{
			outStr += "["+myArr[i]+"]";
			
			// Puts a dash after every fourth byte except the last, so the bytes 1 to 5 show as
			// [1][2][3][4]-[5].
			if( i != myArr.Length - 1 && i % 4 == 3 )
			{
				outStr += "-";
			}
		}
		
		return outStr;
	}
	
	/// <summary>
	/// Writes a float, an int, a short, a string and one byte into one array, round-trips it
	/// through Base64 and logs each value read back. It asserts nothing, so the log must be checked
	/// by eye.
	/// </summary>
	public static void PerformUnitTest1()
	{
		float floatVal = 123.456f;
		int intVal = 42424242;
		short intVal2 = 9876;
		
		string str = "hello testerino!";
		
		byte byte2 = 225;
		
		byte[] floatBytes = FloatToBytes( floatVal );
		byte[] intBytes = Int32ToBytes( intVal );
		byte[] shortIntBytes = Int16ToBytes( intVal2 );
		byte[] strBytes = UTF8StringToBytes( str );
		
		// The 16-character ASCII text encodes to 16 bytes, so the array is 4 + 4 + 2 + 16 + 1 = 27
		// bytes, with the string at offset 10 and the last byte at 26.
		byte[] fullArray = new byte[floatBytes.Length + intBytes.Length + shortIntBytes.Length + strBytes.Length + 1];
		SetBytesOfArrayToValuesAtStartIndex( fullArray, floatBytes, 0 );
		SetBytesOfArrayToValuesAtStartIndex( fullArray, intBytes, 4 );
		SetBytesOfArrayToValuesAtStartIndex( fullArray, shortIntBytes, 8 );
		SetBytesOfArrayToValuesAtStartIndex( fullArray, strBytes, 10 );
		
		fullArray[fullArray.Length-1] = byte2;
		
		Debug.Log( "fullArray is L: "+fullArray.Length );
		
		string base64Str = BytesToBase64String( fullArray );
		
		Debug.Log( "Base64 is: "+base64Str );
		
		byte[] retFullArray = Base64StringToBytes( base64Str );
		
		Debug.Log( "retFullArray is L: "+retFullArray.Length );
		
		float ret0 = BytesToFloat( retFullArray, 0 );
		int ret1 = BytesToInt32( retFullArray, 4 );
		Int16 ret2 = BytesToInt16( retFullArray, 8 );
		// The length comes from strBytes because the array stores no length for the string.
		string ret3 = BytesToUTF8String( retFullArray, strBytes.Length, 10 );
		byte retVal = retFullArray[retFullArray.Length-1];
		
		
		Debug.Log( "A: "+ret0+" B: "+ret1+" C: "+ret2+" D: "+retVal+" String is "+ret3 );
		
	}
}
