/*
 * Declares the service contract, whose single operation returns the staff list.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Hospital_Web
{
    [ServiceContract]
    public interface IHospitalService
    {
        [OperationContract]
        List<HospitalStaff> GetHospitalStaff();
    }
}
