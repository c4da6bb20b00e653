using System;
using System.Runtime.CompilerServices;

namespace eService.Data.Local.Models
{
    /// <summary>
    /// One logged error record; every property has a public setter, and nothing here checks or
    /// fills any value.
    /// </summary>
    public class ExceptionDetails
    {
    /// <summary>
    /// Holds the log entry's identifier; it is an int, so it is never null, and a record not yet
    /// given an ID reads as zero.
    /// </summary>
    public int LogID{ get; set; }
    /// <summary>
    /// Gets or sets the error message.
    /// </summary>
    /// <value>
    /// The error message.
    /// </value>
    public string ErrorMessage { get; set; }

    /// <summary>
    /// Gets or sets the error code.
    /// </summary>
    /// <value>
    /// The error code.
    /// </value>
   public string ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the friendly message.
        /// </summary>
        /// <value>
        /// The friendly message.
        /// </value>
        public string FriendlyMessage { get; set; }

        /// <summary>
        /// Gets or sets the exception source.
        /// </summary>
        /// <value>
        /// The exception source.
        /// </value>
        public string ExceptionSource { get; set; }

        /// <summary>
        /// Gets or sets the stack trace.
        /// </summary>
        /// <value>
        /// The stack trace.
        /// </value>
        public string StackTrace { get; set; }

        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        /// <value>
        /// The created date.
        /// </value>
       public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets the type of the exception.
        /// </summary>
        /// <value>
        /// The type of the exception.
        /// </value>
        public string ExceptionType { get; set; }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public string Device { get; set; }
        /// <summary>
        /// Gets or sets the name of the customer.
        /// </summary>
        /// <value>
        /// The name of the customer.
        /// </value>
        public string CustomerName { get; set; }
        /// <summary>
        /// Gets or sets the environment.
        /// </summary>
        /// <value>
        /// The environment.
        /// </value>
        public string Environment { get; set; }
      
        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public string ApplicationName { get; set; }
 
        /// <summary>
        /// Gets or sets the name of the application user.
        /// </summary>
        /// <value>
        /// The name of the application user.
        /// </value>
        public string ApplicationUserName { get; set; }
 
        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the service center.
        /// </summary>
        /// <value>
        /// The service center.
        /// </value>
        public string ServiceCenter { get; set; }

        /// <summary>
        /// Gets or sets the message payload.
        /// </summary>
        /// <value>
        /// The message payload.
        /// </value>
        public string MessagePayload { get; set; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>
        /// The severity.
        /// </value>
        public int Severity { get; set; }

        /// <summary>
        /// Gets or sets the other details.
        /// </summary>
        /// <value>
        /// The other details.
        /// </value>
        public string OtherDetails { get; set; }

       
    }
}
