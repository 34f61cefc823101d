/*
 * Holds the display state: the text shown and whether the backlight is on. Besides XML
 * data-contract serialization, it supports copying into another instance, cloning, and a compact
 * binary form. Serialize and Deserialize must handle the fields in the same order: a presence
 * byte, the text when present, then the backlight flag.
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


[XmlRoot("LCD03HardwareState", Namespace=Contract.Identifier)]
[DataContract]
public class LCD03HardwareState : ICloneable, IDssSerializable
{
		// <summary>
		// private fields
		// </summary>
		#region private field members
		private System.String _displayText;
		private System.Boolean _backLight;
		#endregion 
				
		#region Public Members 

		#region publicpropertyDisplayText
		[DataMember()]
		public System.String DisplayText
		{
					get {
						return _displayText;
					}
					set {
						_displayText = value;
					}
				
		}
		#endregion 
		#region publicpropertyBackLight
		[DataMember()]
		public System.Boolean BackLight
		{
					get {
						return _backLight;
					}
					set {
						_backLight = value;
					}
				
		}
		#endregion 

#region Method CopyTo
/// <summary>
/// Copies both fields into target, which must be an LCD03HardwareState or a subclass of it; null or
/// any other type throws ArgumentException.
/// </summary>
public virtual void CopyTo(IDssSerializable target)
{
    LCD03HardwareState typedTarget = target as LCD03HardwareState;

    if (typedTarget == null) 
       throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
       
    typedTarget.DisplayText = this.DisplayText;
    typedTarget.BackLight = this.BackLight;
}
#endregion 

#region Method Clone
public virtual Object Clone()
{
    // The text reference is shared with the copy, which matches a copy because strings are
    // immutable.
    LCD03HardwareState result = new LCD03HardwareState();

    result.DisplayText = this.DisplayText;
    result.BackLight = this.BackLight;
    
    return result;
}
#endregion 

#region Method Serialize
public virtual void Serialize(System.IO.BinaryWriter writer)
{
    // Null text is written as a single 0 byte; otherwise a 1 byte precedes the length-prefixed
    // string, so an empty string (1, then length 0) stays distinct from null.
    if (null == this.DisplayText)
        writer.Write((byte) 0);
    else
    {
        writer.Write((byte) 1);
        writer.Write(this.DisplayText);
    }
    writer.Write(this.BackLight);
}
#endregion 

#region Method Deserialize
public virtual System.Object Deserialize(System.IO.BinaryReader reader)
{
	// Reads the presence byte written by Serialize, and only a nonzero flag is followed by a
	// string.
	if(reader.ReadByte() == 0)
	{ }
	else
        this.DisplayText = reader.ReadString();
	// The backlight flag always comes after the text block, matching the write order.
	this.BackLight = reader.ReadBoolean();
    // Fills this instance in place and returns it.
    return this;
}
#endregion 
		#endregion 
}//LCD03HardwareState
}//Galroro.Services.LCD03.Hardware.Proxy
