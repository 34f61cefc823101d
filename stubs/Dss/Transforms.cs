// Stand-in for the DSS runtime's transform registry (Microsoft.Dss.Core.Transforms), written from
// the project's transform classes: each registers how a proxy type becomes its service twin and back.
using System;
using System.Collections.Generic;

namespace Microsoft.Dss.Core.Attributes
{
	public delegate object Transform(object transformFrom);
}

namespace Microsoft.Dss.Core.Transforms
{
	using Microsoft.Dss.Core.Attributes;

	public class TransformBase
	{
		static readonly Dictionary<Type, Transform> _transforms = new Dictionary<Type, Transform>();

		/// <summary>Registers the conversion of a proxy type into its service type.</summary>
		public static void AddProxyTransform(Type proxyType, Transform transform)
		{
			lock (_transforms) { _transforms[proxyType] = transform; }
		}

		/// <summary>Registers the conversion of a service type into its proxy type.</summary>
		public static void AddSourceTransform(Type sourceType, Transform transform)
		{
			lock (_transforms) { _transforms[sourceType] = transform; }
		}

		public static Transform GetTransform(Type from)
		{
			Transform t;
			lock (_transforms) { _transforms.TryGetValue(from, out t); }
			return t;
		}
	}
}
