/*
 * Bundles WhoIAm events into one multi-event of type 216. It keeps their bytes in the base list
 * and parsed objects in WhoIAms.
 */
using System.Collections.Generic;

/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEventWhoEveryoneIs : SFMultiplayerMultiEvent
{
	
	/// <summary>
	/// C# runs field initializers before the base constructor, so this list already exists when the
	/// byte[] constructor reaches the PopulateWithData override.
	/// </summary>
	public List<SFMultiplayerEventWhoIAm> WhoIAms = new List<SFMultiplayerEventWhoIAm>();

	public SFMultiplayerEventWhoEveryoneIs()
		: base( (int)SFMultiplayerReservedIdType.WhoEveryoneIs )
	{
	}

	public SFMultiplayerEventWhoEveryoneIs( byte[] dataBytes )
		: base( dataBytes )
	{
		
	}

	public override void AddEventData(SFMultiplayerEvent theEvent)
	{
		// Matches the exact type, so subclasses are turned away, and a rejected event goes into
		// neither list.
		if (  theEvent.GetType() == typeof( SFMultiplayerEventWhoIAm ) )
		{
			SFMultiplayerEventWhoIAm evnt = (SFMultiplayerEventWhoIAm) theEvent;
			WhoIAms.Add(evnt);
			base.AddEventData(evnt);
		}
		else
		{
			SFDebug.Assert( false, "AddEventData on SFMultiplayerEventWhoEveryoneIs must be a SFMulitplayerEventWhoIAm!" );
		}
	}

	public override void PopulateWithData(byte[] dataIn)
	{
		base.PopulateWithData(dataIn);

		//parse them as well...
		int theNumEvents = this.NumberOfEventsAdded;

		for( int index = 0; index < theNumEvents; index++ )
		{
			SFMultiplayerEventWhoIAm whoIAmEvent = new SFMultiplayerEventWhoIAm( this.DataBytesForEventAtIndex( index ) );
			WhoIAms.Add(whoIAmEvent);
		}
	}
}
