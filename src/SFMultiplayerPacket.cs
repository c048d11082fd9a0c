/*
 * Bundles serialized events into one packet and splits them apart again, using the same count,
 * lengths, then bytes payload as SFMultiplayerMultiEvent. It sits outside the SFMultiplayerEvent
 * hierarchy and has a three-word header. Only the fixed marker at byte 0 is ever written, so bytes
 * 4 to 11 stay zero and the payload starts at byte 12. The helper methods copy the event base
 * class but use this shorter offset, so a packet cannot be parsed with an event's layout or the
 * other way round. AddEventData stores each event's bytes at call time, and PopulateWithData
 * appends parsed events to the same list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerPacket
{

	private List<byte[]> addedEventsData = new List<byte[]>();

	public SFMultiplayerPacket()
	{
	}

	public SFMultiplayerPacket( byte[] dataBytes )
	{
	}

	public int NumberOfEventsAdded
	{
		get
		{
			return addedEventsData.Count;
		}
	}

	/// <summary>
	/// Uses DataBytes rather than DataBytesWithTransmitInfo, so each inner event's sender, packet
	/// number and time stamp words are zero.
	/// </summary>
	public virtual void AddEventData( SFMultiplayerEvent theEvent )
	{
		this.addedEventsData.Add( theEvent.DataBytes() );
	}

	public byte[] DataBytesForEventAtIndex( int index )
	{
		return this.addedEventsData[index];
	}

	/// <summary>
	/// Returns the data for sending over the wire.
	/// </summary>
	public byte[] DataBytes()
	{
		int numEvents = this.addedEventsData.Count;
		byte[][] dataBytesArray = new byte[numEvents][];
		int numEventsDataBytes = 0;

		//first add them
		for( int index = 0; index < numEvents; index++ )
		{
			byte[] eventData = this.addedEventsData[index];
			numEventsDataBytes += eventData.Length;
			dataBytesArray[index] = eventData;
		}

		//how big is each?
		int eventLengthsSize = (numEvents + 1)*4;

		//how big is the total array?
		int theTotalSize = numEventsDataBytes + eventLengthsSize;

		// Example: events of 16 and 20 bytes need a 12-byte table and 48 payload bytes, 60 in all.
		// The first event starts at absolute byte 24 and the second at 40.
		byte[] theData = NewDataWithPayloadByteSize( theTotalSize );

		//set the number of arrays
		this.SetDataToIntValueAtPayloadIntIndex( theData, numEvents, 0 );

		int eventLengthsIndex = eventLengthsSize;

		//now set the lengths and actual data
		for( int index = 0; index < numEvents; index++ )
		{
			byte[] eventData = dataBytesArray[index];

			//set the length
			this.SetDataToIntValueAtPayloadIntIndex( theData, eventData.Length, index + 1 );

			this.SetDataToBytesAtPayloadByteIndex( theData, eventData, eventLengthsIndex );
			eventLengthsIndex += eventData.Length;
		}

		return theData;
	}
	
	
	/// <summary>
	/// Populates my content with data,
	/// usually from a received message. 
	/// </summary>
	public void PopulateWithData( byte[] dataIn )
	{
		//figure number of events
		int numEvents = this.IntValueForDataAtPayloadIntIndex( dataIn, 0 );

		// The count and its length table take numEvents + 1 words, so the count must stay below
		// the payload word count. An empty 16-byte packet has one word and passes with count 0.
		if( numEvents < 0 || numEvents >= this.PayloadWordSizeForDataBytes( dataIn ) )
		{
			throw new ArgumentOutOfRangeException( "dataIn", "event count exceeds the data length" );
		}

		//how big is each?
		int eventLengthsSize = (numEvents + 1)*4;

		int eventLengthsIndex = eventLengthsSize;

		//now set the lengths and actual data
		for( int index = 0; index < numEvents; index++ )
		{
			int numBytes = this.IntValueForDataAtPayloadIntIndex( dataIn, index + 1 );
			byte[] byteArrayForLength = this.BytesForDataWithByteLengthAtPayloadByteIndex( dataIn, numBytes, eventLengthsIndex );

			addedEventsData.Add( byteArrayForLength );

			// The next event starts right after this one's bytes. A length that reaches past the
			// array makes the copy throw ArgumentOutOfRangeException.
			eventLengthsIndex += numBytes;
		}
	}

	protected byte[] NewDataWithPayloadByteSize( int byteSize )
	{
		byte[] theData = new byte[ byteSize + PayloadStartByteIndex() ];

		//packets carry a fixed type marker
		this._SetDataToIntValueAtIntIndex( theData, 999999999, 0 );

		return theData;
	}

	protected byte[] NewDataWithPayloadIntSize( int intSize )
	{
		return NewDataWithPayloadByteSize( intSize * 4 );
	}

	protected int PayloadStartIntIndex()
	{
		// Three header words put payload word 0 at absolute byte 12, one word earlier than in the
		// event classes.
		return 3;
	}

	protected int PayloadStartByteIndex()
	{
		return PayloadStartIntIndex() * 4;
	}

	protected int PayloadWordSizeForDataBytes( byte[] data )
	{
		return data.Length/4 - PayloadStartIntIndex();
	}

	protected void SetDataToIntValueAtPayloadIntIndex( byte[] dataIn, int value, int intIndex )
	{
		this._SetDataToIntValueAtIntIndex( dataIn, value, intIndex + PayloadStartIntIndex() );
	}

	protected int IntValueForDataAtPayloadIntIndex( byte[] dataIn, int intIndex )
	{
		return SFDataConverter.BytesToInt32( dataIn, (intIndex + PayloadStartIntIndex())*4 );
	}

	protected void SetDataToFloatValueAtPayloadIntIndex( byte[] dataIn, float value, int intIndex )
	{
		byte[] dataBytes = SFDataConverter.FloatToBytes( value );

		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( dataIn, dataBytes, (intIndex + PayloadStartIntIndex())*4 );
	}

	protected float FloatValueForDataAtPayloadIntIndex( byte[] dataIn, int intIndex )
	{
		return SFDataConverter.BytesToFloat( dataIn, (intIndex + PayloadStartIntIndex())*4 );
	}

	protected void SetDataToStringBytesAtPayloadByteIndex( byte[] dataIn, byte[] stringBytes, int byteIndex )
	{
		this.SetDataToBytesAtPayloadByteIndex( dataIn, stringBytes, byteIndex );
	}

	protected string StringForDataWithByteLengthAtPayloadByteIndex( byte[] dataIn, int byteLength, int byteIndex )
	{
		return SFDataConverter.BytesToUTF8String( dataIn, byteLength, byteIndex + PayloadStartByteIndex() );
	}

	protected void SetDataToBytesAtPayloadByteIndex( byte[] payloadData, byte[] incomingData, int byteIndex )
	{
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( payloadData, incomingData, byteIndex + PayloadStartByteIndex() );
	}

	protected byte[] BytesForDataWithByteLengthAtPayloadByteIndex( byte[] dataIn, int byteLength, int byteIndex )
	{
		return SFDataConverter.BytesOfArrayWithLengthAndStartIndex( dataIn, byteLength, byteIndex + PayloadStartByteIndex() );
	}

	private void _SetDataToIntValueAtIntIndex( byte[] dataIn, int value, int intIndex )
	{
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( dataIn, SFDataConverter.Int32ToBytes( value ), intIndex * 4 );
	}
}
