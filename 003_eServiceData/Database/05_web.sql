-- The texts of the web front end's login page, OTP box, layout and shared partials (culture
-- en-US); a key without a text shows as the key itself.
USE eservice_t1;

INSERT INTO MstLocalization (Culture, ResourceKey, ResourceValue) VALUES
('en-US', 'Login', 'Login'),
('en-US', 'UserName', 'User name'),
('en-US', 'Password', 'Password'),
('en-US', 'EnterUserName', 'Enter the user name.'),
('en-US', 'InvalidUserNamePassword', 'The user name or the password is not valid.'),
('en-US', 'SessionExpired', 'Your session has expired. Please sign in again.'),
('en-US', 'LoginWithOTP', 'Sign in with a one-time password'),
('en-US', 'OTPVerification', 'One-time password'),
('en-US', 'OTPVerificationSubHeader', 'Super user sign-in'),
('en-US', 'OTPInstructions', 'Enter your mail address to receive a one-time password.'),
('en-US', 'Email', 'Mail address'),
('en-US', 'EnterEmail', 'Enter your mail address'),
('en-US', 'OTP', 'One-time password'),
('en-US', 'EnterOTP', 'Enter the one-time password.'),
('en-US', 'InvalidEmailMsg', 'This mail address cannot receive a one-time password.'),
('en-US', 'OTPSentMsg', 'A one-time password has been mailed to you. It is valid for {0} minutes.'),
('en-US', 'OTPNotSent', 'No one-time password could be sent to this user and mail address.'),
('en-US', 'InvalidOTP', 'The one-time password is not valid or has expired.'),
('en-US', 'GenerateOTP', 'Send one-time password'),
('en-US', 'ValidateOTP', 'Sign in'),
('en-US', 'OTPResendMsg', 'No mail received?'),
('en-US', 'ResendOTP', 'Send again'),
('en-US', 'SchedulingSlate', 'Scheduling slate'),
('en-US', 'NoRecordFound', 'No record found.'),
('en-US', 'Apply', 'Apply'),
('en-US', 'Cancel', 'Cancel'),
('en-US', 'To', 'to'),
('en-US', 'outOf', 'of');
