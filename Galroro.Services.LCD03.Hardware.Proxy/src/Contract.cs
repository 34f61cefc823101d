/*
 * Exposes this proxy's contract identifier, loads the service summaries of its own assembly, and
 * asks a constructor service to start the service, optionally with partners. CreateService builds
 * a ServiceInfoType from the identifier and posts a Create message that carries a new response
 * port. It returns that port at once, so the caller waits on it for a CreateResponse or a fault.
 */
namespace Galroro.Services.LCD03.Hardware.Proxy 
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.ServiceModel.Dssp;
    using Microsoft.Dss.Services.Constructor;
    using System.Xml.Serialization;
    using W3C.Soap;


[XmlTypeAttribute(IncludeInSchema=false)]
public sealed class Contract
{
    /// <summary>
    /// Contract identifier used as the XML namespace of each message and state type in this proxy,
    /// and as the contract of services created here.
    /// </summary>
    [DataMember]
    public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/lcd03hardware.html";
	//	The available models for Lcd03HardwareProxy
    public static System.Collections.Generic.List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel()
    {
        Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader loader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
        // Summaries come from the assembly that holds Contract, so they cover whatever contract
        // types that assembly contains.
        return loader.GetServiceSummaries(typeof(Contract).Assembly);
    }//ServiceModel
	
	/// <summary>
	/// Obtains service contract for Lcd03HardwareProxy
	/// </summary>
	/// <param name="partners">optionally specify partners</param>
	/// <returns>response port for the create request</returns>
    public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort, params PartnerType[] partners)
    {
        DsspResponsePort<CreateResponse> response = new DsspResponsePort<CreateResponse>();
        ServiceInfoType serviceInfo = new ServiceInfoType(Contract.Identifier, null);
        // A null partners array, as the one-argument overload passes, leaves PartnerList unset,
        // while an empty array yields an empty list.
        if(partners != null)
        {
            serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
        }
        Create create = new Create(serviceInfo, response);
        // Posting is asynchronous, so the create result arrives later on the returned port.
        contructorServicePort.Post(create);
        return response;
    }//CreateService

	//Create service using default behavior
    public static DsspResponsePort<CreateResponse> CreateService(ConstructorPort contructorServicePort)
    {
        return Contract.CreateService(contructorServicePort, null);
    }//CreateService
}//Contract {}
}//Galroro.Services.LCD03.Hardware.Proxy {}
