/*
 * Defines two DSS update messages for the LCD03 hardware proxy: one switches the backlight and one
 * sets a custom character. Each carries its request body and a response port that receives either
 * a DefaultUpdateResponseType or a Fault.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using W3C.Soap;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.LCD03.Hardware.Proxy
{
    /// <summary>
    /// UpdateBacklight
    /// </summary>
	[Description("Switches the Backlight on or off")]
	[DisplayName("UpdateBacklight")]
	[XmlType(IncludeInSchema=false)]
	public class UpdateBackLight : Update<UpdateBackLightRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public UpdateBackLight()
		{
		}
		/// <summary>
		/// Leaves the response port to the base Update constructor.
		/// </summary>
		public UpdateBackLight(UpdateBackLightRequest body) : base(body)
        {
		}

		/// <summary>
		/// The caller supplies the port on which the reply or Fault arrives.
		/// </summary>
		public UpdateBackLight(UpdateBackLightRequest body, PortSet<DefaultUpdateResponseType,Fault> responsePort) : base(body, responsePort)
        {
		}
	}
		
    /// <summary>
    /// UpdateCustomChar
    /// </summary>
	[Description("Sets the CustomChar")]
	[DisplayName("UpdateCustomChar")]
	[XmlType(IncludeInSchema=false)]
	public class UpdateCustomChar : Update<UpdateCustomCharRequest, PortSet<DefaultUpdateResponseType, Fault>>
	{
		public UpdateCustomChar()
		{
		}
		public UpdateCustomChar(UpdateCustomCharRequest body) : base(body)
        {
		}

		/// <summary>
		/// As with UpdateBackLight, the reply or Fault is posted to the given port.
		/// </summary>
		public UpdateCustomChar(UpdateCustomCharRequest body, PortSet<DefaultUpdateResponseType,Fault> responsePort) : base(body, responsePort)
        {
		}
	}
}
