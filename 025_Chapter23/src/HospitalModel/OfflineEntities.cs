/*
 * Client-side model for the hospital data service. HospitalEntities is a WebDataContext that
 * exposes one query per entity set. HospitalStaff and Patient are serializable classes holding the
 * fields, with the Key attribute marking each identifier. A staff member holds a collection of
 * patients and each patient points back to one staff member, but nothing here keeps the two sides
 * in step.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Data.WebClient;
namespace HospitalModel
{
	public class HospitalEntities : WebDataContext
	{
		
		public HospitalEntities(string uriString) : 
				base(uriString)
		{
		}
		
		public HospitalEntities(Uri baseUri) : 
				base(baseUri)
		{
		}
		
		public WebDataQuery<HospitalStaff> HospitalStaff
		{
			get
			{
				// The query is created on first read and cached, so later reads return the same
				// query object.
				if ((_HospitalStaff == null)) {
					_HospitalStaff = base.CreateQuery<HospitalStaff>("HospitalStaff");
				}
				return _HospitalStaff;
			}
		}
		private WebDataQuery<HospitalStaff> _HospitalStaff;
		
		public WebDataQuery<Patient> Patient
		{
			get
			{
				// Same lazy caching as HospitalStaff, but against the Patient set.
				if ((_Patient == null)) {
					_Patient = base.CreateQuery<Patient>("Patient");
				}
				return _Patient;
			}
		}
		private WebDataQuery<Patient> _Patient;
	}
	
	[Serializable()]
	public class HospitalStaff
	{
		
		/// <summary>
		/// The factory sets only the scalar fields; the Patient collection starts empty from its
		/// field initializer.
		/// </summary>
		public static HospitalStaff CreateHospitalStaff(int hospitalStaffID, string name, string position)
		{
			HospitalStaff hospitalStaff = new HospitalStaff();
			hospitalStaff.HospitalStaffID = hospitalStaffID;
			hospitalStaff.Name = name;
			hospitalStaff.Position = position;
			return hospitalStaff;
		}
		
		[Key()]
		public int HospitalStaffID
		{
			get
			{
				return _HospitalStaffID;
			}
			set
			{
				_HospitalStaffID = value;
			}
		}
		private int _HospitalStaffID;
		
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
		private string _Name;
		
		public string Position
		{
			get
			{
				return _Position;
			}
			set
			{
				_Position = value;
			}
		}
		private string _Position;
		
		public Collection<Patient> Patient
		{
			get
			{
				return _Patient;
			}
		}
		/// <summary>
		/// The collection starts empty and has no setter, so callers add to it rather than replace
		/// it.
		/// </summary>
		private Collection<Patient> _Patient = new Collection<Patient>();
	}
	
	[Serializable()]
	public class Patient
	{
		public static Patient CreatePatient(int patientID, string name)
		{
			Patient patient = new Patient();
			patient.PatientID = patientID;
			patient.Name = name;
			return patient;
		}
		
		[Key()]
		public int PatientID
		{
			get
			{
				return _PatientID;
			}
			set
			{
				_PatientID = value;
			}
		}
		private int _PatientID;
		
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
		private string _Name;
		
		/// <summary>
		/// Setting this back-reference does not add the patient to that staff member's Patient
		/// collection.
		/// </summary>
		public HospitalStaff HospitalStaff
		{
			get
			{
				return _HospitalStaff;
			}
			set
			{
				_HospitalStaff = value;
			}
		}
		private HospitalStaff _HospitalStaff;
	}
}
