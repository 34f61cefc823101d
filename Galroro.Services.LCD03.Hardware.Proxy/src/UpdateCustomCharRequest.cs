/*
 * Message body that defines a custom character: CharId selects the character and Lines carries a
 * byte array for it. Unlike the other request types, it holds an array, so CopyTo and Clone
 * allocate a fresh array and block-copy into it rather than share the reference. The binary form
 * adds an explicit length. Serialize and Deserialize must agree on the order: id byte, presence
 * byte, then length and bytes.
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
[XmlRoot("UpdateCustomCharRequest", Namespace=Contract.Identifier)]
public class UpdateCustomCharRequest : ICloneable, IDssSerializable
{
		// <summary>
		// private fields
		// </summary>
		#region private field members
		private System.Byte _charId;
		private System.Byte[] _lines;
		#endregion 
				
		#region Public Members 

		#region publicpropertyCharId
		[DataMember()]
		public System.Byte CharId
		{
					get {
						return _charId;
					}
					set {
						_charId = value;
					}
				
		}
		#endregion 
		#region publicpropertyLines
		[DataMember()]
		public System.Byte[] Lines
		{
					get {
						return _lines;
					}
					set {
						_lines = value;
					}
				
		}
		#endregion 

#region Method CopyTo
public virtual void CopyTo(IDssSerializable target)
{
    UpdateCustomCharRequest typedTarget = target as UpdateCustomCharRequest;

    if (typedTarget == null) 
       throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
       
    typedTarget.CharId = this.CharId;

    // A separate array keeps the two objects from sharing one buffer, so a later edit to either
    // does not show in the other.
    if (null != Lines)
    {
        typedTarget.Lines = new System.Byte[Lines.GetLength(0)];
    	// BlockCopy counts bytes, which equals the element count here because the elements are
    	// bytes.
    	System.Buffer.BlockCopy(Lines, 0, typedTarget.Lines, 0, Lines.GetLength(0));
    }
}
#endregion 

#region Method Clone
public virtual Object Clone()
{
    UpdateCustomCharRequest result = new UpdateCustomCharRequest();

    result.CharId = this.CharId;
	if (null != Lines) 
    {
        result.Lines = new System.Byte[this.Lines.GetLength(0)];
    	System.Buffer.BlockCopy(Lines, 0, result.Lines, 0, this.Lines.GetLength(0));
    }
    
    return result;
}
#endregion 

#region Method Serialize
public virtual void Serialize(System.IO.BinaryWriter writer)
{
    writer.Write(this.CharId);
    if (null == this.Lines)
        writer.Write((byte) 0);
    else
    {
        writer.Write((byte) 1);
        // The length goes first as a 4-byte Int32 because Write(byte[]) writes no length of its
        // own. For example, CharId 5 with three line bytes serializes to 5, 1, the Int32 3, then
        // the three bytes: nine bytes in all.
        writer.Write(this.Lines.Length);
        writer.Write(this.Lines);
    }
}
#endregion 

#region Method Deserialize
public virtual System.Object Deserialize(System.IO.BinaryReader reader)
{
	this.CharId = reader.ReadByte();
	if(reader.ReadByte() == 0)
	{ }
	else
	{
		// ReadBytes returns fewer bytes than requested if the stream ends early, so Lines can come
		// back shorter than the written length.
		int __linesLength = reader.ReadInt32();
        this.Lines = reader.ReadBytes(__linesLength);
	}
    return this;
}
#endregion 
		#endregion 
}//UpdateCustomCharRequest
}//Galroro.Services.LCD03.Hardware.Proxy
