/*
 * Defines the contract identity and runtime creation helpers for the sonar-as-bumper service, and
 * its state, which extends the contact sensor array state with two integer lists. CreateService
 * builds a create request that carries the contract identifier and any partners, posts it to a
 * constructor port, and returns the port where the reply arrives. CopyTo and Clone copy the base
 * fields and then deep-copy both lists. Serialize and Deserialize write and read the base fields
 * first, then each list as a presence byte, a count and the values, so both methods must keep the
 * same order.
 */
namespace Galroro.Services.SRF235.SonarAsBumper.Proxy
{
    using Microsoft.Dss.Core.Attributes;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Contacts = Microsoft.Robotics.Services.ContactSensor.Proxy;
    
    
    /// <summary>
    ///SRF235SonarAsBumper Contract class
    ///</summary>
    [XmlTypeAttribute(IncludeInSchema=false)]
    public sealed class Contract
    {
        
        /// <summary>
        ///SRF235SonarAsBumper Contract Identifier
        ///</summary>
        [DataMember]
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/srf235sonarasbumper.html";
        
        /// <summary>
        /// Retrieve ServiceSummary metadata for this service type.
        /// </summary>
        public static List<Microsoft.Dss.Services.ContractModel.ServiceSummary> ServiceModel() {
            // Summaries are read from the assembly that holds this Contract type, so the result
            // covers that whole assembly and not just this class.
            Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader serviceLoader = new Microsoft.Dss.Services.ContractManager.ServiceSummaryLoader();
            return serviceLoader.GetServiceSummaries(typeof(Contract).Assembly);
        }
        
        /// <summary>
        ///This functionality enables runtime constructed service instances.
        ///<param name="contructorServicePort">
        ///The [constructor service](/standards/Constructor.html) used to make the service request.
        ///</param>
        ///<param name="partners">
        ///The service partners to be specified in the "Create" request.
        ///</param>
        ///<returns>A response port which will receive either a CreateResponse or Fault</returns>
        ///</summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort, params Microsoft.Dss.ServiceModel.Dssp.PartnerType[] partners)
        {
            // The reply port is created here and returned to the caller. Once the request is
            // posted, the constructor service answers on it with a CreateResponse or a Fault.
            Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> resultPort = new Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse>();
            Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType serviceInfo = new Microsoft.Dss.ServiceModel.Dssp.ServiceInfoType(Contract.Identifier, null);
            // A null partner array leaves PartnerList unassigned. Otherwise the array is copied
            // into a new list, so later changes to the caller's array don't reach the request.
            if ((partners != null))
            {
                serviceInfo.PartnerList = new System.Collections.Generic.List<Microsoft.Dss.ServiceModel.Dssp.PartnerType>(partners);
            }
            Microsoft.Dss.Services.Constructor.Create createRequest = new Microsoft.Dss.Services.Constructor.Create(serviceInfo, resultPort);
            // Posting doesn't wait for creation to finish, so callers must wait on the returned
            // port for the outcome.
            contructorServicePort.Post(createRequest);
            return resultPort;
        }
        
        /// <summary>
        ///This functionality enables runtime constructed service instances.
        ///<param name="contructorServicePort">
        ///The [constructor service](/standards/Constructor.html) used to make the service request.
        ///</param>
        ///<returns>A response port which will receive either a CreateResponse or Fault</returns>
        ///</summary>
        public static Microsoft.Dss.ServiceModel.Dssp.DsspResponsePort<Microsoft.Dss.ServiceModel.Dssp.CreateResponse> CreateService(Microsoft.Dss.Services.Constructor.ConstructorPort contructorServicePort)
        {
            // The explicit cast selects the params overload with a null array rather than an empty
            // one, so no partner list is assigned.
            return Contract.CreateService(contructorServicePort, ((Microsoft.Dss.ServiceModel.Dssp.PartnerType[])(null)));
        }
    }
    
    /// <summary>
    ///SRF235SonarAsBumper Service Contract
    ///</summary>
    [Microsoft.Dss.Core.Attributes.DataContractAttribute()]
    [XmlRootAttribute("SRF235SonarAsBumperState", Namespace=Contract.Identifier)]
    public class SRF235SonarAsBumperState : Contacts.ContactSensorArrayState
    {
        
        /// <summary>
        /// Backing field for Thresholds. It starts null, and the copy and serialization code below
        /// keeps null distinct from an empty list.
        /// </summary>
        private System.Collections.Generic.List<int> _thresholds;
        
        /// <summary>
        /// Backing field for DistanceMeasurements. It also starts null, and nothing here ties its
        /// length to the thresholds list.
        /// </summary>
        private System.Collections.Generic.List<int> _distanceMeasurements;
        
        public SRF235SonarAsBumperState()
        {
        }
        
        /// <summary>
        ///    Injectable thresholds for sonars
        ///</summary>
        [DataMember]
        public System.Collections.Generic.List<int> Thresholds
        {
            get
            {
                return _thresholds;
            }
            set
            {
                _thresholds = value;
            }
        }
        
        [DataMember]
        public System.Collections.Generic.List<int> DistanceMeasurements
        {
            get
            {
                return _distanceMeasurements;
            }
            set
            {
                _distanceMeasurements = value;
            }
        }
        
        /// <summary>
        /// Copies the base fields, then deep-copies both lists into an existing instance of this
        /// type, so the target never shares list objects with the source. A null list on the source
        /// leaves the target's matching list as it was, because nothing is assigned in that case.
        /// </summary>
        public override void CopyTo(Microsoft.Dss.Core.IDssSerializable target)
        {
            SRF235SonarAsBumperState targetTyped = target as SRF235SonarAsBumperState;
            // Any other target type, and a null target, is rejected before anything is copied.
            if ((targetTyped == null))
            {
                throw new System.ArgumentException("CopyTo({0}) requires type {0}", this.GetType().FullName);
            }
            // Base fields go first, so the contact sensor array part of the state is copied by its
            // own logic.
            base.CopyTo(targetTyped);
            if ((this.Thresholds != null))
            {
                // The new list is pre-sized to the source count. For example, a source of [30, 50]
                // gives a fresh list holding 30 and 50.
                targetTyped.Thresholds = new System.Collections.Generic.List<int>(this.Thresholds.Count);
                // Iterating as object boxes each int, so the cast unboxes it before it is added.
                foreach (object item in this.Thresholds)
                {
                    targetTyped.Thresholds.Add(((int)(item)));
                }
            }
            if ((this.DistanceMeasurements != null))
            {
                targetTyped.DistanceMeasurements = new System.Collections.Generic.List<int>(this.DistanceMeasurements.Count);
                foreach (object item in this.DistanceMeasurements)
                {
                    targetTyped.DistanceMeasurements.Add(((int)(item)));
                }
            }
        }
        
        /// <summary>
        /// Builds a fresh instance whose lists start null. A null list here stays null on the
        /// clone, and a non-null one becomes an independent copy.
        /// </summary>
        public override object Clone()
        {
            SRF235SonarAsBumperState that = new SRF235SonarAsBumperState();
            // The base copy knows nothing of the two lists, so they are copied separately below.
            base.CopyTo(that);
            if ((this.Thresholds != null))
            {
                that.Thresholds = new System.Collections.Generic.List<int>(this.Thresholds.Count);
                foreach (object item in this.Thresholds)
                {
                    that.Thresholds.Add(((int)(item)));
                }
            }
            if ((this.DistanceMeasurements != null))
            {
                that.DistanceMeasurements = new System.Collections.Generic.List<int>(this.DistanceMeasurements.Count);
                foreach (object item in this.DistanceMeasurements)
                {
                    that.DistanceMeasurements.Add(((int)(item)));
                }
            }
            return that;
        }
        
        /// <summary>
        /// After the base data, each list is written as one byte 0 for null, or byte 1 followed by
        /// an Int32 count and that many Int32 values. For example, Thresholds [30, 50] writes 1, 2,
        /// 30, 50, which is 13 bytes, while a null DistanceMeasurements writes a single 0 byte.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            if ((this.Thresholds == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                // The count comes before the values so the reader knows how many Int32 values to
                // read.
                writer.Write(this.Thresholds.Count);
                for (int thresholdsIndex = 0; (thresholdsIndex < this.Thresholds.Count); thresholdsIndex = (thresholdsIndex + 1))
                {
                    writer.Write(this.Thresholds[thresholdsIndex]);
                }
            }
            if ((this.DistanceMeasurements == null))
            {
                writer.Write(((byte)(0)));
            }
            else
            {
                writer.Write(((byte)(1)));
                writer.Write(this.DistanceMeasurements.Count);
                for (int distanceMeasurementsIndex = 0; (distanceMeasurementsIndex < this.DistanceMeasurements.Count); distanceMeasurementsIndex = (distanceMeasurementsIndex + 1))
                {
                    writer.Write(this.DistanceMeasurements[distanceMeasurementsIndex]);
                }
            }
        }
        
        /// <summary>
        /// Reads exactly the layout Serialize writes, in the same order. A change to one must be
        /// mirrored in the other, or every field after the change is misread.
        /// </summary>
        public override object Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            // A zero flag means the list was null when written. In that case this instance's
            // current Thresholds value is left as it is rather than set to null.
            if ((reader.ReadByte() != 0))
            {
                // A negative count makes the loop skip and gives an empty list. The count isn't
                // otherwise checked against the remaining data.
                int thresholdsCount = reader.ReadInt32();
                this.Thresholds = new System.Collections.Generic.List<int>();
                for (int thresholdsIndex = 0; (thresholdsIndex < thresholdsCount); thresholdsIndex = (thresholdsIndex + 1))
                {
                    // Adding a placeholder grows the list to include the current index, so the
                    // indexed assignment that follows stays in range.
                    this.Thresholds.Add(((int)(0)));
                    this.Thresholds[thresholdsIndex] = reader.ReadInt32();
                }
            }
            // The second list uses the same flag, count and values sequence, and must be read
            // after Thresholds.
            if ((reader.ReadByte() != 0))
            {
                int distanceMeasurementsCount = reader.ReadInt32();
                this.DistanceMeasurements = new System.Collections.Generic.List<int>();
                for (int distanceMeasurementsIndex = 0; (distanceMeasurementsIndex < distanceMeasurementsCount); distanceMeasurementsIndex = (distanceMeasurementsIndex + 1))
                {
                    this.DistanceMeasurements.Add(((int)(0)));
                    this.DistanceMeasurements[distanceMeasurementsIndex] = reader.ReadInt32();
                }
            }
            // Returns this same instance, now filled, rather than a new object.
            return this;
        }
    }
}
