/*
 * Message body for the UpdateDisplayText operation, carrying the text to show. It follows the same
 * clone, copy and binary pattern as the other request types. Its binary form is a presence byte,
 * followed by the string when the text is not null.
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
	using System.ComponentModel;


[DataContract]
[Description("Body of the UpdateDisplayText method")]
[XmlRoot("UpdateDisplayTextRequest", Namespace=Contract.Identifier)]
public class UpdateDisplayTextRequest : ICloneable, IDssSerializable
{
		// <summary>
		// private fields
		// </summary>
		#region private field members
		private System.String _text;
		#endregion 
				
		#region Public Members 

		#region publicpropertyText
		[DataMember()]
		public System.String Text
		{
					get {
						return _text;
					}
					set {
						_text = value;
					}
				
		}
		#endregion 

#region Method CopyTo
/// <summary>
/// Target must be an UpdateDisplayTextRequest or a subclass of it; null or any other type throws
/// ArgumentException.
/// </summary>
public virtual void CopyTo(IDssSerializable target)
{
    UpdateDisplayTextRequest typedTarget = target as UpdateDisplayTextRequest;

    if (typedTarget == null) 
       throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
       
    typedTarget.Text = this.Text;
}
#endregion 

#region Method Clone
public virtual Object Clone()
{
    UpdateDisplayTextRequest result = new UpdateDisplayTextRequest();

    // The string reference is shared, which strings' immutability makes equivalent to a copy.
    result.Text = this.Text;
    
    return result;
}
#endregion 

#region Method Serialize
public virtual void Serialize(System.IO.BinaryWriter writer)
{
    if (null == this.Text)
        writer.Write((byte) 0);
    else
    {
        writer.Write((byte) 1);
        // BinaryWriter writes a 7-bit-encoded length prefix and then the characters in its
        // encoding; with the default UTF-8, "Hi" becomes the bytes 1, 2, 'H', 'i'.
        writer.Write(this.Text);
    }
}
#endregion 

#region Method Deserialize
public virtual System.Object Deserialize(System.IO.BinaryReader reader)
{
	// A 0 flag means no text follows, so nothing more is read from the stream.
	if(reader.ReadByte() == 0)
	{ }
	else
        this.Text = reader.ReadString();
    // Returns this same instance, filled in place.
    return this;
}
#endregion 
		#endregion 
}//UpdateDisplayTextRequest
}//Galroro.Services.LCD03.Hardware.Proxy
