/*
 * Wraps a byte buffer whose size is fixed at construction. Callers write and read float and 32-bit
 * int values at chosen byte offsets, and SFDataConverter does every conversion and copy.
 */
using UnityEngine;

public class SFByteDataArray 
{
    public SFByteDataArray(int initialSize)
    {
        ByteArray = new byte[initialSize];
    }

    public byte[] ByteArray { get; private set; }
    
    /// <summary>
    /// Converts the value to bytes, then copies them into the buffer starting at byteIndex, so the
    /// caller picks offsets that leave room for the whole value.
    /// </summary>
    public void SetFloatValueAtByteIndex( float value, int byteIndex)
    {
        byte[] valBytes = SFDataConverter.FloatToBytes(value);
        SFDataConverter.SetBytesOfArrayToValuesAtStartIndex(ByteArray, valBytes, byteIndex);
    }
    
    public float FloatValueAtByteIndex(int byteIndex)
    {
        return SFDataConverter.BytesToFloat(ByteArray, byteIndex);
    }

    public void SetInt32ValueAtByteIndex( int value, int byteIndex)
    {
        byte[] valBytes = SFDataConverter.Int32ToBytes(value);
        SFDataConverter.SetBytesOfArrayToValuesAtStartIndex(ByteArray, valBytes, byteIndex);
    }

    public int Int32ValueAtByteIndex(int byteIndex)
    {
        return SFDataConverter.BytesToInt32(ByteArray, byteIndex);
    }
}
