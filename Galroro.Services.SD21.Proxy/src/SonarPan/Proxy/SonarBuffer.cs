/*
 * Holds a sonar reading buffer for the SonarPan proxy: a subscription flag, a sonar state, and
 * arrays of distance measurements and timestamps. CopyTo and Clone both give the copy freshly
 * allocated arrays and a cloned State, so the copy does not share them with the source. Serialize
 * and Deserialize define one binary layout that must stay in step. The layout is Subscribed, then
 * a presence byte for each of State, DistanceMeasurements and Timestamps, followed by the content
 * when present.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Serializer;

namespace Galroro.Services.SD21.SonarPan.Proxy
{
	/// <summary>
	/// SonarBuffer
	/// </summary>
	[XmlRoot("SonarBuffer", Namespace = "http://www.robot-electronics.co.uk/2006/10/sd21sonarpan.html")]
	[DataContract()]
	public class  SonarBuffer
		: ICloneable, IDssSerializable
	{
		private bool _subscribed;
		#region Public Properties


		[DataMember()]
		public bool Subscribed
		{
			get { return _subscribed; }
			set { _subscribed = value; }

		}
		#endregion

		private Microsoft.Robotics.Services.Sonar.Proxy.SonarState _state;
		#region Public Properties


		[DataMember()]
		public Microsoft.Robotics.Services.Sonar.Proxy.SonarState State
		{
			get { return _state; }
			set { _state = value; }

		}
		#endregion

		private int[] _distanceMeasurements;
		#region Public Properties


		[DataMember()]
		public int[] DistanceMeasurements
		{
			get { return _distanceMeasurements; }
			set { _distanceMeasurements = value; }

		}
		#endregion

		private System.DateTime[] _timestamps;
		#region Public Properties


		[DataMember()]
		public System.DateTime[] Timestamps
		{
			get { return _timestamps; }
			set { _timestamps = value; }

		}
		#endregion


		#region Public Methods
		#region ICopyable Members

		///<summary>
		/// Copy this object to the target
		///</summary>
		public virtual void CopyTo(IDssSerializable target)
		{
			SonarBuffer match;
			// The as-cast yields null both for a null target and for one of another type, so
			// either case throws.
			if (! ((match = ((Object)(target)) as SonarBuffer) != null))
			{
				throw new ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
			}

			match.Subscribed = this.Subscribed;
			// State is cloned through its IDssSerializable Clone so the target gets its own
			// object, and a null State is copied as null.
			match.State = (this.State == null) ? null : ((Microsoft.Robotics.Services.Sonar.Proxy.SonarState)(((IDssSerializable)(this.State)).Clone()));
			// When a source array is null, the target's existing array is left as it was rather
			// than cleared.
			if (this.DistanceMeasurements != null)
			{
				match.DistanceMeasurements = new System.Int32[this.DistanceMeasurements.GetLength(0)];
				this.DistanceMeasurements.CopyTo(match.DistanceMeasurements, 0);
			}
			if (this.Timestamps != null)
			{
				match.Timestamps = new System.DateTime[this.Timestamps.GetLength(0)];
				// DateTime is a value type, so copying each element gives the target an
				// independent array.
				for (int index = 0; index < this.Timestamps.GetLength(0); index = index + 1)
				{
					match.Timestamps[index] = this.Timestamps[index];
				}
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
			SonarBuffer match = new SonarBuffer();
			match.Subscribed = this.Subscribed;
			match.State = (this.State == null) ? null : ((Microsoft.Robotics.Services.Sonar.Proxy.SonarState)(((IDssSerializable)(this.State)).Clone()));
			if (this.DistanceMeasurements != null)
			{
				match.DistanceMeasurements = new System.Int32[this.DistanceMeasurements.GetLength(0)];
				this.DistanceMeasurements.CopyTo(match.DistanceMeasurements, 0);
			}
			if (this.Timestamps != null)
			{
				match.Timestamps = new System.DateTime[this.Timestamps.GetLength(0)];
				for (int index = 0; index < this.Timestamps.GetLength(0); index = index + 1)
				{
					match.Timestamps[index] = this.Timestamps[index];
				}
			}
			return match;
		}

		#endregion

		#region IDssSerializable Members



		///<summary>
		/// Serialize this object and all of its members
		///</summary>
		public virtual void Serialize(BinaryWriter writer)
		{
			// Field order here must match Deserialize exactly, since the stream carries no field
			// names.
			writer.Write(this.Subscribed);
			// Presence byte: 0 means null and nothing follows, while 1 means the serialized state
			// follows.
			if (this.State == null)
				writer.Write((byte)0);
			else
			{
				writer.Write((byte)1);
				((IDssSerializable)(this.State)).Serialize(writer);
			}
			if (this.DistanceMeasurements == null)
				writer.Write((byte)0);
			else
			{
				writer.Write((byte)1);
				// The 1 is the number of dimensions, and each dimension's length follows it; for
				// example {30, 45} is written as byte 1, int 1, int 2, int 30, int 45.
				writer.Write(1);
				writer.Write(this.DistanceMeasurements.GetLength(0));
				for (int index = 0; index < this.DistanceMeasurements.GetLength(0); index = index + 1)
				{
					writer.Write(this.DistanceMeasurements[index]);
				}
			}
			if (this.Timestamps == null)
				writer.Write((byte)0);
			else
			{
				writer.Write((byte)1);
				writer.Write(1);
				writer.Write(this.Timestamps.GetLength(0));
				for (int index = 0; index < this.Timestamps.GetLength(0); index = index + 1)
				{
					// Each timestamp is written through BinarySerializationHelper, so it must be
					// read back with DeserializeDateTime.
					BinarySerializationHelper.SerializeDateTime(this.Timestamps[index], writer);
				}
			}
		}



		///<summary>
		/// Deserialize this object and all of its members
		///</summary>
		///<param name="reader">the binary reader to deserialize from</param>
		///<returns>deserialized object</returns>
		public virtual object Deserialize(BinaryReader reader)
		{
			this.Subscribed = reader.ReadBoolean();
			// A zero presence byte leaves State as it was; only a nonzero byte builds and fills a
			// new SonarState.
			if (!(reader.ReadByte() == 0))
			{
				this.State = (Microsoft.Robotics.Services.Sonar.Proxy.SonarState)(((IDssSerializable)(new Microsoft.Robotics.Services.Sonar.Proxy.SonarState())).Deserialize(reader));
			}
			if (!(reader.ReadByte() == 0))
			{
				// Reads the dimension count written by Serialize, then each length; only the first
				// length sizes the array, which matches the single dimension Serialize writes.
				int count = reader.ReadInt32();
				int[] dimensions = new System.Int32[count];
				for (int index = 0; index < count; index = index + 1)
				{
					dimensions[index] = reader.ReadInt32();
				}
				this.DistanceMeasurements = new System.Int32[dimensions[0]];
				for (int index = 0; index < dimensions[0]; index = index + 1)
				{
					this.DistanceMeasurements[index] = reader.ReadInt32();
				}
			}
			if (!(reader.ReadByte() == 0))
			{
				int count = reader.ReadInt32();
				int[] dimensions = new System.Int32[count];
				for (int index = 0; index < count; index = index + 1)
				{
					dimensions[index] = reader.ReadInt32();
				}
				// Timestamps use the same dimension header layout as the distances above.
				this.Timestamps = new System.DateTime[dimensions[0]];
				for (int index = 0; index < dimensions[0]; index = index + 1)
				{
					this.Timestamps[index] = BinarySerializationHelper.DeserializeDateTime(reader);
				}
			}
			// Returns this same instance, now filled from the stream.
			return this;
		}

		#endregion
		#endregion
	}
}
