/*
 * Sweeps a sonar sensor back and forth on a pan servo driven through an SD21 servo-controller
 * partner, files each sonar reading into an angular segment by how long after the sweep began it
 * arrived, and serves the result as service state or as a PNG radar-style map. StartPan sets the
 * pan servo's speed and target end and arms a timer. The timer posts EndPan, which flips the
 * direction and posts StartPan again, so the sweep loops for as long as Enabled stays true. Sonar
 * notifications, the pan handlers and form posts run as exclusive handlers on one interleave and
 * share _state, while GET requests read it as concurrent handlers.
 */
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using Microsoft.Robotics.PhysicalModel.Proxy;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using SD21Hw = Galroro.Services.SD21.Hardware.Proxy;
using SonarProxy = Microsoft.Robotics.Services.Sonar.Proxy;
using W3C.Soap;

namespace Galroro.Services.SD21.Services
{
    [DisplayName("Galroro SD21SonarPanTilt")]
    [Description("The SD21SonarPanTilt Service")]
    [Contract(Contract.Identifier)]
    public class GalroroSD21SonarPanTilt : DsspServiceBase
    {
        /// <summary>
        /// Start fills in defaults when this is null at startup; otherwise the values loaded here
        /// are kept, apart from the sweep fields that Start always resets.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "Galroro.Services.SD21.SonarPanTilt.xml")]
        SD21SonarPanTiltState _state = new SD21SonarPanTiltState();

        /// <summary>
        /// Compared against the lowercased request path, so these must stay lowercase to ever
        /// match.
        /// </summary>
        static readonly string _root = "/sd21sonarpantilt";
        static readonly string _map = "/sd21sonarpantilt/map.png";
        /// <summary>
        /// XSLT applied to the state for the HTML view of the root path and for POST responses; the
        /// /raw path returns the state without it.
        /// </summary>
        const string _transform = "/resources/SD21SonarPanTilt/Galroro.Services.SD21.Services.SD21SonarPanTilt.xslt";

        /// <summary>
        /// Kept so the sonar notification receiver can be merged into the same interleave once the
        /// subscription succeeds.
        /// </summary>
        Interleave _mainInterleave;

        /// <summary>
        /// Receives the speed and position commands for the pan servo channel.
        /// </summary>
        [Partner("SD21Hardware", Contract = SD21Hw.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private SD21Hw.SD21HardwareOperations _sd21Port = new SD21Hw.SD21HardwareOperations();

        /// <summary>
        /// Subscribed to in Start; its Replace notifications are what fill the measurement arrays.
        /// </summary>
        [Partner("Sonar", Contract = SonarProxy.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways, Optional = false)]
        private SonarProxy.SonarOperations _sonarPort = new SonarProxy.SonarOperations();

        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// False until the first accepted reading, which makes that reading copy the sonar's pose
        /// and maximum distance into the state.
        /// </summary>
        bool sonarConnected = false;

        /// <summary>
        /// Incremented by every sweep start; a sweep's timer ends the sweep only if no later
        /// StartPan has run since it was armed.
        /// </summary>
        int _panGeneration = 0;

        [ServicePort("/SD21SonarPanTilt", AllowMultipleInstances = false)]
        private SD21SonarPanTiltOperations _mainPort = new SD21SonarPanTiltOperations();

        public GalroroSD21SonarPanTilt(DsspServiceCreationPort creationPort)
            : base(creationPort)
        {
        }

        protected override void Start()
        {
            // Defaults give 180 / 10 = 18 segments and a pan from pulse 1000 to 2000 over 4000 ms.
            if (_state == null)
            {
                _state = new SD21SonarPanTiltState();
                _state.AngularRange = 180;
                _state.AngularResolution = 10.0;
                _state.PanMin = 1000;
                _state.PanMax = 2000;
                _state.TiltServoChannel = 1;
                _state.PanServoChannel = 0;
                _state.TiltMin = 1200;
                _state.TiltMax = 1800;
                _state.PanTime = 4000;
                _state.Timestamp = DateTime.MinValue;
                _state.DistanceMeasurements = new int[CalculateNumSegments()];
                _state.Timestamps = new DateTime[_state.DistanceMeasurements.Length];
                _state.PanningRight = true;
                _state.MaxDistance = 2;
                _state.SonarPose = new Pose();
                _state.DrawScale = 1d;
                _state.Enabled = true;
            }
            // Runs even with loaded state: the arrays are sized from the current range and
            // resolution, old readings are dropped, and the first sweep always goes right.
            _state.Timestamp = DateTime.MinValue;
            _state.DistanceMeasurements = new int[CalculateNumSegments()];
            _state.Timestamps = new DateTime[_state.DistanceMeasurements.Length];
            _state.PanningRight = true;
            base.SaveState(_state);

            // Must come before SubscribeToSonar, whose success handler combines the notification
            // receiver into this interleave.
            _mainInterleave = base.ActivateDsspOperationHandlers();
            SubscribeToSonar();
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            base.MountEmbeddedResources("/SD21SonarPanTilt");

            // Starts the pan loop; StartPan does nothing but reply if Enabled is false.
            _mainPort.Post(new StartPan());            


            base.DirectoryInsert();

            LogInfo(LogGroups.Console, "Service uri: ");
        }


        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // Lowercasing makes the path match case-insensitive; the query string is not part of
            // AbsolutePath.
            string uri = httpGet.Body.Context.Request.Url.AbsolutePath.ToLowerInvariant();
            if (uri == _map)
            {
                // The map is redrawn from the current state on every request.
                Stream stream = GenerateMap();

                if (stream != null)
                {
                    SendPng(httpGet.Body.Context, stream);
                }
                else
                {
                    httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.ExpectationFailed, "failure"));
                }
            }
            else if (uri == _root || uri == _root + "/")
            {
                HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, this._state, _transform);
                httpGet.ResponsePort.Post(response);
            }
            else if (uri == _root + "/raw")
            {
                HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, this._state);
                httpGet.ResponsePort.Post(response);
            }
            yield break;
        }

        private void SendPng(HttpListenerContext context, Stream stream)
        {
            // Hands the PNG to the HTTP utilities service to write; the stream is closed whether
            // the write succeeds or fails.
            WriteResponseFromStream writer = new WriteResponseFromStream(context, stream, "image/png");
            _httpUtilities.Post(writer);
            Activate(Arbiter.Choice(
                writer.ResultPort,
                delegate(Stream res)
                {
                    stream.Close();
                },
                delegate(Exception e)
                {
                    stream.Close();
                    LogError(e);
                }
                ));
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // Form fields are read asynchronously; this exclusive handler holds off other state
            // changes until the choice below has run.
            ReadFormData readForm = new ReadFormData(httpPost.Body.Context);
            _httpUtilities.Post(readForm);
            yield return Arbiter.Choice(
                readForm.ResultPort, 
                delegate(NameValueCollection parameters)
                {
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        LogInfo(parameters.Keys[i] + " " + parameters[i]);
                    }                     
                    // An EnabledChange field means the form toggles Enabled; a missing Enabled
                    // field counts as "off", as an unchecked checkbox sends nothing.
                    if (!string.IsNullOrEmpty(parameters["EnabledChange"]))
                    {
                        if ((parameters["Enabled"] ?? "off") == "on")
                        {
                            _state.Enabled = true;
                            // Re-enabling must restart the pan loop, because EndPan stops posting
                            // StartPan while disabled.
                            _mainPort.Post(new StartPan());
                        }
                        else
                        {
                            _state.Enabled = false;
                        }
                    }
                    else
                    {
                        // Otherwise only one setting is applied per post: the first field, in this
                        // order, that is present and parses.
                        int integerParameter;
                        double doubleParameter;
                        if (!string.IsNullOrEmpty(parameters["DrawScale"]) && double.TryParse(parameters["DrawScale"], out doubleParameter))
                        {
                            // Scales below 0.25 are raised to it, e.g. 0.1 becomes 0.25, so the
                            // map never shrinks further.
                            _state.DrawScale = Math.Max(doubleParameter, 0.25);
                        }
                        else if (!string.IsNullOrEmpty(parameters["PanTime"]) && int.TryParse(parameters["PanTime"], out integerParameter))
                        {
                            _state.PanTime = integerParameter;
                        }
                        else if (!string.IsNullOrEmpty(parameters["PanMin"]) && int.TryParse(parameters["PanMin"], out integerParameter))
                        {
                            _state.PanMin = integerParameter;
                        }
                        else if (!string.IsNullOrEmpty(parameters["PanMax"]) && int.TryParse(parameters["PanMax"], out integerParameter))
                        {
                            _state.PanMax = integerParameter;
                        }
                        else if (!string.IsNullOrEmpty(parameters["TiltMin"]) && int.TryParse(parameters["TiltMin"], out integerParameter))
                        {
                            _state.TiltMin = integerParameter;
                        }
                        else if (!string.IsNullOrEmpty(parameters["TiltMax"]) && int.TryParse(parameters["TiltMax"], out integerParameter))
                        {
                            _state.TiltMax = integerParameter;
                        }
                        else if (!string.IsNullOrEmpty(parameters["AngularRange"]) && int.TryParse(parameters["AngularRange"], out integerParameter))
                        {
                            _state.AngularRange = integerParameter;
                            // The segment count depends on the range, so the arrays are
                            // reallocated and earlier readings are lost, e.g. range 90 at
                            // resolution 10 gives 9 segments.
                            _state.DistanceMeasurements = new int[CalculateNumSegments()];
                            _state.Timestamps = new DateTime[_state.DistanceMeasurements.Length];
                        }
                        else if (!string.IsNullOrEmpty(parameters["AngularResolution"]) && double.TryParse(parameters["AngularResolution"], out doubleParameter))
                        {
                            _state.AngularResolution = doubleParameter;
                            // Same reallocation as for the range, e.g. 180 at resolution 7.5 gives
                            // 24 segments.
                            _state.DistanceMeasurements = new int[CalculateNumSegments()];
                            _state.Timestamps = new DateTime[_state.DistanceMeasurements.Length];
                        }
                        else if (!string.IsNullOrEmpty(parameters["PanServoChannel"]) && int.TryParse(parameters["PanServoChannel"], out integerParameter))
                        {
                            _state.PanServoChannel = integerParameter;
                        }
                        else if (!string.IsNullOrEmpty(parameters["TiltServoChannel"]) && int.TryParse(parameters["TiltServoChannel"], out integerParameter))
                        {
                            _state.TiltServoChannel = integerParameter;
                        }
                    }
                    
                    // The changed state is saved and returned through the XSLT view.
                    SaveState(_state);
                    HttpPostSuccess(httpPost);
                },
                delegate(Exception Failure)
                {
                    HttpPostFailure(httpPost, "Could not parse form");
                    LogError(Failure.Message);
                }
                );
            yield break;
        }

        private void SubscribeToSonar()
        {
            // A separate port receives the notifications so they can be routed through the main
            // interleave.
            SonarProxy.SonarOperations _notifictationPort = new SonarProxy.SonarOperations();

            Activate(Arbiter.Choice(
                _sonarPort.Subscribe(new SubscribeRequestType(), _notifictationPort),
                delegate(SubscribeResponseType Rsp)
                {
                    LogInfo("sonar subscription success");
                    // A persistent exclusive receiver serializes each notification with the other
                    // exclusive handlers that change _state.
                    _mainInterleave.CombineWith(                        
                        Arbiter.Interleave(
                            new TeardownReceiverGroup(),
                            new ExclusiveReceiverGroup(
                                Arbiter.Receive<SonarProxy.Replace>(true, _notifictationPort, SensorNotificationHandler)
                            ),
                            new ConcurrentReceiverGroup()
                        )
                    );
                }
                , delegate(W3C.Soap.Fault F)
                {
                    LogError("subscription to sonar failed");
                }));
        }

        public void SensorNotificationHandler(SonarProxy.Replace replace)
        {
            if (_state.Enabled)
            {
                // Whole milliseconds per segment, by integer division: 4000 / 18 = 222.
                int segmentLength = _state.PanTime / _state.DistanceMeasurements.Length;
                int measurementIndex;
                // Readings stamped at or before the sweep start, or arriving before any sweep has
                // set a start time, are dropped.
                if (replace.Body.TimeStamp.Ticks > _state.StartTime.Ticks && _state.StartTime.Ticks != 0)
                {
                    // Elapsed ticks over segment ticks, floored: a reading 1000 ms into the sweep
                    // gives 1000 / 222 ≈ 4.5, so segment 4.
                    measurementIndex = (int)Math.Floor(Math.Abs((replace.Body.TimeStamp.Ticks - _state.StartTime.Ticks) / (segmentLength * (double)TimeSpan.TicksPerMillisecond)));
                    if (measurementIndex >= _state.DistanceMeasurements.Length)
                    {
                        LogError("Segment Index too high " + measurementIndex);
                        // A reading after the nominal sweep end, e.g. while EndPan is still
                        // pending, is placed in the last segment.
                        measurementIndex = _state.DistanceMeasurements.Length - 1;
                    }
                    
                    if (!_state.PanningRight)
                    {
                        // A leftward sweep covers the segments in reverse, e.g. index 4 of 18
                        // becomes 13, so each index always means the same direction.
                        measurementIndex = _state.DistanceMeasurements.Length - measurementIndex - 1;
                    }

                    // Meters become whole centimeters, e.g. 0.734 gives 73.
                    _state.DistanceMeasurements[measurementIndex] = (int)Math.Round(replace.Body.DistanceMeasurement * 100);
                    _state.Timestamps[measurementIndex] = replace.Body.TimeStamp;
                    _state.Timestamp = replace.Body.TimeStamp;
                    // On the first reading, or when the hardware identifier changes, the sonar's
                    // pose and range are copied and the state is saved.
                    if (!sonarConnected || replace.Body.HardwareIdentifier != _state.HardwareIdentifier)
                    {
                        sonarConnected = true;
                        _state.HardwareIdentifier = replace.Body.HardwareIdentifier;
                        _state.SonarPose = replace.Body.Pose;
                        _state.MaxDistance = replace.Body.MaxDistance;
                        SaveState(_state);
                    }
                }
            }
        }
        

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> StartPanHandler(StartPan startPan)
        {
            if (_state.Enabled)
            {
                // Set the pan servo speed appropriately so that it reaches it's end just as we timeout
                SD21Hw.SetServoSpeed setPanSpeed = new SD21Hw.SetServoSpeed();
                setPanSpeed.Body.ServoIndex = _state.PanServoChannel;
                // Pulse span over sweep time, e.g. 20 × 1000 / 4000 = 5; a fault from the
                // controller is ignored and the sweep continues.
                setPanSpeed.Body.Speed = CalculateServoSpeedSetting(_state.PanMax - _state.PanMin, _state.PanTime);
                _sd21Port.Post(setPanSpeed);
                yield return Arbiter.Choice(
                    setPanSpeed.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) { },
                    delegate(W3C.Soap.Fault f) { });

                SD21Hw.SetServoPosition setPanPosition = new SD21Hw.SetServoPosition();
                setPanPosition.Body.ServoIndex = _state.PanServoChannel;
                // Rightward sweeps drive to PanMax, leftward to PanMin.
                setPanPosition.Body.Position = _state.PanningRight ? _state.PanMax : _state.PanMin;
                _sd21Port.Post(setPanPosition);
                yield return Arbiter.Choice(
                    setPanPosition.ResponsePort,
                    delegate(DefaultUpdateResponseType dsrt) {
                        // The start time is only set when the position command succeeds; after a
                        // fault the previous StartTime stays in use.
                        _state.StartTime = DateTime.Now;
                        _state.EndTime = _state.StartTime.AddMilliseconds(_state.PanTime);
                    },
                    delegate(W3C.Soap.Fault f) { });
                
                // The captured value lets the timer tell whether a newer StartPan has superseded
                // this sweep.
                int panGeneration = ++_panGeneration;
                // One-shot timer that fires PanTime milliseconds after the servo was sent to its
                // end.
                Activate(Arbiter.Receive<DateTime>(false,
                    TimeoutPort(_state.PanTime),
                    delegate(DateTime time)
                    {
                        if (panGeneration == _panGeneration)
                        {
                            _mainPort.Post(new EndPan());
                        }
                    }
                ));
                
            }
            // Replies only when the message carries a response port.
            if (startPan.ResponsePort != null)
            {
                startPan.ResponsePort.Post(DefaultSubmitResponseType.Instance);
            }
            
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> EndPanHandler(EndPan endPan)
        {
            if (_state.Enabled)
            {
                // The start time is reset right away so readings that arrive before StartPan's own
                // reset are timed from the new sweep; when disabled, the loop stops here.
                _state.StartTime = DateTime.Now;
                _state.PanningRight = !_state.PanningRight;
                SaveState(_state);
                _mainPort.Post(new StartPan());
            }
            if (endPan.ResponsePort != null)
            {
                endPan.ResponsePort.Post(DefaultSubmitResponseType.Instance);
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Returns the live state object rather than building a new one.
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The state is taken as sent; its measurement arrays are not resized from its range
            // and resolution.
            _state = replace.Body;
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        private void HttpPostSuccess(HttpPost httpPost)
        {
            HttpResponseType response = new HttpResponseType(HttpStatusCode.OK, _state, _transform);
            httpPost.ResponsePort.Post(response);
        }

        private static void HttpPostFailure(HttpPost httpPost, string failureReason)
        {
            // A receiver fault with OperationFailed is returned with status ExpectationFailed.
            HttpResponseType response = new HttpResponseType(HttpStatusCode.ExpectationFailed, W3C.Soap.Fault.FromCodeSubcodeReason(W3C.Soap.FaultCodes.Receiver, DsspFaultCodes.OperationFailed, failureReason));
            httpPost.ResponsePort.Post(response);
        }

        private int CalculateServoSpeedSetting(int pulseChange, int changeTime)
        {
            // Scales the pulse change by 20 over the time, e.g. 600 over 3000 ms gives 4.
            return (int)Math.Round(20.0 * pulseChange/changeTime);
        }

        private int CalculateNumSegments()
        {
            // Rounded ratio, e.g. 180 / 10 = 18, 100 / 30 = 3.33 gives 3.
            return (int)Math.Round(_state.AngularRange / _state.AngularResolution);
        }


        private Stream GenerateMap()
        {
            int numSegments = _state.DistanceMeasurements.Length;
            // Radians per segment, e.g. 10 degrees gives π / 18.
            double segmentSize = (_state.AngularResolution / 180) * Math.PI;
            // GDI+ angles run clockwise from the positive x axis and y grows downward, so 270
            // degrees points straight up; a 180 range starts at 180 degrees, the left horizontal.
            // AngularRange / 2 is integer division.
            double segmentStart = (360 - 90 - ((_state.AngularRange / 2))) * Math.PI / 180;
            // Full scale in centimeters with a floor of 50, e.g. a 2 m sonar gives 200.
            int fullScaleDistance = (int)Math.Max(Math.Round(_state.MaxDistance * 100), 50);
            DateTime now = DateTime.Now;

            double drawScale = _state.DrawScale;

            MemoryStream memStream = null;

            // Width covers both sides plus margin and height one radius plus label room, e.g. 200
            // cm at scale 1 gives 420 × 240.
            using (Bitmap bitmap = new Bitmap((int)Math.Round((fullScaleDistance*2) * drawScale) + 20, (int)Math.Round(fullScaleDistance * drawScale) + 40))
            {
                using (Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    g.Clear(System.Drawing.Color.Black);

                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    Font sansSerifFont = new Font(FontFamily.GenericSansSerif, 9, System.Drawing.GraphicsUnit.Pixel);

                    Color color = System.Drawing.Color.FromArgb(210, 10, 44, 10);
                    
                    Pen olivePen = new Pen(System.Drawing.Color.FromArgb(180, System.Drawing.Color.LimeGreen));

                    // The sonar origin sits at bottom center, 20 pixels above the lower edge,
                    // leaving room for range labels.
                    int szX = bitmap.Width / 2;
                    int szY = bitmap.Height - 20;
                    Point p = new Point(szX, szY);

                    double min = Double.MaxValue;
                    double minSegment = 0;
                    // Half-circle rings every 10 cm over the upper half (180 to 360 degrees), with
                    // labels every 20 cm on both sides of the baseline.
                    for (int x = 10; x <= fullScaleDistance; x += 10)
                    {
                        double i = x * drawScale;
                        g.DrawArc(olivePen,
                            (float)(szX - i),
                            (float)(szY - i), (float)(i * 2), (float)(i * 2),
                            180, 180);
                        if (x % 20 == 0)
                        {
                            g.DrawString((x).ToString(), sansSerifFont, System.Drawing.Brushes.LimeGreen, (float)(szX - i), szY, format);
                            g.DrawString((x).ToString(), sansSerifFont, System.Drawing.Brushes.LimeGreen, (float)(szX + i), szY, format);
                        }                        
                    }
                    //draw diameter markers
                    g.DrawString("Range (cm)", sansSerifFont, System.Drawing.Brushes.LimeGreen, szX, szY, format);

                    // Spokes every 30 degrees; the label subtracts 90 so straight up reads 0 and
                    // the left spoke at j = π / 6 reads -60.
                    for (double j = 0; j <= Math.PI; j += (Math.PI / 6))
                    {
                        double a = Math.Cos(j);
                        double b = Math.Sin(j);
                        double scale = fullScaleDistance * drawScale;
                        Point p2 = new Point(szX - (int)Math.Round(a * scale),
                            szY - (int)Math.Round(b * scale));

                        g.DrawLine(olivePen, p, p2);

                        // The two horizontal spokes get no label.
                        if (j != 0 && j != Math.PI)
                        {
                            PointF p3 = new PointF((float)(szX - (a * (scale + 14))),
                                (float)(szY - (b * (scale + 14))));
                            g.DrawString((j * 180 / Math.PI - 90).ToString("0") + "°", sansSerifFont, System.Drawing.Brushes.LimeGreen, p3, format);
                        }
                    }
                    // Each segment is drawn as a wedge AngularResolution degrees wide, reaching
                    // out to its reading.
                    for (int j = 0; j < numSegments; j++)
                    {
                        double angle = (segmentStart + (j * segmentSize));
                        // Brings the angle into 0 to 2π before the degree conversion.
                        while (angle > 2 * Math.PI)
                        {
                            angle -= 2 * Math.PI;
                        }
                        while (angle < 0)
                        {
                            angle += 2 * Math.PI;
                        }

                        double valueM = (double)_state.DistanceMeasurements[j];
                        // Zero readings, empty segments included, are neither drawn nor counted
                        // for the shortest reading.
                        if (valueM > 0.0)
                        {
                            if (valueM < min)
                            {
                                min = valueM;
                                minSegment = angle;
                            }
                            // Age in milliseconds, which fades the wedge from LimeGreen toward dim
                            // green over three sweeps (12000 ms by default).
                            int age = (int)((now.Ticks - _state.Timestamps[j].Ticks) / TimeSpan.TicksPerMillisecond);
                            Color drawColor = ColorFromValueInRange(System.Drawing.Color.LimeGreen, color, 0, _state.PanTime * 3, age, 210);
                            Brush whiteBrush = new SolidBrush(drawColor);
                            g.FillPie(whiteBrush,
                                (float)(szX - valueM * drawScale),
                                (float)(szY - valueM * drawScale),
                                (float)(valueM * 2 * drawScale),
                                (float)(valueM * 2 * drawScale),
                                (float)(angle * 180 / Math.PI),
                                (float)_state.AngularResolution);
                        }
                    }

                    if (min > 0 && min < Double.MaxValue)
                    {
                        // The angle is given relative to straight up, e.g. a segment starting at π
                        // reads -90 degrees.
                        g.DrawString("Shortest reading: " + min.ToString("0") + "cm at " + ((minSegment - (3*Math.PI/2)) * 180 / Math.PI).ToString("0") + "°", sansSerifFont, System.Drawing.Brushes.LimeGreen, new Point(5, 5));
                    }
                }
                // Saved after the Graphics is disposed; the position is rewound so the writer
                // reads from the start.
                memStream = new MemoryStream();
                bitmap.Save(memStream, ImageFormat.Png);
                memStream.Position = 0;
            }
            return memStream;
        }
        /// <summary>
        /// Linear search of the installed encoders; returns the first with a matching MIME type, or
        /// null.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Linear blend from color1 at rangeStart to color2 at rangeEnd; values at or beyond either
        /// end return that color unchanged with its own alpha.
        /// </summary>
        private Color ColorFromValueInRange(Color color1, Color color2, int rangeStart, int rangeEnd, int value, int transparency)
        {
            if (value <= rangeStart)
            {
                return color1;
            }
            else if (value >= rangeEnd)
            {
                return color2;
            }

            // E.g. LimeGreen (50, 205, 50) toward (10, 44, 10) at 6000 of 12000 gives R = 30 and G
            // = 249 × 6000 / 12000 = 124 by integer division.
            int rangeSize = rangeEnd - rangeStart;
            int posInRange = value - rangeStart;
            int newR = ((color1.R * (rangeSize - posInRange)) + (color2.R * posInRange)) / rangeSize;
            int newG = ((color1.G * (rangeSize - posInRange)) + (color2.G * posInRange)) / rangeSize;
            int newB = ((color1.B * (rangeSize - posInRange)) + (color2.B * posInRange)) / rangeSize;
            
            return System.Drawing.Color.FromArgb(transparency, newR, newG, newB);
        }
    }
}
