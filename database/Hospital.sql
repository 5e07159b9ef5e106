-- The Hospital database (SQL Server): the tables that 009_HospitalWeb's Hospital.designer.cs maps,
-- the stored procedure that 023_Chapter20 calls, and seed rows. The SQL Server stand-in
-- (stubs/SqlServer) loads it at every start as catalog Hospital.
CREATE TABLE HospitalStaff (
    HospitalStaffID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name varchar(50) NOT NULL,
    Position varchar(50) NOT NULL
)
GO
CREATE TABLE Patient (
    PatientID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name varchar(50) NOT NULL,
    DoctorID int NOT NULL REFERENCES HospitalStaff (HospitalStaffID)
)
GO
CREATE PROCEDURE InsertPatient @Name varchar(50), @DoctorID int AS
    INSERT INTO Patient (Name, DoctorID) VALUES (@Name, @DoctorID)
GO
INSERT INTO HospitalStaff (Name, Position) VALUES ('Marcus', 'Doctor'), ('Nancy', 'Nurse'), ('Chris', 'Nurse'), ('Doolittle', 'Doctor')
GO
INSERT INTO Patient (Name, DoctorID) VALUES ('George', 1), ('Cat', 2), ('Jane', 1)
GO
