/*
 * Defines the client-side contract for a DSS service: a contract identifier, helpers that ask a
 * constructor service to start an instance, an operations port that accepts lookup, drop, get,
 * read and write messages, and the operation classes carried on that port. Each helper on
 * GenericI2COperations builds a request body, wraps it in the matching operation, and posts it to
 * the port. It then returns the operation's response port, on which the caller later receives
 * either the typed reply or a Fault. CombinedOperationsPort registers one GenericI2COperations
 * instance under the contract identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;

// This proxy file describes the data exchanged with this service
// It is used by clients wishing to access this service as well
// as the service itself
namespace Generic.Protocols.I2C.Proxy
{
    /// <summary>
    /// Entry point for clients: the contract identity plus ways to describe the contract and to ask
    /// a constructor service to create an instance of it.
    /// </summary>
    [DisplayName("Generic I2C")]
    [Description("A generic contract implemented by specific I2CHardware")]
    [XmlType(IncludeInSchema=false)]
    public sealed class Contract
    {
        /// <summary>
        /// The same string names the service contract in CreateService and CombinedOperationsPort,
        /// and is the XML namespace on the XmlRoot of every data type in this namespace.
        /// </summary>
        [DataMember]
        public const String Identifier = "http://www.tempuri.com/2006/10/generici2c.html";

        /// <summary>
        /// The summaries come from ServiceSummaryLoader reading the whole assembly that contains
        /// Contract.
        /// </summary>
        public static List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
        {
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader elementLoadContractModel = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return elementLoadContractModel.GetServiceSummaries(typeof(Contract).Assembly);
        }

        /// <summary>
        /// Returns as soon as the Create message is posted; the CreateResponse or Fault arrives
        /// later on the returned port.
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            // A null array, which is what the single-argument overload passes, leaves PartnerList
            // as the ServiceInfoType constructor set it.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }
            contructorServicePort.Post(new Create(serviceInfo, response));
            return response;
        }

        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // The null binds to the params array itself, so partners is null in the other overload
            // and no partner list is built.
            return Contract.CreateService(contructorServicePort, null);
        }
    }

    #region Operations ports
    /// <summary>
    /// The five message types listed here are the only ones this port set carries, and each has
    /// four posting helpers below.
    /// </summary>
    [ServicePort()]
    [XmlType(IncludeInSchema=false)]
    public class GenericI2COperations : PortSet<
        DsspDefaultLookup,
        DsspDefaultDrop,
        Get,
        ReadData,
        WriteData
        >
    {
        /// <summary>
        /// With no body given, a fresh default LookupRequestType is created, and the caller waits
        /// on the returned port for a LookupResponse or a Fault.
        /// </summary>
        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup()
        {
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Same post as the plain overload, but the posted operation is handed back through the out
        /// parameter, and its response port is returned as a Choice.
        /// </summary>
        public virtual Choice DsspDefaultLookup(out DsspDefaultLookup operation)
        {
            LookupRequestType body = new LookupRequestType();
            DsspDefaultLookup op = new DsspDefaultLookup(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<LookupResponse, Fault> DsspDefaultLookup(LookupRequestType body)
        {
            DsspDefaultLookup op = new DsspDefaultLookup();
            // A null body is replaced by a fresh default, so a posted operation never carries a
            // null Body; the same rule holds in every body-taking overload below.
            op.Body = body ?? new LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice DsspDefaultLookup(LookupRequestType body, out DsspDefaultLookup operation)
        {
            DsspDefaultLookup op = new DsspDefaultLookup();
            operation = op;
            op.Body = body ?? new LookupRequestType();
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop()
        {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice DsspDefaultDrop(out DsspDefaultDrop operation)
        {
            DropRequestType body = new DropRequestType();
            DsspDefaultDrop op = new DsspDefaultDrop(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultDropResponseType, Fault> DsspDefaultDrop(DropRequestType body)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            op.Body = body ?? new DropRequestType();
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice DsspDefaultDrop(DropRequestType body, out DsspDefaultDrop operation)
        {
            DsspDefaultDrop op = new DsspDefaultDrop();
            operation = op;
            op.Body = body ?? new DropRequestType();
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// Get replies with a GenericI2CState on success.
        /// </summary>
        public virtual PortSet<GenericI2CState, Fault> Get()
        {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice Get(out Get operation)
        {
            GetRequestType body = new GetRequestType();
            Get op = new Get(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<GenericI2CState, Fault> Get(GetRequestType body)
        {
            Get op = new Get();
            op.Body = body ?? new GetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice Get(GetRequestType body, out Get operation)
        {
            Get op = new Get();
            operation = op;
            op.Body = body ?? new GetRequestType();
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// The default ReadDataRequest has I2CAddress, RegisterAddress and NumBytes all zero, so
        /// only the body-taking overloads can name a real device and length.
        /// </summary>
        public virtual PortSet<ReturnData, Fault> ReadData()
        {
            ReadDataRequest body = new ReadDataRequest();
            ReadData op = new ReadData(body);
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice ReadData(out ReadData operation)
        {
            ReadDataRequest body = new ReadDataRequest();
            ReadData op = new ReadData(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<ReturnData, Fault> ReadData(ReadDataRequest body)
        {
            ReadData op = new ReadData();
            op.Body = body ?? new ReadDataRequest();
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice ReadData(ReadDataRequest body, out ReadData operation)
        {
            ReadData op = new ReadData();
            operation = op;
            op.Body = body ?? new ReadDataRequest();
            this.Post(op);
            return op.ResponsePort;
        }

        /// <summary>
        /// The default WriteDataRequest has both addresses zero and Data null. Success is a
        /// DefaultUpdateResponseType, which carries no data back.
        /// </summary>
        public virtual PortSet<DefaultUpdateResponseType, Fault> WriteData()
        {
            WriteDataRequest body = new WriteDataRequest();
            WriteData op = new WriteData(body);
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice WriteData(out WriteData operation)
        {
            WriteDataRequest body = new WriteDataRequest();
            WriteData op = new WriteData(body);
            operation = op;
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual PortSet<DefaultUpdateResponseType, Fault> WriteData(WriteDataRequest body)
        {
            WriteData op = new WriteData();
            op.Body = body ?? new WriteDataRequest();
            this.Post(op);
            return op.ResponsePort;
        }

        public virtual Choice WriteData(WriteDataRequest body, out WriteData operation)
        {
            WriteData op = new WriteData();
            operation = op;
            op.Body = body ?? new WriteDataRequest();
            this.Post(op);
            return op.ResponsePort;
        }
    }

    public class CombinedOperationsPort : DssCombinedOperationsPort
    {
        /// <summary>
        /// This single instance is both the port clients post to and the one registered in the
        /// constructor below.
        /// </summary>
        public GenericI2COperations GenericI2COperations = new GenericI2COperations();

        public CombinedOperationsPort()
        {
            // Binds the operations port to the contract identifier under the name
            // "GenericI2COperations".
            this.Initialize(
                    new DssOperationsPortMetadata(this.GenericI2COperations, Contract.Identifier, "GenericI2COperations", "")
                    );
        }
    }
    #endregion

    #region Operation types

    /// <summary>
    /// A standard DSSP Get whose success reply is the whole GenericI2CState.
    /// </summary>
    [XmlType(IncludeInSchema=false)]
    public class Get : Microsoft.Dss.ServiceModel.Dssp.Get<GetRequestType, PortSet<GenericI2CState, Fault>>
    {
        public Get() : base() {}

        public Get(GetRequestType body) : base(body){}

        public Get(GetRequestType body, PortSet<GenericI2CState, Fault> responsePort) : base(body, responsePort){}
    }

    /// <summary>
    /// Declared as a DSSP Update operation, with ReturnData as its success reply.
    /// </summary>
    [Description("Reads data from the I2C bus")]
    [XmlType(IncludeInSchema=false)]
    public class ReadData : Update<ReadDataRequest, PortSet<ReturnData, Fault>>
    {
        public ReadData() : base() {}

        public ReadData(ReadDataRequest body) : base(body){}

        public ReadData(ReadDataRequest body, PortSet<ReturnData, Fault> responsePort) : base(body, responsePort){}
    }

    /// <summary>
    /// Declared as a DSSP Update operation whose success reply is the default update response.
    /// </summary>
    [Description("Writes data to the I2C bus")]
    [XmlType(IncludeInSchema=false)]
    public class WriteData : Update<WriteDataRequest, PortSet<DefaultUpdateResponseType, Fault>>
    {
        public WriteData() : base() {}

        public WriteData(WriteDataRequest body) : base(body){}

        public WriteData(WriteDataRequest body, PortSet<DefaultUpdateResponseType, Fault> responsePort) : base(body, responsePort){}
    }
    #endregion
}
