/*
 * Defines the message contract for an LCD03 display service: a contract identifier, the state
 * type, the port set of accepted operations, and one message class plus request body for each
 * update. A caller builds an operation, such as new UpdateDisplayText("Hello"). Its constructor
 * wraps the argument in a request object and stores it in Body, and the operation is then posted
 * to an LCD03HardwareOperations port. Each update replies on a port typed for
 * DefaultUpdateResponseType or Fault, while Get replies with LCD03HardwareState or Fault. State
 * and request classes are marked DataContract, with each property marked DataMember, so their
 * values can be serialized into messages.
 */
using System;
using System.ComponentModel;

using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;

using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Core.DsspHttp;

namespace Galroro.Services.LCD03.Hardware
{
    /// <summary>
    /// The class is sealed and holds only the identifier constant. No code in this document creates
    /// an instance of it.
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// LCD03Hardware Contract Identifier
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/lcd03hardware.html";
    }


	/// <summary>
	/// The state of the LCD03 Hardware
	/// </summary>
	[DataContract]
	public class LCD03HardwareState
	{
        /// <summary>
        /// No constructor sets this field, so DisplayText stays null until a value is assigned.
        /// </summary>
        private string _displayText;
        /// <summary>
        /// DisplayText
        /// </summary>
        [DataMember]
        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value; }
        }

        /// <summary>
        /// No constructor sets this field, so BackLight starts as false until a value is assigned.
        /// </summary>
        private bool _backLight;
        /// <summary>
        /// BackLight
        /// </summary>
        [DataMember]
        public bool BackLight
        {
            get { return _backLight; }
            set { _backLight = value; }
        }
    }

    /// <summary>
    /// LCD03HardwareOperations Portset
    /// </summary>
    public class LCD03HardwareOperations : PortSet<
                                                DsspDefaultLookup,
                                                DsspDefaultDrop,
                                                Get,
                                                HttpGet,
                                                HttpPost,
                                                UpdateDisplayText,
                                                UpdateBackLight,
                                                UpdateCustomChar
                                                >
    {
    }

	/// <summary>
	/// Get Operation
	/// </summary>
	public class Get : Get<GetRequestType, PortSet<LCD03HardwareState, Fault>>
	{
	}
    
	/// <summary>
	/// UpdateDisplayText
	/// </summary>
    [DisplayName("UpdateDisplayText")]
    [Description("Sets the DisplayText")]
    public class UpdateDisplayText : Update<UpdateDisplayTextRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// UpdateDisplayText
		/// </summary>
		public UpdateDisplayText()
			:
			base() {        
		}

		/// <summary>
		/// UpdateDisplayText
		/// </summary>
		public UpdateDisplayText(UpdateDisplayTextRequest updateDisplayTextRequest)
			:
			base()
		{
			// The request object is stored by reference, not copied. Changes the caller makes to
			// it after construction are seen through Body.
			Body = updateDisplayTextRequest;
		}

		/// <summary>
		/// UpdateDisplayText
		/// </summary>
		public UpdateDisplayText(string text)
			:
			base()
		{
			// This overload gives the same result as passing new UpdateDisplayTextRequest(text) to
			// the constructor above. Null or overlong text passes through unchecked here.
			Body = new UpdateDisplayTextRequest(text);
		}

	}
    
	/// <summary>
	/// UpdateDisplayTextRequest
	/// </summary>
    [DataContract]
    [Description("Body of the UpdateDisplayText method")]
    public class UpdateDisplayTextRequest
	{
        /// <summary>
        /// This field is the only content of the request. It is not validated in this class, so
        /// null or any length is accepted.
        /// </summary>
        private string _text;
        /// <summary>
        /// Text
        /// </summary>
        [DataMember]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

		/// <summary>
		/// UpdateDisplayTextRequest
		/// </summary>
		public UpdateDisplayTextRequest()
		{
		}

		/// <summary>
		/// UpdateDisplayTextRequest
		/// </summary>
		public UpdateDisplayTextRequest(string text)
		{
			Text = text;
		}
	}

    
	/// <summary>
	/// UpdateBackLight
	/// </summary>
    [DisplayName("UpdateBacklight")]
    [Description("Switches the Backlight on or off")]
    public class UpdateBackLight : Update<UpdateBackLightRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		/// <summary>
		/// UpdateBackLight
		/// </summary>
		public UpdateBackLight()
			:
			base() {        
		}

		/// <summary>
		/// UpdateBackLight
		/// </summary>
		public UpdateBackLight(UpdateBackLightRequest updateBackLightRequest)
			:
			base()
		{
			// As with the other updates, the request is stored by reference. Leaving it null
			// through the parameterless constructor means Body has no request.
			Body = updateBackLightRequest;
		}

		/// <summary>
		/// UpdateBackLight
		/// </summary>
		public UpdateBackLight(bool on)
			:
			base()
		{
			// The bool is wrapped as On. Per the Description attribute, true switches the
			// backlight on and false switches it off.
			Body = new UpdateBackLightRequest(on);
		}

	}
    
	/// <summary>
	/// UpdateBackLightRequest
	/// </summary>
    [DataContract]
    public class UpdateBackLightRequest
	{
        /// <summary>
        /// Without an argument this defaults to false, so an UpdateBackLightRequest built with the
        /// parameterless constructor asks for the backlight to be off.
        /// </summary>
        private bool _on;
        /// <summary>
        /// On
        /// </summary>
        [DataMember]
        public bool On
        {
            get { return _on; }
            set { _on = value; }
        }

		/// <summary>
		/// UpdateBackLightRequest
		/// </summary>
		public UpdateBackLightRequest()
		{
		}

		/// <summary>
		/// UpdateBackLightRequest
		/// </summary>
		public UpdateBackLightRequest(bool on)
		{
			On = on;
		}
	}

    
	/// <summary>
	/// UpdateCustomChar
	/// </summary>
    [DisplayName("UpdateCustomChar")]
    [Description("Sets the CustomChar")]
    public class UpdateCustomChar : Update<UpdateCustomCharRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        /// <summary>
		/// UpdateCustomChar
		/// </summary>
        public UpdateCustomChar()
            :
            base()
        {
        }

        /// <summary>
        /// UpdateCustomChar
        /// </summary>
        public UpdateCustomChar(UpdateCustomCharRequest updateCustomCharRequest)
            :
            base()
        {
            Body = updateCustomCharRequest;
        }

        /// <summary>
        /// Set Custom Char
        /// </summary>
        /// <param name="charId"></param>
        /// <param name="lines"></param>
        public UpdateCustomChar(byte charId, byte[] lines)
            :
            base()
        {
            // The byte and array are passed straight into the request body, and no check is made
            // on either value.
            Body = new UpdateCustomCharRequest(charId, lines);
        }
    }

	/// <summary>
	/// UpdateCustomCharRequest
	/// </summary>
    [DataContract]
    public class UpdateCustomCharRequest
    {
        /// <summary>
        /// All 256 byte values are accepted, because no range is enforced in this class.
        /// </summary>
        private byte _charId;
        /// <summary>
        /// CharId
        /// </summary>
        [DataMember]
        public byte CharId
        {
            get { return _charId; }
            set { _charId = value; }
        }

        /// <summary>
        /// This array stays null when the parameterless constructor is used, since nothing
        /// initializes it.
        /// </summary>
        private byte[] _lines;
        /// <summary>
        /// Lines
        /// </summary>
        [DataMember]
        public byte[] Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        /// <summary>
		/// UpdateCustomCharRequest
		/// </summary>
        public UpdateCustomCharRequest()
        {
        }

        /// <summary>
        /// Set Custom Char
        /// </summary>
        /// <param name="charId"></param>
        /// <param name="lines"></param>
        public UpdateCustomCharRequest(byte charId, byte[] lines)
        {
            CharId= charId;
            // The caller's array is stored by reference with no copy and no length check. Changing
            // the array after construction changes what the message carries.
            Lines = lines;
        }
    }


}
