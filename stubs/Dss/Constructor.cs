// Stand-in for the DSS constructor service, contract model types and serialization interface
// that the project's generated proxies name, written from the project's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.ServiceModel.Dssp
{
	[DataContract]
	public class CreateResponse
	{
		public string Service;
		public CreateResponse() { }
		public CreateResponse(string service) { Service = service; }
	}
}

namespace Microsoft.Dss.Services.Constructor
{

	public class Create : Insert<ServiceInfoType, DsspResponsePort<CreateResponse>>
	{
		public Create() { }
		public Create(ServiceInfoType body) : base(body) { }
		public Create(ServiceInfoType body, DsspResponsePort<CreateResponse> responsePort) : base(body, responsePort) { }
		/// <summary>As generated proxies call it: a DsspResponsePort passed as its PortSet.</summary>
		public Create(ServiceInfoType body, PortSet<CreateResponse, Fault> responsePort) : base(body, (DsspResponsePort<CreateResponse>)responsePort) { }
	}

	public class ConstructorPort : PortSet<Create> { }
}

namespace Microsoft.Dss.Services.ContractModel
{
	public class ServiceSummary
	{
		public string Contract;
		public string Name;
	}
}

namespace Microsoft.Dss.Services.ContractManager
{
	using Microsoft.Dss.Services.ContractModel;

	public class ServiceSummaryLoader
	{
		public List<ServiceSummary> GetServiceSummaries(Assembly assembly)
		{
			List<ServiceSummary> list = new List<ServiceSummary>();
			foreach (Type t in assembly.GetTypes())
			{
				FieldInfo f = t.GetField("Identifier", BindingFlags.Public | BindingFlags.Static);
				if (t.Name == "Contract" && f != null)
				{
					ServiceSummary s = new ServiceSummary();
					s.Contract = (string)f.GetValue(null);
					s.Name = t.Namespace;
					list.Add(s);
				}
			}
			return list;
		}
	}
}

namespace Microsoft.Dss.Core
{
	/// <summary>What the generated proxy types implement for copying and binary serialization.</summary>
	public interface IDssSerializable
	{
		void CopyTo(IDssSerializable target);
		object Clone();
		void Serialize(BinaryWriter writer);
		object Deserialize(BinaryReader reader);
	}

	public class DssOperationsPortMetadata
	{
		public readonly IPortSet Port;
		public readonly string Contract;
		public readonly string Name;
		public readonly string Path;
		public DssOperationsPortMetadata(IPortSet port, string contract, string name, string path)
		{
			Port = port;
			Contract = contract;
			Name = name;
			Path = path;
		}
	}

	/// <summary>Several contracts' operation ports of one service, named by contract.</summary>
	public class DssCombinedOperationsPort
	{
		readonly List<DssOperationsPortMetadata> _ports = new List<DssOperationsPortMetadata>();
		public IList<DssOperationsPortMetadata> Ports { get { return _ports; } }
		protected void Initialize(params DssOperationsPortMetadata[] ports)
		{
			_ports.AddRange(ports);
		}
	}
}

namespace Microsoft.Dss.Services.Serializer
{
	public static class BinarySerializationHelper
	{
		public static void SerializeDateTime(DateTime value, BinaryWriter writer)
		{
			writer.Write(value.ToBinary());
		}

		public static DateTime DeserializeDateTime(BinaryReader reader)
		{
			return DateTime.FromBinary(reader.ReadInt64());
		}
	}
}
