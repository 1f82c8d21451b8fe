/*
 * Carries the event type, state, document capture state and text of one status event. Assembly
 * code sets them, and the public getters only read them.
 */
using System;

namespace Symbol.Barcode2
{
	/// <summary>
	/// StatusData Object, contains data from an StatusEvent
	/// </summary>
	public class StatusData
	{
		#region Members
		/// <summary>
		/// The parameterless constructor keeps these defaults: ERROR, a connected state,
		/// NOT_AVAILABLE and empty text.
		/// </summary>
		internal EventTypes pEventType = EventTypes.ERROR;
		internal States pState = States.BT_CONNECTION_STATE_CONNECTED;
		internal string psText = "";

    internal DOCCAP_STATE pDocCapState = DOCCAP_STATE.NOT_AVAILABLE;
    #endregion

		internal StatusData()
		{
		}

    /// <summary>
    /// The last argument s becomes Text, even though it is passed after docCapState.
    /// </summary>
    internal StatusData(EventTypes et, States ss, DOCCAP_STATE docCapState, string s)
		{
			pEventType = et;
			pState = ss;
			psText = s;
      pDocCapState = docCapState;
		}
	
		public EventTypes EventType
		{
			get
			{
				return pEventType;
			}

		}

		public States State
		{
			get
    {
      return pState;
    }

		}

    public DOCCAP_STATE DocCapState
    {get {return pDocCapState;}}

		public string Text
		{
			get
			{
				return psText;
			}
		}
	}
}
