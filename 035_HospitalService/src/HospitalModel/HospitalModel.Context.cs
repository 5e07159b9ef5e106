/*
 * Exposes an Entity Framework object context over two entity sets, staff and patients. Each query
 * property builds its ObjectQuery on first read and then reuses it. The AddTo methods register new
 * entities with the context so that a later save can insert them.
 */
namespace HospitalModel
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    
    public class HospitalEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named HospitalEntities from the application configuration;
        /// all three constructors pass the same default container name.
        /// </summary>
        public HospitalEntities()
            : base("name=HospitalEntities", "HospitalEntities")
        {
        }
    
        public HospitalEntities(string connectionString)
            : base(connectionString, "HospitalEntities")
        {
        }
    
        public HospitalEntities(EntityConnection connection)
            : base(connection, "HospitalEntities")
        {
        }
    
        [global::System.ComponentModel.Browsable(false)]
        public ObjectQuery<HospitalStaff> HospitalStaff
        {
            get
            {
                // Created on first access and cached in the field, so repeated reads return the
                // same query object.
                if ((_HospitalStaff == null))
                {
                    _HospitalStaff = base.CreateQuery<HospitalStaff>("[HospitalStaff]");
                }
                return _HospitalStaff;
            }
        }
        private ObjectQuery<HospitalStaff> _HospitalStaff;
    
        [global::System.ComponentModel.Browsable(false)]
        public ObjectQuery<Patient> Patient
        {
            get
            {
                if ((_Patient == null))
                {
                    _Patient = base.CreateQuery<Patient>("[Patient]");
                }
                return _Patient;
            }
        }
        private ObjectQuery<Patient> _Patient;

        public void AddToHospitalStaff(HospitalStaff hospitalStaff)
        {
            // The entity set is found by this name string at run time, so it must match the
            // container's set name.
            base.AddObject("HospitalStaff", hospitalStaff);
        }

        public void AddToPatient(Patient patient)
        {
            base.AddObject("Patient", patient);
        }
    }

}
