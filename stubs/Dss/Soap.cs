// Stand-in for the DSS runtime's SOAP fault types (W3C.Soap), written from the project's callers.
using System;
using System.Xml;
using System.Xml.Serialization;

namespace W3C.Soap
{
	public enum FaultCodes { Receiver, Sender, MustUnderstand, VersionMismatch, DataEncodingUnknown }

	public class ReasonText
	{
		public string Value;
		public string Lang = "en-US";
		public ReasonText() { }
		public ReasonText(string value) { Value = value; }
	}

	public class FaultCode
	{
		public FaultCodes Value;
		public string Subcode;
	}

	/// <summary>The error reply of an operation: a code, a subcode and a reason.</summary>
	public class Fault
	{
		public FaultCode Code = new FaultCode();
		public ReasonText[] Reason = new ReasonText[1];
		public string Detail;

		public static Fault FromException(Exception e)
		{
			Fault f = FromCodeSubcodeReason(FaultCodes.Receiver, new XmlQualifiedName("OperationFailed", "http://schemas.microsoft.com/xw/2004/10/dssp.html"), e.Message);
			f.Detail = e.ToString();
			return f;
		}

		public static Fault FromCodeSubcodeReason(FaultCodes code, XmlQualifiedName subcode, string reason)
		{
			Fault f = new Fault();
			f.Code.Value = code;
			// This stub keeps only the subcode's local name as a string and drops its namespace,
			// unlike W3C.Soap, where the subcode keeps its full qualified name.
			f.Code.Subcode = subcode == null ? null : subcode.Name;
			f.Reason[0] = new ReasonText(reason);
			return f;
		}

		public override string ToString()
		{
			return "Fault " + Code.Value + (Code.Subcode == null ? "" : "/" + Code.Subcode) + ": " + (Reason != null && Reason.Length > 0 && Reason[0] != null ? Reason[0].Value : "");
		}
	}
}
