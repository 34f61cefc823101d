using System;
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Galroro.Services.GPIO14.Hardware
{
	/// <summary>
	/// GPIO14Hardware Contract class
	/// </summary>
	public sealed class Contract
	{
		/// <summary>
		/// The Dss Service contract identifier
		/// </summary>
		public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/gpio14hardware.html";
	}


	/// <summary>
	/// Operations expected by the Contract ServicePort
	/// </summary>
	public class GPIO14Operations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Replace, HttpQuery, HttpGet, SensorInput, Get, SelectiveSubscribe, Subscribe>
	{
		/// <summary>
		/// GPIO14Operations Constructor
		/// </summary>
		public GPIO14Operations() : base() { }
	}

	/// <summary>
	/// Get Operation
	/// </summary>
	public class Get : Get<GetRequestType, PortSet<StateType, Fault>>
	{
	}


	/// <summary>
	/// Replace Operation
	/// </summary>
	public class Replace : Replace<StateType, PortSet<DefaultReplaceResponseType, Fault>>
	{
	}


	/// <summary>
	/// Subscribe Operation
	/// </summary>
	public class Subscribe : Subscribe<SubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
	}


	/// <summary>
	/// Selective Subscribe Operation
	/// This copy of Subscribe uses our own subscribe request type which has a list of variables to subscribe to.
	/// </summary>
	public class SelectiveSubscribe : Subscribe<MySubscribeRequestType, PortSet<SubscribeResponseType, Fault>>
	{
	}

	
	/// <summary>
	/// This port is internal to the assembly and is not part of GPIO14Operations, so outside
	/// callers cannot post UpdateSensors.
	/// </summary>
	class HardwareOperations : Port<UpdateSensors> {}


	/// <summary>
	/// SensorInput Operation
	/// </summary>
	public class SensorInput : Update<GPIOState, PortSet<DefaultUpdateResponseType, Fault>>
	{
	}

	/// <summary>
	/// UpdateSensors Operation
	/// </summary>
	public class UpdateSensors : Update<UpdateSensorsRequest, PortSet<GPIOState, Fault>>
	{
		/// <summary>
		/// The request body carries no data, so every UpdateSensors message is built with a fresh
		/// empty request.
		/// </summary>
		public UpdateSensors() : base(new UpdateSensorsRequest()) { }
	}

	/// <summary>
	/// UpdateSensors Request Type
	/// Empty because it has no state
	/// </summary>
	[DataContract()]
	public class UpdateSensorsRequest
	{
	}

	/// <summary>
	/// Subscribe Request Type
	/// Add your list of names to this
	/// </summary>
	[DataContract()]
	public class MySubscribeRequestType : SubscribeRequestType
	{
		// Names of variables to report on
		[DataMember()] public List<string> Names;
	}

	/// <summary>
	/// Sensor Value
	/// </summary>
	[DataContract()]
	public class SensorValue
	{
		[DataMember()] public int Value;

		public SensorValue() { }

		public SensorValue(int val)
		{
			Value = val;
		}
	}

	/// <summary>
	/// SensorDefinition
	/// </summary>
	[DataContract()]
	public class SensorDefinition
	{
		/// <summary>
		/// Type: "A0", "A1", "A2", "A3", "A4", "BIT_A0", ..., "BIT_B7"
		/// </summary>
		[DataMember()] public string Type;

		/// <summary>
		/// Port: 0, 1, ..., 7
		/// </summary>
		[DataMember()] public int Port;

		public SensorDefinition() { }

		public SensorDefinition(string type, int port)
		{
			Type = type;
			Port = port;
		}
	}

	/// <summary>
	/// GPIO14Hardware State
	/// </summary>
	[DataContract()]
	public class StateType
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public StateType() { }

		/// <summary>
		/// These are the defaults used when no state is supplied. The address defaults to 64, and
		/// only digital and analogue input 0 polling start enabled.
		/// </summary>
		private byte _I2CAddress = 64;
		private int _firmwareVersion = 0;
		private int _pollDelay = 2000;
		private bool _enableDigitalPolling = true;
		private bool _enableAnalogue0Polling = true;
		private bool _enableAnalogue1Polling = false;
		private bool _enableAnalogue2Polling = false;
		private bool _enableAnalogue3Polling = false;
		private bool _enableAnalogue4Polling = false;

		/// <summary>
		/// A state loaded without Sensors keeps this empty one.
		/// </summary>
		private GPIOState _sensors = new GPIOState();

		/// <summary>
		/// I2C address of disc
		/// </summary>
		[DataMember]
		public byte I2CAddress
		{
			get { return _I2CAddress; }
			set { _I2CAddress = value; }
		}

		/// <summary>
		/// Firmware version of disc
		/// </summary>
		[DataMember]
		public int FirmwareVersion
		{
			get { return _firmwareVersion; }
			set { _firmwareVersion = value; }
		}
		
		/// <summary>
		/// How long to wait after sensor poll before polling again
		/// </summary>
		[DataMember]
		public int PollDelay
		{
			get { return _pollDelay; }
			set { _pollDelay = value; }
		}

		/// <summary>
		/// Enable Digital Polling (all ports at once)
		/// </summary>
		[DataMember]
		public bool EnableDigitalPolling
		{
			get { return _enableDigitalPolling; }
			set { _enableDigitalPolling = value; }
		}

		/// <summary>
		/// Enable Analogue0 Polling
		/// </summary>
		[DataMember]
		public bool EnableAnalogue0Polling
		{
			get { return _enableAnalogue0Polling; }
			set { _enableAnalogue0Polling = value; }
		}

		/// <summary>
		/// Enable Analogue1 Polling
		/// </summary>
		[DataMember]
		public bool EnableAnalogue1Polling
		{
			get { return _enableAnalogue1Polling; }
			set { _enableAnalogue1Polling = value; }
		}

		/// <summary>
		/// Enable Analogue2 Polling
		/// </summary>
		[DataMember]
		public bool EnableAnalogue2Polling
		{
			get { return _enableAnalogue2Polling; }
			set { _enableAnalogue2Polling = value; }
		}

		/// <summary>
		/// Enable Analogue3 Polling
		/// </summary>
		[DataMember]
		public bool EnableAnalogue3Polling
		{
			get { return _enableAnalogue3Polling; }
			set { _enableAnalogue3Polling = value; }
		}

		/// <summary>
		/// Enable Analogue4 Polling
		/// </summary>
		[DataMember]
		public bool EnableAnalogue4Polling
		{
			get { return _enableAnalogue4Polling; }
			set { _enableAnalogue4Polling = value; }
		}

		/// <summary>
		/// Current values of Sensors
		/// </summary>
		[DataMember()]
		public GPIOState Sensors
		{
			get
			{
				return _sensors;
			}
			set
			{
				_sensors = value;
			}
		}
	}

	/// <summary>
	/// Process State of analogue and digital sensors
	/// Current bit ordering for digital sensors is:
	/// Port B:  0 -> 0; 1 -> 2; 2 -> 3; 3 -> 5; 4 -> 6; 5 -> 7
	/// Port A:  0 -> 0; 1 -> 1; 2 -> 2; 3 -> 3; 4 -> 4; 5 -> 5; 6 -> 6; 7 -> 7
	/// </summary>
	[DataContract()]	
	public class GPIOState : ICloneable
	{
		/// <summary>
		/// Port B has no bits 1 or 4. Only fourteen digital inputs are held, to match the mapping
		/// in the class summary.
		/// </summary>
		private int _AN_0 = 0;
		private int _AN_1 = 0;
		private int _AN_2 = 0;
		private int _AN_3 = 0;
		private int _AN_4 = 0;
		private bool _BIT_A_0 = false;
		private bool _BIT_A_1 = false;
		private bool _BIT_A_2 = false;
		private bool _BIT_A_3 = false;
		private bool _BIT_A_4 = false;
		private bool _BIT_A_5 = false;
		private bool _BIT_A_6 = false;
		private bool _BIT_A_7 = false;
		private bool _BIT_B_0 = false;
		private bool _BIT_B_2 = false;
		private bool _BIT_B_3 = false;
		private bool _BIT_B_5 = false;
		private bool _BIT_B_6 = false;
		private bool _BIT_B_7 = false;

		/// <summary>
		/// Each flag is set by the matching value setter and stays false until a differing value is
		/// assigned.
		/// </summary>
		private bool _AN_0_CHANGED = false;
		private bool _AN_1_CHANGED = false;
		private bool _AN_2_CHANGED = false;
		private bool _AN_3_CHANGED = false;
		private bool _AN_4_CHANGED = false;
		private bool _BIT_A_0_CHANGED = false;
		private bool _BIT_A_1_CHANGED = false;
		private bool _BIT_A_2_CHANGED = false;
		private bool _BIT_A_3_CHANGED = false;
		private bool _BIT_A_4_CHANGED = false;
		private bool _BIT_A_5_CHANGED = false;
		private bool _BIT_A_6_CHANGED = false;
		private bool _BIT_A_7_CHANGED = false;
		private bool _BIT_B_0_CHANGED = false;
		private bool _BIT_B_2_CHANGED = false;
		private bool _BIT_B_3_CHANGED = false;
		private bool _BIT_B_5_CHANGED = false;
		private bool _BIT_B_6_CHANGED = false;
		private bool _BIT_B_7_CHANGED = false;
	

		/// <summary>
		/// Time stamp this state was last updated
		/// </summary>
		[DataMember]
		public DateTime Timestamp;
		
		/// <summary>
		/// State of Binary Sensors (all 16)
		/// </summary>
		[DataMember]
		public bool[] Binary
		{ 
			get
			{
				// Indices 1 and 4 are never assigned, so they always read as false. Port B bits
				// take slots 0 to 7 and Port A bits take slots 8 to 15. For example, BIT_A_0 is at
				// data[8].
				bool[] data = new bool[16];
				data[0] = BIT_B_0;
				data[2] = BIT_B_2;
				data[3] = BIT_B_3;
				data[5] = BIT_B_5;
				data[6] = BIT_B_6;
				data[7] = BIT_B_7;
				data[8] = BIT_A_0;
				data[9] = BIT_A_1;
				data[10] = BIT_A_2;
				data[11] = BIT_A_3;
				data[12] = BIT_A_4;
				data[13] = BIT_A_5;
				data[14] = BIT_A_6;
				data[15] = BIT_A_7;
				return data;
			}
			set
			{
				// The array must have at least 16 elements, or an index exception is thrown. Slots
				// 1 and 4 are ignored. Each write goes through the property setter, so every bit's
				// CHANGED flag is recomputed against its previous value.
				BIT_B_0 = value[0];
				BIT_B_2 = value[2];
				BIT_B_3 = value[3];
				BIT_B_5 = value[5];
				BIT_B_6 = value[6];
				BIT_B_7 = value[7];
				BIT_A_0 = value[8];
				BIT_A_1 = value[9];
				BIT_A_2 = value[10];
				BIT_A_3 = value[11];
				BIT_A_4 = value[12];
				BIT_A_5 = value[13];
				BIT_A_6 = value[14];
				BIT_A_7 = value[15];
			}
		}
				
		/// <summary>
		/// Value of Analogue Input 1
		/// </summary>
		[DataMember()]
		public int AN_0
		{
			get
			{
				return _AN_0;
			}
			set
			{
				// The flag reflects only the most recent assignment. Writing the same value again
				// clears it, so a change is visible only until the next write of that input.
				if (value != _AN_0)
				{
					_AN_0 = value;
					_AN_0_CHANGED = true;
				}
				else
				{
					_AN_0_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Value of Analogue Input 2
		/// </summary>
		[DataMember()]
		public int AN_1
		{
			get
			{
				return _AN_1;
			}
			set
			{
				if (value != _AN_1)
				{
					_AN_1 = value;
					_AN_1_CHANGED = true;
				}
				else
				{
					_AN_1_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Value of Analogue Input 3
		/// </summary>
		[DataMember()]
		public int AN_2
		{
			get
			{
				return _AN_2;
			}
			set
			{
				if (value != _AN_2)
				{
					_AN_2 = value;
					_AN_2_CHANGED = true;
				}
				else
				{
					_AN_2_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Value of Analogue Input 4
		/// </summary>
		[DataMember()]
		public int AN_3
		{
			get
			{
				return _AN_3;
			}
			set
			{
				if (value != _AN_3)
				{
					_AN_3 = value;
					_AN_3_CHANGED = true;
				}
				else
				{
					_AN_3_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Value of Analogue Input 5
		/// </summary>
		[DataMember()]
		public int AN_4
		{
			get
			{
				return _AN_4;
			}
			set
			{
				if (value != _AN_4)
				{
					_AN_4 = value;
					_AN_4_CHANGED = true;
				}
				else
				{
					_AN_4_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 0 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_0
		{
			get
			{
				return _BIT_A_0;
			}
			set
			{
				if (value != _BIT_A_0)
				{
					_BIT_A_0 = value;
					_BIT_A_0_CHANGED = true;
				}
				else
				{
					_BIT_A_0_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 1 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_1
		{
			get
			{
				return _BIT_A_1;
			}
			set
			{
				if (value != _BIT_A_1)
				{
					_BIT_A_1 = value;
					_BIT_A_1_CHANGED = true;
				}
				else
				{
					_BIT_A_1_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 2 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_2
		{
			get
			{
				return _BIT_A_2;
			}
			set
			{
				if (value != _BIT_A_2)
				{
					_BIT_A_2 = value;
					_BIT_A_2_CHANGED = true;
				}
				else
				{
					_BIT_A_2_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 3 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_3
		{
			get
			{
				return _BIT_A_3;
			}
			set
			{
				if (value != _BIT_A_3)
				{
					_BIT_A_3 = value;
					_BIT_A_3_CHANGED = true;
				}
				else
				{
					_BIT_A_3_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 4 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_4
		{
			get
			{
				return _BIT_A_4;
			}
			set
			{
				if (value != _BIT_A_4)
				{
					_BIT_A_4 = value;
					_BIT_A_4_CHANGED = true;
				}
				else
				{
					_BIT_A_4_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 5 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_5
		{
			get
			{
				return _BIT_A_5;
			}
			set
			{
				if (value != _BIT_A_5)
				{
					_BIT_A_5 = value;
					_BIT_A_5_CHANGED = true;
				}
				else
				{
					_BIT_A_5_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 6 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_6
		{
			get
			{
				return _BIT_A_6;
			}
			set
			{
				if (value != _BIT_A_6)
				{
					_BIT_A_6 = value;
					_BIT_A_6_CHANGED = true;
				}
				else
				{
					_BIT_A_6_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 7 of PORTA
		/// </summary>
		[DataMember()]
		public bool BIT_A_7
		{
			get
			{
				return _BIT_A_7;
			}
			set
			{
				if (value != _BIT_A_7)
				{
					_BIT_A_7 = value;
					_BIT_A_7_CHANGED = true;
				}
				else
				{
					_BIT_A_7_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 0 of PORTB
		/// </summary>
		[DataMember()]
		public bool BIT_B_0
		{
			get
			{
				return _BIT_B_0;
			}
			set
			{
				if (value != _BIT_B_0)
				{
					_BIT_B_0 = value;
					_BIT_B_0_CHANGED = true;
				}
				else
				{
					_BIT_B_0_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 2 of PORTB
		/// </summary>
		[DataMember()]
		public bool BIT_B_2
		{
			get
			{
				return _BIT_B_2;
			}
			set
			{
				if (value != _BIT_B_2)
				{
					_BIT_B_2 = value;
					_BIT_B_2_CHANGED = true;
				}
				else
				{
					_BIT_B_2_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 3 of PORTB
		/// </summary>
		[DataMember()]
		public bool BIT_B_3
		{
			get
			{
				return _BIT_B_3;
			}
			set
			{
				if (value != _BIT_B_3)
				{
					_BIT_B_3 = value;
					_BIT_B_3_CHANGED = true;
				}
				else
				{
					_BIT_B_3_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 5 of PORTB
		/// </summary>
		[DataMember()]
		public bool BIT_B_5
		{
			get
			{
				return _BIT_B_5;
			}
			set
			{
				if (value != _BIT_B_5)
				{
					_BIT_B_5 = value;
					_BIT_B_5_CHANGED = true;
				}
				else
				{
					_BIT_B_5_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 6 of PORTB
		/// </summary>
		[DataMember()]
		public bool BIT_B_6
		{
			get
			{
				return _BIT_B_6;
			}
			set
			{
				if (value != _BIT_B_6)
				{
					_BIT_B_6 = value;
					_BIT_B_6_CHANGED = true;
				}
				else
				{
					_BIT_B_6_CHANGED = false;
				}
			}
		}

		/// <summary>
		/// Input status of Bit 7 of PORTB
		/// </summary>
		[DataMember()]
		public bool BIT_B_7
		{
			get
			{
				return _BIT_B_7;
			}
			set
			{
				if (value != _BIT_B_7)
				{
					_BIT_B_7 = value;
					_BIT_B_7_CHANGED = true;
				}
				else
				{
					_BIT_B_7_CHANGED = false;
				}
			}
		}



		#region variables used to flag if they have just been updated

		/// <summary>
		/// Analogue Input 1 Changed During Update
		/// </summary>
		[DataMember()]
		public bool AN_0_CHANGED
		{
			get
			{
				return _AN_0_CHANGED;
			}
			// Writing the flag directly leaves the value untouched. A later assignment to AN_0
			// overwrites whatever is set here.
			set
			{
				_AN_0_CHANGED = value;
			}
		}

		/// <summary>
		/// Analogue Input 2 Changed During Update
		/// </summary>
		[DataMember()]
		public bool AN_1_CHANGED
		{
			get
			{
				return _AN_1_CHANGED;
			}
			set
			{
				_AN_1_CHANGED = value;
			}
		}

		/// <summary>
		/// Analogue Input 3 Changed During Update
		/// </summary>
		[DataMember()]
		public bool AN_2_CHANGED
		{
			get
			{
				return _AN_2_CHANGED;
			}
			set
			{
				_AN_2_CHANGED = value;
			}
		}

		/// <summary>
		/// Analogue Input 4 Changed During Update
		/// </summary>
		[DataMember()]
		public bool AN_3_CHANGED
		{
			get
			{
				return _AN_3_CHANGED;
			}
			set
			{
				_AN_3_CHANGED = value;
			}
		}

		/// <summary>
		/// Analogue Input 5 Changed During Update
		/// </summary>
		[DataMember()]
		public bool AN_4_CHANGED
		{
			get
			{
				return _AN_4_CHANGED;
			}
			set
			{
				_AN_4_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.0 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_0_CHANGED
		{
			get
			{
				return _BIT_A_0_CHANGED;
			}
			set
			{
				_BIT_A_0_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.1 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_1_CHANGED
		{
			get
			{
				return _BIT_A_1_CHANGED;
			}
			set
			{
				_BIT_A_1_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.2 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_2_CHANGED
		{
			get
			{
				return _BIT_A_2_CHANGED;
			}
			set
			{
				_BIT_A_2_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.3 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_3_CHANGED
		{
			get
			{
				return _BIT_A_3_CHANGED;
			}
			set
			{
				_BIT_A_3_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.4 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_4_CHANGED
		{
			get
			{
				return _BIT_A_4_CHANGED;
			}
			set
			{
				_BIT_A_4_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.5 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_5_CHANGED
		{
			get
			{
				return _BIT_A_5_CHANGED;
			}
			set
			{
				_BIT_A_5_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.6 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_6_CHANGED
		{
			get
			{
				return _BIT_A_6_CHANGED;
			}
			set
			{
				_BIT_A_6_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port A.7 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_A_7_CHANGED
		{
			get
			{
				return _BIT_A_7_CHANGED;
			}
			set
			{
				_BIT_A_7_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port B.0 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_B_0_CHANGED
		{
			get
			{
				return _BIT_B_0_CHANGED;
			}
			set
			{
				_BIT_B_0_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port B.2 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_B_2_CHANGED
		{
			get
			{
				return _BIT_B_2_CHANGED;
			}
			set
			{
				_BIT_B_2_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port B.3 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_B_3_CHANGED
		{
			get
			{
				return _BIT_B_3_CHANGED;
			}
			set
			{
				_BIT_B_3_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port B.5 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_B_5_CHANGED
		{
			get
			{
				return _BIT_B_5_CHANGED;
			}
			set
			{
				_BIT_B_5_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port B.6 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_B_6_CHANGED
		{
			get
			{
				return _BIT_B_6_CHANGED;
			}
			set
			{
				_BIT_B_6_CHANGED = value;
			}
		}

		/// <summary>
		/// Input Port B.7 Changed During Update
		/// </summary>
		[DataMember()]
		public bool BIT_B_7_CHANGED
		{
			get
			{
				return _BIT_B_7_CHANGED;
			}
			set
			{
				_BIT_B_7_CHANGED = value;
			}
		}
		#endregion



        /// <summary>
        /// Copy values from newState into this
        /// </summary>
        /// <param name="newState"></param>
        public void MergeNewState(GPIOState newState)
        {
            // The Timestamp is copied as-is. Each input is assigned through its setter rather than
            // its field, so the CHANGED flags here compare against this object's old values. The
            // CHANGED flags of newState are never copied. newState must not be null.
            Timestamp = newState.Timestamp;

            AN_0 = newState.AN_0;
            AN_1 = newState.AN_1;
            AN_2 = newState.AN_2;
            AN_3 = newState.AN_3;
            AN_4 = newState.AN_4;
            BIT_A_0 = newState.BIT_A_0;
            BIT_A_1 = newState.BIT_A_1;
            BIT_A_2 = newState.BIT_A_2;
            BIT_A_3 = newState.BIT_A_3;
            BIT_A_4 = newState.BIT_A_4;
            BIT_A_5 = newState.BIT_A_5;
            BIT_A_6 = newState.BIT_A_6;
            BIT_A_7 = newState.BIT_A_7;
            BIT_B_0 = newState.BIT_B_0;
            BIT_B_2 = newState.BIT_B_2;
            BIT_B_3 = newState.BIT_B_3;
            BIT_B_5 = newState.BIT_B_5;
            BIT_B_6 = newState.BIT_B_6;
            BIT_B_7 = newState.BIT_B_7;
        }


        /// <summary>
        /// Represent a copy of this object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The new object starts with all inputs at 0 or false. The setters then flag every
            // input whose value differs from that default, so the CHANGED flags are copied
            // afterwards to match this object.
            GPIOState state = new GPIOState();

            state.Timestamp = Timestamp;
            state.AN_0 = AN_0;
            state.AN_1 = AN_1;
            state.AN_2 = AN_2;
            state.AN_3 = AN_3;
            state.AN_4 = AN_4;
            state.BIT_A_0 = BIT_A_0;
            state.BIT_A_1 = BIT_A_1;
            state.BIT_A_2 = BIT_A_2;
            state.BIT_A_3 = BIT_A_3;
            state.BIT_A_4 = BIT_A_4;
            state.BIT_A_5 = BIT_A_5;
            state.BIT_A_6 = BIT_A_6;
            state.BIT_A_7 = BIT_A_7;
            state.BIT_B_0 = BIT_B_0;
            state.BIT_B_2 = BIT_B_2;
            state.BIT_B_3 = BIT_B_3;
            state.BIT_B_5 = BIT_B_5;
            state.BIT_B_6 = BIT_B_6;
            state.BIT_B_7 = BIT_B_7;

            state.AN_0_CHANGED = AN_0_CHANGED;
            state.AN_1_CHANGED = AN_1_CHANGED;
            state.AN_2_CHANGED = AN_2_CHANGED;
            state.AN_3_CHANGED = AN_3_CHANGED;
            state.AN_4_CHANGED = AN_4_CHANGED;
            state.BIT_A_0_CHANGED = BIT_A_0_CHANGED;
            state.BIT_A_1_CHANGED = BIT_A_1_CHANGED;
            state.BIT_A_2_CHANGED = BIT_A_2_CHANGED;
            state.BIT_A_3_CHANGED = BIT_A_3_CHANGED;
            state.BIT_A_4_CHANGED = BIT_A_4_CHANGED;
            state.BIT_A_5_CHANGED = BIT_A_5_CHANGED;
            state.BIT_A_6_CHANGED = BIT_A_6_CHANGED;
            state.BIT_A_7_CHANGED = BIT_A_7_CHANGED;
            state.BIT_B_0_CHANGED = BIT_B_0_CHANGED;
            state.BIT_B_2_CHANGED = BIT_B_2_CHANGED;
            state.BIT_B_3_CHANGED = BIT_B_3_CHANGED;
            state.BIT_B_5_CHANGED = BIT_B_5_CHANGED;
            state.BIT_B_6_CHANGED = BIT_B_6_CHANGED;
            state.BIT_B_7_CHANGED = BIT_B_7_CHANGED;

            return state;
        }


	}
}
