using System.Xml.Serialization;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttpUtilities;
using W3C.Soap;
using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.TPA81.Hardware.Proxy
{
	#region dssp:Replace
	///<summary>
	///Replaces the entire State object. 
    /// The return type indicates the operation port returns two responses.
	///</summary>
	[XmlTypeAttribute(IncludeInSchema=false)]
	public class Replace : Replace<TPA81State, PortSet<DefaultReplaceResponseType, Fault>>
	{
		/// <summary>
		/// Creates Replace message
		/// </summary>
		public Replace(){}
		///<summary> 
	    ///Creates Replace message with a body
		///</summary>
		public Replace(TPA81State body)
			:base(body)
		{
		}
		///<sumary>
		///Creates Replace message with body and response portset
		///</summary>
		public Replace(TPA81State body, PortSet<DefaultReplaceResponseType, Fault> responsePort)
			:base(body, responsePort)
		{
		}
		
	}
	
	#endregion
}
