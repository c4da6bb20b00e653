namespace AuthenticationService
{
    using System.Diagnostics;

    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class AuthenticationClient : System.ServiceModel.ClientBase<AuthenticationService.IAuthentication>, AuthenticationService.IAuthentication
    {
        public AuthenticationClient() : 
                base(AuthenticationClient.GetDefaultBinding(), AuthenticationClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IAuthentication.ToString();
        }
        
        public AuthenticationClient(EndpointConfiguration endpointConfiguration) : 
                base(AuthenticationClient.GetBindingForEndpoint(endpointConfiguration), AuthenticationClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AuthenticationClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(AuthenticationClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AuthenticationClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(AuthenticationClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public System.Threading.Tasks.Task<Employee> AuthenticateAsync(string username, string password, string company, string appServicecenter, string computername, System.DateTime dateTime, bool technicianAcrossTheCompanies, string licenseType)
        {
            return base.Channel.AuthenticateAsync(username, password, company, appServicecenter, computername, dateTime, technicianAcrossTheCompanies, licenseType);
        }

        public System.Threading.Tasks.Task<bool> LogoutAsync(string employeeno, string company, string appServiccenter, string Computername)
        {
            return base.Channel.LogoutAsync(employeeno, company, appServiccenter, Computername);
        }

        public System.Threading.Tasks.Task<Employee> ClockInAsync(string accesstoken, Employee currentuser, string company, string appServicecenter, System.DateTime dtUTCStartTime)
        {
            return base.Channel.ClockInAsync(accesstoken, currentuser, company, appServicecenter, dtUTCStartTime);
        }

        public System.Threading.Tasks.Task<Employee> ClockOutAsync(string accesstoken, string outFrom, Employee currentuser, string company, string appServicecenter, string computername, string MealIdleServiceCenter, string createdBy, System.DateTime dtUTCEndTime)
        {
            return base.Channel.ClockOutAsync(accesstoken, outFrom, currentuser, company, appServicecenter, computername, MealIdleServiceCenter, createdBy, dtUTCEndTime);
        }

        public System.Threading.Tasks.Task<bool> SavePasswordAsync(string accesstoken, string employeeno, string password, string company, string servicecenter, string loggedInEmployeeNo)
        {
            return base.Channel.SavePasswordAsync(accesstoken, employeeno, password, company, servicecenter, loggedInEmployeeNo);
        }

        public System.Threading.Tasks.Task<bool> ValidateAndSavePasswordAsync(string accesstoken, string employeeno, string oldpassword, string newpassword, string company, string applicationServicecenter, string computername)
        {
            return base.Channel.ValidateAndSavePasswordAsync(accesstoken, employeeno, oldpassword, newpassword, company, applicationServicecenter, computername);
        }

        public System.Threading.Tasks.Task<bool> ValidatePasswordAsync(string accesstoken, string employeeno, string password, string company, string applicationServicecenter, string computername)
        {
            return base.Channel.ValidatePasswordAsync(accesstoken, employeeno, password, company, applicationServicecenter, computername);
        }

        public System.Threading.Tasks.Task SaveThemeAsync(string employeeNo, string theme, string companyName)
        {
            return base.Channel.SaveThemeAsync(employeeNo, theme, companyName);
        }

        public System.Threading.Tasks.Task<Employee> ClockOutClockInAsync(string accesstoken, Employee currentuser, string outFrom, string computername, string MealIdleServiceCenter, string newClockInCompany, string newClockInServiceCenter, string createdBy, System.DateTime dtUTCInOutTime)
        {
            return base.Channel.ClockOutClockInAsync(accesstoken, currentuser, outFrom, computername, MealIdleServiceCenter, newClockInCompany, newClockInServiceCenter, createdBy, dtUTCInOutTime);
        }

        public System.Threading.Tasks.Task<string[]> GetCompanieswithEmployeeNumberAsync(string EmployeeNumber, bool ADEnabled)
        {
            return base.Channel.GetCompanieswithEmployeeNumberAsync(EmployeeNumber, ADEnabled);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, string>> GetServiceCenterwithEmployeeNoandCompanyAsync(string EmployeeNo, string Company, bool ADEnabled)
        {
            return base.Channel.GetServiceCenterwithEmployeeNoandCompanyAsync(EmployeeNo, Company, ADEnabled);
        }

        public System.Threading.Tasks.Task SaveDeviceDetailsAsync(string accesstoken, string DeviceToken, string EmployeeId, string[] Company, string DeviceType, int status, string VoipDeviceToken, string Model, string OS, string MoreInfo)
        {
            return base.Channel.SaveDeviceDetailsAsync(accesstoken, DeviceToken, EmployeeId, Company, DeviceType, status, VoipDeviceToken, Model, OS, MoreInfo);
        }

        public System.Threading.Tasks.Task<User[]> GetUsersAsync(string Company, string employeeNo)
        {
            return base.Channel.GetUsersAsync(Company, employeeNo);
        }

        public System.Threading.Tasks.Task<User> AuthenticateUserAsync(string username, string password, string company, string serviceCenter)
        {
            return base.Channel.AuthenticateUserAsync(username, password, company, serviceCenter);
        }

        public System.Threading.Tasks.Task<AppConfig> GetAppConfigAsync()
        {
            return base.Channel.GetAppConfigAsync();
        }

        public System.Threading.Tasks.Task<string> GenerateAccessTokenAsync(string employeeno, string company)
        {
            return base.Channel.GenerateAccessTokenAsync(employeeno, company);
        }

        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IAuthentication))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IAuthentication))
            {
                return new System.ServiceModel.EndpointAddress("https://services.example:10000/eServiceTech/Tenant/4.8/Service/OrganisationM" +
                        "anager/AuthenticationService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return AuthenticationClient.GetBindingForEndpoint(AuthenticationClient.EndpointConfiguration.BasicHttpBinding_IAuthentication);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return AuthenticationClient.GetEndpointAddress(AuthenticationClient.EndpointConfiguration.BasicHttpBinding_IAuthentication);
        }
        
        public enum EndpointConfiguration
        {
            BasicHttpBinding_IAuthentication,
        }
    }
    
}
