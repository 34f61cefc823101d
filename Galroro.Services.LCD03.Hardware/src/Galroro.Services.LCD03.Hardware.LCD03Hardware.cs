#define TRACE

using xml=System.Xml;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using Microsoft.Ccr.Core;
using Microsoft.Ccr.Core.Arbiters;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using System.Text;
using W3C.Soap;

using generici2c = Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.LCD03.Hardware
{

    /// <summary>
    /// Main class for the LCD03 hardware service.
    /// Talks to the LCD03 display through the Generic I2C service
    /// </summary>
    [DisplayName("Galroro LCD03Hardware")]
    [Description("Controls the LCD03 display")]
    [Contract(Contract.Identifier)]
    public class LCD03Hardware : DsspServiceBase
    {
        private const string _transform = "/resources/LCD03Hardware/Galroro.Services.LCD03.Hardware.LCD03Hardware.xslt";

        /// <summary>
        /// The state of the lcd03 device
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = "store\\Galroro.Services.LCD03.Hardware.xml")]
        LCD03HardwareState _state = new LCD03HardwareState();
        /// <summary>
        /// An instance of the DSS HTTP utilities service
        /// </summary>
        DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Used to talk to the Generic_I2C service
        /// </summary>
        [Partner("GenericI2C", Contract = generici2c.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.CreateAlways)]
        private generici2c.GenericI2COperations _i2cPort = new Generic.Protocols.I2C.Proxy.GenericI2COperations();

        [ServicePort("/LCD03Hardware", AllowMultipleInstances = false)]
        private LCD03HardwareOperations _mainPort = new LCD03HardwareOperations();

        /// <summary>
        /// Service constructor
        /// </summary>
		public LCD03Hardware(DsspServiceCreationPort creationPort) : 
				base(creationPort)
		{
		}

		/// <summary>
		/// Service start
		/// </summary>
		protected override void Start()
		{
            // Listen on the main port for requests and call the appropriate handler.
            // See the LCD03HardwareTypes.cs file for a description of all the available
            // request calls.  Also see inside the handlers that they process as well.
            if (_state == null)
            {
                // An optional initial-state partner may leave the field null when no stored file
                // loads, so defaults are created and saved for the next start.
                _state = new LCD03HardwareState();
                SaveState(_state);
            }

            // Handlers are activated before the directory entry is made, so requests can be served
            // as soon as the service is visible.
            base.ActivateDsspOperationHandlers();


            // register the service and publish a statement describing this service
            base.DirectoryInsert();

            // create an http channel 
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);

            // add a namespace for the embeded resources (LCD03Hardware.html and LCD03Hardware.xslt)
            base.MountEmbeddedResources("/LCD03Hardware");
		}

        /// <summary>
        /// Get handler
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // The live state object is posted, not a copy.
            get.ResponsePort.Post(_state);
            yield break;
        }

        /// <summary>
        /// HTTP Get handler
        /// </summary>
        /// <param name="httpGet"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            // The XSLT path lets a browser render the state as the embedded form page.
            httpGet.ResponsePort.Post(new HttpResponseType(HttpStatusCode.OK, _state, _transform));

            yield break;
        }

        /// <summary>
        /// Sends a char string to the I2C device
        /// </summary>
        /// <param name="updateDisplayText"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> UpdateDisplayTextHandler(UpdateDisplayText updateDisplayText)
        {
            Console.Out.WriteLine("Trying a write");
            //convert data into bytes
            List<byte> data= new List<byte>();
            // This byte is sent ahead of the text on every write, so each update starts from the
            // same display command instead of appending to what is already shown.
            data.Add(0xC);
            // ASCII encoding turns every non-ASCII character into '?', so only 7-bit text reaches
            // the display.
            data.AddRange(Encoding.ASCII.GetBytes(updateDisplayText.Body.Text));

            //parse the list for special characters
            int index = 0;
            // Scans for backslash bytes and replaces each recognised escape pair with one control
            // byte, in place. Index 0 holds the 0x0C byte added first, so the scan never treats it
            // as text; a FindIndex result of -1 ends the loop.
            while(index < data.Count && index != -1)
            {
                //find backslash
                index = data.FindIndex(index, delegate(byte b) { return b==0x5C; });
                // A backslash as the last byte has no following letter, so it is sent as a literal
                // backslash and the scan stops.
                if(index+1 < data.Count && index != -1)
                {
                    if(data[index+1] == (byte)'r')
                    {
                        data[index] = 0xD;
                        // Removing the letter shifts the rest left by one, so the text "a\rb"
                        // becomes the bytes 0x0C 'a' 0x0D 'b'. Index is left on the new control
                        // byte, which is not a backslash, so the next FindIndex moves past it.
                        data.RemoveAt(index+1);
                    }
                    else if(data[index+1] == (byte)'t')
                    {
                        data[index] = 0x9;
                        data.RemoveAt(index+1);
                    }
                    else if(data[index+1] == (byte)'d')
                    {
                        // The escape letters map as r to 0x0D, t to 0x09, d to 0x0A and u to 0x0B;
                        // these are the cursor-move codes the display receives in place of text.
                        data[index] = 0xA;
                        data.RemoveAt(index+1);
                    }
                    else if(data[index+1] == (byte)'u')
                    {
                        data[index] = 0xB;
                        data.RemoveAt(index+1);
                    }
                    else
                    {
                        // An unknown escape keeps both bytes and resumes the search just after the
                        // backslash. A doubled backslash therefore leaves the second one free to
                        // pair with the letter after it.
                        index++;
                    }
                }
                else
                {
                    break;
                }
            }
            
            
            generici2c.WriteData write = new Generic.Protocols.I2C.Proxy.WriteData();
            //base address is 0xC6
            write.Body.I2CAddress = 0xC6;
            // Register 0 is used for both text and commands; the first data byte says which
            // operation the display performs.
            write.Body.RegisterAddress = 0x00;
            write.Body.Data = data.ToArray();
            _i2cPort.Post(write);
            // A fault from the I2C write is passed back to the caller and the state is left as it was.
            Fault writeFault = null;
            yield return write.ResponsePort.Choice(
                delegate(DefaultUpdateResponseType response)
                {
                },
                delegate(Fault f)
                {
                    writeFault = f;
                }
            );
            if (writeFault != null)
            {
                if (updateDisplayText.ResponsePort != null)
                {
                    updateDisplayText.ResponsePort.Post(writeFault);
                }
                yield break;
            }
            // The stored text is the raw request text with its escape pairs, not the bytes that
            // were sent.
            _state.DisplayText = updateDisplayText.Body.Text;

            if (updateDisplayText.ResponsePort != null)
            {
                updateDisplayText.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }

        }
        

        /// <summary>
        /// Sends a command to the LCD display to toggle the backlight
        /// </summary>
        /// <param name="updateBackLight"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> UpdateBackLightHandler(UpdateBackLight updateBackLight)
        {
            generici2c.WriteData write = new Generic.Protocols.I2C.Proxy.WriteData();
            //base address is 0xC6
            write.Body.I2CAddress = 0xC6;
            write.Body.RegisterAddress = 0x00;
            // One command byte switches the light, one value for on and another for off.
            write.Body.Data = updateBackLight.Body.On ? new byte[]{0x13} : new byte[]{0x14};
            _i2cPort.Post(write);
            Fault writeFault = null;
            yield return write.ResponsePort.Choice(
                delegate(DefaultUpdateResponseType response)
                {
                },
                delegate(Fault f)
                {
                    writeFault = f;
                }
            );
            if (writeFault != null)
            {
                if (updateBackLight.ResponsePort != null)
                {
                    updateBackLight.ResponsePort.Post(writeFault);
                }
                yield break;
            }
            // Recorded after the write succeeds, so the state follows the request as accepted by
            // the I2C service.
            _state.BackLight = updateBackLight.Body.On;
            if (updateBackLight.ResponsePort != null)
            {
                updateBackLight.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            
        }
        /// <summary>
        /// Updates a custom character in the I2C device
        /// </summary>
        /// <param name="updateCustomChar"></param>
        /// <returns></returns>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> UpdateCustomCharHandler(UpdateCustomChar updateCustomChar)
        {
            // Command 27, the character code, then its eight pixel rows.
            List<byte> data = new List<byte>(new byte[] { 27, updateCustomChar.Body.CharId });
            data.AddRange(updateCustomChar.Body.Lines);
            generici2c.WriteData write = new Generic.Protocols.I2C.Proxy.WriteData();
            write.Body.I2CAddress = 0xC6;
            write.Body.RegisterAddress = 0x00;
            write.Body.Data = data.ToArray();
            _i2cPort.Post(write);
            Fault writeFault = null;
            yield return write.ResponsePort.Choice(
                delegate(DefaultUpdateResponseType response)
                {
                },
                delegate(Fault f)
                {
                    writeFault = f;
                }
            );
            if (writeFault != null)
            {
                if (updateCustomChar.ResponsePort != null)
                {
                    updateCustomChar.ResponsePort.Post(writeFault);
                }
                yield break;
            }
            if (updateCustomChar.ResponsePort != null)
            {
                updateCustomChar.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
        }

        /// <summary>
        /// Handle Http Post
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            Fault fault = null;
            NameValueCollection collection = null;

            // get the request object
            ReadFormData requestReader = new ReadFormData(httpPost);

            try
            {
                // The form is read through the HTTP utilities service, which replies on the
                // reader's ResultPort with the values or an exception.
                _httpUtilities.Post(requestReader);

                // read the form variables sent with the HTTP request
                yield return Arbiter.Choice(
                    requestReader.ResultPort,
                    delegate(NameValueCollection success)
                    {
                        collection = success;
                    },
                    delegate(Exception e)
                    {
                        fault = Fault.FromException(e);
                        LogError(e);
                    }
                );

                // A failed read or missing form sends no update, but the page is still returned
                // with the current state.
                if (fault == null && collection != null)
                {
                    PortSet<DefaultUpdateResponseType, Fault> response = new PortSet<DefaultUpdateResponseType, Fault>();

                    string backLight = collection["BackLight"];
                    string displayText = collection["DisplayText"];

                    bool on;
                    // A BackLight value that is not "true" or "false" is ignored and leaves the
                    // light unchanged.
                    if (backLight != null && Boolean.TryParse(backLight, out on))
                    {
                        // run the update request on this handler's exclusive lock
                        UpdateBackLight updateBackLight = new UpdateBackLight();
                        updateBackLight.Body = new UpdateBackLightRequest();
                        updateBackLight.Body.On = on;
                        updateBackLight.ResponsePort = response;

                        // Running the handler inline keeps this exclusive handler's lock during
                        // the update, so posting it to the main port would not be able to proceed
                        // until this handler finished.
                        yield return Arbiter.ExecuteToCompletion(TaskQueue,
                            new IterativeTask<UpdateBackLight>(updateBackLight, UpdateBackLightHandler));

                        // Each update posts one reply to the shared port and is waited on before
                        // the next starts, so one port is enough for both. The backlight always
                        // changes before the text.
                        yield return Arbiter.Choice(
                            response,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            LogPostFault
                        );
                    }

                    // An empty text field is not null, so it still sends the clear byte and blanks
                    // the display.
                    if (displayText != null)
                    {
                        UpdateDisplayText updateDisplayText = new UpdateDisplayText();
                        updateDisplayText.Body = new UpdateDisplayTextRequest();
                        updateDisplayText.Body.Text = displayText;
                        updateDisplayText.ResponsePort = response;

                        yield return Arbiter.ExecuteToCompletion(TaskQueue,
                            new IterativeTask<UpdateDisplayText>(updateDisplayText, UpdateDisplayTextHandler));

                        yield return Arbiter.Choice(
                            response,
                            delegate(DefaultUpdateResponseType success)
                            {
                            },
                            LogPostFault
                        );
                    }
                }
            }
            finally
            {
                // Posting in finally means the client always gets the page back, even when the
                // form read faults.
                httpPost.ResponsePort.Post(
                    new HttpResponseType(HttpStatusCode.OK, _state, _transform));
            }
        }

        /// <summary>
        /// Logs a fault returned by an update posted from the HTTP form
        /// </summary>
        private void LogPostFault(Fault f)
        {
            // The null name means the error is logged with no category; the fault text is the
            // detail.
            LogError((xml.XmlQualifiedName)null, "Unable to perform post operation", f.ToString());
        }
    }
}
