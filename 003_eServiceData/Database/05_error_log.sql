-- The custom errors: the message a user is shown for an error the system reports by its code
-- (api/ErrorHandling/GetCustomError; 999 when the caller gives no code). The codes are MariaDB's.
USE eservice_t1;

INSERT INTO MstCustomError (ErrorCode, ErrorDescription, SystemErrorCode) VALUES
(999, 'Something went wrong. Please contact the system administrator.', '999'),
(1001, 'A record with the same key exists already.', '1062'),
(1002, 'The record is in use and cannot be deleted.', '1451'),
(1003, 'The data is busy. Please try again.', '1205');
