/*
 * Drives a serial-attached I2C adapter through CCR ports. Each helper command builds a byte frame,
 * queues it on the operations port, and gets back a response port. An interleave writes one frame
 * at a time, because a send needs both an I2CSend message and the single token on the send-lock
 * port. Bytes arriving on the serial port are moved into a byte port. SendAndRecv collects a fixed
 * number of reply bytes from there or times out, then returns the token.
 */
using System.Collections.Generic;
using Microsoft.Ccr.Core;
using xml = System.Xml;
using System.IO.Ports;
using System.Text;
using System;
using Generic.Protocols.I2C.Proxy;

namespace Galroro.Services.I2C.Hardware
{
    class SerialOperations : PortSet<I2CSend, I2CRecv, I2CShutdown> {}
    class I2CSend
    {
        public byte[] Data;
        /// <summary>
        /// Each send gets its own port, and SendAndRecv waits on it before it starts collecting
        /// reply bytes.
        /// </summary>
        public SuccessFailurePort ResponsePort = new SuccessFailurePort();
    }

    class ResponsePort<T> : PortSet<T, Exception> {}
    class I2CRecv { }
    class I2CShutdown { }
    
    class I2CHardwarePacket : CcrServiceBase, IDisposable
    {
        /// <summary>
        /// Turns the collected reply bytes into the result type; every helper command here passes
        /// the bytes through unchanged.
        /// </summary>
        delegate T RecvDataHandler<T>(params byte[] data);
        /// <summary>
        /// Leading byte of the frames built by ReadDataAction and WriteDataAction.
        /// </summary>
        const byte CM02_I2C_CMD = 0x55;
        /// <summary>
        /// Leading byte of the frames built by GalroroReadDataAction.
        /// </summary>
        const byte CM02_CM02_CMD = 0x5A;

        SerialPort _port;
        SerialOperations _operationsPort;
        /// <summary>
        /// Holds every byte read from the serial port in arrival order; SendHandler and the timeout
        /// path drain and discard any bytes no reply consumed.
        /// </summary>
        Port<byte> _dataPort;
        /// <summary>
        /// Holds at most one token; the joined receive consumes it, so a second send waits until
        /// ResetSendLock posts it again. SendHandler ignores the token's value.
        /// </summary>
        Port<bool> _sendLock;

        public I2CHardwarePacket(DispatcherQueue queue, string portName, int speed, Parity parity, int dataBits, StopBits stopBits)
            : base(queue)
        {

            _operationsPort = new SerialOperations();
            _dataPort = new Port<byte>();
            _sendLock = new Port<bool>();

            // Shutdown is the teardown group, so once it runs no further sends or receives are
            // dispatched. Send and receive handlers are exclusive, so they never touch the serial
            // port at the same time.
            Activate(
                Arbiter.Interleave(
                    new TeardownReceiverGroup(
                        Arbiter.Receive<I2CShutdown>(false, _operationsPort, ShutdownHandler)),
                    new ExclusiveReceiverGroup(
                        Arbiter.JoinedReceive<I2CSend, bool>(true, _operationsPort, _sendLock, SendHandler),
                        Arbiter.Receive<I2CRecv>(true, _operationsPort, RecvHandler)),
                    new ConcurrentReceiverGroup()));

            _port = new SerialPort(portName, speed, parity, dataBits, stopBits);
            // A stalled write or read throws after 100 ms; SendHandler turns a write failure into
            // an Exception on the response port.
            _port.WriteTimeout = 100;
            _port.ReadTimeout = 100;
            _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived);
            _port.Open();
            System.Console.WriteLine("Port " + portName + " opened.");
            // The initial token: without it the joined receive never fires and every send stays
            // queued.
            _sendLock.Post(true);
        }

        void _port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The event arrives on a serial-port thread; posting a message moves the read into the
            // exclusive group so it cannot interleave with a write.
            _operationsPort.Post(new I2CRecv());
        }

        void ShutdownHandler(I2CShutdown shutdown)
        {
            if (_port != null && _port.IsOpen)
            {
                _port.DataReceived -= new SerialDataReceivedEventHandler(_port_DataReceived);
                _port.Close();
                _port = null;
            }
        }

        public void Close()
        {
            // Only queues the shutdown and returns before the port is actually closed.
            _operationsPort.Post(new I2CShutdown());
        }

        void SendHandler(I2CSend send, bool sendLock)
        {
            try
            {
                // Removes leftover bytes so the next MultipleItemReceive counts only bytes of the
                // new reply; the built text is not output.
                if (_dataPort.ItemCount > 0)
                {
                    byte b;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Sending. {0} bytes pulled from channel: ", _dataPort.ItemCount);
                    while (_dataPort.Test(out b))
                    {
                        sb.AppendFormat("{0:X2} ", b);
                    }
                }

                // Also drops bytes still in the driver buffer that RecvHandler has not yet moved.
                _port.DiscardInBuffer();
                
                _port.Write(send.Data, 0, send.Data.Length);
                // Success means only that the write finished; the token is returned later by
                // SendAndRecv, not here.
                send.ResponsePort.Post(new SuccessResult());
            }
            catch (Exception ex)
            {
                send.ResponsePort.Post(new Exception("Send Exception: " + ex.ToString()));
            }
        }

        string PrintBytes(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
                sb.Append(b.ToString() + " ");
            return sb.ToString();
        }

        void _port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void RecvHandler(I2CRecv recv)
        {
            // Reads everything available at this moment and posts each byte separately.
            while (_port.BytesToRead > 0)
                _dataPort.Post((byte)_port.ReadByte());
        }

        /// <summary>
        /// After a successful send, it races exactly recvSize bytes against a timeout of 100 ms per
        /// byte; for example, 4 bytes allow 400 ms. The first branch to fire posts the result and
        /// the other is abandoned. Every path, including a failed send, hands the token back
        /// through ResetSendLock.
        /// </summary>
        ResponsePort<T> SendAndRecv<T>(SuccessFailurePort sendPort, int recvSize, RecvDataHandler<T> recvHandler)
        {
            ResponsePort<T> result = new ResponsePort<T>();
            Activate(
                Arbiter.Choice(
                    sendPort,
                    delegate(SuccessResult success)
                    {
                        Activate(Arbiter.Choice(
                            Arbiter.MultipleItemReceive(false, _dataPort, recvSize, delegate(byte[] data)
                            {
                                result.Post(recvHandler.Invoke(data));
                                ResetSendLock(true);
                            }),
                            Arbiter.Receive(false, TimeoutPort(100 * recvSize), delegate(DateTime time)
                            {
                                byte b;
                                StringBuilder sb = new StringBuilder();
                                sb.AppendFormat("Reading {0} bytes timed out. {1} pulled from channel: ", recvSize, _dataPort.ItemCount);
                                while (_dataPort.Test(out b))
                                {
                                    sb.AppendFormat("{0:X2} ", b);
                                }
                                // The timeout message lists the partial bytes, which have already
                                // been drained from the channel.
                                result.Post(new TimeoutException(sb.ToString()));
                                ResetSendLock(false);
                            })));
                    },
                    delegate(Exception e)
                    {
                        result.Post(new Exception(" sendandreceiveexception " + e.ToString()));
                        ResetSendLock(false);
                     }));

            return result;
        }

        void ResetSendLock(bool success)
        {
            // Delays the token by 100 ms, so the next frame is written at least that long after
            // this exchange ends.
            Activate(Arbiter.Receive(false, TimeoutPort(100), delegate(DateTime time)
            {
                _sendLock.Post(success);
            }));
        }

        #region Galroro Helper Commands
        public ResponsePort<byte[]> ReadDataAction(ReadDataRequest readDataRequest)
        {
            // The frame is the command byte, the address plus one, the register and the count;
            // WriteDataAction sends the address unchanged. For NumBytes 2 it waits for 2 bytes
            // with a 200 ms timeout. The count byte wraps above 255, but recvSize keeps the full
            // value.
            return SendAndRecv(
                Send(new byte[] { CM02_I2C_CMD, (byte)(readDataRequest.I2CAddress + 1), readDataRequest.RegisterAddress, (byte)readDataRequest.NumBytes }),
                readDataRequest.NumBytes,
                delegate(byte[] reply)
                {
                    return reply;
                });
        }

        public ResponsePort<byte[]> WriteDataAction(WriteDataRequest writeDataRequest)
        {
            // A four-byte header followed by the payload; the length byte wraps for payloads
            // longer than 255 bytes.
            byte[] command = new byte[writeDataRequest.Data.Length + 4];

            command[0] = CM02_I2C_CMD;
            command[1] = writeDataRequest.I2CAddress;
            command[2] = writeDataRequest.RegisterAddress;
            command[3] = (byte)writeDataRequest.Data.Length;

            if (writeDataRequest.Data.Length > 0)
                writeDataRequest.Data.CopyTo(command, 4);

            // Waits for a single reply byte.
            return SendAndRecv(
                Send(command),
                1, // not specified by request
                delegate(byte[] reply)
                {
                    return reply;
                });
        }

        public ResponsePort<byte[]> GalroroReadDataAction(GalroroReadDataRequest galroroReadDataRequest)
        {
            byte[] command = new byte[4];

            command[0] = CM02_CM02_CMD;
            command[1] = galroroReadDataRequest.Command;

            // The frame is always four bytes. Null data or more than two data bytes gives two zero
            // parameters, and one data byte is padded with a zero.
            switch (galroroReadDataRequest.Data == null ? 0 : galroroReadDataRequest.Data.Length)
            {
                case 0:
                    command[2] = 0x00;
                    command[3] = 0x00;
                    break;
                case 1:
                    command[2] = galroroReadDataRequest.Data[0];
                    command[3] = 0x00;
                    break;
                case 2:
                    command[2] = galroroReadDataRequest.Data[0];
                    command[3] = galroroReadDataRequest.Data[1];
                    break;
                default:
                    command[2] = 0x00;
                    command[3] = 0x00;
                    break;
            }

            return SendAndRecv(
                Send(command),
                galroroReadDataRequest.NumBytes,
                delegate(byte[] reply)
                {
                    return reply;
                });
        }

        /// <summary>
        /// Only queues the frame; the write happens when the interleave pairs it with the send-lock
        /// token.
        /// </summary>
        SuccessFailurePort Send(byte[] command)
        {
            I2CSend send = new I2CSend();
            send.Data = command;

            _operationsPort.Post(send);

            return send.ResponsePort;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Closes the port directly rather than through the teardown group, and leaves the
        /// DataReceived handler attached.
        /// </summary>
        public void Dispose()
        {
            if (_port != null)
            {
                _port.Close();
                _port = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Values count up from 0x04, so SCAN2 is 0x05 and SCAN16 is 0x0B.
    /// </summary>
    enum ScanCommands : byte
    {
        SCAN1 = 0x04,
        SCAN2,
        SCAN3,
        SCAN4,
        SCAN6,
        SCAN8,
        SCAN12,
        SCAN16
    };
}
