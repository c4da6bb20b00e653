namespace ManageLaborService
{
    using System;
    using System.Threading.Tasks;
    using eService.Data;
    using System.Xml.Serialization;
    
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ManageLaborService.IServiceOrder")]
    public interface IServiceOrder
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateLunchOrder", ReplyAction="http://tempuri.org/IServiceOrder/CreateLunchOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateLunchOrderResponse> CreateLunchOrderAsync(CreateLunchOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateLunchTask", ReplyAction="http://tempuri.org/IServiceOrder/CreateLunchTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateLunchTaskResponse> CreateLunchTaskAsync(CreateLunchTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateClockInOutOrder", ReplyAction="http://tempuri.org/IServiceOrder/CreateClockInOutOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateClockInOutOrderResponse> CreateClockInOutOrderAsync(CreateClockInOutOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateClockInOutTaskManual", ReplyAction="http://tempuri.org/IServiceOrder/CreateClockInOutTaskManualResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateClockInOutTaskManualResponse> CreateClockInOutTaskManualAsync(CreateClockInOutTaskManualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateMealTaskManual", ReplyAction="http://tempuri.org/IServiceOrder/CreateMealTaskManualResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateMealTaskManualResponse> CreateMealTaskManualAsync(CreateMealTaskManualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/AddLaborManual", ReplyAction="http://tempuri.org/IServiceOrder/AddLaborManualResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<AddLaborManualResponse> AddLaborManualAsync(AddLaborManualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateGenericTask", ReplyAction="http://tempuri.org/IServiceOrder/CreateGenericTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateGenericTaskResponse> CreateGenericTaskAsync(CreateGenericTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartSegment", ReplyAction="http://tempuri.org/IServiceOrder/StartSegmentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartSegmentResponse> StartSegmentAsync(StartSegmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartTask", ReplyAction="http://tempuri.org/IServiceOrder/StartTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartTaskResponse> StartTaskAsync(StartTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartTravel", ReplyAction="http://tempuri.org/IServiceOrder/StartTravelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartTravelResponse> StartTravelAsync(StartTravelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndTravel", ReplyAction="http://tempuri.org/IServiceOrder/EndTravelResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<EndTravelResponse> EndTravelAsync(EndTravelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndSegment", ReplyAction="http://tempuri.org/IServiceOrder/EndSegmentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<EndSegmentResponse> EndSegmentAsync(EndSegmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndTask", ReplyAction="http://tempuri.org/IServiceOrder/EndTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<EndTaskResponse> EndTaskAsync(EndTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SendSegmentForApproval", ReplyAction="http://tempuri.org/IServiceOrder/SendSegmentForApprovalResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SendSegmentForApprovalResponse> SendSegmentForApprovalAsync(SendSegmentForApprovalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SendForApproval", ReplyAction="http://tempuri.org/IServiceOrder/SendForApprovalResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SendForApprovalResponse> SendForApprovalAsync(SendForApprovalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EditTask", ReplyAction="http://tempuri.org/IServiceOrder/EditTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<EditTaskResponse> EditTaskAsync(EditTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/DeleteTask", ReplyAction="http://tempuri.org/IServiceOrder/DeleteTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DeleteTaskResponse> DeleteTaskAsync(DeleteTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetCurrentClockInTime", ReplyAction="http://tempuri.org/IServiceOrder/GetCurrentClockInTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetCurrentClockInTimeResponse> GetCurrentClockInTimeAsync(GetCurrentClockInTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetEmployeeClockInOutTimes", ReplyAction="http://tempuri.org/IServiceOrder/GetEmployeeClockInOutTimesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetEmployeeClockInOutTimesResponse> GetEmployeeClockInOutTimesAsync(GetEmployeeClockInOutTimesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetIdleTaskList", ReplyAction="http://tempuri.org/IServiceOrder/GetIdleTaskListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetIdleTaskListResponse> GetIdleTaskListAsync(GetIdleTaskListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveIdleTaskList", ReplyAction="http://tempuri.org/IServiceOrder/SaveIdleTaskListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SaveIdleTaskListResponse> SaveIdleTaskListAsync(SaveIdleTaskListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetStartedSegmentTask", ReplyAction="http://tempuri.org/IServiceOrder/GetStartedSegmentTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetStartedSegmentTaskResponse> GetStartedSegmentTaskAsync(GetStartedSegmentTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrder", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetServiceOrderResponse> GetServiceOrderAsync(GetServiceOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSegmentTask", ReplyAction="http://tempuri.org/IServiceOrder/GetSegmentTaskResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetSegmentTaskResponse> GetSegmentTaskAsync(GetSegmentTaskRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrdersByServiceCenter", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrdersByServiceCenterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetServiceOrdersByServiceCenterResponse> GetServiceOrdersByServiceCenterAsync(GetServiceOrdersByServiceCenterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedServiceOrdersByServiceCenter", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedServiceOrdersByServiceCenterResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetPagedServiceOrdersByServiceCenterResponse> GetPagedServiceOrdersByServiceCenterAsync(GetPagedServiceOrdersByServiceCenterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAssignedServiceOrders", ReplyAction="http://tempuri.org/IServiceOrder/GetAssignedServiceOrdersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetAssignedServiceOrdersResponse> GetAssignedServiceOrdersAsync(GetAssignedServiceOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedAssignedServiceOrders", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedAssignedServiceOrdersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetPagedAssignedServiceOrdersResponse> GetPagedAssignedServiceOrdersAsync(GetPagedAssignedServiceOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedAssignedPlusAllOrderDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedAssignedPlusAllOrderDetailsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetPagedAssignedPlusAllOrderDetailsResponse> GetPagedAssignedPlusAllOrderDetailsAsync(GetPagedAssignedPlusAllOrderDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetStartedOrderTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetStartedOrderTasksResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetStartedOrderTasksResponse> GetStartedOrderTasksAsync(GetStartedOrderTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetPagedStartedOrderTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetPagedStartedOrderTasksResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetPagedStartedOrderTasksResponse> GetPagedStartedOrderTasksAsync(GetPagedStartedOrderTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrdersWithAssignedOrders", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrdersWithAssignedOrdersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetServiceOrdersWithAssignedOrdersResponse> GetServiceOrdersWithAssignedOrdersAsync(GetServiceOrdersWithAssignedOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithCurrentTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithCurrentTasksResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetLaborTimeRecordsWithCurrentTasksResponse> GetLaborTimeRecordsWithCurrentTasksAsync(GetLaborTimeRecordsWithCurrentTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithStartedTasks", ReplyAction="http://tempuri.org/IServiceOrder/GetLaborTimeRecordsWithStartedTasksResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetLaborTimeRecordsWithStartedTasksResponse> GetLaborTimeRecordsWithStartedTasksAsync(GetLaborTimeRecordsWithStartedTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetCurrentClockInDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetCurrentClockInDetailsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetCurrentClockInDetailsResponse> GetCurrentClockInDetailsAsync(GetCurrentClockInDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartTaskWithTime", ReplyAction="http://tempuri.org/IServiceOrder/StartTaskWithTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartTaskWithTimeResponse> StartTaskWithTimeAsync(StartTaskWithTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndTaskWithTime", ReplyAction="http://tempuri.org/IServiceOrder/EndTaskWithTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<EndTaskWithTimeResponse> EndTaskWithTimeAsync(EndTaskWithTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/EndSegmentWithTime", ReplyAction="http://tempuri.org/IServiceOrder/EndSegmentWithTimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<EndSegmentWithTimeResponse> EndSegmentWithTimeAsync(EndSegmentWithTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/StartLastActivatedTaskForAutoMealBreak", ReplyAction="http://tempuri.org/IServiceOrder/StartLastActivatedTaskForAutoMealBreakResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartLastActivatedTaskForAutoMealBreakResponse> StartLastActivatedTaskForAutoMealBreakAsync(StartLastActivatedTaskForAutoMealBreakRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSegmentGridColumnOrder", ReplyAction="http://tempuri.org/IServiceOrder/GetSegmentGridColumnOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetSegmentGridColumnOrderResponse> GetSegmentGridColumnOrderAsync(GetSegmentGridColumnOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveSegmentGridColumnOrder", ReplyAction="http://tempuri.org/IServiceOrder/SaveSegmentGridColumnOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SaveSegmentGridColumnOrderResponse> SaveSegmentGridColumnOrderAsync(SaveSegmentGridColumnOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/UpdateSOSStatus", ReplyAction="http://tempuri.org/IServiceOrder/UpdateSOSStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateSOSStatusResponse> UpdateSOSStatusAsync(UpdateSOSStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLaborSpecificDetailForSpecificDates", ReplyAction="http://tempuri.org/IServiceOrder/GetLaborSpecificDetailForSpecificDatesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetLaborSpecificDetailForSpecificDatesResponse> GetLaborSpecificDetailForSpecificDatesAsync(GetLaborSpecificDetailForSpecificDatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveEmployeeAction", ReplyAction="http://tempuri.org/IServiceOrder/SaveEmployeeActionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SaveEmployeeActionResponse> SaveEmployeeActionAsync(SaveEmployeeActionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAllUnactionedData", ReplyAction="http://tempuri.org/IServiceOrder/GetAllUnactionedDataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetAllUnactionedDataResponse> GetAllUnactionedDataAsync(GetAllUnactionedDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CheckClockInEntry", ReplyAction="http://tempuri.org/IServiceOrder/CheckClockInEntryResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckClockInEntryResponse> CheckClockInEntryAsync(CheckClockInEntryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSOSStatus", ReplyAction="http://tempuri.org/IServiceOrder/GetSOSStatusResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetSOSStatusResponse> GetSOSStatusAsync(GetSOSStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetWorkOrder", ReplyAction="http://tempuri.org/IServiceOrder/GetWorkOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetWorkOrderResponse> GetWorkOrderAsync(GetWorkOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/SaveServiceQuoteRequest", ReplyAction="http://tempuri.org/IServiceOrder/SaveServiceQuoteRequestResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SaveServiceQuoteRequestResponse> SaveServiceQuoteRequestAsync(SaveServiceQuoteRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/WorkSiteSMS", ReplyAction="http://tempuri.org/IServiceOrder/WorkSiteSMSResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<WorkSiteSMSResponse> WorkSiteSMSAsync(WorkSiteSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ServiceQuoteSettings", ReplyAction="http://tempuri.org/IServiceOrder/ServiceQuoteSettingsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ServiceQuoteSettingsResponse> ServiceQuoteSettingsAsync(ServiceQuoteSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceOrderByUTC", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceOrderByUTCResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetServiceOrderByUTCResponse> GetServiceOrderByUTCAsync(GetServiceOrderByUTCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetCustomerContactDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetCustomerContactDetailsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetCustomerContactDetailsResponse> GetCustomerContactDetailsAsync(GetCustomerContactDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ApproveLabor", ReplyAction="http://tempuri.org/IServiceOrder/ApproveLaborResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ApproveLaborResponse> ApproveLaborAsync(ApproveLaborRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetNotificationCount", ReplyAction="http://tempuri.org/IServiceOrder/GetNotificationCountResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetNotificationCountResponse> GetNotificationCountAsync(GetNotificationCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/CreateNewServiceOrder", ReplyAction="http://tempuri.org/IServiceOrder/CreateNewServiceOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateNewServiceOrderResponse> CreateNewServiceOrderAsync(CreateNewServiceOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/AddNewAddress", ReplyAction="http://tempuri.org/IServiceOrder/AddNewAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<AddNewAddressResponse> AddNewAddressAsync(AddNewAddressRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetSODefaultParameters", ReplyAction="http://tempuri.org/IServiceOrder/GetSODefaultParametersResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetSODefaultParametersResponse> GetSODefaultParametersAsync(GetSODefaultParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetBusinessPartnerAddress", ReplyAction="http://tempuri.org/IServiceOrder/GetBusinessPartnerAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetBusinessPartnerAddressResponse> GetBusinessPartnerAddressAsync(GetBusinessPartnerAddressRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetJobGroups", ReplyAction="http://tempuri.org/IServiceOrder/GetJobGroupsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetJobGroupsResponse> GetJobGroupsAsync(GetJobGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetJobCodes", ReplyAction="http://tempuri.org/IServiceOrder/GetJobCodesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetJobCodesResponse> GetJobCodesAsync(GetJobCodesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetServiceTypes", ReplyAction="http://tempuri.org/IServiceOrder/GetServiceTypesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetServiceTypesResponse> GetServiceTypesAsync(GetServiceTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetLineOfBusinesses", ReplyAction="http://tempuri.org/IServiceOrder/GetLineOfBusinessesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetLineOfBusinessesResponse> GetLineOfBusinessesAsync(GetLineOfBusinessesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAllAddresses", ReplyAction="http://tempuri.org/IServiceOrder/GetAllAddressesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetAllAddressesResponse> GetAllAddressesAsync(GetAllAddressesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ReleaseOrderSegment", ReplyAction="http://tempuri.org/IServiceOrder/ReleaseOrderSegmentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ReleaseOrderSegmentResponse> ReleaseOrderSegmentAsync(ReleaseOrderSegmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/AssignServiceOrderSegment", ReplyAction="http://tempuri.org/IServiceOrder/AssignServiceOrderSegmentResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<AssignServiceOrderSegmentResponse> AssignServiceOrderSegmentAsync(AssignServiceOrderSegmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/ReleaseOrderSegments", ReplyAction="http://tempuri.org/IServiceOrder/ReleaseOrderSegmentsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ReleaseOrderSegmentsResponse> ReleaseOrderSegmentsAsync(ReleaseOrderSegmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetOrdersForSOSRetry", ReplyAction="http://tempuri.org/IServiceOrder/GetOrdersForSOSRetryResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetOrdersForSOSRetryResponse> GetOrdersForSOSRetryAsync(GetOrdersForSOSRetryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServiceOrder/GetAlarmDetails", ReplyAction="http://tempuri.org/IServiceOrder/GetAlarmDetailsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetAlarmDetailsResponse> GetAlarmDetailsAsync(GetAlarmDetailsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IServiceOrder/CreatePartReceipt", ReplyAction = "http://tempuri.org/IServiceOrder/CreatePartReceiptResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<CreatePartReceiptResponse> CreatePartReceiptAsync(CreatePartReceiptRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IServiceOrder/ChangeServiceOrder", ReplyAction = "http://tempuri.org/IServiceOrder/ChangeServiceOrderResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Threading.Tasks.Task<ChangeServiceOrderResponse> ChangeServiceOrderAsync(ChangeServiceOrderRequest request);
    }
}
