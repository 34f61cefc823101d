/*
 * Publishes the service's contract identifier and helpers that ask a constructor port to start a
 * service under that identifier. CreateService builds a ServiceInfoType from the identifier,
 * attaches any partners, posts a Create message and returns the response port, where the caller
 * waits for the CreateResponse or a fault.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Microsoft.Dss.Core.Attributes;

using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.Constructor;
using Microsoft.Dss.Services.ContractManager;
using Microsoft.Dss.Services.ContractModel;
using bindingService = Microsoft.Dss.Services.ContractManager;

using constructor = Microsoft.Dss.Services.Constructor;

namespace Galroro.Services.TPA81.Map.Proxy
{
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/tpa81map.html";

        /// <summary>
        /// Service Model
        /// </summary>
        public static List<ServiceSummary> ServiceModel()
        {
            ServiceSummaryLoader loader = new ServiceSummaryLoader();
            // Summaries are loaded from the assembly that holds this class, so they describe the
            // service types compiled with it.
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }

        /// <summary>
        /// Creates the service and wait for service created response
        /// </summary>
        /// <param name="contructorServicePort">ConstructorPort used to create the service</param>
        /// <param name="partners">Partner List</param>
        /// <returns>Response Port</returns>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();

            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);

            // With no partners, the partner list is left as the ServiceInfoType constructor set
            // it.
            if (partners != null)
                serviceInfo.PartnerList = new List<PartnerType>(partners);

            // Posting does not block, and the reply arrives later on the returned port.
            contructorServicePort.Post(new constructor.Create(serviceInfo, response));

            return response;
        }

        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // Passes null for the params array, which the check above turns into a request with no
            // partner list.
            return CreateService(contructorServicePort, null);
        }
    }
}
