/*
 * Defines the data contract and operations for a contact-sensor style service built on the SRF235
 * sonar. Its state extends the contact sensor array state with two lists of integers,
 * DistanceMeasurements and Thresholds, and both are serialized as data members. The port set
 * accepts lookup, drop, Get and Replace messages.
 */
using W3C.Soap;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.Core.DsspHttpUtilities;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services;
using Microsoft.Ccr.Core;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using System.Collections.Generic;

using contactproxy = Microsoft.Robotics.Services.ContactSensor.Proxy;


namespace Galroro.Services.SRF235.SonarAsBumper

{
    #region State
    /// <summary>
    /// This service's state
    /// </summary>
    [DataContract]
    public class SRF235SonarAsBumperState : contactproxy.ContactSensorArrayState
    {
        /// <summary>
        /// Backing field for DistanceMeasurements; it is null until a value is assigned.
        /// </summary>
        List<int> _distanceMeasurements;

        /// <summary>
        /// Backing field for Thresholds; it is also null until set.
        /// </summary>
        List<int> _thresholds;
        [DataMember]
        public List<int> Thresholds
        {
            get { return _thresholds; }
            set { _thresholds = value; }
        }


        [DataMember]
        public List<int> DistanceMeasurements
        {
            get { return _distanceMeasurements; }
            set { _distanceMeasurements = value; }
        }

    }
    #endregion


    #region Porttype(s)
    /// <summary>
    /// Only these four operations are accepted; this port set has no subscribe or update operation.
    /// </summary>
    [ServicePort]
    public class SRF235SonarAsBumperOperations : PortSet<DsspDefaultLookup, DsspDefaultDrop, Get, Replace>
    {
    }

    /// <summary>
    /// Replies on its response port with the whole state or a Fault.
    /// </summary>
    public class Get : Get<GetRequestType, PortSet<SRF235SonarAsBumperState, Fault>>
    {
    }


    /// <summary>
    /// Carries a complete new state as its body and replies with the default replace response or a
    /// Fault.
    /// </summary>
    public class Replace : Replace<SRF235SonarAsBumperState, PortSet<DefaultReplaceResponseType, Fault>>
    {
    }
    #endregion
}
