using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace HospitalModel
{
    #region Entities
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="HospitalModel", Name="HospitalStaff")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public class HospitalStaff : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new HospitalStaff object.
        /// </summary>
        /// <param name="hospitalStaffID">Initial value of the HospitalStaffID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="position">Initial value of the Position property.</param>
        public static HospitalStaff CreateHospitalStaff(global::System.Int32 hospitalStaffID, global::System.String name, global::System.String position)
        {
            HospitalStaff hospitalStaff = new HospitalStaff();
            hospitalStaff.HospitalStaffID = hospitalStaffID;
            hospitalStaff.Name = name;
            hospitalStaff.Position = position;
            return hospitalStaff;
        }

        #endregion

        #region Primitive Properties
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 HospitalStaffID
        {
            get
            {
                return _HospitalStaffID;
            }
            set
            {
                ReportPropertyChanging("HospitalStaffID");
                _HospitalStaffID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HospitalStaffID");
            }
        }
        private global::System.Int32 _HospitalStaffID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember()]
        public global::System.String Position
        {
            get
            {
                return _Position;
            }
            set
            {
                ReportPropertyChanging("Position");
                _Position = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Position");
            }
        }
        private global::System.String _Position;

        #endregion

    
        #region Navigation Properties
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("HospitalModel", "FK_Patient_HospitalStaff", "Patient")]
        [SoapIgnore]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::HospitalModel.Patient> Patient
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::HospitalModel.Patient>("HospitalModel.FK_Patient_HospitalStaff", "Patient");
            }
        }

        #endregion
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="HospitalModel", Name="Patient")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public class Patient : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Patient object.
        /// </summary>
        /// <param name="patientID">Initial value of the PatientID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Patient CreatePatient(global::System.Int32 patientID, global::System.String name)
        {
            Patient patient = new Patient();
            patient.PatientID = patientID;
            patient.Name = name;
            return patient;
        }

        #endregion
        #region Primitive Properties
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 PatientID
        {
            get
            {
                return _PatientID;
            }
            set
            {
                ReportPropertyChanging("PatientID");
                _PatientID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PatientID");
            }
        }
        private global::System.Int32 _PatientID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMember()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;

        #endregion

    
        #region Navigation Properties
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("HospitalModel", "FK_Patient_HospitalStaff", "HospitalStaff")]
        [SoapIgnore]
        public global::HospitalModel.HospitalStaff HospitalStaff
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::HospitalModel.HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::HospitalModel.HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff").Value = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::HospitalModel.HospitalStaff> HospitalStaffReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::HospitalModel.HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::HospitalModel.HospitalStaff>("HospitalModel.FK_Patient_HospitalStaff", "HospitalStaff", value);
                }
            }
        }

        #endregion
    }

    #endregion

    
}
