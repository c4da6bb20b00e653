USE eservice_erp;

-- eServiceTech's labour records (the SOAP stand-in reads them): what a technician did on a day.
CREATE TABLE LaborTimeRecord (
    LaborTimeRecordID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeNo varchar(20) NOT NULL,
    Company varchar(6) NOT NULL,
    ServiceCenter varchar(6) NOT NULL,
    ServiceOrderNo varchar(20) NOT NULL,
    ServiceOrderSegmentNo varchar(10) NOT NULL,
    TaskCode varchar(20) NOT NULL,
    Description varchar(200) NOT NULL,
    StartTime datetime NOT NULL,
    EndTime datetime NULL,
    Duration double NOT NULL,
    IsStarted tinyint(1) NOT NULL,
    LaborRecordStatus varchar(20) NOT NULL
);
