/*
 * Doctor is an Entity Framework entity with a key ID, a required Name and a collection of related
 * patients. Each property setter runs the same sequence: a partial Changing hook, a change notice
 * to the context's tracker, validation of the value, a Changed notice, then a partial Changed
 * hook. The Patient collection comes from the relationship manager for the
 * CustomHospital.DoctorPatient association, not from a field.
 */
namespace CustomHospital
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    
    /// <summary>
    /// The Doctor entity class.
    /// </summary>
    [Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [EdmEntityTypeAttribute(NamespaceName="CustomHospital", Name="Doctor")]
    public partial class Doctor : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Doctor object.
        /// </summary>
        /// <param name="ID">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Doctor CreateDoctor(global::System.Int32 ID, global::System.String name)
        {
            // The factory sets both non-nullable properties through their setters, so a null name
            // fails here rather than at save time.
            Doctor doctor = new Doctor();
            doctor.ID = ID;
            doctor.Name = name;
            return doctor;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // These partial hooks are removed by the compiler unless another part of this
                // partial class implements them.
                OnIDChanging(value);
                // Reporting before and after the assignment lets the tracker keep the old value
                // and mark ID as modified for SaveChanges.
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ID");
                OnIDChanged();
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // Passing false declares Name non-nullable, so a null value throws instead of
                // being stored.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        #endregion
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [EdmRelationshipNavigationPropertyAttribute("CustomHospital", "DoctorPatient", "Patient")]
        public EntityCollection<Patient> Patient
        {
            get
            {
                // Reads go through the relationship manager, keyed by association name and target
                // role; Patient.Doctor uses the same association from the other end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Patient>("CustomHospital.DoctorPatient", "Patient");
            }
        }
        #endregion
    }
}
