/*
 * Lets foreach walk four staff names in the fixed order Doctor, Nurse, Intern1, Intern2, built in
 * three ways: a nested IEnumerator<string> class, a class that is its own enumerator and is found
 * by foreach through the GetEnumerator/MoveNext/Current pattern, and an iterator block. Each staff
 * class keeps the names in four plain properties, and enumeration reads them only when MoveNext
 * reaches each position. Main runs only the iterator-block demo and then waits for a key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Chapter_36 {
	class Program {
		static void Main(string[] args) {
			CSharp20Iterators();
			Console.ReadKey();
		}

		private static void CSharp20Iterators() {
			HospitalStaffWithIterators staff = new HospitalStaffWithIterators();
			staff.Doctor = "Marcus";
			staff.Nurse = "Nancy";
			staff.Intern1 = "Dmitri";
			staff.Intern2 = "Helga";

			// foreach calls GetEnumerator once and prints the names in the order the iterator
			// yields them.
			foreach (string name in staff) {
				Console.WriteLine(name);
			}
		}
		private static void IteratorWithoutInterfaces() {
			HospitalStaffWithoutIEnumerator itrStaff = new HospitalStaffWithoutIEnumerator();
			itrStaff.Doctor = "Marcus";
			itrStaff.Nurse = "Nancy";
			itrStaff.Intern1 = "Dmitri";
			itrStaff.Intern2 = "Helga";

			// The class implements no IEnumerable, so foreach binds to its public GetEnumerator,
			// MoveNext and Current by name, and it calls Dispose because the class implements
			// IDisposable.
			foreach (string name in itrStaff) {
				Console.WriteLine(name);
			}
		}

		private static void IteratorDrillDown() {
			HospitalStaff hosp = new HospitalStaff();
			hosp.Doctor = "Marcus";
			hosp.Nurse = "Nancy";
			hosp.Intern1 = "Dmitri";
			hosp.Intern2 = "Helga";

			if (hosp != null) {
				IEnumerator<string> enumStaff = hosp.GetEnumerator();
				// A fresh enumerator already sits at -1, so Reset changes nothing here.
				enumStaff.Reset();
				while (enumStaff.MoveNext()) {
					string name = enumStaff.Current;
					Console.WriteLine(name);
				}
			}

			// foreach asks for a new enumerator, so all four names are printed a second time even
			// though the loop above ran to the end.
			foreach (string name in hosp) {
				Console.WriteLine(name);
			}
		}
	}

	#region The Book version
	// Listing 36.11
	class HospitalStaff : IEnumerable<string> {
		private string mDoctor;
		public string Doctor {
			get { return mDoctor; }
			set { mDoctor = value; }
		}
		private string mNurse;
		public string Nurse {
			get { return mNurse; }
			set { mNurse = value; }
		}
		private string mIntern1;
		public string Intern1 {
			get { return mIntern1; }
			set { mIntern1 = value; }
		}
		private string mIntern2;
		public string Intern2 {
			get { return mIntern2; }
			set { mIntern2 = value; }
		}

		public IEnumerator<string> GetEnumerator() {
			// Each call builds a new enumerator with its own position, so separate loops over one
			// collection do not disturb each other.
			return new HospitalStaffEnumerator(this);
		}

		// enumerator class
		class HospitalStaffEnumerator : IEnumerator<string> {
			private HospitalStaff m_hospStaff;

			/// <summary>
			/// -1 means before the first item, and MoveNext moves it through 0 to 3.
			/// </summary>
			private int m_currentPos = -1;
			/// <summary>
			/// Until the first MoveNext, Current returns this empty string.
			/// </summary>
			private string m_currentVal = String.Empty;

			// constants
			const int Doctor = 0;
			const int Nurse = 1;
			const int Intern1 = 2;
			const int Intern2 = 3;

			public HospitalStaffEnumerator(HospitalStaff hospStaff) {
				m_hospStaff = hospStaff;
			}

			public void Reset() {
				m_currentPos = -1;
			}

			public bool MoveNext() {
				// Once the position is 3, MoveNext returns false without moving, so Current keeps
				// the last name. For example, four calls return true at positions 0, 1, 2 and 3,
				// and the fifth returns false with Current still Intern2.
				if (m_currentPos == 3)
					// read all four items on the enumerator
					return false;
				else {
					// increment the position
					m_currentPos++;

					switch (m_currentPos) {
						case Doctor:
							m_currentVal = m_hospStaff.Doctor;
							break;
						case Nurse:
							m_currentVal = m_hospStaff.Nurse;
							break;
						case Intern1:
							m_currentVal = m_hospStaff.Intern1;
							break;
						case Intern2:
							m_currentVal = m_hospStaff.Intern2;
							break;
						default:
							String errMsg = (m_currentPos < 0)
								? "Call MoveNext before reading Current"
								: "You've read all data - call Reset or GetEnumerator";
							throw new IndexOutOfRangeException(errMsg);
					}

					return true;
				}
			}

			public string Current {
				// By including the following, the enumerator can be used with
				// the client:
				//    foreach (string name in hospitalstaff)
				get { return m_currentVal; }
			}
			object IEnumerator.Current {
				// This forwards to the typed property, so both interfaces report the same value.
				get { return Current; }
			}
			public void Dispose() {
			}
		}
		// End class

		// Create a non-generic version of the IEnumerator interface
		IEnumerator IEnumerable.GetEnumerator() {
			// This forwards to the generic overload, so generic and non-generic callers get the
			// same enumerator type.
			return GetEnumerator();
		}
	}
	// end class HospitalStaff

	// Listing 36.13
	class HospitalStaffWithoutIEnumerator : IDisposable {
		private string mDoctor;
		public string Doctor {
			get { return mDoctor; }
			set { mDoctor = value; }
		}

		private string mNurse;
		public string Nurse {
			get { return mNurse; }
			set { mNurse = value; }
		}

		private string mIntern1;
		public string Intern1 {
			get { return mIntern1; }
			set { mIntern1 = value; }
		}

		private string mIntern2;
		public string Intern2 {
			get { return mIntern2; }
			set { mIntern2 = value; }
		}

		enum Staff {
			Doctor = 0,
			Nurse = 1,
			Intern1 = 2,
			Intern2 = 3,
		}

		/// <summary>
		/// The position lives on the collection itself and there is no Reset, so every loop over
		/// one instance shares it, and after one full pass MoveNext keeps returning false.
		/// </summary>
		private int m_currentPos = -1;
		private string m_currentVal = String.Empty;

		public HospitalStaffWithoutIEnumerator GetEnumerator() {
			// As long as the previous iterator does not use the IEnumerable
			// or IDisposable interfaces, you can just return the current
			// instance
			return this;
		}

		public bool MoveNext() {
			Staff currentStaff;

			if (m_currentPos == 3)
				// read all four items
				return false;
			else {
				// increment the position
				m_currentPos++;

				// IsDefined checks that the integer matches a Staff member, which is true for 0 to
				// 3.
				if (Enum.IsDefined(typeof(Staff), m_currentPos))
					currentStaff = (Staff)Enum.ToObject(typeof(Staff), m_currentPos);
				else {
					String errMsg = (m_currentPos < 0)
						? "Call MoveNext before reading Current"
						: "You've read all data - call Reset or GetEnumerator";
					throw new IndexOutOfRangeException(errMsg);
				}

				switch (currentStaff) {
					case Staff.Doctor:
						m_currentVal = Doctor;
						break;
					case Staff.Nurse:
						m_currentVal = Nurse;
						break;
					case Staff.Intern1:
						m_currentVal = Intern1;
						break;
					case Staff.Intern2:
						m_currentVal = Intern2;
						break;
					default:
						// should never get here.
						throw new InvalidOperationException("This code should never execute.");
				}

				return true;
			}
		}

		public string Current {
			// By including the following, the enumerator can be used with
			// the client:
			//    foreach (string name in hospitalstaff)
			get { return m_currentVal; }
		}

		public void Dispose() {
		}
	}
	// End Listing 36.13
	#endregion

	#region The C#-2 version
	class HospitalStaffWithIterators : IEnumerable<string> {
		private string mDoctor;
		public string Doctor {
			get { return mDoctor; }
			set { mDoctor = value; }
		}
		private string mNurse;
		public string Nurse {
			get { return mNurse; }
			set { mNurse = value; }
		}
		private string mIntern1;
		public string Intern1 {
			get { return mIntern1; }
			set { mIntern1 = value; }
		}
		private string mIntern2;
		public string Intern2 {
			get { return mIntern2; }
			set { mIntern2 = value; }
		}

		#region IEnumerable<string> Members
		public IEnumerator<string> GetEnumerator() {
			// Each call returns a new enumerator that runs this body lazily and pauses after each
			// yield. Each property is read only when MoveNext reaches its yield, so a name changed
			// in the middle of a loop is seen if it has not been read yet.
			yield return Doctor;
			yield return Nurse;
			yield return Intern1;
			yield return Intern2;
		}
		#endregion

		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion

	}
	#endregion
}
