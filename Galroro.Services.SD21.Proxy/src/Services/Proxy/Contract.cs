#pragma warning disable 1591

namespace Galroro.Services.SD21.Services.Proxy
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Dss.Services.Constructor;
    using Microsoft.Dss.Services.ContractManager;
    using Microsoft.Dss.Services.ContractModel;
    using W3C.Soap;

    /// <summary>
    /// SD21 Sonar Pan Tilt Contract
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
        /// <summary>
        /// The DSS contract identifier for the SD21 Sonar Pan Tilt service.
        /// </summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpantilt.html";

        /// <summary>
        /// SD21 Sonar Pan Tilt Service Model
        /// </summary>
        /// <returns>
        /// ServiceSummary object describing structure and relationships of this service to other services.
        /// </returns>
        public static List<ServiceSummary> ServiceModel()
        {
            ServiceSummaryLoader loader = new ServiceSummaryLoader();
            // The summaries are loaded from the assembly that contains this contract type.
            return loader.GetServiceSummaries(/* current version DLL */ typeof(Contract).Assembly);
        }

        /// <summary>
        /// Create SD21 Sonar Pan Tilt Service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> completionPort = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            // When partners is null, PartnerList is left unset instead of being given an empty
            // list.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            Create create = new Create(serviceInfo, completionPort);
            // The method returns immediately after posting the request. The creation result
            // arrives later on the returned port, as either a CreateResponse or a Fault.
            contructorServicePort.Post(create);
            return completionPort;
        }

        /// <summary>
        /// Create SD21 Sonar Pan Tilt Service
        /// </summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // This passes null partners, so the service is created with no partner list.
            return CreateService(contructorServicePort, null);
        }
    }
}
#pragma warning restore 1591
