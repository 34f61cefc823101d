/*
 * Message body that asks for the backlight to be switched on or off through its single On flag. It
 * follows the same clone, copy and binary serialization pattern as the other request types. Its
 * binary form is just one boolean.
 */
namespace Galroro.Services.LCD03.Hardware.Proxy 
{
    using W3C.Soap;
    using System;
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.Core;
    using Microsoft.Dss.Core.Attributes;
    using Microsoft.Dss.Services.Constructor;
    using System.Xml.Serialization;

#region Call Parameter accessors
#endregion


[DataContract]
[XmlRoot("UpdateBackLightRequest", Namespace=Contract.Identifier)]
public class UpdateBackLightRequest : ICloneable, IDssSerializable
{
		// <summary>
		// private fields
		// </summary>
		#region private field members
		private System.Boolean _on;
		#endregion 
				
		#region Public Members 

		#region publicpropertyOn
		[DataMember()]
		public System.Boolean On
		{
					get {
						return _on;
					}
					set {
						_on = value;
					}
				
		}
		#endregion 

#region Method CopyTo
/// <summary>
/// Target must be an UpdateBackLightRequest or a subclass of it; null or any other type throws
/// ArgumentException.
/// </summary>
public virtual void CopyTo(IDssSerializable target)
{
    UpdateBackLightRequest typedTarget = target as UpdateBackLightRequest;

    if (typedTarget == null) 
       throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
       
    typedTarget.On = this.On;
}
#endregion 

#region Method Clone
public virtual Object Clone()
{
    UpdateBackLightRequest result = new UpdateBackLightRequest();

    result.On = this.On;
    
    return result;
}
#endregion 

#region Method Serialize
public virtual void Serialize(System.IO.BinaryWriter writer)
{
    // BinaryWriter writes a bool as one byte, 1 for true and 0 for false, so the whole message is
    // one byte.
    writer.Write(this.On);
}
#endregion 

#region Method Deserialize
public virtual System.Object Deserialize(System.IO.BinaryReader reader)
{
	// Fills this instance in place and returns it, so the reader must be positioned at the byte
	// that Serialize wrote.
	this.On = reader.ReadBoolean();
    return this;
}
#endregion 
		#endregion 
}//UpdateBackLightRequest
}//Galroro.Services.LCD03.Hardware.Proxy
