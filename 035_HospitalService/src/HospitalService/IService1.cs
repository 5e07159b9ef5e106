/*
 * Declares a WCF service contract with two operations, and a data contract type that carries a
 * flag and a string in messages.
 */
namespace HospitalService {
    using System.ServiceModel;
    using System.Runtime.Serialization;

    [ServiceContract]
    public interface IService1 {
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);
    }

    [DataContract]
    public class CompositeType {
        /// <summary>
        /// These initializers run only for objects built with new. The data contract serializer
        /// skips the constructor, so any member missing from a message stays false or null.
        /// </summary>
        private bool boolValue = true;
        private string stringValue = "Hello ";
        
        [DataMember]
        public bool BoolValue {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
