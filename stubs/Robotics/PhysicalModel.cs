// Stand-in for the robotics common contracts (Microsoft.Robotics.PhysicalModel and its proxy
// namespace): the pose, vector and quaternion types with the members that the project's services
// call, written from those callers.
using System;
using System.IO;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;

namespace Microsoft.Robotics.PhysicalModel.Proxy
{
	/// <summary>A position or direction in metres.</summary>
	[DataContract]
	public struct Vector3
	{
		[DataMember]
		public float X;
		[DataMember]
		public float Y;
		[DataMember]
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	/// <summary>An orientation as a quaternion: X, Y, Z the vector part, W the scalar part.</summary>
	[DataContract]
	public struct Quaternion
	{
		[DataMember]
		public float X;
		[DataMember]
		public float Y;
		[DataMember]
		public float Z;
		[DataMember]
		public float W;

		public Quaternion(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	/// <summary>Where a part sits on the robot: a position and an orientation.</summary>
	[DataContract]
	public class Pose : IDssSerializable, ICloneable
	{
		private Vector3 _position;
		private Quaternion _orientation;

		[DataMember]
		public Vector3 Position { get { return _position; } set { _position = value; } }
		[DataMember]
		public Quaternion Orientation { get { return _orientation; } set { _orientation = value; } }

		public Pose() { }

		public virtual void CopyTo(IDssSerializable target)
		{
			Pose typed = (Pose)target;
			typed.Position = Position;
			typed.Orientation = Orientation;
		}

		public virtual object Clone()
		{
			Pose that = new Pose();
			CopyTo(that);
			return that;
		}

		public virtual void Serialize(BinaryWriter writer)
		{
			writer.Write(_position.X);
			writer.Write(_position.Y);
			writer.Write(_position.Z);
			writer.Write(_orientation.X);
			writer.Write(_orientation.Y);
			writer.Write(_orientation.Z);
			writer.Write(_orientation.W);
		}

		public virtual object Deserialize(BinaryReader reader)
		{
			_position = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			_orientation = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			return this;
		}
	}
}

namespace Microsoft.Robotics.PhysicalModel
{
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	/// <summary>A rotation of Angle radians about the unit vector Axis.</summary>
	public struct AxisAngle
	{
		public Vector3 Axis;
		public float Angle;
	}

	public struct Quaternion
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Quaternion(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		/// <summary>
		/// The rotation of a quaternion as a unit axis and an angle in radians, from 0 to 2 pi:
		/// q = (axis * sin(angle / 2), cos(angle / 2)). The quaternion is normalised first. A
		/// rotation by nothing (or a zero quaternion) gives angle 0 about the X axis.
		/// </summary>
		public static AxisAngle ToAxisAngle(Quaternion q)
		{
			AxisAngle result = new AxisAngle();
			double length = Math.Sqrt((double)q.X * q.X + (double)q.Y * q.Y + (double)q.Z * q.Z + (double)q.W * q.W);
			result.Axis = new Vector3(1f, 0f, 0f);
			if (length < 1e-12)
			{
				return result;
			}
			double x = q.X / length, y = q.Y / length, z = q.Z / length, w = q.W / length;
			double sinHalf = Math.Sqrt(x * x + y * y + z * z);
			if (sinHalf < 1e-7)
			{
				return result;
			}
			result.Angle = (float)(2.0 * Math.Atan2(sinHalf, w));
			result.Axis = new Vector3((float)(x / sinHalf), (float)(y / sinHalf), (float)(z / sinHalf));
			return result;
		}
	}
}
