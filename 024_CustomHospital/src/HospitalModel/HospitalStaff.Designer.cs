namespace HospitalModel
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    
    
    public partial class HospitalEntities : ObjectContext
    {
        public HospitalEntities()
            : base("name=HospitalEntities", "HospitalEntities")
        {
        }
        public HospitalEntities(string connectionString)
            : base(connectionString, "HospitalEntities")
        {
        }
        public HospitalEntities(System.Data.EntityClient.EntityConnection connection)
            : base(connection, "HospitalEntities")
        {
        }
        #region Object Set Properties
        [global::System.ComponentModel.Browsable(false)]
        public ObjectQuery<HospitalStaff> HospitalStaff
        {
            get
            {
                if ((_HospitalStaff == null))
                {
                    _HospitalStaff = base.CreateQuery<HospitalStaff>("[HospitalStaff]", new ObjectParameter[] {});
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
                    _Patient = base.CreateQuery<Patient>("[Patient]", new ObjectParameter[] {});
                }
                return _Patient;
            }
        }
        private ObjectQuery<Patient> _Patient;
        #endregion
        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the HospitalStaff EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHospitalStaff(HospitalStaff hospitalStaff)
        {
            base.AddObject("HospitalStaff", hospitalStaff);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the Patient EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPatient(Patient patient)
        {
            base.AddObject("Patient", patient);
        }
        #endregion
    }
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [EdmEntityTypeAttribute(NamespaceName="HospitalModel", Name="HospitalStaff")]
    public partial class HospitalStaff : EntityObject
    {
        public static HospitalStaff CreateHospitalStaff(int hospitalStaffID, string name, string position)
        {
            HospitalStaff hospitalstaff = new HospitalStaff();
            hospitalstaff.HospitalStaffID = hospitalStaffID;
            hospitalstaff.Name = name;
            hospitalstaff.Position = position;
            return hospitalstaff;
        }
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HospitalStaffID
        {
            get
            {
                return _HospitalStaffID;
            }
            set
            {
                OnHospitalStaffIDChanging(value);
                ReportPropertyChanging("HospitalStaffID");
                _HospitalStaffID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HospitalStaffID");
                OnHospitalStaffIDChanged();
            }
        }
        private int _HospitalStaffID;
        partial void OnHospitalStaffIDChanging(int value);
        partial void OnHospitalStaffIDChanged();
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Position
        {
            get
            {
                return _Position;
            }
            set
            {
                OnPositionChanging(value);
                ReportPropertyChanging("Position");
                _Position = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Position");
                OnPositionChanged();
            }
        }
        private string _Position;
        partial void OnPositionChanging(string value);
        partial void OnPositionChanged();
        #endregion
        #region Navigation Properties
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [EdmRelationshipNavigationPropertyAttribute("HospitalModel", "FK_Patient_HospitalStaff", "Patient")]
        public EntityCollection<Patient> Patient
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Patient>("HospitalModel.FK_Patient_HospitalStaff", "Patient");
            }
        }

        #endregion
    }
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [EdmEntityTypeAttribute(NamespaceName="HospitalModel", Name="Patient")]
    public partial class Patient : EntityObject
    {
        public static Patient CreatePatient(int patientID, string name)
        {
            Patient patient = new Patient();
            patient.PatientID = patientID;
            patient.Name = name;
            return patient;
        }
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PatientID
        {
            get
            {
                return _PatientID;
            }
            set
            {
                OnPatientIDChanging(value);
                ReportPropertyChanging("PatientID");
                _PatientID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PatientID");
                OnPatientIDChanged();
            }
        }
        private int _PatientID;
        partial void OnPatientIDChanging(int value);
        partial void OnPatientIDChanged();
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        #endregion
        #region Navigation Properties
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [EdmRelationshipNavigationPropertyAttribute("HospitalModel", "FK_Patient_HospitalStaff", "HospitalStaff")]
        public HospitalStaff HospitalStaff
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityReference<HospitalStaff> HospitalStaffReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff", value);
                }
            }
        }
        #endregion
    }
}
