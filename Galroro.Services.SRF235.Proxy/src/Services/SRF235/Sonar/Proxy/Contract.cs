namespace Galroro.Services.SRF235.Sonar.Proxy
{
    using Microsoft.Dss.Core.Attributes;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using M = Microsoft.Robotics.Services.Sonar.Proxy;
    
    
    /// <summary>
    ///SRF235Sonar Contract class
    ///</summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public sealed class Contract
    {
        
        /// <summary>
        ///SRF235Sonar Contract Identifier
        ///</summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf235sonar.html";
        
        /// <summary>
        /// Retrieve ServiceSummary metadata for this service type.
        /// </summary>
        public static List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel() {
            // Loads summaries for every contract in this assembly, so the bumper contract compiled
            // alongside it is returned too.
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader serviceLoader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return serviceLoader.GetServiceSummaries(typeof(Contract).Assembly);
        }
        
        /// <summary>
        ///This functionality enables runtime constructed service instances.
        ///<param name="contructorServicePort">
        ///The [constructor service](/standards/Constructor.html) used to make the service request.
        ///</param>
        ///<param name="partners">
        ///The service partners to be specified in the "Create" request.
        ///</param>
        ///<returns>A response port which will receive either a CreateResponse or Fault</returns>
        ///</summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            // The caller receives this port at once and must handle both CreateResponse and Fault
            // on it.
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> resultPort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Contract.Identifier, null);
            // With null partners no partner list is set; an empty array sets an empty list.
            if ((partners != null))
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, resultPort);
            // Posting does not wait; the outcome is reported only through resultPort.
            contructorServicePort.Post(createRequest);
            return resultPort;
        }
        
        /// <summary>
        ///This functionality enables runtime constructed service instances.
        ///<param name="contructorServicePort">
        ///The [constructor service](/standards/Constructor.html) used to make the service request.
        ///</param>
        ///<returns>A response port which will receive either a CreateResponse or Fault</returns>
        ///</summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
        {
            // The null cast selects the partner overload and means no partners.
            return Contract.CreateService(contructorServicePort, ((Microsoft.Dss.ServiceModel.Dssp.PartnerType[])(null)));
        }
    }
}
