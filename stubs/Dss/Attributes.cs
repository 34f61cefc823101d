// Stand-in for the DSS runtime's attributes (Microsoft.Dss.Core.Attributes), written from the project's callers.
using System;

namespace Microsoft.Dss.Core.Attributes
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
	public class DataContractAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class DataMemberAttribute : Attribute
	{
		public bool IsRequired;
		public int Order;
		public bool IsCollection;
		public string Name;
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Class)]
	public class DataMemberConstructorAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Constructor)]
	public class ServiceConstructorAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class ContractNamespaceAttribute : Attribute
	{
		public string ClrNamespace;
		public ContractNamespaceAttribute(string contractNamespace) { }
	}

	/// <summary>The identifier by which the node finds a service class.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ContractAttribute : Attribute
	{
		public readonly string Identifier;
		public ContractAttribute(string identifier) { Identifier = identifier; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class AlternateContractAttribute : Attribute
	{
		public readonly string Identifier;
		public AlternateContractAttribute(string identifier) { Identifier = identifier; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
	public class ServicePortAttribute : Attribute
	{
		public string Path;
		public bool AllowMultipleInstances;
		public ServicePortAttribute() { }
		public ServicePortAttribute(string path) { Path = path; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class AlternateServicePortAttribute : ServicePortAttribute
	{
		public string AlternateContract;
		public AlternateServicePortAttribute() { }
		public AlternateServicePortAttribute(string path) : base(path) { }
	}

	public enum PartnerCreationPolicy { UseExisting, UseExistingOrCreate, CreateAlways, UsePartnerListEntry }

	[AttributeUsage(AttributeTargets.Field)]
	public class PartnerAttribute : Attribute
	{
		public string Name;
		public string Contract;
		public PartnerCreationPolicy CreationPolicy = PartnerCreationPolicy.UseExisting;
		public bool Optional = true;
		public PartnerAttribute() { }
		public PartnerAttribute(string name) { Name = name; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SubscriptionManagerPartnerAttribute : PartnerAttribute
	{
		public SubscriptionManagerPartnerAttribute() : base("SubMgr") { CreationPolicy = PartnerCreationPolicy.CreateAlways; }
	}

	/// <summary>The state field that the node loads from the store before Start.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class InitialStatePartnerAttribute : Attribute
	{
		public bool Optional = true;
		public string ServiceUri;
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class ServiceStateAttribute : Attribute
	{
		public string StateTransform;
	}

	public enum ServiceHandlerBehavior { Concurrent, Exclusive, Teardown }

	[AttributeUsage(AttributeTargets.Method)]
	public class ServiceHandlerAttribute : Attribute
	{
		public ServiceHandlerBehavior ServiceHandlerBehavior;
		public string PortFieldName;
		public ServiceHandlerAttribute() : this(ServiceHandlerBehavior.Concurrent) { }
		public ServiceHandlerAttribute(ServiceHandlerBehavior behavior) { ServiceHandlerBehavior = behavior; }
	}
}
