/*
 * Builds a proposed technician schedule for the next seven days and can save it. A second endpoint
 * saves a schedule that the caller sends back. AutoScheduleTechnicians loads unallocated service
 * order segments and existing technician allocations through AutoAssignManager. It turns each
 * technician's allocations into free time slots with GetFreeSlotsForTechnician, which combines
 * GetDefaultSlotsForTheDay and GetIntermediateTimeSlotsForTheDay, and then books one-hour jobs in
 * two passes: first it pairs orders with technicians reported near the order's unit, then it hands
 * the remaining orders round-robin to any technician with a free slot. All methods share the
 * methodInput field for logging, so a later call can overwrite the value an earlier call stored.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using eService.Model;
using eService.Model.Transaction;
using System.Collections.Generic;
using eService.Model.Common;
using System;
using System.Linq;
using System.Reflection;
using eService.Data;
using eService.Logging;
using eService.Scheduling;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Caching.Distributed;

namespace eService.WebAPI.Controllers
{
    /// <summary>
    /// Every action answers JSON under the api/AutoAssign route prefix.
    /// </summary>
    [Produces("application/json")]
    [Route("api/AutoAssign")]
    public class AutoAssignController : Controller
    {
        private AutoAssignManager _autoAssignManager;
        private SchedulingManager _schedulingManager;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized parameters used in trace and exception log entries. It is an
        /// instance field, so each helper that logs its own start replaces the value. An exception
        /// logged by a caller may therefore show the last helper's parameters instead of its own.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed to every log entry as the origin of the call.
        /// </summary>
        private string source = "API";
        public AutoAssignController(AutoAssignManager autoAssignManager, SchedulingManager schedulingManager, IDistributedCache distributedCache)
        {
            _autoAssignManager = autoAssignManager;
            _schedulingManager = schedulingManager;
            _distributedCache = distributedCache;
            // The NLogger instance is not kept; all later logging goes through NLogger's static
            // methods.
            NLogger nLogger = new NLogger(_distributedCache);
        }
       
        #region POST Requests

        /// <summary>
        /// Takes a flat string dictionary that must contain TenantCode, CurrentUser and Company.
        /// These keys are read before the try block, so a missing one throws KeyNotFoundException
        /// out of the action instead of returning an empty list. Optional keys are FromDate and
        /// EnableAllocations.
        /// </summary>
        [HttpPost]
        [Route("AutoScheduleTechnicians")]
        public List<EmpAssignment> AutoScheduleTechnicians([FromBody]Dictionary<string, string> reqDictionary)
        {
            
            // Tracing happens only when API logging is enabled for the tenant and user tracing is
            // enabled for the current user. The same flag later decides whether the end entry is
            // written.
            var logUserTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") &&
                                NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
            if (logUserTrace)
            {
                methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                   LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
            }
            List<EquipmentTechnicianDistance> AutoScheduleNearbyTechnicians = new List<EquipmentTechnicianDistance>();
            List<EmpAssignment> AllocateTechnicians = new List<EmpAssignment>();
            List<OrderTechAssociation> AssociatedOrderTechData = new List<OrderTechAssociation>();
            // The threshold is compared after distances are divided by 1000 below, so it applies
            // to the converted value.
            int thresholddistance = 7800;
            int autoschedulefor = 7;
            int defaultscheduledduration = 1;
            bool storeinDB = false;
            int shiftstarthour = 4;
            NextRoundedFrequency nearestFrequency = NextRoundedFrequency.NEXTHOUR;
            int shiftendhour = 6;
            string AutoAssignResp = string.Empty;
            int gettimerange = 5;
            bool isSaveInDataBase = true;
            string Fromdate;
            string tenantCode;
            string Company;

            // The default FromDate is five days before now, formatted with the current culture's
            // short date pattern.
            var date = DateTime.Now;
            date = date.AddDays(-gettimerange);
            Fromdate = date.ToShortDateString();
            tenantCode = reqDictionary["TenantCode"];
            Company = reqDictionary["Company"];

            try
            {

                // A caller-supplied FromDate is kept for the unallocated-order query; only the
                // technician query below replaces it.
                if (!reqDictionary.ContainsKey("FromDate"))
                {
                    reqDictionary.Add("FromDate", Fromdate);
                }

                if (reqDictionary.ContainsKey("EnableAllocations"))
                {
                    // bool.TryParse sets its out value to false when parsing fails. An unreadable
                    // EnableAllocations therefore turns saving off instead of keeping the default
                    // of true.
                    _ = bool.TryParse(reqDictionary["EnableAllocations"], out isSaveInDataBase);
                }

                //GET the Unallocated Segments for the user
                List<ServiceOrderSegment> UnallocatedOrders = _autoAssignManager.GetUnallocatedServiceOrders(reqDictionary, reqDictionary["CurrentUser"]);
                // Orders are sorted by promise date, then priority. Both assignment passes always
                // take the earliest matching order, so this order sets who gets served first.
                UnallocatedOrders = UnallocatedOrders.OrderBy(t => t.PrmsDate).ThenBy(y => y.Priority).ToList();




                // The technician-allocation query always starts from today, whatever FromDate the
                // order query used.
                reqDictionary["FromDate"] = DateTime.Now.ToShortDateString();
                List<TechnicianAllocation> TechnicianAllocations = _autoAssignManager.GetTechnicianAllocations(reqDictionary, reqDictionary["CurrentUser"]);
                // Keeps allocations that start before seven days from now, plus every allocation
                // with segment number 0 whatever its start.
                TechnicianAllocations = TechnicianAllocations.Where(t => t.PlannedStartTime < DateTime.Now.AddDays(autoschedulefor) || t.SegmentNo == 0).ToList();
                List<string> UniqueTechniciansInformation = TechnicianAllocations.Select(t => t.EmployeeNo.Trim()).Distinct().ToList();
                // KeyValuePair is a struct, so Distinct compares code and name together. The same
                // code with two differently spelled names yields two entries.
                List<KeyValuePair<string, string>> UniqueTechnicians = TechnicianAllocations.Select(t => new KeyValuePair<string, string>(t.EmployeeNo.Trim(), t.EmployeeName.Trim())).Distinct().ToList();

                List<FlatFreeTime> TechnicianFreeTimeSlots = new List<FlatFreeTime>();

                foreach (var uniquetech in UniqueTechnicians)
                {
                    // Allocations are sorted by start time because GetFreeSlotsForTechnician takes
                    // the first and last per day as the day's boundaries, and the intermediate-gap
                    // scan assumes consecutive order.
                    List<TechnicianAllocation> techallocations = TechnicianAllocations.Where(t => t.EmployeeNo == uniquetech.Key).OrderBy(m => m.PlannedStartTime).ToList();
                    List<FlatFreeTime> techalloctions = GetFreeSlotsForTechnician(techallocations, tenantCode, reqDictionary["CurrentUser"], uniquetech.Key, uniquetech.Value);
                    TechnicianFreeTimeSlots.AddRange(techalloctions);
                }
                // Only slots strictly longer than the one-hour booking survive. A slot of exactly
                // 1 hour, or a negative one from an allocation outside the shift, is dropped.
                TechnicianFreeTimeSlots = TechnicianFreeTimeSlots.Where(t => t.freefor > defaultscheduledduration).ToList();


                // This list of technicians who still have a usable slot drives both the
                // nearby-technician query and the round-robin pass.
                List<KeyValuePair<string, string>> TechnicianInfo = TechnicianFreeTimeSlots.Select(t => new KeyValuePair<string, string>(t.employeecode.Trim(), t.employeename.Trim()))
                                                                    .Distinct().ToList();

                bool isWholeDayWorkload = false;
                List<TechnicianWorkload> TechnicianWorkload = new List<TechnicianWorkload>();
                if (isWholeDayWorkload)
                {
                    TechnicianWorkload = TechnicianFreeTimeSlots.GroupBy(t => new { t.employeecode, t.freedate })
                    .Select(gcs => new TechnicianWorkload { employeeno = gcs.Key.employeecode.Trim(), freeon = gcs.Key.freedate, freefor = gcs.Sum(g => g.freefor) })
                    .Where(k => k.freefor > 3).ToList();
                }

                // The proximity pass runs only when at least one unallocated order names a unit.
                List<string> uniqueunitnumbers = UnallocatedOrders.Where(y => y.UnitNo != String.Empty).Select(t => t.UnitNo).Distinct().ToList();
                if (uniqueunitnumbers.Count > 0)
                {
                    // Dictionary.Add throws if the caller already sent UnitNumbers or
                    // TechnicianCode. The catch block then answers with an empty list.
                    reqDictionary.Add("UnitNumbers", string.Join(",", uniqueunitnumbers));
                    List<string> UsedtechnicianCode = new List<string> { };
                    foreach (var to in TechnicianInfo)
                    {
                        // Each code is wrapped in single quotes before joining, so two technicians
                        // E1 and E2 become 'E1','E2'.
                        UsedtechnicianCode.Add("'" + to.Key + "'");
                    }
                    reqDictionary.Add("TechnicianCode", string.Join(",", UsedtechnicianCode));
                    // Each returned record pairs a technician with a unit and a distance.
                    AutoScheduleNearbyTechnicians = _autoAssignManager.GetNearbyTechnicians(reqDictionary, reqDictionary["CurrentUser"]);

                    AutoScheduleNearbyTechnicians.ForEach(t =>
                    {
                        // Dividing by 1000 converts the reported distance to kilometres; a value
                        // of 12500 becomes 12.5. IsAssociated is reset so every record can be
                        // matched once below.
                        t.Distance = t.Distance / 1000;
                        t.DistanceMeasure = "Kilometers";
                        t.IsAssociated = false;
                    });

                    // NaN distances are dropped explicitly, because comparisons with NaN are
                    // always false and could not be sorted out by the threshold alone.
                    AutoScheduleNearbyTechnicians = AutoScheduleNearbyTechnicians.FindAll(t => !double.IsNaN(t.Distance) && t.Distance < thresholddistance);

                    if (AutoScheduleNearbyTechnicians.Count() > 0)
                    {
                        // Produces the short date strings for tomorrow through seven days ahead.
                        // These strings must equal the freedate strings built in
                        // GetFreeSlotsForTechnician for slot matching to work.
                        List<string> SchedulingDays = Enumerable.Range(1, autoschedulefor).Select(t =>
                        {
                            var date = DateTime.Now;
                            date = date.AddDays(t);
                            return date.ToShortDateString();
                        }).ToList();

                        // Days are the outer loop, so a technician-unit record is placed on the
                        // earliest day with a free slot for that technician.
                        foreach (var selecteddayallocation in SchedulingDays)
                        {
                            foreach (var tech in AutoScheduleNearbyTechnicians)
                            {
                                // Once a record has been associated it never matches again.
                                // Because the list is sorted, the match is the earliest-promised
                                // open order for that unit.
                                ServiceOrderSegment tec = UnallocatedOrders.Where(t => t.UnitNo.Trim() == tech.UnitNo && tech.IsAssociated == false).FirstOrDefault();
                                if (tec != null)
                                {
                                    List<FlatFreeTime> FilterTechnicianbyTimeSlot = TechnicianFreeTimeSlots.Where(t => t.employeecode == tech.EmployeeNo && t.freedate == selecteddayallocation &&
                                                                                                                   t.freefor > defaultscheduledduration && !t.isslotused).ToList();

                                    // If the technician has no unused slot that day, the record
                                    // stays free and is tried again on the next day.
                                    if (FilterTechnicianbyTimeSlot != null && FilterTechnicianbyTimeSlot.Count() > 0)
                                    {
                                        // The whole slot is marked used even though only one hour
                                        // is booked. A free period from 7:00 lasting 4 hours
                                        // yields a single 7:00–8:00 booking.
                                        FilterTechnicianbyTimeSlot.First().isslotused = true;
                                        tech.IsAssociated = true;
                                        AssociatedOrderTechData.Add(new OrderTechAssociation
                                        {
                                            EmployeeCode = tech.EmployeeNo,
                                            EmployeeName = TechnicianInfo.Find(t => t.Key == tech.EmployeeNo).Value,
                                            OrderNo = tec.SONo,
                                            SegmentNo = Convert.ToInt32(tec.SOSNo),
                                            PlannedStartTime = FilterTechnicianbyTimeSlot.First().freefrom,
                                            PlannedEndTime = FilterTechnicianbyTimeSlot.First().freefrom.AddHours(defaultscheduledduration),
                                            ServiceCenter = tec.ServCntr,
                                            UnitNo = tec.UnitNo,
                                            ReasonForAssociation = "Technician & Machine Nearby",
                                            PlannedStartDate = FilterTechnicianbyTimeSlot.First().freedate,
                                            PromiseDate = Convert.ToDateTime(tec.PrmsDate),
                                            ModelCode = tec.Model
                                        });
                                        // Removing the order keeps it from being assigned again by
                                        // this pass or by the round-robin pass.
                                        _ = UnallocatedOrders.Remove(tec);
                                    }
                                }
                            }
                        }
                    }
                }



                List<KeyValuePair<string, string>> techlist = TechnicianInfo.ToList();

                // Same seven-day window as the proximity pass, starting tomorrow.
                List<string> SchedulingDaysbyday = Enumerable.Range(1, autoschedulefor).Select(t =>
                {
                    var date = DateTime.Now;
                    date = date.AddDays(t);
                    return date.ToShortDateString();
                }).ToList();

                // Round-robin pass: each day, every technician in turn is offered the first
                // remaining order.
                foreach (string selecteddayallocation in SchedulingDaysbyday)
                {
                    // Stops once every order has been placed.
                    if (UnallocatedOrders == null || UnallocatedOrders.Count() < 1)
                    {
                        break;
                    }

                    // If a technician has no free slot that day, the head order stays in place and
                    // is offered to the next technician in the list.
                    for (int i = 0; i < techlist.Count(); i++)
                    {

                        ServiceOrderSegment tec = new ServiceOrderSegment();
                        if (!UnallocatedOrders.Any())
                        {
                            break;
                        }
                        else
                        {
                            // Always the earliest-promised, highest-sorted order still open.
                            tec = UnallocatedOrders.First();
                        }

                        string technicianCode = techlist[i].Key;
                        string technicianName = techlist[i].Value;
                        List<FlatFreeTime> FilterTechnicianbyTimeSlot = TechnicianFreeTimeSlots.Where(t => t.employeecode == technicianCode && t.freedate == selecteddayallocation &&
                                                                      t.freefor > defaultscheduledduration && !t.isslotused).ToList();

                        // Same slot rule as the proximity pass: the slot must be longer than one
                        // hour and not yet used.
                        if (FilterTechnicianbyTimeSlot != null && FilterTechnicianbyTimeSlot.Count() > 0)
                        {
                            // Consuming the first matching slot means a technician with three
                            // slots on a day can take up to three orders in that day's round only
                            // if the loop visits them three times. Each day's loop visits each
                            // technician once, so each technician takes at most one order per day
                            // in this pass.
                            FilterTechnicianbyTimeSlot.First().isslotused = true;
                            AssociatedOrderTechData.Add(new OrderTechAssociation
                            {
                                EmployeeCode = technicianCode,
                                EmployeeName = technicianName,
                                OrderNo = tec.SONo,
                                SegmentNo = Convert.ToInt32(tec.SOSNo),
                                PlannedStartTime = FilterTechnicianbyTimeSlot.First().freefrom,
                                PlannedEndTime = FilterTechnicianbyTimeSlot.First().freefrom.AddHours(defaultscheduledduration),
                                ServiceCenter = tec.ServCntr,
                                UnitNo = tec.UnitNo,
                                ReasonForAssociation = "General",
                                PlannedStartDate = FilterTechnicianbyTimeSlot.First().freedate,
                                PromiseDate = Convert.ToDateTime(tec.PrmsDate),
                                ModelCode = tec.Model
                            });
                            _ = UnallocatedOrders.Remove(tec);
                        }
                    }
                }



                // Converts the internal associations into the returned EmpAssignment shape.
                // ActHours is the end minus start in hours, which is 1 with the default duration.
                foreach (var result in AssociatedOrderTechData)
                {
                    AllocateTechnicians.Add(new EmpAssignment
                    {
                        EmpCode = result.EmployeeCode,
                        EmpName = result.EmployeeName,
                        SONo = result.OrderNo,
                        SOSNo = result.SegmentNo,
                        SDate = result.PlannedStartTime,
                        EDate = result.PlannedEndTime,
                        ActHours = result.PlannedEndTime.Subtract(result.PlannedStartTime).TotalHours,
                        UnitNo = result.UnitNo,
                        ServCntr = result.ServiceCenter,
                        PrmsDate = result.PromiseDate,
                        Reason = result.ReasonForAssociation,
                        ModelNo = result.ModelCode
                    });
                }


                // Saving is on unless EnableAllocations parsed to false or failed to parse.
                if (isSaveInDataBase)
                {
                    // The whole batch is saved under the service centre of the first assignment.
                    // First() needs at least one assignment; with none it throws, and the catch
                    // answers with an empty list.
                    AutoAssignResp = _schedulingManager.InsertSOSAssignmentInDatabase(AllocateTechnicians, Company, AllocateTechnicians.Select(t => t.ServCntr).First(), "", tenantCode,
                                                 string.Empty, string.Empty, "false", reqDictionary["CurrentUser"], "", 0, "");
                    // An empty or whitespace reply from the insert makes the action return an
                    // empty list instead of the proposed assignments.
                    if (AutoAssignResp.Trim() == string.Empty)
                    {
                        AllocateTechnicians = new List<EmpAssignment>();
                    }

                    // The end entry is written only on the saving path; with saving disabled, the
                    // trace has a start entry and no end entry.
                    if (logUserTrace)
                    {
                        NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                }

                // With saving disabled, this returns the proposal without writing it, so the
                // caller can review it and send it to ConfirmAssignments.
                return AllocateTechnicians;

            }
            catch (Exception ex)
            {
                // Exceptions are logged only when exception logging is enabled for the tenant, and
                // they are never rethrown from this action.
                var logException = NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api");
                if (logException)
                {
                    // A non-empty methodInput may have been set by a helper call, in which case
                    // the helper's parameters are logged.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string aDFSerializedID = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], reqDictionary["Company"], "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), aDFSerializedID);
                }
                // Any failure, including failures from the managers, reaches the caller as an
                // empty list rather than an error status.
                AllocateTechnicians = new List<EmpAssignment>();
                return AllocateTechnicians;
            }
        }

        /// <summary>
        /// Expects EmpAssignment to hold a JSON array of assignments, plus Company, TenantCode and
        /// CurrentUser. It saves the array and returns the same list, whatever the insert reply.
        /// </summary>
        [HttpPost]
        [Route("ConfirmAssignments")]
        public List<EmpAssignment> ConfirmAssignments([FromBody]Dictionary<string, string> reqDictionary)
        {
            // logUserID is not assigned anywhere in this method, so the end and exception log
            // entries carry an empty user id.
            string logUserID = string.Empty;
            try
            {
                var logUserTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") &&
                               NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                // The parsed list is saved and returned as-is; no slot or distance checks are
                // repeated here.
                List<EmpAssignment> AutoScheduleNearbyTechnicians = JsonConvert.DeserializeObject<List<EmpAssignment>>(reqDictionary["EmpAssignment"]);
                string Company = reqDictionary["Company"];
                string tenantCode = reqDictionary["TenantCode"];
                // As in AutoScheduleTechnicians, the first assignment's service centre is used for
                // the whole batch, and an empty array makes First() throw.
                string AutoAssignResp = _schedulingManager.InsertSOSAssignmentInDatabase(AutoScheduleNearbyTechnicians, Company, AutoScheduleNearbyTechnicians.Select(t => t.ServCntr).First(), "", tenantCode,
                                                           string.Empty, string.Empty, "false", reqDictionary["CurrentUser"], "", 0, "");

                if (logUserTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], logUserID, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                // The insert reply is not checked here, unlike in AutoScheduleTechnicians.
                return AutoScheduleNearbyTechnicians;
            }
            catch (Exception ex)
            {
                var logException = NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api");
                if (logException)
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string aDFSerializedID = NLogger.GetSerializedData(ex, logUserID, "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], logUserID, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), aDFSerializedID);
                }
                // Unlike AutoScheduleTechnicians, this action rethrows, so failures surface to the
                // caller as errors.
                throw;
            }
        }

        #endregion POST Requests

        #region GetMethods

        // <summary>
        // Get default slots for the day
        // </summary>
        private List<FlatFreeTime> GetDefaultSlotsForTheDay(string date, TechnicianAllocation technicianfirstallocation, TechnicianAllocation technicianlastallocation, int shiftstarthour, int shiftendhour, string currentUser, string tenantCode)
        {
            try
            {
                var logUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") &&
                                NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (logUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), date, technicianfirstallocation, technicianlastallocation, shiftstarthour, shiftendhour, currentUser, tenantCode);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // Create the timeline for the day with its begin time and end time
                List<FlatFreeTime> selectedfreetimeslot = new List<FlatFreeTime>();
                // Returns two slots: one from shift start to the first allocation's start, and one
                // from the last allocation's end to shift end. The date string is parsed with the
                // current culture, which matches how the caller produced it.
                DateTime day_starttime = Convert.ToDateTime(date).AddHours(shiftstarthour);
                DateTime day_endtime = Convert.ToDateTime(date).AddHours(shiftendhour);

                string freedatecr = technicianfirstallocation.PlannedStartDate;
                // May be zero or negative when the first allocation starts at or before shift
                // start. The caller discards such slots with its longer-than-one-hour filter.
                double freedurationOfFirstAllocation = technicianfirstallocation.PlannedStartTime.Subtract(day_starttime).TotalHours;
                // Example with a 7:00–16:00 shift, a first allocation at 9:00 and a last
                // allocation ending 14:30: the slots are 7:00 for 2 hours and 14:30 for 1.5 hours.
                double freedurationOfSecondAllocation = day_endtime.Subtract(technicianlastallocation.PlannedEndTime).TotalHours;

                // Both slots take the employee code, name and date from the first allocation. The
                // caller passes only one technician's allocations for one date, so these fields
                // match.
                selectedfreetimeslot.Add(new FlatFreeTime
                {
                    employeecode = technicianfirstallocation.EmployeeNo,
                    employeename = technicianfirstallocation.EmployeeName,
                    freefrom = day_starttime,
                    freedate = freedatecr,
                    freefor = freedurationOfFirstAllocation,
                    isslotused = false
                });

                // The end-of-day slot starts at the last allocation's end. Its duration ignores
                // any earlier allocation that might end later.
                selectedfreetimeslot.Add(new FlatFreeTime
                {
                    employeecode = technicianfirstallocation.EmployeeNo,
                    employeename = technicianfirstallocation.EmployeeName,
                    freefrom = technicianlastallocation.PlannedEndTime,
                    freedate = freedatecr,
                    freefor = freedurationOfSecondAllocation,
                    isslotused = false
                });

                if (logUserTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                // Exactly two slots are always returned, even if one or both have non-positive
                // length.
                return selectedfreetimeslot;
            }
            catch (Exception ex)
            {
                var logException = NLogger.CheckExceptionNLog(tenantCode, "api");
                if (logException)
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), date, technicianfirstallocation, technicianlastallocation, shiftstarthour, shiftendhour, currentUser, tenantCode);
                    }
                    string aDFSerializedID = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), aDFSerializedID);
                }
                throw;
            }
        }

        /// <summary>
        /// Finds the gaps between consecutive allocations of one technician on one day. The list
        /// must already be sorted by start time, as GetFreeSlotsForTechnician's caller does.
        /// </summary>
        private List<FlatFreeTime> GetIntermediateTimeSlotsForTheDay(List<TechnicianAllocation> technicianallocations, string tenantCode, string currentUser)
        {
            try
            {
                var logUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") &&
                                NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (logUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), technicianallocations, currentUser, tenantCode);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                List<FlatFreeTime> technicianflatallocations = new List<FlatFreeTime>();
                // Runs Count - 1 times, so a list with zero or one allocation yields no gaps.
                for (int i2 = 0; i2 < technicianallocations.Count() - 1; i2++)
                {
                    // Example: 9:00–11:00 followed by 12:30–13:00 gives a 1.5-hour gap starting at
                    // 11:00.
                    double freeofintermediateslot1 = technicianallocations[i2 + 1].PlannedStartTime.Subtract(technicianallocations[i2].PlannedEndTime).TotalHours;
                    // Back-to-back or overlapping allocations give a gap of zero or less and
                    // produce no slot.
                    if (freeofintermediateslot1 > 0)
                    {
                        technicianflatallocations.Add(new FlatFreeTime
                        {
                            employeecode = technicianallocations[i2].EmployeeNo,
                            employeename = technicianallocations[i2].EmployeeName,
                            freefrom = technicianallocations[i2].PlannedEndTime,
                            freedate = technicianallocations[i2].PlannedStartDate,
                            freefor = freeofintermediateslot1,
                            isslotused = false
                        });
                    }
                }

                if (logUserTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return technicianflatallocations;
            }
            catch (Exception ex)
            {
                var logException = NLogger.CheckExceptionNLog(tenantCode, "api");
                if (logException)
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), technicianallocations, currentUser, tenantCode);
                    }
                    string aDFSerializedID = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), aDFSerializedID);
                }
                throw;
            }
        }

        /// <summary>
        /// Builds a technician's free slots for each of the next seven days, starting tomorrow. A
        /// day with allocations is split into a before-first slot, an after-last slot and the gaps
        /// between allocations. A day without allocations becomes one whole-shift slot.
        /// </summary>
        private List<FlatFreeTime> GetFreeSlotsForTechnician(List<TechnicianAllocation> allocation, string tenantCode, string currentUser, string employeecode = "", string employeename = "")
        {
            List<FlatFreeTime> FreetimeForTechnician = new List<FlatFreeTime>();
            try
            {
                var logUserTrace = NLogger.CheckEnableNLog(tenantCode, "api") &&
                               NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (logUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), allocation, tenantCode, currentUser, employeecode, employeename);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                       LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // This 7:00–16:00 shift is the one actually used for slot building; the shift
                // hours declared in AutoScheduleTechnicians are not passed here.
                int shiftstarthour = 7;
                int shiftendhour = 16;

                List<string> SchedulingDays = new List<string>();

                // Day strings come from ToShortDateString and must match the caller's day strings
                // and each allocation's PlannedStartDate text exactly.
                for (int i = 1; i <= 7; i++)
                {
                    SchedulingDays.Add(DateTime.Now.AddDays(i).ToShortDateString());
                }

                foreach (var currentday in SchedulingDays)
                {
                    DateTime sentstarttime = Convert.ToDateTime(currentday).AddHours(shiftstarthour);
                    DateTime sentendtime = Convert.ToDateTime(currentday).AddHours(shiftendhour);

                    // The match is a plain string comparison, so an allocation whose
                    // PlannedStartDate is written in another format counts as no allocation that
                    // day.
                    List<TechnicianAllocation> ConvertTechnicianAllocationbyDateTime = allocation.Where(t => t.PlannedStartDate == currentday).ToList();

                    if (ConvertTechnicianAllocationbyDateTime.Any())
                    {
                        // First and Last rely on the list being sorted by start time. Last is the
                        // latest-starting allocation, not necessarily the one that ends last.
                        List<FlatFreeTime> DefaultFreetimeSlots = GetDefaultSlotsForTheDay(currentday, ConvertTechnicianAllocationbyDateTime.First(), ConvertTechnicianAllocationbyDateTime.Last(), shiftstarthour, shiftendhour, currentUser, tenantCode);
                        FreetimeForTechnician.AddRange(DefaultFreetimeSlots);

                        List<FlatFreeTime> IntermediateFreetimeSlots = GetIntermediateTimeSlotsForTheDay(ConvertTechnicianAllocationbyDateTime, tenantCode, currentUser);
                        FreetimeForTechnician.AddRange(IntermediateFreetimeSlots);
                    }
                    else
                    {
                        // An empty day becomes one 9-hour slot from 7:00. Here the code and name
                        // come from the parameters, while on busy days they come from the
                        // allocation records.
                        FreetimeForTechnician.Add(new FlatFreeTime
                        {
                            employeecode = employeecode,
                            employeename = employeename,
                            freefrom = sentstarttime,
                            freefor = shiftendhour - shiftstarthour,
                            freedate = currentday,
                            isslotused = false
                        });
                    }
                }

                if (logUserTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                    LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                var logException = NLogger.CheckExceptionNLog(tenantCode, "api");
                if (logException)
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), allocation, tenantCode, currentUser, employeecode, employeename);
                    }
                    string aDFSerializedID = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                         LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), aDFSerializedID);
                }
                // After logging, the exception goes back to AutoScheduleTechnicians, whose catch
                // turns it into an empty result.
                throw;
            }
            // Reached only on success, because the catch always rethrows.
            return FreetimeForTechnician;
        }

        #endregion GetMethods
    }

}
