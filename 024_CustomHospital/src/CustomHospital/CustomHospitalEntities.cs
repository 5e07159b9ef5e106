namespace CustomHospital
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    
    
    public partial class CustomHospitalEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named CustomHospitalEntities from the application config;
        /// the second argument is the default container used to resolve unqualified entity set
        /// names like "[Doctors]".
        /// </summary>
        public CustomHospitalEntities()
            : base("name=CustomHospitalEntities", "CustomHospitalEntities")
        {
        }
        /// <summary>
        /// Takes a full entity connection string instead of a config name; the container name stays
        /// fixed so set names still resolve.
        /// </summary>
        public CustomHospitalEntities(string connectionString)
            : base(connectionString, "CustomHospitalEntities")
        {
        }
        public CustomHospitalEntities(System.Data.EntityClient.EntityConnection connection)
            : base(connection, "CustomHospitalEntities")
        {
        }
        #region Object Set Properties
        [global::System.ComponentModel.Browsable(false)]
        public ObjectQuery<Doctor> Doctors
        {
            get
            {
                if ((_Doctors == null))
                {
                    // Built once per context and cached, so repeated access to Doctors returns the
                    // same query object; each enumeration still runs against the store.
                    _Doctors = base.CreateQuery<Doctor>("[Doctors]", new ObjectParameter[] {});
                }
                return _Doctors;
            }
        }
        private ObjectQuery<Doctor> _Doctors;
        [global::System.ComponentModel.Browsable(false)]
        public ObjectQuery<Patient> Patients
        {
            get
            {
                if ((_Patients == null))
                {
                    // Same lazy caching as Doctors; the bracketed name must match the entity set
                    // name in the container.
                    _Patients = base.CreateQuery<Patient>("[Patients]", new ObjectParameter[] {});
                }
                return _Patients;
            }
        }
        private ObjectQuery<Patient> _Patients;
        #endregion
        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the Doctors EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDoctors(Doctor doctor)
        {
            // The set name string must match the container's entity set; a wrong name fails only
            // at run time.
            base.AddObject("Doctors", doctor);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the Patients EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPatients(Patient patient)
        {
            base.AddObject("Patients", patient);
        }
        #endregion
    }
}
