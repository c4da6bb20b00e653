namespace ManageLaborService
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceOrderClient : System.ServiceModel.ClientBase<IServiceOrder>, IServiceOrder
    {

        public ServiceOrderClient() : 
                base(GetDefaultBinding(), GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IServiceOrder.ToString();
        }

        public ServiceOrderClient(EndpointConfiguration endpointConfiguration) : 
                base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public ServiceOrderClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public ServiceOrderClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public ServiceOrderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateLunchOrderResponse> IServiceOrder.CreateLunchOrderAsync(CreateLunchOrderRequest request)
        {
            return base.Channel.CreateLunchOrderAsync(request);
        }

        public System.Threading.Tasks.Task<CreateLunchOrderResponse> CreateLunchOrderAsync(string accesstoken, string companyName, string ServiceCenter, string TimeZone, string employeeNo)
        {
            CreateLunchOrderRequest inValue = new CreateLunchOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.companyName = companyName;
            inValue.ServiceCenter = ServiceCenter;
            inValue.TimeZone = TimeZone;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).CreateLunchOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateLunchTaskResponse> IServiceOrder.CreateLunchTaskAsync(CreateLunchTaskRequest request)
        {
            return base.Channel.CreateLunchTaskAsync(request);
        }

        public System.Threading.Tasks.Task<CreateLunchTaskResponse> CreateLunchTaskAsync(string accesstoken, string companyName, string ServiceCenter, ServiceOrder objServiceOrder, string TimeZone, string employeeNo)
        {
            CreateLunchTaskRequest inValue = new CreateLunchTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.companyName = companyName;
            inValue.ServiceCenter = ServiceCenter;
            inValue.objServiceOrder = objServiceOrder;
            inValue.TimeZone = TimeZone;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).CreateLunchTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateClockInOutOrderResponse> IServiceOrder.CreateClockInOutOrderAsync(CreateClockInOutOrderRequest request)
        {
            return base.Channel.CreateClockInOutOrderAsync(request);
        }

        public System.Threading.Tasks.Task<CreateClockInOutOrderResponse> CreateClockInOutOrderAsync(string accesstoken, string appServicecenter, string company, string TimeZone, bool IsNonService, string employeeNo)
        {
            CreateClockInOutOrderRequest inValue = new CreateClockInOutOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.appServicecenter = appServicecenter;
            inValue.company = company;
            inValue.TimeZone = TimeZone;
            inValue.IsNonService = IsNonService;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).CreateClockInOutOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateClockInOutTaskManualResponse> IServiceOrder.CreateClockInOutTaskManualAsync(CreateClockInOutTaskManualRequest request)
        {
            return base.Channel.CreateClockInOutTaskManualAsync(request);
        }

        public System.Threading.Tasks.Task<CreateClockInOutTaskManualResponse> CreateClockInOutTaskManualAsync(string accesstoken, Employee objEmployee, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo)
        {
            CreateClockInOutTaskManualRequest inValue = new CreateClockInOutTaskManualRequest();
            inValue.accesstoken = accesstoken;
            inValue.objEmployee = objEmployee;
            inValue.startTime = startTime;
            inValue.endTime = endTime;
            inValue.addedFrom = addedFrom;
            inValue.servicecenter = servicecenter;
            inValue.companyName = companyName;
            inValue.computerName = computerName;
            inValue.createdBy = createdBy;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).CreateClockInOutTaskManualAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateMealTaskManualResponse> IServiceOrder.CreateMealTaskManualAsync(CreateMealTaskManualRequest request)
        {
            return base.Channel.CreateMealTaskManualAsync(request);
        }

        public System.Threading.Tasks.Task<CreateMealTaskManualResponse> CreateMealTaskManualAsync(string accesstoken, Employee objEmployee, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, string createdBy, string loggedInEmployeeNo)
        {
            CreateMealTaskManualRequest inValue = new CreateMealTaskManualRequest();
            inValue.accesstoken = accesstoken;
            inValue.objEmployee = objEmployee;
            inValue.startTime = startTime;
            inValue.endTime = endTime;
            inValue.addedFrom = addedFrom;
            inValue.servicecenter = servicecenter;
            inValue.companyName = companyName;
            inValue.computerName = computerName;
            inValue.createdBy = createdBy;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).CreateMealTaskManualAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddLaborManualResponse> IServiceOrder.AddLaborManualAsync(AddLaborManualRequest request)
        {
            return base.Channel.AddLaborManualAsync(request);
        }

        public System.Threading.Tasks.Task<AddLaborManualResponse> AddLaborManualAsync(string accesstoken, Employee objEmployee, ServiceOrder objServiceOrder, Task objTask, System.DateTime startTime, System.DateTime endTime, string addedFrom, string servicecenter, string companyName, string computerName, bool isTravelTask, decimal EstimatedMiles, string createdBy, KeyValuePair[] laborData, string loggedInEmployeeNo, string prcChanged)
        {
            AddLaborManualRequest inValue = new AddLaborManualRequest();
            inValue.accesstoken = accesstoken;
            inValue.objEmployee = objEmployee;
            inValue.objServiceOrder = objServiceOrder;
            inValue.objTask = objTask;
            inValue.startTime = startTime;
            inValue.endTime = endTime;
            inValue.addedFrom = addedFrom;
            inValue.servicecenter = servicecenter;
            inValue.companyName = companyName;
            inValue.computerName = computerName;
            inValue.isTravelTask = isTravelTask;
            inValue.EstimatedMiles = EstimatedMiles;
            inValue.createdBy = createdBy;
            inValue.laborData = laborData;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            inValue.prcChanged = prcChanged;
            return ((IServiceOrder)(this)).AddLaborManualAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateGenericTaskResponse> IServiceOrder.CreateGenericTaskAsync(CreateGenericTaskRequest request)
        {
            return base.Channel.CreateGenericTaskAsync(request);
        }

        public System.Threading.Tasks.Task<CreateGenericTaskResponse> CreateGenericTaskAsync(string accesstoken, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, string TimeZone, string employeeNo)
        {
            CreateGenericTaskRequest inValue = new CreateGenericTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.TimeZone = TimeZone;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).CreateGenericTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StartSegmentResponse> IServiceOrder.StartSegmentAsync(StartSegmentRequest request)
        {
            return base.Channel.StartSegmentAsync(request);
        }

        public System.Threading.Tasks.Task<StartSegmentResponse> StartSegmentAsync(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime)
        {
            StartSegmentRequest inValue = new StartSegmentRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.dtUTCStartTime = dtUTCStartTime;
            return ((IServiceOrder)(this)).StartSegmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StartTaskResponse> IServiceOrder.StartTaskAsync(StartTaskRequest request)
        {
            return base.Channel.StartTaskAsync(request);
        }

        public System.Threading.Tasks.Task<StartTaskResponse> StartTaskAsync(string accesstoken, Employee employee, Task starttask, ServiceOrder objServiceOrder, string company, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime)
        {
            StartTaskRequest inValue = new StartTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.starttask = starttask;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.dtUTCStartTime = dtUTCStartTime;
            return ((IServiceOrder)(this)).StartTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StartTravelResponse> IServiceOrder.StartTravelAsync(StartTravelRequest request)
        {
            return base.Channel.StartTravelAsync(request);
        }

        public System.Threading.Tasks.Task<StartTravelResponse> StartTravelAsync(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string company, string applicationServiceCenter, Travelinfo Triinfo, FilesUserData map, bool loadImageCount, bool loadTPOCount, System.DateTime dtUTCStartTime)
        {
            StartTravelRequest inValue = new StartTravelRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.Triinfo = Triinfo;
            inValue.map = map;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.dtUTCStartTime = dtUTCStartTime;
            return ((IServiceOrder)(this)).StartTravelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EndTravelResponse> IServiceOrder.EndTravelAsync(EndTravelRequest request)
        {
            return base.Channel.EndTravelAsync(request);
        }

        public System.Threading.Tasks.Task<EndTravelResponse> EndTravelAsync(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, decimal EstimateMiles, decimal ActualMiles, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime)
        {
            EndTravelRequest inValue = new EndTravelRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.objServiceOrder = objServiceOrder;
            inValue.appServicecenter = appServicecenter;
            inValue.company = company;
            inValue.approvedfrom = approvedfrom;
            inValue.computername = computername;
            inValue.sendforapproval = sendforapproval;
            inValue.EstimateMiles = EstimateMiles;
            inValue.ActualMiles = ActualMiles;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.createdBy = createdBy;
            inValue.dtUTCEndTime = dtUTCEndTime;
            return ((IServiceOrder)(this)).EndTravelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EndSegmentResponse> IServiceOrder.EndSegmentAsync(EndSegmentRequest request)
        {
            return base.Channel.EndSegmentAsync(request);
        }

        public System.Threading.Tasks.Task<EndSegmentResponse> EndSegmentAsync(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime, KeyValuePair[] laborData)
        {
            EndSegmentRequest inValue = new EndSegmentRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.objServiceOrder = objServiceOrder;
            inValue.appServicecenter = appServicecenter;
            inValue.company = company;
            inValue.approvedfrom = approvedfrom;
            inValue.computername = computername;
            inValue.sendforapproval = sendforapproval;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.createdBy = createdBy;
            inValue.dtUTCEndTime = dtUTCEndTime;
            inValue.laborData = laborData;
            return ((IServiceOrder)(this)).EndSegmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EndTaskResponse> IServiceOrder.EndTaskAsync(EndTaskRequest request)
        {
            return base.Channel.EndTaskAsync(request);
        }

        public System.Threading.Tasks.Task<EndTaskResponse> EndTaskAsync(string accesstoken, Employee employee, Task endtask, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, bool loadImageCount, bool loadTPOCount, string createdBy, System.DateTime dtUTCEndTime, KeyValuePair[] laborData)
        {
            EndTaskRequest inValue = new EndTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.endtask = endtask;
            inValue.objServiceOrder = objServiceOrder;
            inValue.appServicecenter = appServicecenter;
            inValue.company = company;
            inValue.approvedfrom = approvedfrom;
            inValue.computername = computername;
            inValue.sendforapproval = sendforapproval;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.createdBy = createdBy;
            inValue.dtUTCEndTime = dtUTCEndTime;
            inValue.laborData = laborData;
            return ((IServiceOrder)(this)).EndTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendSegmentForApprovalResponse> IServiceOrder.SendSegmentForApprovalAsync(SendSegmentForApprovalRequest request)
        {
            return base.Channel.SendSegmentForApprovalAsync(request);
        }

        public System.Threading.Tasks.Task<SendSegmentForApprovalResponse> SendSegmentForApprovalAsync(string accesstoken, Employee employee, string approvedfrom, ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy)
        {
            SendSegmentForApprovalRequest inValue = new SendSegmentForApprovalRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.approvedfrom = approvedfrom;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.appServicecenter = appServicecenter;
            inValue.computername = computername;
            inValue.createdBy = createdBy;
            return ((IServiceOrder)(this)).SendSegmentForApprovalAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendForApprovalResponse> IServiceOrder.SendForApprovalAsync(SendForApprovalRequest request)
        {
            return base.Channel.SendForApprovalAsync(request);
        }

        public System.Threading.Tasks.Task<SendForApprovalResponse> SendForApprovalAsync(string accesstoken, Employee employee, Task approvetask, string approvedfrom, ServiceOrder objServiceOrder, string company, string appServicecenter, string computername, string createdBy)
        {
            SendForApprovalRequest inValue = new SendForApprovalRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.approvetask = approvetask;
            inValue.approvedfrom = approvedfrom;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.appServicecenter = appServicecenter;
            inValue.computername = computername;
            inValue.createdBy = createdBy;
            return ((IServiceOrder)(this)).SendForApprovalAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditTaskResponse> IServiceOrder.EditTaskAsync(EditTaskRequest request)
        {
            return base.Channel.EditTaskAsync(request);
        }

        public System.Threading.Tasks.Task<EditTaskResponse> EditTaskAsync(string accesstoken, Employee employee, Task edittask, System.DateTime starttime, System.DateTime endtime, ServiceOrder objServiceOrder, string company, string loggedInEmployeeNp)
        {
            EditTaskRequest inValue = new EditTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.edittask = edittask;
            inValue.starttime = starttime;
            inValue.endtime = endtime;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.loggedInEmployeeNp = loggedInEmployeeNp;
            return ((IServiceOrder)(this)).EditTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteTaskResponse> IServiceOrder.DeleteTaskAsync(DeleteTaskRequest request)
        {
            return base.Channel.DeleteTaskAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteTaskResponse> DeleteTaskAsync(string accesstoken, Employee employee, Task deltask, ServiceOrder objServiceOrder, string company)
        {
            DeleteTaskRequest inValue = new DeleteTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.deltask = deltask;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            return ((IServiceOrder)(this)).DeleteTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCurrentClockInTimeResponse> IServiceOrder.GetCurrentClockInTimeAsync(GetCurrentClockInTimeRequest request)
        {
            return base.Channel.GetCurrentClockInTimeAsync(request);
        }

        public System.Threading.Tasks.Task<GetCurrentClockInTimeResponse> GetCurrentClockInTimeAsync(string accesstoken, Employee employee, string company, string appServicecenter, System.DateTime dateTime)
        {
            GetCurrentClockInTimeRequest inValue = new GetCurrentClockInTimeRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.company = company;
            inValue.appServicecenter = appServicecenter;
            inValue.dateTime = dateTime;
            return ((IServiceOrder)(this)).GetCurrentClockInTimeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeeClockInOutTimesResponse> IServiceOrder.GetEmployeeClockInOutTimesAsync(GetEmployeeClockInOutTimesRequest request)
        {
            return base.Channel.GetEmployeeClockInOutTimesAsync(request);
        }

        public System.Threading.Tasks.Task<GetEmployeeClockInOutTimesResponse> GetEmployeeClockInOutTimesAsync(string accesstoken, Employee employee, System.DateTime date, string company)
        {
            GetEmployeeClockInOutTimesRequest inValue = new GetEmployeeClockInOutTimesRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.date = date;
            inValue.company = company;
            return ((IServiceOrder)(this)).GetEmployeeClockInOutTimesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetIdleTaskListResponse> IServiceOrder.GetIdleTaskListAsync(GetIdleTaskListRequest request)
        {
            return base.Channel.GetIdleTaskListAsync(request);
        }

        public System.Threading.Tasks.Task<GetIdleTaskListResponse> GetIdleTaskListAsync(string accesstoken, Employee employee, string company, string applicationServiceCenter, System.DateTime currentdateTime, System.DateTime entereddateTime, bool managelabor, string loggedInEmployeeNo)
        {
            GetIdleTaskListRequest inValue = new GetIdleTaskListRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.company = company;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.currentdateTime = currentdateTime;
            inValue.entereddateTime = entereddateTime;
            inValue.managelabor = managelabor;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).GetIdleTaskListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveIdleTaskListResponse> IServiceOrder.SaveIdleTaskListAsync(SaveIdleTaskListRequest request)
        {
            return base.Channel.SaveIdleTaskListAsync(request);
        }

        public System.Threading.Tasks.Task<SaveIdleTaskListResponse> SaveIdleTaskListAsync(string accesstoken, Employee employee, string addedfrom, string company, string appServicecenter, string computername, System.DateTime startTime, string createdBy)
        {
            SaveIdleTaskListRequest inValue = new SaveIdleTaskListRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.addedfrom = addedfrom;
            inValue.company = company;
            inValue.appServicecenter = appServicecenter;
            inValue.computername = computername;
            inValue.startTime = startTime;
            inValue.createdBy = createdBy;
            return ((IServiceOrder)(this)).SaveIdleTaskListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetStartedSegmentTaskResponse> IServiceOrder.GetStartedSegmentTaskAsync(GetStartedSegmentTaskRequest request)
        {
            return base.Channel.GetStartedSegmentTaskAsync(request);
        }

        public System.Threading.Tasks.Task<GetStartedSegmentTaskResponse> GetStartedSegmentTaskAsync(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            GetStartedSegmentTaskRequest inValue = new GetStartedSegmentTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetStartedSegmentTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetServiceOrderResponse> IServiceOrder.GetServiceOrderAsync(GetServiceOrderRequest request)
        {
            return base.Channel.GetServiceOrderAsync(request);
        }

        public System.Threading.Tasks.Task<GetServiceOrderResponse> GetServiceOrderAsync(string accesstoken, Employee employee, string SO, string SOS, System.DateTime eststarttime, System.DateTime estendtime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo)
        {
            GetServiceOrderRequest inValue = new GetServiceOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.SO = SO;
            inValue.SOS = SOS;
            inValue.eststarttime = eststarttime;
            inValue.estendtime = estendtime;
            inValue.company = company;
            inValue.ServiceCenter = ServiceCenter;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).GetServiceOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSegmentTaskResponse> IServiceOrder.GetSegmentTaskAsync(GetSegmentTaskRequest request)
        {
            return base.Channel.GetSegmentTaskAsync(request);
        }

        public System.Threading.Tasks.Task<GetSegmentTaskResponse> GetSegmentTaskAsync(string accesstoken, Employee employee, string SO, string SOS, string segmentid, System.DateTime eststarttime, System.DateTime estendtime, string company, string ServiceCenter, string loggedInEmployeeNo)
        {
            GetSegmentTaskRequest inValue = new GetSegmentTaskRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.SO = SO;
            inValue.SOS = SOS;
            inValue.segmentid = segmentid;
            inValue.eststarttime = eststarttime;
            inValue.estendtime = estendtime;
            inValue.company = company;
            inValue.ServiceCenter = ServiceCenter;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).GetSegmentTaskAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetServiceOrdersByServiceCenterResponse> IServiceOrder.GetServiceOrdersByServiceCenterAsync(GetServiceOrdersByServiceCenterRequest request)
        {
            return base.Channel.GetServiceOrdersByServiceCenterAsync(request);
        }

        public System.Threading.Tasks.Task<GetServiceOrdersByServiceCenterResponse> GetServiceOrdersByServiceCenterAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount)
        {
            GetServiceOrdersByServiceCenterRequest inValue = new GetServiceOrdersByServiceCenterRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetServiceOrdersByServiceCenterAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPagedServiceOrdersByServiceCenterResponse> IServiceOrder.GetPagedServiceOrdersByServiceCenterAsync(GetPagedServiceOrdersByServiceCenterRequest request)
        {
            return base.Channel.GetPagedServiceOrdersByServiceCenterAsync(request);
        }

        public System.Threading.Tasks.Task<GetPagedServiceOrdersByServiceCenterResponse> GetPagedServiceOrdersByServiceCenterAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            GetPagedServiceOrdersByServiceCenterRequest inValue = new GetPagedServiceOrdersByServiceCenterRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.pageIndex = pageIndex;
            inValue.pageSize = pageSize;
            inValue.orderBy = orderBy;
            inValue.searchKey = searchKey;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetPagedServiceOrdersByServiceCenterAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAssignedServiceOrdersResponse> IServiceOrder.GetAssignedServiceOrdersAsync(GetAssignedServiceOrdersRequest request)
        {
            return base.Channel.GetAssignedServiceOrdersAsync(request);
        }

        public System.Threading.Tasks.Task<GetAssignedServiceOrdersResponse> GetAssignedServiceOrdersAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, bool loadImageCount, bool loadTPOCount)
        {
            GetAssignedServiceOrdersRequest inValue = new GetAssignedServiceOrdersRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.orderDate = orderDate;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetAssignedServiceOrdersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPagedAssignedServiceOrdersResponse> IServiceOrder.GetPagedAssignedServiceOrdersAsync(GetPagedAssignedServiceOrdersRequest request)
        {
            return base.Channel.GetPagedAssignedServiceOrdersAsync(request);
        }

        public System.Threading.Tasks.Task<GetPagedAssignedServiceOrdersResponse> GetPagedAssignedServiceOrdersAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, System.Nullable<System.DateTime> orderEndDate, string action, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, string loggedInEmployeeNo)
        {
            GetPagedAssignedServiceOrdersRequest inValue = new GetPagedAssignedServiceOrdersRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.orderDate = orderDate;
            inValue.orderEndDate = orderEndDate;
            inValue.action = action;
            inValue.pageIndex = pageIndex;
            inValue.pageSize = pageSize;
            inValue.orderBy = orderBy;
            inValue.searchKey = searchKey;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).GetPagedAssignedServiceOrdersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPagedAssignedPlusAllOrderDetailsResponse> IServiceOrder.GetPagedAssignedPlusAllOrderDetailsAsync(GetPagedAssignedPlusAllOrderDetailsRequest request)
        {
            return base.Channel.GetPagedAssignedPlusAllOrderDetailsAsync(request);
        }

        public System.Threading.Tasks.Task<GetPagedAssignedPlusAllOrderDetailsResponse> GetPagedAssignedPlusAllOrderDetailsAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount, bool showAllOrders, string loggedInEmployeeNo)
        {
            GetPagedAssignedPlusAllOrderDetailsRequest inValue = new GetPagedAssignedPlusAllOrderDetailsRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.pageIndex = pageIndex;
            inValue.pageSize = pageSize;
            inValue.orderBy = orderBy;
            inValue.searchKey = searchKey;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            inValue.showAllOrders = showAllOrders;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).GetPagedAssignedPlusAllOrderDetailsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetStartedOrderTasksResponse> IServiceOrder.GetStartedOrderTasksAsync(GetStartedOrderTasksRequest request)
        {
            return base.Channel.GetStartedOrderTasksAsync(request);
        }

        public System.Threading.Tasks.Task<GetStartedOrderTasksResponse> GetStartedOrderTasksAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, bool loadImageCount, bool loadTPOCount)
        {
            GetStartedOrderTasksRequest inValue = new GetStartedOrderTasksRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetStartedOrderTasksAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPagedStartedOrderTasksResponse> IServiceOrder.GetPagedStartedOrderTasksAsync(GetPagedStartedOrderTasksRequest request)
        {
            return base.Channel.GetPagedStartedOrderTasksAsync(request);
        }

        public System.Threading.Tasks.Task<GetPagedStartedOrderTasksResponse> GetPagedStartedOrderTasksAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, int pageIndex, int pageSize, string orderBy, string searchKey, bool loadImageCount, bool loadTPOCount)
        {
            GetPagedStartedOrderTasksRequest inValue = new GetPagedStartedOrderTasksRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.pageIndex = pageIndex;
            inValue.pageSize = pageSize;
            inValue.orderBy = orderBy;
            inValue.searchKey = searchKey;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetPagedStartedOrderTasksAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetServiceOrdersWithAssignedOrdersResponse> IServiceOrder.GetServiceOrdersWithAssignedOrdersAsync(GetServiceOrdersWithAssignedOrdersRequest request)
        {
            return base.Channel.GetServiceOrdersWithAssignedOrdersAsync(request);
        }

        public System.Threading.Tasks.Task<GetServiceOrdersWithAssignedOrdersResponse> GetServiceOrdersWithAssignedOrdersAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, System.Nullable<System.DateTime> orderDate, bool loadImageCount, bool loadTPOCount)
        {
            GetServiceOrdersWithAssignedOrdersRequest inValue = new GetServiceOrdersWithAssignedOrdersRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.orderDate = orderDate;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetServiceOrdersWithAssignedOrdersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLaborTimeRecordsWithCurrentTasksResponse> IServiceOrder.GetLaborTimeRecordsWithCurrentTasksAsync(GetLaborTimeRecordsWithCurrentTasksRequest request)
        {
            return base.Channel.GetLaborTimeRecordsWithCurrentTasksAsync(request);
        }

        public System.Threading.Tasks.Task<GetLaborTimeRecordsWithCurrentTasksResponse> GetLaborTimeRecordsWithCurrentTasksAsync(string accesstoken, Employee employee, System.DateTime currentdateTime, System.DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo)
        {
            GetLaborTimeRecordsWithCurrentTasksRequest inValue = new GetLaborTimeRecordsWithCurrentTasksRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.currentdateTime = currentdateTime;
            inValue.entereddateTime = entereddateTime;
            inValue.company = company;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            return ((IServiceOrder)(this)).GetLaborTimeRecordsWithCurrentTasksAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLaborTimeRecordsWithStartedTasksResponse> IServiceOrder.GetLaborTimeRecordsWithStartedTasksAsync(GetLaborTimeRecordsWithStartedTasksRequest request)
        {
            return base.Channel.GetLaborTimeRecordsWithStartedTasksAsync(request);
        }

        public System.Threading.Tasks.Task<GetLaborTimeRecordsWithStartedTasksResponse> GetLaborTimeRecordsWithStartedTasksAsync(string accesstoken, Employee employee, System.DateTime currentdateTime, System.DateTime entereddateTime, string company, string applicationServiceCenter, string loggedInEmployeeNo, string source)
        {
            GetLaborTimeRecordsWithStartedTasksRequest inValue = new GetLaborTimeRecordsWithStartedTasksRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.currentdateTime = currentdateTime;
            inValue.entereddateTime = entereddateTime;
            inValue.company = company;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.loggedInEmployeeNo = loggedInEmployeeNo;
            inValue.source = source;
            return ((IServiceOrder)(this)).GetLaborTimeRecordsWithStartedTasksAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCurrentClockInDetailsResponse> IServiceOrder.GetCurrentClockInDetailsAsync(GetCurrentClockInDetailsRequest request)
        {
            return base.Channel.GetCurrentClockInDetailsAsync(request);
        }

        public System.Threading.Tasks.Task<GetCurrentClockInDetailsResponse> GetCurrentClockInDetailsAsync(string accesstoken, Employee employee, string companyName, string applicationServiceCenter, System.DateTime startTime)
        {
            GetCurrentClockInDetailsRequest inValue = new GetCurrentClockInDetailsRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.applicationServiceCenter = applicationServiceCenter;
            inValue.startTime = startTime;
            return ((IServiceOrder)(this)).GetCurrentClockInDetailsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StartTaskWithTimeResponse> IServiceOrder.StartTaskWithTimeAsync(StartTaskWithTimeRequest request)
        {
            return base.Channel.StartTaskWithTimeAsync(request);
        }

        public System.Threading.Tasks.Task<StartTaskWithTimeResponse> StartTaskWithTimeAsync(string accesstoken, Employee employee, Task starttask, ServiceOrder objServiceOrder, string company, System.DateTime startTime)
        {
            StartTaskWithTimeRequest inValue = new StartTaskWithTimeRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.starttask = starttask;
            inValue.objServiceOrder = objServiceOrder;
            inValue.company = company;
            inValue.startTime = startTime;
            return ((IServiceOrder)(this)).StartTaskWithTimeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EndTaskWithTimeResponse> IServiceOrder.EndTaskWithTimeAsync(EndTaskWithTimeRequest request)
        {
            return base.Channel.EndTaskWithTimeAsync(request);
        }

        public System.Threading.Tasks.Task<EndTaskWithTimeResponse> EndTaskWithTimeAsync(string accesstoken, Employee employee, Task endtask, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, System.DateTime endTime, string createdBy)
        {
            EndTaskWithTimeRequest inValue = new EndTaskWithTimeRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.endtask = endtask;
            inValue.objServiceOrder = objServiceOrder;
            inValue.appServicecenter = appServicecenter;
            inValue.company = company;
            inValue.approvedfrom = approvedfrom;
            inValue.computername = computername;
            inValue.sendforapproval = sendforapproval;
            inValue.endTime = endTime;
            inValue.createdBy = createdBy;
            return ((IServiceOrder)(this)).EndTaskWithTimeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EndSegmentWithTimeResponse> IServiceOrder.EndSegmentWithTimeAsync(EndSegmentWithTimeRequest request)
        {
            return base.Channel.EndSegmentWithTimeAsync(request);
        }

        public System.Threading.Tasks.Task<EndSegmentWithTimeResponse> EndSegmentWithTimeAsync(string accesstoken, Employee employee, ServiceOrder objServiceOrder, string appServicecenter, string company, string approvedfrom, string computername, bool sendforapproval, System.DateTime endTime, string createdBy)
        {
            EndSegmentWithTimeRequest inValue = new EndSegmentWithTimeRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.objServiceOrder = objServiceOrder;
            inValue.appServicecenter = appServicecenter;
            inValue.company = company;
            inValue.approvedfrom = approvedfrom;
            inValue.computername = computername;
            inValue.sendforapproval = sendforapproval;
            inValue.endTime = endTime;
            inValue.createdBy = createdBy;
            return ((IServiceOrder)(this)).EndSegmentWithTimeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StartLastActivatedTaskForAutoMealBreakResponse> IServiceOrder.StartLastActivatedTaskForAutoMealBreakAsync(StartLastActivatedTaskForAutoMealBreakRequest request)
        {
            return base.Channel.StartLastActivatedTaskForAutoMealBreakAsync(request);
        }

        public System.Threading.Tasks.Task<StartLastActivatedTaskForAutoMealBreakResponse> StartLastActivatedTaskForAutoMealBreakAsync(string accesstoken, Employee employee)
        {
            StartLastActivatedTaskForAutoMealBreakRequest inValue = new StartLastActivatedTaskForAutoMealBreakRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            return ((IServiceOrder)(this)).StartLastActivatedTaskForAutoMealBreakAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSegmentGridColumnOrderResponse> IServiceOrder.GetSegmentGridColumnOrderAsync(GetSegmentGridColumnOrderRequest request)
        {
            return base.Channel.GetSegmentGridColumnOrderAsync(request);
        }

        public System.Threading.Tasks.Task<GetSegmentGridColumnOrderResponse> GetSegmentGridColumnOrderAsync(string accesstoken, string employeeNo, string company)
        {
            GetSegmentGridColumnOrderRequest inValue = new GetSegmentGridColumnOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            return ((IServiceOrder)(this)).GetSegmentGridColumnOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveSegmentGridColumnOrderResponse> IServiceOrder.SaveSegmentGridColumnOrderAsync(SaveSegmentGridColumnOrderRequest request)
        {
            return base.Channel.SaveSegmentGridColumnOrderAsync(request);
        }

        public System.Threading.Tasks.Task<SaveSegmentGridColumnOrderResponse> SaveSegmentGridColumnOrderAsync(string accesstoken, string employeeNo, string company, CustomizeGridColumn[] gridColumns)
        {
            SaveSegmentGridColumnOrderRequest inValue = new SaveSegmentGridColumnOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.gridColumns = gridColumns;
            return ((IServiceOrder)(this)).SaveSegmentGridColumnOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateSOSStatusResponse> IServiceOrder.UpdateSOSStatusAsync(UpdateSOSStatusRequest request)
        {
            return base.Channel.UpdateSOSStatusAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateSOSStatusResponse> UpdateSOSStatusAsync(string accesstoken, string company, bool isComplete, string EmployeeNo, string ForemanCode, string EmployeeName, int CultureID, ServiceOrder objSelectedOrder, string DataLanguage)
        {
            UpdateSOSStatusRequest inValue = new UpdateSOSStatusRequest();
            inValue.accesstoken = accesstoken;
            inValue.company = company;
            inValue.isComplete = isComplete;
            inValue.EmployeeNo = EmployeeNo;
            inValue.ForemanCode = ForemanCode;
            inValue.EmployeeName = EmployeeName;
            inValue.CultureID = CultureID;
            inValue.objSelectedOrder = objSelectedOrder;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).UpdateSOSStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLaborSpecificDetailForSpecificDatesResponse> IServiceOrder.GetLaborSpecificDetailForSpecificDatesAsync(GetLaborSpecificDetailForSpecificDatesRequest request)
        {
            return base.Channel.GetLaborSpecificDetailForSpecificDatesAsync(request);
        }

        public System.Threading.Tasks.Task<GetLaborSpecificDetailForSpecificDatesResponse> GetLaborSpecificDetailForSpecificDatesAsync(string accesstoken, string employeeNo, System.DateTime startDate, System.DateTime endDate, string company, string DataLanguage)
        {
            GetLaborSpecificDetailForSpecificDatesRequest inValue = new GetLaborSpecificDetailForSpecificDatesRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.startDate = startDate;
            inValue.endDate = endDate;
            inValue.company = company;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetLaborSpecificDetailForSpecificDatesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveEmployeeActionResponse> IServiceOrder.SaveEmployeeActionAsync(SaveEmployeeActionRequest request)
        {
            return base.Channel.SaveEmployeeActionAsync(request);
        }

        public System.Threading.Tasks.Task<SaveEmployeeActionResponse> SaveEmployeeActionAsync(string accesstoken, Employee employee, ServiceOrder serviceOrder)
        {
            SaveEmployeeActionRequest inValue = new SaveEmployeeActionRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.serviceOrder = serviceOrder;
            return ((IServiceOrder)(this)).SaveEmployeeActionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllUnactionedDataResponse> IServiceOrder.GetAllUnactionedDataAsync(GetAllUnactionedDataRequest request)
        {
            return base.Channel.GetAllUnactionedDataAsync(request);
        }

        public System.Threading.Tasks.Task<GetAllUnactionedDataResponse> GetAllUnactionedDataAsync(string accesstoken, string Company, string ServiceCenter, string EmployeeNum)
        {
            GetAllUnactionedDataRequest inValue = new GetAllUnactionedDataRequest();
            inValue.accesstoken = accesstoken;
            inValue.Company = Company;
            inValue.ServiceCenter = ServiceCenter;
            inValue.EmployeeNum = EmployeeNum;
            return ((IServiceOrder)(this)).GetAllUnactionedDataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CheckClockInEntryResponse> IServiceOrder.CheckClockInEntryAsync(CheckClockInEntryRequest request)
        {
            return base.Channel.CheckClockInEntryAsync(request);
        }

        public System.Threading.Tasks.Task<CheckClockInEntryResponse> CheckClockInEntryAsync(string accesstoken, Employee employee, System.DateTime Starttime, string ClockedinServiceCenter, string ClockedinCompany)
        {
            CheckClockInEntryRequest inValue = new CheckClockInEntryRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.Starttime = Starttime;
            inValue.ClockedinServiceCenter = ClockedinServiceCenter;
            inValue.ClockedinCompany = ClockedinCompany;
            return ((IServiceOrder)(this)).CheckClockInEntryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSOSStatusResponse> IServiceOrder.GetSOSStatusAsync(GetSOSStatusRequest request)
        {
            return base.Channel.GetSOSStatusAsync(request);
        }

        public System.Threading.Tasks.Task<GetSOSStatusResponse> GetSOSStatusAsync(string accesstoken, string companyName, string SONumber, string SOSNumber, string employeeNo)
        {
            GetSOSStatusRequest inValue = new GetSOSStatusRequest();
            inValue.accesstoken = accesstoken;
            inValue.companyName = companyName;
            inValue.SONumber = SONumber;
            inValue.SOSNumber = SOSNumber;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).GetSOSStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetWorkOrderResponse> IServiceOrder.GetWorkOrderAsync(GetWorkOrderRequest request)
        {
            return base.Channel.GetWorkOrderAsync(request);
        }

        public System.Threading.Tasks.Task<GetWorkOrderResponse> GetWorkOrderAsync(string accesstoken, string company, string Searchtext, string ServiceCenter, string employeeNo)
        {
            GetWorkOrderRequest inValue = new GetWorkOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.company = company;
            inValue.Searchtext = Searchtext;
            inValue.ServiceCenter = ServiceCenter;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).GetWorkOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveServiceQuoteRequestResponse> IServiceOrder.SaveServiceQuoteRequestAsync(SaveServiceQuoteRequestRequest request)
        {
            return base.Channel.SaveServiceQuoteRequestAsync(request);
        }

        public System.Threading.Tasks.Task<SaveServiceQuoteRequestResponse> SaveServiceQuoteRequestAsync(string accesstoken, UnitDetails Unitdetails, CustomerDetails Cusdetails, string Mobileno, string Email, string Notes, Employee employee, bool Exists, ItemDetails[] itemdetails, ServiceOrder ServiceOrder)
        {
            SaveServiceQuoteRequestRequest inValue = new SaveServiceQuoteRequestRequest();
            inValue.accesstoken = accesstoken;
            inValue.Unitdetails = Unitdetails;
            inValue.Cusdetails = Cusdetails;
            inValue.Mobileno = Mobileno;
            inValue.Email = Email;
            inValue.Notes = Notes;
            inValue.employee = employee;
            inValue.Exists = Exists;
            inValue.itemdetails = itemdetails;
            inValue.ServiceOrder = ServiceOrder;
            return ((IServiceOrder)(this)).SaveServiceQuoteRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WorkSiteSMSResponse> IServiceOrder.WorkSiteSMSAsync(WorkSiteSMSRequest request)
        {
            return base.Channel.WorkSiteSMSAsync(request);
        }

        public System.Threading.Tasks.Task<WorkSiteSMSResponse> WorkSiteSMSAsync(string accesstoken, Employee objEmployee, string SO, string SOS, bool sendCustomerMsg)
        {
            WorkSiteSMSRequest inValue = new WorkSiteSMSRequest();
            inValue.accesstoken = accesstoken;
            inValue.objEmployee = objEmployee;
            inValue.SO = SO;
            inValue.SOS = SOS;
            inValue.sendCustomerMsg = sendCustomerMsg;
            return ((IServiceOrder)(this)).WorkSiteSMSAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceQuoteSettingsResponse> IServiceOrder.ServiceQuoteSettingsAsync(ServiceQuoteSettingsRequest request)
        {
            return base.Channel.ServiceQuoteSettingsAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceQuoteSettingsResponse> ServiceQuoteSettingsAsync(string accesstoken, string employeeNo, string Company, string ServiceCenter)
        {
            ServiceQuoteSettingsRequest inValue = new ServiceQuoteSettingsRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.Company = Company;
            inValue.ServiceCenter = ServiceCenter;
            return ((IServiceOrder)(this)).ServiceQuoteSettingsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetServiceOrderByUTCResponse> IServiceOrder.GetServiceOrderByUTCAsync(GetServiceOrderByUTCRequest request)
        {
            return base.Channel.GetServiceOrderByUTCAsync(request);
        }

        public System.Threading.Tasks.Task<GetServiceOrderByUTCResponse> GetServiceOrderByUTCAsync(string accesstoken, Employee employee, string SO, string SOS, System.DateTime estStartTime, System.DateTime estEndTime, string company, string ServiceCenter, bool loadImageCount, bool loadTPOCount)
        {
            GetServiceOrderByUTCRequest inValue = new GetServiceOrderByUTCRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.SO = SO;
            inValue.SOS = SOS;
            inValue.estStartTime = estStartTime;
            inValue.estEndTime = estEndTime;
            inValue.company = company;
            inValue.ServiceCenter = ServiceCenter;
            inValue.loadImageCount = loadImageCount;
            inValue.loadTPOCount = loadTPOCount;
            return ((IServiceOrder)(this)).GetServiceOrderByUTCAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCustomerContactDetailsResponse> IServiceOrder.GetCustomerContactDetailsAsync(GetCustomerContactDetailsRequest request)
        {
            return base.Channel.GetCustomerContactDetailsAsync(request);
        }

        public System.Threading.Tasks.Task<GetCustomerContactDetailsResponse> GetCustomerContactDetailsAsync(string accesstoken, string SO, string BPid, string company, string employeeNo, string DataLanguage)
        {
            GetCustomerContactDetailsRequest inValue = new GetCustomerContactDetailsRequest();
            inValue.accesstoken = accesstoken;
            inValue.SO = SO;
            inValue.BPid = BPid;
            inValue.company = company;
            inValue.employeeNo = employeeNo;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetCustomerContactDetailsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ApproveLaborResponse> IServiceOrder.ApproveLaborAsync(ApproveLaborRequest request)
        {
            return base.Channel.ApproveLaborAsync(request);
        }

        public System.Threading.Tasks.Task<ApproveLaborResponse> ApproveLaborAsync(string accesstoken, ApproveLaborData[] listAllData, string company, string employeeNo)
        {
            ApproveLaborRequest inValue = new ApproveLaborRequest();
            inValue.accesstoken = accesstoken;
            inValue.listAllData = listAllData;
            inValue.company = company;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).ApproveLaborAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNotificationCountResponse> IServiceOrder.GetNotificationCountAsync(GetNotificationCountRequest request)
        {
            return base.Channel.GetNotificationCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetNotificationCountResponse> GetNotificationCountAsync(string accesstoken, Employee employee, string companyName, string serviceCenter, string action)
        {
            GetNotificationCountRequest inValue = new GetNotificationCountRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.companyName = companyName;
            inValue.serviceCenter = serviceCenter;
            inValue.action = action;
            return ((IServiceOrder)(this)).GetNotificationCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateNewServiceOrderResponse> IServiceOrder.CreateNewServiceOrderAsync(CreateNewServiceOrderRequest request)
        {
            return base.Channel.CreateNewServiceOrderAsync(request);
        }

        public System.Threading.Tasks.Task<CreateNewServiceOrderResponse> CreateNewServiceOrderAsync(string accesstoken, Employee employee, ServiceOrder serviceOrder)
        {
            CreateNewServiceOrderRequest inValue = new CreateNewServiceOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.serviceOrder = serviceOrder;
            return ((IServiceOrder)(this)).CreateNewServiceOrderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddNewAddressResponse> IServiceOrder.AddNewAddressAsync(AddNewAddressRequest request)
        {
            return base.Channel.AddNewAddressAsync(request);
        }

        public System.Threading.Tasks.Task<AddNewAddressResponse> AddNewAddressAsync(string accesstoken, Employee employeeNo, Address address)
        {
            AddNewAddressRequest inValue = new AddNewAddressRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.address = address;
            return ((IServiceOrder)(this)).AddNewAddressAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSODefaultParametersResponse> IServiceOrder.GetSODefaultParametersAsync(GetSODefaultParametersRequest request)
        {
            return base.Channel.GetSODefaultParametersAsync(request);
        }

        public System.Threading.Tasks.Task<GetSODefaultParametersResponse> GetSODefaultParametersAsync(string accesstoken, string employeeNo, string company, string serviceCenter, string DataLanguage)
        {
            GetSODefaultParametersRequest inValue = new GetSODefaultParametersRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.serviceCenter = serviceCenter;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetSODefaultParametersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBusinessPartnerAddressResponse> IServiceOrder.GetBusinessPartnerAddressAsync(GetBusinessPartnerAddressRequest request)
        {
            return base.Channel.GetBusinessPartnerAddressAsync(request);
        }

        public System.Threading.Tasks.Task<GetBusinessPartnerAddressResponse> GetBusinessPartnerAddressAsync(string accesstoken, string employeeNo, string businessPartnerID, int bpType, string company, string searchText, int isLookup, string DataLanguage)
        {
            GetBusinessPartnerAddressRequest inValue = new GetBusinessPartnerAddressRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.businessPartnerID = businessPartnerID;
            inValue.bpType = bpType;
            inValue.company = company;
            inValue.searchText = searchText;
            inValue.isLookup = isLookup;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetBusinessPartnerAddressAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetJobGroupsResponse> IServiceOrder.GetJobGroupsAsync(GetJobGroupsRequest request)
        {
            return base.Channel.GetJobGroupsAsync(request);
        }

        public System.Threading.Tasks.Task<GetJobGroupsResponse> GetJobGroupsAsync(string accesstoken, string employeeNo, string company, int byModel, string model, string manufacturer, string searchText, string DataLanguage)
        {
            GetJobGroupsRequest inValue = new GetJobGroupsRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.byModel = byModel;
            inValue.model = model;
            inValue.manufacturer = manufacturer;
            inValue.searchText = searchText;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetJobGroupsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetJobCodesResponse> IServiceOrder.GetJobCodesAsync(GetJobCodesRequest request)
        {
            return base.Channel.GetJobCodesAsync(request);
        }

        public System.Threading.Tasks.Task<GetJobCodesResponse> GetJobCodesAsync(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            GetJobCodesRequest inValue = new GetJobCodesRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.searchText = searchText;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetJobCodesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetServiceTypesResponse> IServiceOrder.GetServiceTypesAsync(GetServiceTypesRequest request)
        {
            return base.Channel.GetServiceTypesAsync(request);
        }

        public System.Threading.Tasks.Task<GetServiceTypesResponse> GetServiceTypesAsync(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            GetServiceTypesRequest inValue = new GetServiceTypesRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.searchText = searchText;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetServiceTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLineOfBusinessesResponse> IServiceOrder.GetLineOfBusinessesAsync(GetLineOfBusinessesRequest request)
        {
            return base.Channel.GetLineOfBusinessesAsync(request);
        }

        public System.Threading.Tasks.Task<GetLineOfBusinessesResponse> GetLineOfBusinessesAsync(string accesstoken, string employeeNo, string company, string searchText, string DataLanguage)
        {
            GetLineOfBusinessesRequest inValue = new GetLineOfBusinessesRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.searchText = searchText;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetLineOfBusinessesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllAddressesResponse> IServiceOrder.GetAllAddressesAsync(GetAllAddressesRequest request)
        {
            return base.Channel.GetAllAddressesAsync(request);
        }

        public System.Threading.Tasks.Task<GetAllAddressesResponse> GetAllAddressesAsync(string accesstoken, string employeeNo, string businessPartnerID, string company, string searchText, int isLookup, string DataLanguage)
        {
            GetAllAddressesRequest inValue = new GetAllAddressesRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.businessPartnerID = businessPartnerID;
            inValue.company = company;
            inValue.searchText = searchText;
            inValue.isLookup = isLookup;
            inValue.DataLanguage = DataLanguage;
            return ((IServiceOrder)(this)).GetAllAddressesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseOrderSegmentResponse> IServiceOrder.ReleaseOrderSegmentAsync(ReleaseOrderSegmentRequest request)
        {
            return base.Channel.ReleaseOrderSegmentAsync(request);
        }

        public System.Threading.Tasks.Task<ReleaseOrderSegmentResponse> ReleaseOrderSegmentAsync(string accesstoken, string employeeNo, string company, string cultureID, ServiceOrder serviceOrder)
        {
            ReleaseOrderSegmentRequest inValue = new ReleaseOrderSegmentRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.cultureID = cultureID;
            inValue.serviceOrder = serviceOrder;
            return ((IServiceOrder)(this)).ReleaseOrderSegmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AssignServiceOrderSegmentResponse> IServiceOrder.AssignServiceOrderSegmentAsync(AssignServiceOrderSegmentRequest request)
        {
            return base.Channel.AssignServiceOrderSegmentAsync(request);
        }

        public System.Threading.Tasks.Task<AssignServiceOrderSegmentResponse> AssignServiceOrderSegmentAsync(string accesstoken, Employee employee, ServiceOrder serviceOrder)
        {
            AssignServiceOrderSegmentRequest inValue = new AssignServiceOrderSegmentRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.serviceOrder = serviceOrder;
            return ((IServiceOrder)(this)).AssignServiceOrderSegmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseOrderSegmentsResponse> IServiceOrder.ReleaseOrderSegmentsAsync(ReleaseOrderSegmentsRequest request)
        {
            return base.Channel.ReleaseOrderSegmentsAsync(request);
        }

        public System.Threading.Tasks.Task<ReleaseOrderSegmentsResponse> ReleaseOrderSegmentsAsync(string accesstoken, string employeeNo, string company, string cultureID, ServiceOrder serviceOrder, Employee employee)
        {
            ReleaseOrderSegmentsRequest inValue = new ReleaseOrderSegmentsRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.cultureID = cultureID;
            inValue.serviceOrder = serviceOrder;
            inValue.employee = employee;
            return ((IServiceOrder)(this)).ReleaseOrderSegmentsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrdersForSOSRetryResponse> IServiceOrder.GetOrdersForSOSRetryAsync(GetOrdersForSOSRetryRequest request)
        {
            return base.Channel.GetOrdersForSOSRetryAsync(request);
        }

        public System.Threading.Tasks.Task<GetOrdersForSOSRetryResponse> GetOrdersForSOSRetryAsync(string accesstoken, Employee employee, string company, string servicecenter)
        {
            GetOrdersForSOSRetryRequest inValue = new GetOrdersForSOSRetryRequest();
            inValue.accesstoken = accesstoken;
            inValue.employee = employee;
            inValue.company = company;
            inValue.servicecenter = servicecenter;
            return ((IServiceOrder)(this)).GetOrdersForSOSRetryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAlarmDetailsResponse> IServiceOrder.GetAlarmDetailsAsync(GetAlarmDetailsRequest request)
        {
            return base.Channel.GetAlarmDetailsAsync(request);
        }

        public System.Threading.Tasks.Task<GetAlarmDetailsResponse> GetAlarmDetailsAsync(string accesstoken, string company, string SO, string SOS, string employeeNo)
        {
            GetAlarmDetailsRequest inValue = new GetAlarmDetailsRequest();
            inValue.accesstoken = accesstoken;
            inValue.company = company;
            inValue.SO = SO;
            inValue.SOS = SOS;
            inValue.employeeNo = employeeNo;
            return ((IServiceOrder)(this)).GetAlarmDetailsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreatePartReceiptResponse> IServiceOrder.CreatePartReceiptAsync(CreatePartReceiptRequest request)
        {
            return base.Channel.CreatePartReceiptAsync(request);
        }

        public System.Threading.Tasks.Task<CreatePartReceiptResponse> CreatePartReceiptAsync(string accesstoken, string companyName, string employeeNo, string serviceOrder, string segment)
        {
            CreatePartReceiptRequest inValue = new CreatePartReceiptRequest();
            inValue.accesstoken = accesstoken;
            inValue.companyName = companyName;
            inValue.employeeNo = employeeNo;
            inValue.serviceOrder = serviceOrder;
            inValue.segment = segment;
            return ((IServiceOrder)(this)).CreatePartReceiptAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ChangeServiceOrderResponse> IServiceOrder.ChangeServiceOrderAsync(ChangeServiceOrderRequest request)
        {
            return base.Channel.ChangeServiceOrderAsync(request);
        }

        public System.Threading.Tasks.Task<ChangeServiceOrderResponse> ChangeServiceOrderAsync(string accesstoken, string employeeNo, string company, string cultureID, string ChangeUnitOnSOHeader, string serviceOrderNo, string serviceOrderSegmentNo, string customerCode, string unitNo, string modelNo, string serialNo, Employee employee)
        {
            ChangeServiceOrderRequest inValue = new ChangeServiceOrderRequest();
            inValue.accesstoken = accesstoken;
            inValue.employeeNo = employeeNo;
            inValue.company = company;
            inValue.cultureID = cultureID;
            inValue.ChangeUnitOnSOHeader = ChangeUnitOnSOHeader;
            inValue.serviceOrderNo = serviceOrderNo;
            inValue.serviceOrderSegmentNo = serviceOrderSegmentNo;
            inValue.customerCode = customerCode;
            inValue.unitNo = unitNo;
            inValue.modelNo = modelNo;
            inValue.serialNo = serialNo;
            inValue.employee = employee;
            return ((IServiceOrder)(this)).ChangeServiceOrderAsync(inValue);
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IServiceOrder))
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
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IServiceOrder))
            {
                return new System.ServiceModel.EndpointAddress("https://xapps1.vendor.example/eServiceTech/App/4.8/Service/ServiceManager/Se" +
                        "rviceOrderService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IServiceOrder);
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IServiceOrder);
        }

        public enum EndpointConfiguration
        {

            BasicHttpBinding_IServiceOrder,
        }
    }
}
