/*
 * Patient is the Entity Framework entity on the single-reference side of the DoctorPatient
 * association: each patient has a key ID, a required Name and at most one Doctor. Its scalar
 * setters follow the same sequence as Doctor's: hook, notify, validate, notify, hook. The Doctor
 * and DoctorReference properties resolve the same EntityReference from the relationship manager.
 * Doctor exposes only the reference's Value, while DoctorReference exposes the reference object
 * itself, which is also marked as a data member.
 */
namespace CustomHospital
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [EdmEntityTypeAttribute(NamespaceName="CustomHospital", Name="Patient")]
    public partial class Patient : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new Patient object.
        /// </summary>
        /// <param name="ID">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Patient CreatePatient(global::System.Int32 ID, global::System.String name)
        {
            // Both required values pass through the setters, so a null name throws here.
            Patient patient = new Patient();
            patient.ID = ID;
            patient.Name = name;
            return patient;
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
                OnIDChanging(value);
                // ReportPropertyChanging must come before the assignment so the tracker can keep
                // the original value; ReportPropertyChanged afterward marks the property as
                // modified.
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
                // The false argument makes null invalid, so the setter throws instead of storing
                // it.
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
        [EdmRelationshipNavigationPropertyAttribute("CustomHospital", "DoctorPatient", "Doctor")]
        public Doctor Doctor
        {
            get
            {
                // Returns the related Doctor when the reference holds one; Value is null when no
                // doctor is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Doctor>("CustomHospital.DoctorPatient", "Doctor").Value;
            }
            // Setting Value changes the relationship on both ends, so the doctor's Patient
            // collection reflects it; null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Doctor>("CustomHospital.DoctorPatient", "Doctor").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityReference<Doctor> DoctorReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Doctor>("CustomHospital.DoctorPatient", "Doctor");
            }
            // A null assignment is ignored and leaves the current reference in place; non-null
            // values are installed with InitializeRelatedReference, which attaches a deserialized
            // reference to this entity.
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Doctor>("CustomHospital.DoctorPatient", "Doctor", value);
                }
            }
        }
        #endregion
    }
}
