/*
 * Drives the SP03 text-to-speech module as a DSS service that speaks through a generic I2C partner
 * service. The state holds the module settings (volume, pitch, rate, I2C address, last text). It
 * is loaded from an optional store file, and the Replace and three setting handlers save it to
 * that file. SayText turns the settings and the text into one or two register writes, then a
 * trigger write, awaiting each I2C response in turn. HTTP GET returns the state through an XSLT.
 * HTTP POST reads form fields and re-posts them as typed messages to the service's own main port,
 * waiting for each before returning the updated state.
 */
using System;
using System.ComponentModel;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using generici2c = Generic.Protocols.I2C.Proxy;
using System.Net;
using W3C.Soap;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;

namespace Galroro.Services.SP03.Hardware
{
    /// <summary>
    /// Sp03Hardware
    /// </summary>
    [DisplayName("Galroro SP03Hardware")]
    [Description("Controls the SP03 text-to-speech module")]
    [Contract(Contract.Identifier)]
    public class SP03HardwareService : DsspServiceBase
    {

        /// <summary>
        /// XSLT applied to the state in every HTTP response this service sends, including the fault
        /// response from the form handler.
        /// </summary>
        const string _transform = "/resources/SP03Hardware/Galroro.Services.SP03.Hardware.SP03Hardware.xslt";

        /// <summary>
        /// Filled from the store file when it exists; Start covers the case where it is null by
        /// creating a default and saving it.
        /// </summary>
        [InitialStatePartner(Optional = true, ServiceUri = @"store\Galroro.Services.SP03.Hardware.xml")]
        private SP03HardwareState _state = new SP03HardwareState();

        private DsspHttpUtilitiesPort _httpUtilities = new DsspHttpUtilitiesPort();

        /// <summary>
        /// Required partner; every byte sent to the speech module goes through WriteData messages
        /// on this port.
        /// </summary>
        [Partner("GenericI2C", Contract = generici2c.Contract.Identifier, CreationPolicy = PartnerCreationPolicy.UseExistingOrCreate, Optional = false)]
        generici2c.GenericI2COperations _i2cPort = new generici2c.GenericI2COperations();

        /// <summary>
        /// Only one instance of this service may run, so all handlers share this single state
        /// object.
        /// </summary>
        [ServicePort("/SP03Hardware", AllowMultipleInstances = false)]
        private SP03HardwareOperations _mainPort = new SP03HardwareOperations();

        public SP03HardwareService(DsspServiceCreationPort creationPort) : 
                base(creationPort)
        {
        }

        protected override void Start()
        {
            // With no stored state, a default is created and written out so later SaveState calls
            // have a file to update.
            if (_state == null)
            {
                _state = new SP03HardwareState();
                SaveState(_state);
            }

            // Publish the service to the local Node Directory
            DirectoryInsert();

            // Handlers are activated only after the state is guaranteed non-null, so no handler
            // sees a null state.
            base.ActivateDsspOperationHandlers();

            // Replaces the field's placeholder port with a running utilities service;
            // HttpPostForm's ReadFormData depends on this.
            _httpUtilities = DsspHttpUtilitiesService.Create(Environment);
            MountEmbeddedResources("/SP03Hardware");
        }

        /// <summary>
        /// Returns current state (via HTTP...).
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public virtual IEnumerator<ITask> GetHandler(Get get)
        {
            // Concurrent, so it may run alongside other concurrent handlers but never during an
            // exclusive update.
            get.ResponsePort.Post(_state);
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> ReplaceHandler(Replace replace)
        {
            // The whole state is taken from the request and persisted, including the I2C address
            // later used by every write.
            _state = replace.Body;
            SaveState(_state);
            replace.ResponsePort.Post(DefaultReplaceResponseType.Instance);
            yield break;
        }

        /// <summary>
        /// Returns current state (via HTTP...).
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpGetHandler(HttpGet httpGet)
        {
            httpGet.ResponsePort.Post(
                    new HttpResponseType(HttpStatusCode.OK, _state, _transform));
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetPitchHandler(SetPitch setPitch)
        {
            // Values above 7 are rejected with a sender fault. An accepted pitch is not sent to
            // the module here; it takes effect as the fourth byte of the next SayText write.
            if (setPitch.Body.Pitch > 7)
                setPitch.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                                 FaultCodes.Sender,
                                 DsspFaultCodes.MessageNotSupported,
                                 "The pitch must be between 0 and 7"));
            else
            {
                _state.Pitch = setPitch.Body.Pitch;
                SaveState(_state);
                // Callers may post without a response port; success is then silent.
                if (setPitch.ResponsePort != null)
                {
                    setPitch.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                }
                
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SayPhraseHandler (SayPhrase sayPhrase)
        {
            // Phrases 1 to 30 are accepted, and the number is written as a single byte to register
            // 0.
            if ((sayPhrase.Body.Phrase < 1) || (sayPhrase.Body.Phrase > 30))
                sayPhrase.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                                 FaultCodes.Sender,
                                 DsspFaultCodes.MessageNotSupported,
                                 "The phrase number must be between 1 and 30"));
            else
            {
                generici2c.WriteData wd = new generici2c.WriteData();
                wd.Body.I2CAddress = _state.I2CAddress;
                wd.Body.RegisterAddress = 0x00;
                wd.Body.Data = new byte[] {(byte) sayPhrase.Body.Phrase};

                Console.Out.WriteLine("Trying to say phrase");
                // The write is not awaited: success is reported as soon as the write is queued,
                // whatever the I2C outcome.
                _i2cPort.Post(wd);
                if (sayPhrase.ResponsePort != null)
                    sayPhrase.ResponsePort.Post(DefaultUpdateResponseType.Instance);
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetVolumeHandler(SetVolume setVolume)
        {
            // Like pitch, the volume only reaches the module as the second byte of the next
            // SayText write.
            if (setVolume.Body.Volume > 7)
                setVolume.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                                 FaultCodes.Sender,
                                 DsspFaultCodes.MessageNotSupported,
                                 "The volume must be between 0 (loud) and 7 (quiet)"));
            else
            {
                _state.Volume = setVolume.Body.Volume;
                SaveState(_state);
                if (setVolume.ResponsePort != null) { 
                    setVolume.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                }
            }
            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SayTextHandler(SayText sayText)
        {
            // Set when the text does not fit in the first write, so a second text write must
            // follow it.
            bool multiHit = false; // => 2 writes are required !
            List<byte> bytes = new List<byte>();

            generici2c.WriteData wd = new generici2c.WriteData();   
            generici2c.WriteData wdTwo = new generici2c.WriteData();
            generici2c.WriteData wdThree = new generici2c.WriteData();
            // ASCII encoding turns characters outside that range into '?', so the byte count
            // equals the character count.
            bytes.AddRange(System.Text.Encoding.ASCII.GetBytes(sayText.Body.SpeechText));
            // 81 text bytes plus the four header bytes placed in front of them make the 85 bytes
            // named in the fault.
            if (bytes.Count > 81)
            {
                sayText.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                                                FaultCodes.Sender,
                                                DsspFaultCodes.InsufficientResources,
                                                "The maximum text length for sayText is 85 bytes"));
            }
            else
            {
                byte[] data;
                // 100 - 45 = 55 is the most text the first write carries. For a 70-byte text,
                // lengthSecond is 15: the first write sends 4 header bytes plus 55 text bytes with
                // no terminator, and the second sends 0, the 15 remaining bytes and 0, which is 17
                // bytes.
                if (bytes.Count > (100 - 45))
                {
                    multiHit = true;
                    int lengthSecond = (bytes.Count - (100 - 45));
                    data = bytes.GetRange((100 - 45), lengthSecond).ToArray();
                    // Removing the tail leaves exactly 55 bytes in the list for the first write.
                    bytes.RemoveRange((100 - 45), lengthSecond);
                    List<byte> bytesTwo = new List<byte>();
                    // The continuation starts with the same zero byte as the first write, and its
                    // closing zero ends the text in place of the first write's padding.
                    bytesTwo.Add((byte)0);
                    bytesTwo.AddRange(data);
                    bytesTwo.Add((byte)0);

                    wdTwo.Body.I2CAddress = _state.I2CAddress;
                    wdTwo.Body.RegisterAddress = 0x00;
                    wdTwo.Body.Data = bytesTwo.ToArray();
                }

                // The first write is laid out as command 0, volume, rate, pitch, then up to 55
                // text bytes, all at register 0.
                List<byte> bytesT = new List<byte>();
                bytesT.Add((byte)0); // text command
                bytesT.Add((byte)_state.Volume);
                bytesT.Add((byte)_state.Rate);
                bytesT.Add((byte)_state.Pitch);
                bytesT.AddRange(bytes);
                if (!multiHit)
                {
                    bytesT.Add((byte)0); // there's no more text, so the required padding in this write!
                }

                wd.Body.I2CAddress = _state.I2CAddress;
                wd.Body.RegisterAddress = 0x00;
                wd.Body.Data = bytesT.ToArray();

                // Each write is awaited before the next is posted, so the module receives the
                // packets in order. A fault is only printed to the console, and the sequence
                // continues.
                _i2cPort.Post(wd);
                PortSet<DefaultUpdateResponseType, Fault> resultPS = wd.ResponsePort;

                yield return
                        Arbiter.Choice(
                            resultPS,
                                response =>
                                {
                                },
                                f =>
                                    Console.Out.WriteLine("Problem sending text")
                    );

                // The continuation is posted only after the first write has answered, so the text
                // reaches the module in its original order.
                if (multiHit)
                {
                    _i2cPort.Post(wdTwo);
                    yield return
                        Arbiter.Choice(
                            wdTwo.ResponsePort,
                                response =>
                                {
                                },
                                f =>
                                    Console.Out.WriteLine("Problem sending second text")
                    );
                }

                // Sent last, once all text has been loaded, and sent even if an earlier write
                // faulted.
                wdThree.Body.I2CAddress = _state.I2CAddress;
                wdThree.Body.RegisterAddress = 0x00;
                wdThree.Body.Data = new byte[] {64}; // Text processing command !
                _i2cPort.Post(wdThree);
                yield return
                        Arbiter.Choice(
                            wdThree.ResponsePort,
                                response =>
                                {
                                },
                                f =>
                                    Console.Out.WriteLine("Problem sending say text message")
                    );

                // The spoken text is kept in memory but not saved to the store file, unlike the
                // three settings.
                _state.SpeechText = sayText.Body.SpeechText;

                // Success is reported after all writes have answered, even when some of them
                // faulted.
                if (sayText.ResponsePort != null)
                {
                    sayText.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                }
            }

            yield break;
        }

        [ServiceHandler(ServiceHandlerBehavior.Exclusive)]
        public virtual IEnumerator<ITask> SetRateHandler(SetRate setRate)
        {
            // Same 0 to 7 upper-bound check as pitch and volume; the rate is sent as the third
            // header byte of the next SayText write.
            if (setRate.Body.Rate > 7)
                setRate.ResponsePort.Post(Fault.FromCodeSubcodeReason(
                                 FaultCodes.Sender,
                                 DsspFaultCodes.MessageNotSupported,
                                 "The rate must be between 0 and 7"));
            else
            {
                _state.Rate = setRate.Body.Rate;
                SaveState(_state);
                if (setRate.ResponsePort != null)
                {
                    setRate.ResponsePort.Post(DefaultUpdateResponseType.Instance);
                }
            }
            
            yield break;
        }

        /// <summary>
        /// Handles HttpPost
        /// </summary>
        [ServiceHandler(ServiceHandlerBehavior.Concurrent)]
        public IEnumerator<ITask> HttpPostHandler(HttpPost httpPost)
        {
            // The form waits on this service's own exclusive handlers, so it runs outside the interleave.
            SpawnIterator(httpPost, HttpPostForm);
            yield break;
        }

        /// <summary>
        /// Posts messages back to this service's own main port and waits for each answer. This is
        /// why it runs as a spawned iterator rather than inside the concurrent handler.
        /// </summary>
        IEnumerator<ITask> HttpPostForm(HttpPost httpPost)
        {
            // The cast assumes the request came through an HttpListener.
            ReadFormData readRequestForm = new ReadFormData((HttpListenerRequest)httpPost.Body.Context.Request);
            PortSet<DefaultUpdateResponseType, Fault> updateResultPort;
            string sayText, phraseNumber, sayPhrase,setVolume,setPitch,setRate;
            NameValueCollection collection = null;
            Fault fault = null;

            _httpUtilities.Post(readRequestForm);
            // The form read either supplies the collection or has already answered the client with
            // a 500 fault.
            yield return
                Arbiter.Choice(
                    readRequestForm.ResultPort,
                    delegate(NameValueCollection success)
                    {
                        collection = success;
                    },
                    delegate(Exception e)
                    {
                        // log exception in service
                        fault = Fault.FromException(e);
                        LogError(e);

                        // forward fault to client
                        httpPost.ResponsePort.Post(new HttpResponseType(
                            HttpStatusCode.InternalServerError,
                            fault,
                            _transform));
                    });

            // A null collection means the failure branch has already sent the response, so
            // returning here avoids a second reply.
            if (collection == null)
                yield break;

            // Logs the fault and lets the form carry on; the client still receives the OK response
            // with the current state.
            Handler<Fault> faultHandler = delegate(Fault f)
            {
                // log error in service
                fault = f;
                LogError((XmlQualifiedName)null, "Unable to perform post operation", fault);
            };

            sayText = collection["SayText"];
            phraseNumber = collection["SayPhrase"];
            // The phrase is spoken only when both the number field and this button field are
            // present in the form.
            sayPhrase = collection["SayPhraseBtn"];
            setVolume = collection["SetVolume"];
            setPitch = collection["SetPitch"];
            setRate = collection["SetRate"];

            // Settings are applied before any speech, so text sent in the same form is spoken with
            // the new volume, pitch and rate.
            if (setVolume!= null)
            {
                // The value is passed to the exclusive handler, which validates and stores it.
                // Convert.ToInt32 throws on text that is not a number.
                SetVolume volumeRequest = new SetVolume();
                volumeRequest.Body.Volume = Convert.ToInt32(setVolume);
                _mainPort.Post(volumeRequest);
                updateResultPort = volumeRequest.ResponsePort;
                yield return Arbiter.Choice(updateResultPort, delegate(DefaultUpdateResponseType success) { }, faultHandler);
            }

            
            // Same pattern as volume: conversion here, range check and storage in SetPitchHandler,
            // with a fault logged on an out-of-range value.
            if (setPitch != null)
            {
                SetPitch pitchRequest = new SetPitch();
                pitchRequest.Body.Pitch = Convert.ToInt32(setPitch);
                _mainPort.Post(pitchRequest);
                updateResultPort = pitchRequest.ResponsePort;
                yield return Arbiter.Choice(updateResultPort, delegate(DefaultUpdateResponseType success) { }, faultHandler);
            }

            // Same pattern for rate, using SetRateHandler's 0 to 7 check.
            if (setRate != null)
            {
                SetRate rateRequest = new SetRate();
                rateRequest.Body.Rate = Convert.ToInt32(setRate);
                _mainPort.Post(rateRequest);
                updateResultPort = rateRequest.ResponsePort;
                yield return Arbiter.Choice(updateResultPort, delegate(DefaultUpdateResponseType success) { }, faultHandler);
            }



            // Over-long text comes back as an InsufficientResources fault, which faultHandler
            // logs.
            if (sayText != null)
            {
                SayText textRequest = new SayText();
                textRequest.Body.SpeechText = sayText;
                _mainPort.Post(textRequest);
                updateResultPort = textRequest.ResponsePort;
                yield return Arbiter.Choice(updateResultPort, delegate(DefaultUpdateResponseType success) { }, faultHandler);
            }

            if ((phraseNumber != null) && (sayPhrase != null))
            {
                SayPhrase phraseRequest = new SayPhrase();
                // A non-numeric phrase number throws here; SayPhraseHandler only checks the 1 to
                // 30 range.
                phraseRequest.Body.Phrase = Convert.ToInt32(phraseNumber);
                _mainPort.Post(phraseRequest);
                updateResultPort = phraseRequest.ResponsePort;
                yield return Arbiter.Choice(updateResultPort, delegate(DefaultUpdateResponseType success) { }, faultHandler);
            }

            // Every update was awaited before this point, so the returned state includes all
            // changes from this form.
            httpPost.ResponsePort.Post(new HttpResponseType(
                        HttpStatusCode.OK,
                        _state,
                        _transform));
            yield break;
        }
    }
}
