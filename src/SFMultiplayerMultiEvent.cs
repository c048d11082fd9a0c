/*
 * Packs serialized events into one message and splits them apart again. AddEventData stores each
 * event's bytes as they are at that call, so later changes to the object are not sent. The payload
 * is a count word, then one length word per event, then the events' bytes back to back.
 * PopulateWithData rebuilds the same list, and DataBytesForEventAtIndex returns each inner message
 * for its own class to parse.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerMultiEvent : SFMultiplayerEvent
{
	
	/// <summary>
	/// Initialized before the base constructor runs, so the byte[] constructor's call to
	/// PopulateWithData can append to it.
	/// </summary>
	private List<byte[]> addedEventsData = new List<byte[]>();

	public SFMultiplayerMultiEvent()
		: base( (int)SFMultiplayerReservedIdType.MultiEvent )
	{
	}
	
	
	public SFMultiplayerMultiEvent( int alternateIdType )
		: base( alternateIdType )
	{
	}

	public SFMultiplayerMultiEvent( byte[] dataBytes )
		: base( dataBytes )
	{
		
	}

	public int NumberOfEventsAdded
	{
		get
		{
			return addedEventsData.Count;
		}
	}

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
	public override byte[] DataBytes()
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

		// Example: inner events of 16 and 20 bytes need a 12-byte table and 48 payload bytes, 64
		// in all. The count and the two lengths fill payload words 0 to 2, and the events start at
		// absolute bytes 28 and 44.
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
	public override void PopulateWithData( byte[] dataIn )
	{
		base.PopulateWithData( dataIn );
		
		//figure number of events
		int numEvents = this.IntValueForDataAtPayloadIntIndex( dataIn, 0 );
		
		// The count and its length table take numEvents + 1 words, so the count must stay below
		// the payload word count. An empty 20-byte bundle has one word and passes with count 0.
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

			// Appends to any events already held, so a second call adds them again.
			addedEventsData.Add( byteArrayForLength );
			
			eventLengthsIndex += numBytes;
		}

	}
}
