/*
 * Describes a contact sensor service contract: it holds the contract identifier, loads the service
 * summaries found in this assembly, and builds creation requests. CreateService wraps the
 * identifier and any partners in a ServiceInfoType, posts a Create message to the given
 * constructor port, and returns the response port at once, so callers wait on that port for the
 * CreateResponse or a fault.
 */
namespace Galroro.Services.GPIO14.ContactSensor.Proxy
{
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Core.DsspHttp;
    using Microsoft.Dss.Services.ContractManager;
    using Microsoft.Dss.Services.ContractModel;
    using Microsoft.Dss.Services.Constructor;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.ServiceModel.DsspServiceBase;
    using Microsoft.Robotics.Services.ContactSensor.Proxy;
    using System.Collections.Generic;
    using System.Security.Permissions;
    using System.Xml.Schema;
    using W3C.Soap;
    using Microsoft.Ccr.Core;
    using System.Xml.Serialization;

    /// <summary>
    /// Excluding the type from schema generation keeps this helper class out of the contract's XML
    /// schema.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public sealed class Contract
    {
        ///<summary>
        /// The DSS contract identifier
        ///</summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/gpio14contactsensor.html";

        ///<summary>
        ///Gets the service model assemblies
        ///</summary>
        public static List<ServiceSummary> ServiceModel()
        {
            ServiceSummaryLoader loader = new ServiceSummaryLoader();
            return loader.GetServiceSummaries(typeof(Contract).Assembly);
        }

        ///<summary>
        /// Create Service helper
        ///</summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
        {
            DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
            ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
            // With no partners the PartnerList is left unset; otherwise the array is copied into a
            // new list, so later changes to the caller's array do not reach the request.
            if (partners != null)
            {
                serviceInfo.PartnerList = new List<PartnerType>(partners);
            }

            // Posting does not wait; the outcome arrives later on the returned response port.
            contructorServicePort.Post(new Create(serviceInfo, response));

            return response;

        }

        ///<summary>
        /// Create Service helper
        ///</summary>
        public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
        {
            // Null binds to the params array itself, so partners is null and no partner list is
            // set.
            return CreateService(contructorServicePort, null);
        }
    }

}
