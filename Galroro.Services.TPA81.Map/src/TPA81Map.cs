using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using W3C.Soap;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

using Galroro.Services.TPA81.Hardware.Proxy;

namespace Galroro.Services.TPA81.Map
{
    /// <summary>
    /// Contract
    /// </summary>
    public sealed class Contract
    {
        /// <summary>
        /// DSS Contract Identifier
        /// </summary>
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/tpa81map.html";
    }


    /// <summary>
    /// Galroro TPA81Map Service
    /// </summary>
    [DisplayName("Galroro TPA81Map")]
    [Description("Uses the servo on the TPA81 to pan the sensor and create a heat map.")]
    [Contract(Contract.Identifier)]
    public class GalroroTPA81Map : DsspServiceBase
    {

        /// <summary>
        /// _state
        /// </summary>
        [ServiceState(StateTransform = "Galroro.Services.TPA81.Map.TPA81Map.xslt")]
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.TPA81.Map.xml")]
        private TPA81MapState _state = new TPA81MapState();

        /// <summary>
        /// _mainPort
        /// </summary>
        [ServicePort("/TPA81Map", AllowMultipleInstances = false)]
        TPA81MapOperations _mainPort = new TPA81MapOperations();

        [Partner("TPA81Hardware",
            Contract = Galroro.Services.TPA81.Hardware.Proxy.Contract.Identifier,
            CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        TPA81HardwareOperations _tpa81Port = new TPA81HardwareOperations();

        /// <summary>
        /// Subscription manager port
        /// </summary>
        [SubscriptionManagerPartner]
        submgr.SubscriptionManagerPort subMgrPort = new submgr.SubscriptionManagerPort();

        /// <summary>
        /// Default Service Constructor
        /// </summary>
        public GalroroTPA81Map(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>
        protected override void Start()
        {
            // Listen on the main port for requests and call the appropriate handler.
            if (_state == null)
            {
                // If the initial-state partner supplied no file, a default state with one map at
                // 0xD0 is created and saved.
                _state = new TPA81MapState();
                base.SaveState(_state);
            }

            // Handlers must be active before DirectoryInsert makes the service visible, so no
            // request arrives before it can be handled.
            ActivateDsspOperationHandlers();

            // Publish the service to the local Node Directory
            MountEmbeddedResources("/TPA81Map");
            DirectoryInsert();

            // Subscribe to the TPA81 services on this node
            if (_state.SphericalMaps.Count > 0)
            {
                // The subscription is made only once, at start, for the addresses present then. An
                // empty list skips subscribing entirely.
                SubscribeToTPA81s();
            }

            // Display the HTTP service Uri
            LogInfo(LogGroups.Console, "Service uri: ");
        }

        private void SubscribeToTPA81s()
        {

            // A selective subscribe asks only for modules whose address appears in the map list,
            // so notifications carry just those modules.
            MySubscribeRequestType subscribe = new MySubscribeRequestType();
            List<byte> addresses = new List<byte>();
            foreach (SphericalMap sm in _state.SphericalMaps)
            {
                addresses.Add(sm.I2CAddress);
            }
            subscribe.I2CAddresses = addresses.ToArray();

            // Notifications arrive on this private port rather than _mainPort, so they never go
            // through the service's operation handlers.
            TPA81HardwareOperations notificationTarget = new TPA81HardwareOperations();

            Activate(Arbiter.Choice(
                _tpa81Port.SelectiveSubscribe(subscribe, notificationTarget),
                delegate(SubscribeResponseType Rsp)
                {
                    LogInfo("TPA81 Map subscription success");
                    // The receive is persistent (true), so it handles every notification after the
                    // first, not just one.
                    Activate(Arbiter.Receive<Galroro.Services.TPA81.Hardware.Proxy.Replace>(true, notificationTarget, SensorNotificationHandler));
                },
                delegate(Fault f)
                {
                    LogError("TPA81Map subscription failed " + f.ToString());
                })
            );
        }

        #region Service Handlers

        /// <summary>
        /// Replace Handler
        /// </summary>
        /// <param name="replace">Replace</param>
        /// <returns>IEnumerator<ITask></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The whole state is swapped in without checking it. The TPA81 subscription is not
            // redone here, so addresses added by a Replace get no data until the service restarts.
            _state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        #endregion

        /// <summary>
        /// Sensor service notification handler
        /// </summary>
        /// <param name="notify"></param>
        public void SensorNotificationHandler(Galroro.Services.TPA81.Hardware.Proxy.Replace notify)
        {
            if (notify == null)
                throw new ArgumentNullException("notify");

            foreach (Module mod in notify.Body.Modules)
            {
                // The loop reads _state at the time of the notification. A Replace that swaps in
                // new maps takes effect from the next notification onward.
                foreach (SphericalMap sm in _state.SphericalMaps)
                {
                    if (sm.I2CAddress == mod.I2CAddress)
                    {
                        // ServoPosition indexes Readings directly, so it must be 0..31. The pixel
                        // count must not exceed the 8 PolarMaps, or the indexing throws.
                        int tpaPos = mod.ServoPosition;

                        sm.LastContact = mod.LastContact;
                        sm.ServoRange = mod.ServoRange;
                        sm.AmbientTemperature = mod.AmbientTemperature;

                        for (int y = 0; y < mod.Pixels.Length; y++)
                        {
                            // Update the corresponding value in the polarmap
                            sm.PolarMaps[y].Readings[tpaPos] = mod.Pixels[y];

                            // Reset the max temp stuff if we've found something hotter
                            if (mod.Pixels[y] >= sm.MaxTemp)
                            {
                                // ">=" lets an equal reading move the hotspot to the most recent
                                // cell. Because MaxTemp starts at 0, the first non-negative pixel
                                // always claims it.
                                sm.MaxTemp = mod.Pixels[y];
                                sm.MaxTempVPos = y;
                                sm.MaxTempHPos = tpaPos;
                                UpdateMaxTempAngle(sm);
                            }
                            else if (sm.MaxTempHPos == tpaPos && sm.MaxTempVPos == y)
                            {
                                // We're in the middle of the current max temp readings, so find the new hottest when we're done
                                int max = 0;
                                int maxX = 0;
                                int maxY = 0;
                                // The rescan starts from 0, so if every stored reading is 0 or
                                // below, the hotspot resets to cell (0,0) with MaxTemp 0. Strict
                                // ">" keeps the first cell found among equal values.
                                for (int v = 0; v < sm.PolarMaps.Length; v++)
                                {
                                    for (int h = 0; h < sm.PolarMaps[v].Readings.Length; h++)
                                    {
                                        if (sm.PolarMaps[v].Readings[h] > max)
                                        {
                                            max = sm.PolarMaps[v].Readings[h];
                                            maxX = h;
                                            maxY = v;
                                        }
                                    }
                                }
                                sm.MaxTemp = max;
                                sm.MaxTempHPos = maxX;
                                sm.MaxTempVPos = maxY;
                                UpdateMaxTempAngle(sm);
                            }
                        }

                        // Only the first map with a matching address is updated, so a duplicate
                        // I2C address in state never receives data.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes both hotspot angles in degrees from MaxTempVPos and MaxTempHPos, so call it
        /// after either one changes.
        /// </summary>
        private void UpdateMaxTempAngle(SphericalMap sm)
        {
            // vert is easy!
            int vertSegmentAngle = 180 / 30;
            // Row 4 of the 0..7 pixel rows maps to 0 degrees; each row step is 6 degrees (180 /
            // 30), so row 0 gives -24 and row 7 gives +18.
            sm.MaxTempVAngle = (sm.MaxTempVPos - 4) * vertSegmentAngle;

            // horizontal is a bit harder
            // Each reading is roughly 15 mins of an angle, divide down to degrees
            double hStepValue = 15.0 / 155.0;

            // We only measure the middle 4 out of 8 of the TPA81 range, which is 120% of the servo range by default
            // so the actual range we are looking at is
            double adjustedServoRange = ((double)31 / 4) * (double)sm.ServoRange;

            // we've divided by half the anglular range of the TPA81 as it measures from 0-7
            double angleToUseForCalcs = (sm.MaxTempHPos - 16)  * (adjustedServoRange / 16);
            
            // Worked example with the default ServoRange of 120: adjustedServoRange is 31/4 * 120
            // = 930, so each position step is 930 / 16 = 58.125 units. Position 31 gives 15 *
            // 58.125 * 15/155 = 84.375, rounded to 84 degrees; position 16 gives 0.
            sm.MaxTempHAngle = Math.Round( angleToUseForCalcs * hStepValue);
        }

    }

    /// <summary>
    /// TPA81MapState
    /// </summary>
    [DataContract]
    public class TPA81MapState
    {
        private List<SphericalMap> _sphericalMaps;

        /// <summary>
        /// Current list of TPA81s being used to build an omnidirectional map
        /// </summary>
        [DataMember]
        public List<Galroro.Services.TPA81.Map.SphericalMap> SphericalMaps
        {
          get { return _sphericalMaps; }
          set { _sphericalMaps = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public TPA81MapState()
        {
            SphericalMaps = new List<SphericalMap>();
            // Each new state begins with a single default device at address 0xD0.
            SphericalMaps.Add(new SphericalMap(0xD0));
        }
    }

    /// <summary>
    /// A spherical map for a single TPA81 device.
    /// </summary>
    [DataContract]
    public class SphericalMap
    {
        private byte _i2cAddress;

        /// <summary>
        /// The I2C address of the module
        /// </summary>
        [DataMember]
        public byte I2CAddress
        {
            get { return _i2cAddress; }
            set { _i2cAddress = value; }
        }

        private DateTime _lastContact;

        /// <summary>
        /// The last time this module sent an update message
        /// </summary>
        [DataMember]
        public DateTime LastContact
        {
            get { return _lastContact; }
            set { _lastContact = value; }
        }

        /// <summary>
        /// The default of 120 is the servo range the horizontal angle calculation expects. Incoming
        /// notifications overwrite it.
        /// </summary>
        private byte _servoRange = 120;
        [DataMember]
        public byte ServoRange
        {
            get { return _servoRange; }
            set { _servoRange = value; }
        }

        private int _maxTemp = 0;
        [DataMember]
        public int MaxTemp
        {
            get { return _maxTemp; }
            set { _maxTemp = value; }
        }

        private int _maxTempHPos = 0;
        [DataMember]
        public int MaxTempHPos
        {
            get { return _maxTempHPos; }
            set { _maxTempHPos = value; }
        }

        private int _maxTempVPos = 0;
        [DataMember]
        public int MaxTempVPos
        {
            get { return _maxTempVPos; }
            set { _maxTempVPos = value; }
        }

        private double _maxTempHAngle = 0;
        [DataMember]
        public double MaxTempHAngle
        {
            get { return _maxTempHAngle; }
            set { _maxTempHAngle = value; }
        }

        private double _maxTempVAngle = 0;
        [DataMember]
        public double MaxTempVAngle
        {
            get { return _maxTempVAngle; }
            set { _maxTempVAngle = value; }
        }

        private int _ambientTemperature = 0;

        [DataMember]
        public int AmbientTemperature
        {
            get { return _ambientTemperature; }
            set { _ambientTemperature = value; }
        }

        private PolarMap[] _polarMaps;

        [DataMember]
        public PolarMap[] PolarMaps
        {
            get { return _polarMaps; }
            set { _polarMaps = value; }
        }

        /// <summary>
        /// This parameterless constructor leaves all 8 PolarMaps null. A map built this way and
        /// never filled in by deserialization throws in SensorNotificationHandler.
        /// </summary>
        public SphericalMap()
        {
            PolarMaps = new PolarMap[8];
        }

        /// <summary>
        /// Allocates 8 horizontal slices, one per sensor pixel row, each holding 32 servo
        /// positions.
        /// </summary>
        public SphericalMap(byte i2CAddress)
        {
            I2CAddress = i2CAddress;
            PolarMaps = new PolarMap[8];
            for (int pI = 0; pI < PolarMaps.Length; pI++)
            {
                PolarMaps[pI] = new PolarMap();
            }
        }
    }

    /// <summary>
    /// Represents a single horizontal slice of the whole unit
    /// </summary>
    [DataContract]
    public class PolarMap
    {
        [DataMember]
        public int[] Readings;

        public PolarMap()
        {
            // The 32 slots correspond to servo positions 0..31; UpdateMaxTempAngle treats 16 as
            // the centre.
            Readings = new int[32];
        }
    }

    /// <summary>
    /// TPA81 Map Main Operations Port
    /// </summary>
    public class TPA81MapOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace, Microsoft.Dss.Core.DsspHttp.HttpGet>
    {
    }
    
    /// <summary>
    /// TPA81Map Get Operation
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<TPA81MapState, Fault>>
    {
    }

    /// <summary>
    /// TPA81Map Replace Operation
    /// </summary>
    public class Replace : Replace<TPA81MapState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }

}
