using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Serializer;

namespace Galroro.Services.SD21.SonarPan.Proxy
{
	/// <summary>
	/// EndPanRequest
	/// </summary>
	[XmlRoot("EndPanRequest", Namespace = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
	[Description("The body of the EndPan method")]
	[DataContract()]
	public class  EndPanRequest
		: ICloneable, IDssSerializable
	{
		#region Public Methods
		#region ICopyable Members

		///<summary>
		/// Copy this object to the target
		///</summary>
		public virtual void CopyTo(IDssSerializable target)
		{
			// The request carries no fields, so a type check is the whole copy; any EndPanRequest
			// target is accepted unchanged.
			if (! (target is EndPanRequest))
			{
				throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
			}
		}

		#endregion

		#region ICloneable Members

		///<summary>
		/// Create a clone of this object
		///</summary>
		///<returns></returns>
		public virtual object Clone()
		{
			// With no state to duplicate, the same instance is returned rather than a new one.
			return this;
		}

		#endregion

		#region IDssSerializable Members



		///<summary>
		/// Serialize this object and all of its members
		///</summary>
		public virtual void Serialize(BinaryWriter writer)
		{
		}



		///<summary>
		/// Deserialize this object and all of its members
		///</summary>
		///<param name="reader">the binary reader to deserialize from</param>
		///<returns>deserialized object</returns>
		public virtual object Deserialize(BinaryReader reader)
		{
			// Nothing was written by Serialize, so nothing is read and the stream position is left
			// as it was.
			return this;
		}

		#endregion
		#endregion
	}
}
