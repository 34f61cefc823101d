/*
 * Pans one or more sonars on a servo driven through the SD21 hardware partner, files each sonar's
 * readings into an angular buffer according to when in the sweep they arrived, and republishes the
 * latest reading through a generic sonar port with a pose adjusted for the servo angle. Start
 * queues a directory subscription and the first pan. Each directory insert of a generic sonar
 * whose hardware identifier is listed in the state gets a buffer and a notification subscription.
 * StartPan and EndPan then alternate through the internal port on a PanTime timer, flipping
 * direction each sweep, while SensorNotificationHandler maps each reading's timestamp against
 * StartTime to a buffer slot. HTTP GET serves the state page, the raw state or a PNG radar-style
 * map per buffer, and HTTP POST forms change settings by posting the service's own update
 * operations.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using W3C.Soap;
using xml = System.Xml;
using Microsoft.Dss.Services.Directory;
using proxy = Microsoft.Robotics.PhysicalModel.Proxy;
using Microsoft.Ccr.Core;
using submgr = Microsoft.Dss.Services.SubscriptionManager;
using diagnostics = System.Diagnostics;
using GenericSensor = Microsoft.Robotics.Services.Sonar.Proxy;
using Microsoft.Xna.Framework;
using Galroro.Services.SD21.Hardware.Proxy;
using System.Net;
using System.Diagnostics;
using drawing2d = System.Drawing.Drawing2D;
using drawing = System.Drawing;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;


namespace Galroro.Services.SD21.SonarPan
{
    /// <summary>
    /// GalroroSD21SonarPan Service
    /// </summary>

    [DisplayName("Galroro SD21SonarPan")]
    [Description("The SD21SonarPan Service")]
    [Contract(Contract.Identifier)]
    public class GalroroSD21SonarPan : DsspServiceBase
    {
        /// <summary>
        /// Lowercase because HttpGetHandler lowercases the request path before comparing it. The
        /// state page is served at this path, with or without a trailing slash, and the
        /// untransformed state at "/raw" below it.
        /// </summary>
        private static readonly string _root = "/sd21sonarpan";
        /// <summary>
        /// Map images are requested as this prefix, a buffer index and an extension, for example
        /// ".../map0.png". HttpGetHandler reads the index from between this prefix and the last
        /// dot.
        /// </summary>
        private static readonly string _mapPathRoot = "/sd21sonarpan/map";


        /// <summary>
        /// Loaded from the store file at start when one exists. Start fills in defaults only if the
        /// field is null, and SaveState writes it back at start and again after every change of pan
        /// direction.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.SD21.SonarPan.xml")]
        private SD21SonarPanState _state = new SD21SonarPanState();
        /// <summary>
        /// XSLT that renders the state as the HTML page, both for GET on the root path and for
        /// every reply to a form POST.
        /// </summary>
        private const string _transform = "/resources/SD21SonarPan/Galroro.Services.SD21.SonarPan.SD21SonarPan.xslt";

        /// <summary>
        /// Required hardware partner that receives SetServoSpeed and SetServoPosition for the pan
        /// servo on _state.ServoChannel.
        /// </summary>
        [Partner("SD21Hardware", Contract = Galroro.Services.SD21.Hardware.Proxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private SD21HardwareOperations _sd21Port = new SD21HardwareOperations();

        /// <summary>
        /// Forwarder to the directory service, assigned in SubscribeToSonarsHandler before the
        /// directory subscription is posted.
        /// </summary>
        private DirectoryPort _directoryPort = null;
        /// <summary>
        /// Receives Insert notifications for generic sonar services; DirectoryInsertHandler
        /// consumes them in the exclusive group.
        /// </summary>
        private DirectoryPort _directoryNotifyPort = new DirectoryPort();
        /// <summary>
        /// Forwarder to the sonar from the most recent matching directory insert. It is replaced on
        /// each such insert, so it refers to one service at a time.
        /// </summary>
        private GenericSensor.SonarOperations _sonarPort = new GenericSensor.SonarOperations();
        /// <summary>
        /// Single notification port shared by every subscribed sonar; SensorNotificationHandler
        /// tells the sources apart by HardwareIdentifier.
        /// </summary>
        private GenericSensor.SonarOperations _sonarNotifyPort = new GenericSensor.SonarOperations();

        /// <summary>
        /// Exposes the panned result as a generic sonar at "/sonar", backed by _state.SonarState.
        /// DirectoryInsertHandler skips services ending in "/sonar", so this service does not
        /// subscribe to its own output.
        /// </summary>
        [AlternateServicePort("/sonar",
            AlternateContract = GenericSensor.Contract.Identifier)]
        GenericSensor.SonarOperations _sonarOutputPort = new GenericSensor.SonarOperations();

        /// <summary>
        /// Replaced in Start by a created utilities service, which reads posted form data and
        /// streams PNG responses.
        /// </summary>
        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Tracks the subscribers of the "/sonar" output port.
        /// </summary>
        [Partner("SubMgr", Contract = submgr.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        submgr.SubscriptionManagerPort _subMgrPort = new submgr.SubscriptionManagerPort();

        [ServicePort("/SD21SonarPan", AllowMultipleInstances = false)]
        private SD21SonarPanOperations _mainPort = new SD21SonarPanOperations();
        /// <summary>
        /// Carries SubscribeToSonars, StartPan and EndPan. These are handled in the exclusive
        /// group, so they never overlap each other or the directory and sensor handlers.
        /// </summary>
        private InternalOperations _internalPort = new InternalOperations();
        /// <summary>
        /// Interleave returned by activating the DSSP handlers. The extra handlers are combined
        /// into it so that they share its exclusive and concurrent locking.
        /// </summary>
        private Interleave _mainInterleave;

        /// <summary>
        /// Service Constructor
        /// </summary>


        public GalroroSD21SonarPan(DsspServiceCreationPort creationPort) : base(creationPort)
        {
        }

        /// <summary>
        /// Service Start
        /// </summary>

        protected override void Start()
        {
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
            // Serves the XSLT and any other embedded resources under this path.
            MountEmbeddedResources("/SD21SonarPan");
            // Defaults when no state was loaded: a 1000 to 2000 pulse-width sweep lasting 4000 ms,
            // enabled, watching hardware identifier 224, and publishing under identifier 555.
            if (_state == null)
            {

                Console.Out.WriteLine("About to create state");
                
                _state = new SD21SonarPanState();

                _state.MinPulseWidth = 1000;
                _state.MaxPulseWidth = 2000;
                _state.PanTime = 4000; // 4 seconds
                _state.Timestamp = new DateTime();
                _state.PanningRight = true;
                proxy.Pose initialPose = new proxy.Pose();
                initialPose.Orientation = new proxy.Quaternion(0f, 1f, 0f, 0f);
                _state.ServoPose = initialPose;
               _state.DrawScale = 1;
                _state.Enabled = true;
                _state.HardwareIdentifiers = new List<int>();
                // Only sonars whose identifier appears in this list get buffers and notification
                // subscriptions.
                _state.HardwareIdentifiers.Add(224);
                _state.Sonars = new List<SonarBuffer>();
                _state.OutputHardwareIdentifier = 555;
                _state.SonarState = new GenericSensor.SonarState();
                // The output reading carries OutputHardwareIdentifier rather than the identifier
                // of any source sonar.
                _state.SonarState.HardwareIdentifier = _state.OutputHardwareIdentifier;

            }
            // This runs for loaded state too. The servo pose is reset to a default position with
            // identity orientation (a zero-angle rotation about y), and the sweep restarts
            // rightward with a cleared timestamp.
            proxy.Pose servoPose = new proxy.Pose();
            servoPose.Orientation = FromXNA(Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(new Vector3(0, 1, 0), 0f));
            _state.ServoPose = servoPose;
            _state.Timestamp = new DateTime();
            _state.PanningRight = true;
            // Buffers restored from saved state are marked unsubscribed. The next directory insert
            // for their identifier then rebuilds them and subscribes again instead of treating
            // them as live.
            for (int i = 0; i < _state.Sonars.Count; i++)
            {
                _state.Sonars[i].Subscribed = false;
            }

            SaveState(_state);
            // Activates the methods marked [ServiceHandler] and returns the interleave they run
            // under.
            _mainInterleave = this.ActivateDsspOperationHandlers();
            // The internal, directory and sensor handlers all modify _state, so they join the
            // exclusive group. The output-port handlers only read state and run concurrently.
            _mainInterleave.CombineWith(
                new Interleave(
                    new TeardownReceiverGroup(),
                    new ExclusiveReceiverGroup(
                                        Arbiter.ReceiveWithIterator<SubscribeToSonars>(true, _internalPort, SubscribeToSonarsHandler),
                                        // Receive sonar notification
                                        Arbiter.Receive<GenericSensor.Replace>(true, _sonarNotifyPort, SensorNotificationHandler),
                                        // Receive insert notification from directory
                                        Arbiter.ReceiveWithIterator<Insert>(true, _directoryNotifyPort, DirectoryInsertHandler),
                                        Arbiter.ReceiveWithIterator<StartPan>(true, _internalPort, StartPanHandler),

                                        Arbiter.ReceiveWithIterator<EndPan>(true, _internalPort, EndPanHandler)
                        ),
                    new ConcurrentReceiverGroup(
                        Arbiter.ReceiveWithIterator<GenericSensor.Get>(true, _sonarOutputPort, SonarGetHandler),
                        // Handle subscription requests
                                        Arbiter.ReceiveWithIterator<GenericSensor.Subscribe>(true, _sonarOutputPort, SonarSubscribeHandler),
                        Arbiter.ReceiveWithIterator<GenericSensor.ReliableSubscribe>(true, _sonarOutputPort, SonarReliableSubscribeHandler),
                        Arbiter.ReceiveWithIterator<HttpGet>(true, _sonarOutputPort, SonarHttpGetHandler)

                        )));
                    // Posted after activation so a receiver is already in place. These two
                    // messages start the directory subscription and the pan loop.
                    _internalPort.Post(new SubscribeToSonars());
                    _internalPort.Post(new StartPan());
                
                // Registers this service in the directory so other services can find it.
                DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: ");
        }

        /// <summary>
        /// Handles SubscribeToSonars messages
        /// </summary>
        /// <param name="sts"></param>
        /// <returns></returns>
        private IEnumerator<ITask> SubscribeToSonarsHandler(SubscribeToSonars sts)
        {


            // Subscribes to the directory, filtered to services carrying the generic sonar
            // contract. Matching inserts are delivered to _directoryNotifyPort.
            _directoryPort = ServiceForwarder<DirectoryPort>("/directory");
            Microsoft.Dss.Services.Directory.SubscribeRequestType request = new Microsoft.Dss.Services.Directory.SubscribeRequestType();
            request.Subscriptions = new ServiceInfoType[1];
            request.Subscriptions[0] = new ServiceInfoType("http://schemas.microsoft.com/robotics/2006/06/sonar.html");
            Subscribe subscribe = new Subscribe(request);
            subscribe.NotificationPort = _directoryNotifyPort;
            _directoryPort.Post(subscribe);
            // Activated rather than yielded, so the handler returns at once and releases the
            // exclusive lock. The outcome is only logged.
            Activate(Arbiter.Choice(
                Arbiter.Receive(false, subscribe.ResponsePort,
                    delegate(SubscribeResponseType response)
                    {

                        LogInfo("SonarPan: Listening for generic sonars");
                    }),

                Arbiter.Receive(false, subscribe.ResponsePort,
                    delegate(Fault f)
                    {
                        LogError("Subscribe to directory service failed for http://schemas.microsoft.com/robotics/2006/06/sonar.html");
                    })));


                    yield break;
            }
            
        /// <summary>
        /// Handler for Directory Insert notifications
        /// </summary>
        /// <param name="insert"></param>
        /// <returns></returns>
        private IEnumerator<ITask> DirectoryInsertHandler(Insert insert)
        {
            // Neither this service's page nor its own generic sonar output (/sonar)
            if (insert.Body.Record.Contract == @"http://schemas.microsoft.com/robotics/2006/06/sonar.html" && !insert.Body.Record.Service.Contains("sonarpan") && !insert.Body.Record.Service.EndsWith("/sonar"))
            {
                LogInfo("See an insert of " + insert.Body.Record.Service);
                // The forwarder is kept in a field. This iterator holds the exclusive lock until
                // the Choice below fires, so no other insert can replace _sonarPort before the
                // callback subscribes through it.
                _sonarPort = new GenericSensor.SonarOperations();
                _sonarPort = ServiceForwarder<GenericSensor.SonarOperations>
                       (insert.Body.Record.Service);

                // Generic Sonar state port
                PortSet<GenericSensor.SonarState, Fault>
                    sonarResult = new PortSet<GenericSensor.SonarState, Fault>();

                // The sonar's state is fetched first. Its hardware identifier decides whether it
                // is wanted, and its angular range and resolution size the buffer.
                GenericSensor.Get sonarGet = new GenericSensor.Get();
                sonarGet.ResponsePort = sonarResult;
                _sonarPort.Post(sonarGet);
                LogInfo("Sent a get to " + insert.Body.Record.Service);

                yield return Arbiter.Choice(sonarResult,
                       delegate(GenericSensor.SonarState replace)
                       {
                           LogInfo("Received reply from " + replace.HardwareIdentifier);
                           // A reply from an identifier outside HardwareIdentifiers ends here,
                           // with no buffer and no subscription.
                           if (!_state.HardwareIdentifiers.Contains(replace.HardwareIdentifier)) return;
                           // There are three outcomes. A known, already subscribed buffer is left
                           // alone, so a repeated insert does not subscribe twice. A known but
                           // unsubscribed buffer (restored at Start) is rebuilt from the reply,
                           // losing its old readings, and subscribed. An unknown identifier gets a
                           // new buffer and a subscription.
                           if (_state.Sonars.Count > 0)
                           {
                               int i = _state.Sonars.FindIndex(delegate(SonarBuffer sb) { return sb.State.HardwareIdentifier == replace.HardwareIdentifier; });
                               if (i >= 0)
                               {
                                   if (!_state.Sonars[i].Subscribed)
                                   {
                                       _state.Sonars[i] = MakeSonarBuffer(replace);
                                       _sonarPort.Subscribe(_sonarNotifyPort);
                                       LogInfo("SonarPan: Subscribed to " + replace.HardwareIdentifier);
                                   }
                               }
                               else
                               {

                                   _state.Sonars.Add(MakeSonarBuffer(replace));
                                   _sonarPort.Subscribe(_sonarNotifyPort);
                                   LogInfo("SonarPan: Created a sonar buffer for " + replace.HardwareIdentifier);
                               }
                           }
                           else
                           {
                               _state.Sonars.Add(MakeSonarBuffer(replace));
                               _sonarPort.Subscribe(_sonarNotifyPort);
                               LogInfo("SonarPan: Created a sonar buffer for " + replace.HardwareIdentifier);
                           }

                       },
                       delegate(Fault f)
                       {
                       }
                       );
            }
        }

        /// <summary>
        /// Handles HTTP Get request on DSSP port
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            Stream mapStream = null;
            // Lowercased so the comparisons with the lowercase roots match any casing of the
            // request.
            string absPathString = httpGet.Body.Context.Request.Url.AbsolutePath.ToLowerInvariant();
            if (absPathString.Contains(_mapPathRoot))
            {
                // The digits are taken from a fixed offset equal to the prefix length. For
                // "/sd21sonarpan/map0.png" the prefix is 17 characters and the last dot is at 21,
                // so Substring(17, 4) gives "0".
                int mapStringStart = _mapPathRoot.Length;
                int dotPos = absPathString.LastIndexOf('.');
                string mapString = absPathString.Substring(mapStringStart, dotPos - mapStringStart);
                LogInfo("Making map for string " + mapString);
                // It's trying to make a map
                // Get the index of the desired sonar, from the uri
                int sonarBufferIndex = int.Parse(mapString);
                // An index outside the buffer list leaves mapStream null, and the reply becomes
                // ExpectationFailed.
                if (sonarBufferIndex >= 0 && sonarBufferIndex < _state.Sonars.Count)
                {
                    mapStream = GenerateMap(sonarBufferIndex);
                }
                if (mapStream != null)
                {
                    SendPng(httpGet.Body.Context, mapStream);
                }
                else
                {
                    httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.ExpectationFailed, "failure"));
                }
            }
            else if (absPathString == _root || absPathString == _root + @"/")
            {
                    // The root path returns the state rendered through the XSLT as the settings
                    // page.
                    HttpResponseType httpResponse = new HttpResponseType(HttpStatusCode.OK,
                        _state,
                        _transform);
                    httpGet.ResponsePort.Post(httpResponse);
                

            }
            else if (absPathString == _root + @"/raw")
            {
                // "/raw" returns the same state as XML with no transform applied.
                HttpResponseType httpResponse = new HttpResponseType(HttpStatusCode.OK,
                         _state);
                httpGet.ResponsePort.Post(httpResponse);
            }
            yield break;
        }

        /// <summary>
        /// Hands the stream to the utilities service, which writes it to the listener context as
        /// image/png. The result is handled through Activate, so HttpGetHandler does not wait for
        /// the write.
        /// </summary>
        private void SendPng(HttpListenerContext context, Stream stream)
        {
            WriteResponseFromStream wrfs = new WriteResponseFromStream(context, stream, "image/png");
            _httpUtilities.Post(wrfs);
            // The stream is closed once the utilities service reports back, whether the write
            // succeeded or failed.
            Activate(Arbiter.Choice(wrfs.ResultPort,
                delegate(Stream res)
                {
                    stream.Close();
                },
                delegate(Exception e)
                {
                    stream.Close();
                    LogError(e);
                }));


        }

        /// <summary>
        /// Builds one slot per angular step, each with a reading and a timestamp. For example, a
        /// 30° range at 1° resolution gives 30 slots. Subscribed is set true because
        /// DirectoryInsertHandler subscribes immediately after each call.
        /// </summary>
        private static SonarBuffer MakeSonarBuffer(GenericSensor.SonarState state)
        {
                   
            SonarBuffer sb = new SonarBuffer();
            sb.State = state;
            sb.DistanceMeasurements = new int[CalculateNumSegments(sb.State.AngularRange, sb.State.AngularResolution)];
            sb.Timestamps = new DateTime[sb.DistanceMeasurements.Length];
            sb.Subscribed = true;
                          
            return sb;
        }

        /// <summary>
        /// Sensor notification handler
        /// </summary>
        /// <param name="replace"></param>

        public void SensorNotificationHandler(GenericSensor.Replace replace)
        {
            LogInfo("SonarPan: Received a notification from  " + replace.Body.HardwareIdentifier);
            
            // Readings from identifiers that are not listed are dropped without touching state.
            if (_state.HardwareIdentifiers.Contains(replace.Body.HardwareIdentifier))
            {
                
                if (_state.Sonars.Count > 0)
                {
                    int sonarsIndex = _state.Sonars.FindIndex(delegate(SonarBuffer sb)
                    {
                        return sb.State.HardwareIdentifier == replace.Body.HardwareIdentifier;
                    });
                    if (sonarsIndex >= 0)
                    {
                        // Timestamp is updated for every matched reading, even when panning is
                        // disabled.
                        _state.Timestamp = replace.Body.TimeStamp;
                        SonarBuffer sb = _state.Sonars[sonarsIndex];
                        // This compares against the stored State before it is replaced a few lines
                        // below. A change in range or resolution reallocates both arrays and
                        // discards all earlier readings.
                        if (replace.Body.AngularRange != sb.State.AngularRange
                            || replace.Body.AngularResolution != sb.State.AngularResolution)
                        {
                            sb.DistanceMeasurements = new int[CalculateNumSegments(replace.Body.AngularRange,
                                replace.Body.AngularResolution)];
                            sb.Timestamps = new DateTime[sb.DistanceMeasurements.Length];
                        }
                        _state.Sonars[sonarsIndex].State = replace.Body;

                        // With panning disabled, a reading only refreshes the stored State. No
                        // slot is filled and no output pose is produced.
                        if (_state.Enabled)
                        {
                            // Milliseconds per slot, by integer division: 4000 ms over 30 slots
                            // gives 133.
                            int timePerMeasurement = _state.PanTime / sb.DistanceMeasurements.Length;
                            // Readings at or before StartTime are not placed, and neither are
                            // readings taken before the first acknowledged StartPan, while
                            // StartTime is still zero ticks.
                            if (replace.Body.TimeStamp.Ticks > _state. StartTime.Ticks
                                && _state.StartTime.Ticks != 0)
                            {
                                // Elapsed ticks divided by ticks per slot, where 1 ms is 10000
                                // ticks. Two seconds after start this is 20,000,000 / 1,330,000 =
                                // 15.04, so the reading goes to slot 15.
                                int segmentIndex = (int)Math.Floor(Math.Abs(
                                    (replace.Body.TimeStamp.Ticks - _state.StartTime.Ticks)
                                 / (timePerMeasurement * 10000.0)));
                                // A reading that arrives after the sweep's nominal end, or one
                                // pushed over by the truncated slot time, can pass the last slot.
                                // It is clamped into that slot.
                                if (segmentIndex >= sb.DistanceMeasurements.Length)
                                {
                                    LogError("Segment Index too high " + segmentIndex);
                                    segmentIndex = sb.DistanceMeasurements.Length - 1;
                                }
                                // Slots are ordered by angle, not by time. On a leftward sweep,
                                // slot 15 of 30 becomes 30 - 15 - 1 = 14.
                                if (!_state.PanningRight)
                                {
                                    segmentIndex = sb.DistanceMeasurements.Length - segmentIndex - 1;
                                }

                                // Stored as an integer scaled by 100, matching the centimetre
                                // units GenerateMap draws. For example, 0.423 becomes 42.
                                sb.DistanceMeasurements[segmentIndex] = (int)Math.Round(replace.Body.DistanceMeasurement * 100);
                                sb.Timestamps[segmentIndex] = replace.Body.TimeStamp;
                                //Position the measurement correctly and update sonar state
                                _state.Timestamp = replace.Body.TimeStamp;
                                _state.Sonars[sonarsIndex] = sb;

                                // Servo angle in degrees, from the elapsed fraction of PanTime. A
                                // 30° range, 1 s into a 4000 ms sweep, gives 30 × 10,000,000 /
                                // 40,000,000 = 7.5.
                                float servoAngle = (float)
                                    (sb.State.AngularRange *
                                     (replace.Body.TimeStamp.Ticks - _state.StartTime.Ticks)
                                        / (_state.PanTime * 10000.0));
                                // Leftward sweeps are measured from the far end, so the same
                                // moment gives 30 - 7.5 = 22.5.
                                if (!_state.PanningRight)
                                {
                                    servoAngle = (float)sb.State.AngularRange - servoAngle;
                                }

                                // Centres the sweep on zero: rightward 7.5 becomes -7.5° and
                                // leftward 22.5 becomes 7.5°, and the result is then converted to
                                // radians. Nothing clamps it, so a reading later than PanTime
                                // lands beyond half the range.
                                servoAngle -= (float)(sb.State.AngularRange / 2.0);                               
                                servoAngle = MathHelper.ToRadians(servoAngle);
                   
                                // The sonar's own mounting position and orientation, as reported
                                // in the reading.
                                Vector3 v3 = ToXNA(replace.Body.Pose.Position);
                                Microsoft.Xna.Framework.Quaternion sonarQuat = ToXNA(replace.Body.Pose.Orientation);

                                Microsoft.Xna.Framework.Vector3 sched = ToXNA(_state.ServoPose.Position);
                                Microsoft.Xna.Framework.Quaternion servoQuat = ToXNA(_state.ServoPose.Orientation);
                                Vector3 servoVector3 = ToXNAVector3AxisAngle(_state.ServoPose.Orientation);


                                // From here through the rotation log below, including the yaw,
                                // roll and pitch composition (all zero, giving identity) and the
                                // small loop, the lines only write axis-angle diagnostics. They do
                                // not affect the published pose.
                                LogInfo("servoOrientation: " + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(servoQuat))));
                                LogInfo("thisSonarOrientation: " + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(sb.State.Pose.Orientation))));

                                LogInfo("combined: " + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(sonarQuat * servoQuat))));
                                float yaw, roll, pitch;

                                yaw= roll = pitch = 0f;

                                // Yaw is about y axis, roll is about x axis

                                Microsoft.Xna.Framework.Quaternion quat = Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(Microsoft.Xna.Framework.Vector3.Right, roll) *
                                    Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(Microsoft.Xna.Framework.Vector3.Up, yaw)
                                    * Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(Microsoft.Xna.Framework.Vector3.Backward, pitch);
                                LogInfo("rpy " + quat + " " + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(quat))));
                                for (float foy = 0f; foy < 0.2; foy += 0.01f)
                                {
                                    Microsoft.Xna.Framework.Quaternion qr = Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(Microsoft.Xna.Framework.Vector3.Up, foy);

                                    LogInfo(foy + "up is " + qr + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(qr))));
                                }

                                Microsoft.Xna.Framework.Quaternion qi = Microsoft.Xna.Framework.Quaternion.Identity;
                                LogInfo("identity is " + qi + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(new Vector3(0, 1, 0), 0f)))));
                                
                                // This is the rotation the output actually carries: servoAngle
                                // about the y (up) axis.
                                Microsoft.Xna.Framework.Quaternion quat0 = Microsoft.Xna.Framework.Quaternion.CreateFromAxisAngle(new Vector3(0, 1, 0),
                                        servoAngle);
                                LogInfo("quotfromaa is " + quat0 + "combined with rot: "
                                    + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(sonarQuat * servoQuat * quat0))));
                                LogInfo(servoAngle + " Rot as quat " + quat0 + " axisAngle " + ToString(Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(quat0))));
                                Microsoft.Xna.Framework.Matrix rotMatrix = Microsoft.Xna.Framework.Matrix.CreateFromQuaternion(quat0);

                                // The sonar's position is rotated about the origin by the servo
                                // angle and then offset by the servo position. The result is where
                                // the sonar sits on the turned servo.
                                Microsoft.Xna.Framework.Vector3 v32 = Microsoft.Xna.Framework.Vector3.Transform(v3, rotMatrix);

                                Microsoft.Xna.Framework.Matrix translateMatrix = Microsoft.Xna.Framework.Matrix.CreateTranslation(ToXNA(_state.ServoPose.Position));
                                Microsoft.Xna.Framework.Vector3 v3Rotated = Microsoft.Xna.Framework.Vector3.Transform(v32, translateMatrix);


                                // The published reading is a clone of the incoming one, relabelled
                                // with OutputHardwareIdentifier so that consumers of "/sonar" see
                                // one stable identifier whichever sonar produced it.
                                _state.SonarState = (GenericSensor.SonarState)replace.Body.Clone();
                                _state.SonarState.HardwareIdentifier = _state.OutputHardwareIdentifier;

                                proxy.Pose p = new proxy.Pose();
                                p.Position = FromXNA(v3Rotated);
                                // The orientation is the servo rotation alone; the sonar's
                                // mounting orientation is not combined into it.
                                p.Orientation = FromXNA(quat0);
                                LogInfo("Final orientation is : " + GetEulerAngles(servoQuat) + " Orientation is "
                                    + GetEulerAngles(quat0));
                                // GET on "/sonar" and each new subscriber read this value.
                                _state.SonarState.Pose = p;

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The XNA and proxy vector and quaternion types use the same component order. These
        /// helpers copy X, Y, Z (and W) field by field in either direction.
        /// </summary>
        private Vector3 ToXNA(proxy.Vector3 v3)
        {
            return new Vector3(v3.X, v3.Y, v3.Z);
        }

        private Microsoft.Xna.Framework.Quaternion ToXNA(proxy.Quaternion q)
        {
            return new Microsoft.Xna.Framework.Quaternion(q.X, q.Y, q.Z, q.W);
        }

        /// <summary>
        /// Returns only the axis of the quaternion's axis-angle form; the angle is dropped.
        /// </summary>
        private Vector3 ToXNAVector3AxisAngle(proxy.Quaternion q)
        {
            Microsoft.Robotics.PhysicalModel.AxisAngle aa = Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(q));
            return new Vector3(aa.Axis.X, aa.Axis.Y, aa.Axis.Z);
        }

        /// <summary>
        /// Quaternion.ToAxisAngle takes the non-proxy physical-model quaternion, so both proxy and
        /// XNA values are converted to it first.
        /// </summary>
        private Microsoft.Robotics.PhysicalModel.Quaternion ToNotProxy(proxy.Quaternion q)
        {
            return new Microsoft.Robotics.PhysicalModel.Quaternion(q.X, q.Y, q.Z, q.W);
        }

        private Microsoft.Robotics.PhysicalModel.Quaternion ToNotProxy(Microsoft.Xna.Framework.Quaternion q)
        {
            return new Microsoft.Robotics.PhysicalModel.Quaternion(q.X, q.Y, q.Z, q.W);
        }

        private proxy.Vector3 FromXNA(Vector3 v3)
        {
            return new proxy.Vector3(v3.X, v3.Y, v3.Z);
        }

        private proxy.Quaternion FromXNA(Microsoft.Xna.Framework.Quaternion q)
        {
            return new proxy.Quaternion(q.X, q.Y, q.Z, q.W);
        }

        /// <summary>
        /// Angle part of the axis-angle form of an XNA quaternion.
        /// </summary>
        private float GetAngle(Microsoft.Xna.Framework.Quaternion q)
        {
            return Microsoft.Robotics.PhysicalModel.Quaternion.ToAxisAngle(ToNotProxy(q)).Angle;
        }

        /// <summary>
        /// Log format: the three axis components, then the angle.
        /// </summary>
        private string ToString(Microsoft.Robotics.PhysicalModel.AxisAngle aa)
        {
            return "AxisAngle " + aa.Axis.X + "," + aa.Axis.Y + "," + aa.Axis.Z + "," + aa.Angle;
        }

        /// <summary>
        /// The start pan handler handler. 
        /// This change servo speed and orientation so the servo pans to the other extreme
        /// in the span of the designated number of milliseconds.
        /// </summary>
        /// <param name="startPan"></param>
        /// <returns></returns>
        public virtual IEnumerator<ITask> StartPanHandler(StartPan startPan)
        {
                // When disabled, no servo command is sent and no timer is set, so the loop stops
                // until EnableHandler posts StartPan again. The caller still gets its response.
                if (_state.Enabled)
                {
                    // Set the speed of the servo
                    SetServoSpeed setSpeed = new SetServoSpeed();
                    setSpeed.Body.ServoIndex = _state.ServoChannel;
                    // Speed chosen so that the full pulse-width change takes PanTime. With the
                    // defaults, 1000 over 4000 ms gives 5.
                    setSpeed.Body.Speed = CalculateServoSpeedSetting(_state.MaxPulseWidth - _state.MinPulseWidth,
                        _state.PanTime);
                    _sd21Port.Post(setSpeed);


                    
                    // Waits so the speed is applied before the move starts. A fault is ignored and
                    // the sequence continues.
                    yield return Arbiter.Choice(setSpeed.ResponsePort,
                       delegate(DefaultUpdateResponseType dsrt)
                       {
                       },
                       delegate(Fault f)
                       {

                       });
                    
                    // Set the destination of the servo (clockwise or counterclockwise)
                    SetServoPosition setPos = new SetServoPosition();
                    setPos.Body.ServoIndex = _state.ServoChannel;
                    // Rightward sweeps drive to MaxPulseWidth, leftward sweeps to MinPulseWidth.
                    setPos.Body.Position = _state.PanningRight ? _state.MaxPulseWidth : _state.MinPulseWidth;
                    _sd21Port.Post(setPos);
                    yield return Arbiter.Choice(setPos.ResponsePort,
                       delegate(DefaultUpdateResponseType dsrt)
                       {
                           // StartTime is recorded only when the hardware acknowledges the move.
                           // All slot and servo-angle maths in SensorNotificationHandler measures
                           // from it. On a fault, StartTime keeps the value EndPanHandler set.
                           _state.StartTime = DateTime.Now;
                           _state.EndTime = _state.StartTime.AddMilliseconds(_state.PanTime);
                       },
                       delegate(Fault f)
                       {
                       });

                   

                    // EndPan is posted after PanTime whether or not the servo commands succeeded.
                    // The timer starts after both replies, so each cycle lasts PanTime plus two
                    // round trips. While this iterator waits on those replies it holds the
                    // exclusive lock, so sensor notifications queue behind it.
                    Activate(Arbiter.Receive(false, TimeoutPort(_state.PanTime),
                        delegate(DateTime time)
                        {
                        
                            _internalPort.Post(new EndPan());
                        }));
                    

                }
                //Notify the caller that we're complete
                if (startPan.ResponsePort != null)
                {
                    startPan.ResponsePort.Post(DefaultSubmitResponseType.Instance);
                }
                yield break;
            }

        
        /// <summary>
        /// The end pan handler
        /// </summary>
        /// <param name="endPan"></param>
        /// <returns></returns>
        public virtual IEnumerator<ITask> EndPanHandler(EndPan endPan)
        {
            if (_state.Enabled)
            {
                // Save the most recent time
                _state.StartTime = DateTime.Now;
                // Flips direction so the next StartPan drives to the opposite limit. The StartTime
                // set just above covers readings until StartPan's acknowledgement sets it again.
                _state.PanningRight = !_state.PanningRight;
                // The state is persisted once per half-cycle.
                SaveState(_state);
                // Chains the next sweep. Disabling breaks the chain at the check above.
                _internalPort.Post(new StartPan());
            }
            if (endPan.ResponsePort != null)
            {
                endPan.ResponsePort.Post(DefaultSubmitResponseType.Instance);
            }
            yield break;

        }

        /// <summary>
        /// Gets service state
        /// </summary>
        /// <param name="get"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Posts the live state object rather than a copy built here.
            get.ResponsePort.Post(_state);

            yield break;
        }

        /// <summary>
        /// Replace handler
        /// </summary>
        /// <param name="replace"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // Swaps the whole state. The pan loop picks up the new values on the next message it
            // handles, and Enabled false in the new state ends the chain at the next EndPan.
            _state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Handles HTTP posts by calling the appropriate handler
        /// </summary>
        /// <param name="httpPost"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form's operations are exclusive handlers of this service: wait for them outside this handler
            SpawnIterator(httpPost, HttpPostFormHandler);
            yield break;
        }

        private IEnumerator<ITask> HttpPostFormHandler(HttpPost httpPost)
        {
            NameValueCollection collection = null;
            // The form body is read asynchronously by the utilities service, and the result is
            // awaited below.
            ReadFormData readForm = new ReadFormData(httpPost.Body.Context);
            _httpUtilities.Post(readForm);
            Fault fault = null;
            string enableString, panTimeString, minPulseWidthString,maxPulseWidthString,
                channelString, drawScaleString, hardwareIdString, orientationString, positionString;
            try
            {
                yield return Arbiter.Choice(
                    readForm.ResultPort,
                    delegate(NameValueCollection success)
                    {
                        collection = success;
                    },
                    delegate(Exception e)
                    {
                        fault = Fault.FromException(e);
                        LogError(e);
                    });
                // If the form cannot be read, the failure is logged and no setting changes. The
                // finally block still replies.
                if (fault != null)
                {
                    LogError(null, "Unable to read form data from the request", fault);
                }
                else
                {
                    // Process submission from user
                    enableString = collection.Get("Enabled");
                    if(enableString != null)
                    {
                        // Means from an http post
                        // Checked radio button returns as the value given
                        // So it's really the reverse of what is wanted
                        Enable enable = new Enable(new EnableRequest(enableString == bool.FalseString));

                        // Sent through _mainPort so EnableHandler's exclusive logic applies,
                        // including restarting the pan on a false-to-true change.
                        _mainPort.Post(enable);
                        
                        yield return Arbiter.Choice(enable.ResponsePort,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            delegate(Fault f)
                            {
                                fault = f;
                                LogError(null, "Unable to perform post operation", fault);
                            });
                    }
                    

                    panTimeString = collection.Get("PanTime");
                    minPulseWidthString = collection.Get("MinPulseWidth");
                    maxPulseWidthString = collection.Get("MaxPulseWidth");
                    channelString = collection.Get("ServoChannel");
                    drawScaleString = collection.Get("DrawScale");
                                        
                    // Pan settings are applied as a group, and only when all four fields are
                    // present. PanTime is in milliseconds and the pulse widths are servo
                    // positions.
                    if (panTimeString != null && minPulseWidthString != null && maxPulseWidthString != null && channelString != null)
                    {
                        // Means from an http post
                        int panTime = int.Parse(panTimeString);
                        int minPulseWidth = int.Parse(minPulseWidthString);
                        int maxPulseWidth = int.Parse(maxPulseWidthString);
                        int channel = int.Parse(channelString);
                        SetPanConfig panConfigRequest = new SetPanConfig(new SetPanConfigRequest(channel, panTime,
                            minPulseWidth, maxPulseWidth));
                        _mainPort.Post(panConfigRequest);
                        yield return Arbiter.Choice(panConfigRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            delegate(Fault f)
                            {
                                fault = f;
                                LogError(null, "Unable to perform post operation", fault);
                            });
                    }
                    // The value multiplies every map dimension; for example, 1.5 makes a 300 cm
                    // range draw with a radius of 450 pixels.
                    if (drawScaleString != null)
                    {
                        // Means from an http post
                        double drawScale = double.Parse(drawScaleString);
                        SetDrawScale drawScaleRequest = new SetDrawScale(drawScale);
                            _mainPort.Post(drawScaleRequest);
                        yield return Arbiter.Choice(drawScaleRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            delegate(Fault f)
                            {
                                fault = f;
                                LogError(null, "Unable to perform post operation", fault);
                            });
                    
                    }

                    hardwareIdString = collection.Get("HardwareIdentifier");
                    if (hardwareIdString != null)
                    {
                        // Means from an http post
                        string[] split = hardwareIdString.Split(',');
                        List<int> ids = new List<int>();
                        foreach (string s in split)
                        {
                            int i = int.Parse(s);
                            ids.Add(i);
                        }
                        SetHardwareIdentifiers hardwareRequest = new SetHardwareIdentifiers(ids);
                        _mainPort.Post(hardwareRequest);
                        yield return Arbiter.Choice(hardwareRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            delegate(Fault f)
                            {
                                fault = f;
                                LogError(null, "Unable to perform post operation", fault);
                            });
                    }

                    orientationString = collection.Get("ServoOrientation");
                    positionString = collection.Get("ServoPosition");
                    // Both fields are needed: position as "x,y,z" and orientation as a quaternion
                    // "x,y,z,w".
                    if (orientationString != null && positionString != null)
                    {
                        // Means from an http post                       
                        string[] splitPos = positionString.Split(',');
                        string[] splitOrient = orientationString.Split(',');
                        float position_x = float.Parse(splitPos[0]);
                        float position_y = float.Parse(splitPos[1]);
                        float position_z = float.Parse(splitPos[2]);
                        float orientation_x, orientation_y, orientation_z, orientation_w;
                        
                            orientation_x = float.Parse(splitOrient[0]);
                            orientation_y = float.Parse(splitOrient[1]);
                            orientation_z = float.Parse(splitOrient[2]);
                            orientation_w = float.Parse(splitOrient[3]);
                        proxy.Pose pose = new proxy.Pose();
                        pose.Position = new proxy.Vector3(position_x, position_y, position_z);
                        pose.Orientation = new proxy.Quaternion(orientation_x, orientation_y, orientation_z, orientation_w);
                        
                        SetServoPose setPoseRequest = new SetServoPose(pose);
                        
                       
                        _mainPort.Post(setPoseRequest);
                        yield return Arbiter.Choice(setPoseRequest.ResponsePort,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            delegate(Fault f)
                            {
                                fault = f;
                                LogError(null, "Unable to perform post operation", fault);
                            });

                    }
                }
            }
            finally
            {
                // Always replies OK with the rendered state, even after failures, which are only
                // logged. The page therefore shows the state after whichever updates succeeded.
                httpPost.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state, _transform));           

            }
        }

        /// <summary>
        /// Builds the same OK reply, rendering the state through the XSLT.
        /// </summary>
        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType success = new HttpResponseType(
                System.Net.HttpStatusCode.OK,
                _state,
                _transform
            );
            httpPost.ResponsePort.Post(success);
        }

        /// <summary>
        /// Replies ExpectationFailed with a receiver-side OperationFailed fault carrying the given
        /// reason.
        /// </summary>
        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            HttpResponseType fail = new HttpResponseType(
                System.Net.HttpStatusCode.ExpectationFailed,
                Fault.FromCodeSubcodeReason(
                    FaultCodes.Receiver,
                    DsspFaultCodes.OperationFailed,
                    failureReason
                )
            );
            httpPost.ResponsePort.Post(fail);
        }

        /// <summary>
        /// Formula 20 × pulseChange / changeTime, rounded. For example, 1000 over 4000 ms gives 5,
        /// and 1000 over 3000 ms gives 6.67, which rounds to 7.
        /// </summary>
        private static int CalculateServoSpeedSetting(int pulseChange, int changeTime)
        {
            return (int)(Math.Round(20.0 * pulseChange / changeTime));
        }

        /// <summary>
        /// Math.Round uses round-half-to-even here, so a 45° range at 2° resolution gives 22.5 and
        /// rounds to 22 slots.
        /// </summary>
        private static int CalculateNumSegments(double angularRange, double angularResolution)
        {
                return (int)(Math.Round(angularRange / angularResolution));
        }

        /// <summary>
        /// Generate a map for the specified sonar, from the array of its distance measurements
        /// </summary>
        /// <param name="sonarBufferIndex"></param>
        /// <returns></returns>
        private Stream GenerateMap(int sonarBufferIndex)
        {
            SonarBuffer sb = _state.Sonars[sonarBufferIndex];
            int n = sb.DistanceMeasurements.Length;
            // Resolution converted from degrees to radians for the slot-angle sum below.
            double angularResolution = sb.State.AngularResolution / 180.0 * Math.PI;
            // GDI+ angles run clockwise from +x in image coordinates, so 270° points straight up.
            // Slot 0 starts half the range to the left of that: a 30° range starts at 255°.
            double angularOffset = (270d - sb.State.AngularRange / 2) * Math.PI / 180.0;
            // Map radius in centimetres, never below 50. A MaxDistance of 3 gives 300.
            int range = Math.Max((int)Math.Round(sb.State.MaxDistance * 100), 50);
            DateTime now = DateTime.Now;
            double scale = _state.DrawScale;
            MemoryStream stream = null;

            

            // The width fits two radii plus a margin and the height one radius plus room for
            // labels. With a range of 300 at scale 1 this is 620 × 340.
            using (Bitmap b = new Bitmap((int)Math.Round(range * 2 * scale) + 20, (int)Math.Round(range * scale) + 40))
            {
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.Clear(Color.Black);
                        
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        
                        Font f = new Font(FontFamily.GenericSansSerif, 9, GraphicsUnit.Pixel);
                        Color oldColor = Color.FromArgb(210, 10, 44, 10);
                        Pen p = new Pen(Color.FromArgb(180,
                            Color.LimeGreen));
                        // The origin is at the bottom centre, 20 pixels above the bottom edge, and
                        // the half-disc is drawn above it.
                        int centerx = b.Width / 2;
                        int centery = b.Height - 20;
                        Point origin = new Point(centerx, centery);

                        double minReading = double.MaxValue;
                        double minAngle = 0;
                        

                        //Draw circles each 10 centimeters
                        for (int r = 10; r <= range; r += 10)
                        {
                            // Draws the upper half of each range ring (start 180°, sweep 180°)
                            // every 10 cm, with distance labels on both sides every 20 cm.
                            float mr = (float)(r * scale);
                            g.DrawArc(p, (float)(centerx - mr), (float)(centery - mr), (float)(2 * mr), (float)(2 * mr), 180f, 180f);
                            if (r % 20 == 0)
                            {
                                g.DrawString(r.ToString(), f, Brushes.LimeGreen, (float)(centerx - mr), centery, sf);
                                g.DrawString(r.ToString(), f, Brushes.LimeGreen, (float)(centerx + mr), centery, sf);
                            }
                        }
                        g.DrawString("Range (cm)", f, Brushes.LimeGreen, (float)(centerx), centery, sf);

                        //Draw lines each 30 degrees
                        for (double rad = 0; rad <= Math.PI; rad += Math.PI / 6)
                        {
                            // Spokes every 30°. Because x is subtracted, rad 0 lies at the left
                            // edge. Labels read rad in degrees minus 90, so π/6 on the left shows
                            // -60°, and the two flat end spokes are unlabelled.
                            double x = Math.Cos(rad);
                            double y = Math.Sin(rad);
                            float mr = (float)(range * scale);
                            Point p2 = new Point((int)(centerx - Math.Round(x * mr)), -(int)((int)Math.Round(y * mr) - centery));
                            g.DrawLine(p, origin, p2);
                            if (rad != 0 && rad != Math.PI)
                            {
                                PointF textPos = new PointF((float)(centerx - x * (mr + 14)), (float)(centery - y * (mr + 14)));
                                g.DrawString((rad * 180 / Math.PI -90).ToString("0") + "°", f, Brushes.LimeGreen, textPos, sf);
                            }
                        }

                        //Plot every segment
                        for (int i = 0; i < n; i++)
                        {
                            // Each slot's start angle is the offset plus i steps, for example 255°
                            // + i × 1°, wrapped into the range 0 to 2π.
                            double rad = angularOffset + i * angularResolution;
                            while (rad > 2 * Math.PI)
                            {
                                rad -= 2 * Math.PI;
                            }
                            while (rad < 0)
                            {
                                rad += 2 * Math.PI;
                            }
                            double distance = sb.DistanceMeasurements[i];
                            // Zero means the slot has no reading yet, so it is neither drawn nor
                            // counted toward the shortest reading.
                            if (distance > 0)
                            {
                                if (distance < minReading)
                                {
                                    minReading = distance;
                                    minAngle = rad;
                                }
                                // Age of the slot's reading in milliseconds (ticks / 10000),
                                // measured to the time the map started.
                                int age = (int)((now.Ticks - sb.Timestamps[i].Ticks) / (10000));
                                // The colour fades from LimeGreen to dark green over three pan
                                // times, 12000 ms with the defaults, so stale slots stand out.
                                Color c = ColorFromValueInRange(Color.LimeGreen, oldColor, 0,
                                    _state.PanTime * 3, age, 210);
                                Brush brush = new SolidBrush(c);
                                // Fills a wedge of radius distance × scale, starting at the slot
                                // angle in degrees and sweeping AngularResolution degrees.
                                g.FillPie(brush, (float)(centerx - distance * scale), (float)(centery - distance * scale), (float)(distance * 2 * scale), (float)(distance * 2 * scale), (float)(rad * 180d / Math.PI), (float)(sb.State.AngularResolution));
                            }
                        }

                        // Skips the caption when no slot held a reading.
                        if (minReading > 0 && minReading < double.MaxValue)
                        {
                            // The angle is reported relative to straight up: a slot at 255° shows
                            // as -15°.
                            g.DrawString("Shortest reading: " + minReading.ToString("0") + "cm at " + ((minAngle - 3 * Math.PI / 2) * 180 / Math.PI).ToString("0") + "°", f, Brushes.LimeGreen, new Point(5, 5));
                        }

                    }

                    // The bitmap is encoded as PNG into memory and the stream is rewound so that
                    // SendPng reads it from the start. The bitmap is disposed on leaving the using
                    // block, and the caller owns the stream.
                    stream = new MemoryStream();
                    b.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    stream.Position = 0;
            }
            return stream;
        }

        /// <summary>
        /// Linear scan of the installed encoders for an exact MIME type match. Returns null when
        /// none matches.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Linear blend in integer arithmetic. At or before rangeStart it returns color1, and at or
        /// after rangeEnd color2, each with its own alpha. Between them the alpha is transparency.
        /// At age 6000 of 12000: R = (50×6000 + 10×6000)/12000 = 30, G = (205×6000 + 44×6000)/12000
        /// = 124, B = 30.
        /// </summary>
        private static Color ColorFromValueInRange(Color color1, Color color2, int rangeStart, int rangeEnd, int value, int transparency)
        {
            if (value <= rangeStart)
            {
                return color1;
            }
            if (value >= rangeEnd)
            {
                return color2;
            }

            int range = rangeEnd - rangeStart;
            int intervalStart = value - rangeStart;

            int r = (color1.R * (range - intervalStart) + color2.R * intervalStart) / range;
            int g = (color1.G * (range - intervalStart) + color2.G * intervalStart) / range;
            int b = (color1.B * (range - intervalStart) + color2.B * intervalStart) / range;

            return Color.FromArgb(transparency, r, g, b);
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> EnableHandler(Enable enable)
        {
            // Only a false-to-true change posts StartPan, so enabling an already enabled service
            // does not start a second loop. Disabling lets the current sweep's EndPan end the
            // chain.
            if (enable.Body.Enabled && !_state.Enabled)
            {
                // Start the pan if it wasn't already started
                _internalPort.Post(new StartPan());
            }
            _state.Enabled = enable.Body.Enabled;
            if (enable.ResponsePort != null)
            {
                enable.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetPanConfigHandler(SetPanConfig setPanConfig)
        {
            // New values take effect at the next StartPan; the running sweep keeps its old speed
            // and target. SensorNotificationHandler, however, uses the new PanTime at once.
            _state.ServoChannel = setPanConfig.Body.ServoChannel;
            _state.PanTime = setPanConfig.Body.PanTime;
            _state.MinPulseWidth = setPanConfig.Body.MinPulseWidth;
            _state.MaxPulseWidth = setPanConfig.Body.MaxPulseWidth;
            if (setPanConfig.ResponsePort != null)
            {
                setPanConfig.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetDrawScaleHandler(SetDrawScale setDrawScale)
        {
            // Applies to the next generated map.
            _state.DrawScale = setDrawScale.Body.DrawScale;
            if (setDrawScale.ResponsePort != null)
            {
                setDrawScale.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }

            yield break;
        }
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetHardwareIdentifiersHandler(SetHardwareIdentifiers setHardwareIdentifiers)
        {
            // For each identifier being removed, the first buffer whose State carries it is
            // dropped.
            foreach (int i in _state.HardwareIdentifiers)
            {
                if (!setHardwareIdentifiers.Body.HardwareIdentifiers.Contains(i))
                {
                    int sonarIndex = _state.Sonars.FindIndex(delegate(SonarBuffer sb) { return sb.State.HardwareIdentifier == i; });
                    if (sonarIndex >= 0 && sonarIndex < _state.Sonars.Count)
                    {
                        _state.Sonars.RemoveAt(sonarIndex);
                    }           
                }
            }

            // Checks against the old list, so it has to run before the list is replaced below. One
            // SubscribeToSonars is queued for each newly added identifier and handled after this
            // handler returns.
            foreach(int i in setHardwareIdentifiers.Body.HardwareIdentifiers)
            {
                if (!_state.HardwareIdentifiers.Contains(i))
                {
                    _internalPort.Post(new SubscribeToSonars());
                }
            }
            _state.HardwareIdentifiers = setHardwareIdentifiers.Body.HardwareIdentifiers;
            if (setHardwareIdentifiers.ResponsePort != null)
            {
                setHardwareIdentifiers.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetServoPoseHandler(SetServoPose setServoPose)
        {
            // Sets the servo's mounting pose, whose position offsets the published sonar position
            // in SensorNotificationHandler.
            _state.ServoPose = setServoPose.Body.ServoPose;
            if (setServoPose.ResponsePort != null)
            {
                setServoPose.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        public IEnumerator<ITask> SonarGetHandler(GenericSensor.Get get)
        {
            // Returns the latest published reading, relabelled and reposed by
            // SensorNotificationHandler.
            get.ResponsePort.Post(_state.SonarState);
            yield break;
        }

        public IEnumerator<ITask> SonarHttpGetHandler(HttpGet httpGet)
        {
            // HTTP GET on "/sonar" returns the published reading as XML, with no transform.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state.SonarState));
            yield break;
        }

        public IEnumerator<ITask> SonarReplaceHandler(GenericSensor.Replace replace)
        {
            LogInfo("SonarPan: The sonar replace handler is not implemented");
            yield break;
        }

        public IEnumerator<ITask> SonarSubscribeHandler(GenericSensor.Subscribe subscribe)
        {
            // SubscribeHelper registers the subscriber with the subscription manager. On success
            // the subscriber is sent the current output state as a replace, so it starts with a
            // value.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    _subMgrPort.Post(new submgr.Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state.SonarState, null));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        public IEnumerator<ITask> SonarReliableSubscribeHandler(GenericSensor.ReliableSubscribe subscribe)
        {
            // Same as SonarSubscribeHandler, for reliable subscriptions.
            yield return Arbiter.Choice(
                SubscribeHelper(_subMgrPort, subscribe.Body, subscribe.ResponsePort),
                delegate(SuccessResult success)
                {
                    _subMgrPort.Post(new submgr.Submit(subscribe.Body.Subscriber, DsspActions.ReplaceRequest, _state.SonarState, null));
                },
                delegate(Exception fault)
                {
                    LogError(fault);
                }
            );
        }

        // Debugging code
        private Microsoft.Xna.Framework.Vector3 GetEulerAngles(Microsoft.Xna.Framework.Quaternion q)
        {
            
    // Uses Atan rather than Atan2, so yaw and pitch come back in (-π/2, π/2). The identity
    // quaternion gives (0, 0, 0). The result feeds only the log entry in
    // SensorNotificationHandler.
    double yaw = Math.Atan(2*(q.X*q.Y+q.W*q.Z)/(q.W*q.W+q.X*q.X-q.Y*q.Y-q.Z*q.Z));
    double roll = Math.Asin(-2*(q.X*q.Z-q.W*q.Y));
    double pitch = Math.Atan(2*(q.W*q.X+q.Y*q.Z)/(q.W*q.W-q.X*q.X-q.Y*q.Y+q.Z*q.Z));
            return new Microsoft.Xna.Framework.Vector3( (float)yaw, (float)roll, (float)pitch );
        }
    }

}
