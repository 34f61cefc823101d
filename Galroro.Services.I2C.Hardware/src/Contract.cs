using Microsoft.Dss.ServiceModel.Dssp;

namespace Galroro.Services.I2C.Hardware
{
	/// <summary>
	/// I2CPhysicalHardware Contract
	/// </summary>
	public sealed class Contract
	{
		/// <summary>
		/// The DSS Service Contract Identifier
		/// </summary>
		public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/i2chardware.html";

		#region Constructors
		
		// Private constructor to disable default constructor
		private Contract()
		{		
		}
		#endregion // Constructors
	}
}
