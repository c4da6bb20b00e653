/*
 * Builds one page of service order segments from the ERP database for a tenant, with the user's
 * filters and sort order applied. GetAllServiceOrderSegmentsFromERP turns each filled
 * advanced-search field into a SQL predicate string and joins them with AND. It turns SortBy and
 * SortOrder into an ordering expression and writes both onto the request as GlobalSearch and
 * Sorting. Both are then passed as text parameters to a stored procedure, and each row it returns
 * is mapped to a ServiceOrderSegment. The private static helpers shape hour values, column names,
 * sort direction, dates and the service-centre list into text for that call. Logging uses the
 * class members methodInput and source, and any exception is logged and rethrown.
 */
#nullable disable
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Transaction;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Fetch all Service Order Segments
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public List<ServiceOrderSegment> GetAllServiceOrderSegmentsFromERP(SORequest req)
        {
            // Every step, including date parsing, the stored procedure call and row conversion,
            // sits inside this try, so a failure anywhere reaches the catch below, is logged there
            // when exception logging is on, and then propagates to the caller.
            try
            {
                // Start and end logging need both the tenant's "api" logging setting and the
                // per-user trace check. The result is kept in a local so the end-of-method log
                // makes the same decision as the start log.
                bool CheckEnableNLog = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnableNLog)
                {
                    // methodInput is a class member, not a local, so the catch block can reuse the
                    // parameters captured here. It only rebuilds them when the value is still
                    // empty.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new[] { req });
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The repository is bound to this tenant's context. It is used here for the short
                // date format and again in the row loop to format each worksite address.
                var localRepository = new LocalRepository(cs.SetContext(req.TenantCode));
                // This tenant short date format is used to parse the user's date fields; the SQL
                // literals are written month/day/year to match style 101.
                var format = localRepository.GetAppConfigDetails("ShortDateFormat", req.TenantCode, req.CurrentUser);
                // Without advanced search, GlobalSearch is forced to empty, so no predicate text
                // left on the request reaches the stored procedure.
                if (req.AdvancedSearch != null)
                {
                    var advSearch = req.AdvancedSearch;
                    // Holds one predicate per filled field, in the order the checks below run;
                    // that order is the order of the AND-joined criteria.
                    List<string> aSearch = new List<string>();

                    // The value is read as order number, dash, segment number. Example: "-1234-2"
                    // loses its leading dash to become "1234-2", splits into "1234" and "2", and
                    // adds SONo LIKE '%1234%' and SOSNo LIKE '%2%'. Plain "1234" filters on SONo
                    // only.
                    if (advSearch.SONo != null && advSearch.SONo != string.Empty)
                    {
                        // Without stripping a leading dash, the split would yield an empty first
                        // piece, and the order-number predicate would match every row. The
                        // stripped value is written back into the request object the caller passed
                        // in.
                        if (req.AdvancedSearch.SONo.StartsWith("-"))
                        {
                            StringBuilder SONo = new StringBuilder(req.AdvancedSearch.SONo);
                            SONo.Remove(0, 1);
                            req.AdvancedSearch.SONo = SONo.ToString();
                        }

                        // Only the first two pieces are used; text after a second dash is ignored.
                        string[] soArr = req.AdvancedSearch.SONo.Split('-');

                        if (soArr.Count() > 0)
                        {
                            // Each text filter lower-cases both the column and the trimmed value
                            // and doubles single quotes so the value stays inside the N'...'
                            // literal. For example, O'Neil becomes o''neil, wrapped in % for a
                            // contains match.
                            aSearch.Add(" Lower(SONo) LIKE N'%" + soArr[0].Trim().ToLower().Replace("'", "''") + "%'");

                            if (soArr.Length > 1)
                                if (soArr[1] != null && soArr[1] != string.Empty)
                                {
                                    aSearch.Add(" Lower(SOSNo) LIKE N'%" + soArr[1].ToString().Trim().ToLower().Replace("'", "''") + "%'");
                                }
                        }
                    }

                    if (advSearch.SOStatus != null && advSearch.SOStatus != string.Empty)
                    {
                        // "All" in any letter case means no status filter at all.
                        if (advSearch.SOStatus.ToLower() != "all")
                            aSearch.Add(" Lower(Status) LIKE N'%" + advSearch.SOStatus.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    // The date type is "=", ">=", "<=" or "><" (a range). For a range, the text
                    // holds "from - to" and is cut at the first '-', so the tenant format must not
                    // itself contain '-'. ParseExact with a null provider uses the current
                    // culture. Text that does not match the format throws FormatException, which
                    // the catch logs and rethrows. Any other type value still parses the date but
                    // adds no predicate.
                    if (!string.IsNullOrEmpty(req.AdvancedSearch.SDate) && !string.IsNullOrEmpty(req.AdvancedSearch.SDateType))
                    {
                        // Both default to DateTime.MinValue; toDate is only assigned and only read
                        // in the "><" range case.
                        DateTime fromDate = new DateTime();
                        DateTime toDate = new DateTime();

                        if (req.AdvancedSearch.SDateType != "><")
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.SDate, format.Value, null);
                        }
                        else
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.SDate.Substring(0, req.AdvancedSearch.SDate.IndexOf("-")).Trim(), format.Value, null);
                            toDate = DateTime.ParseExact(req.AdvancedSearch.SDate.Substring(req.AdvancedSearch.SDate.IndexOf("-") + 1, req.AdvancedSearch.SDate.Length - req.AdvancedSearch.SDate.IndexOf("-") - 1).Trim(), format.Value, null);
                        }

                        if (req.AdvancedSearch.SDateType == "=")
                        {
                            // Converting both sides to date compares whole days. A stored value
                            // with a time part still equals its calendar day.
                            aSearch.Add(" CONVERT(date, SDate,101)  = CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SDateType == ">=")
                        {
                            aSearch.Add(" CONVERT(date, SDate,101)  >= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SDateType == "<=")
                        {
                            aSearch.Add(" CONVERT(date, SDate,101)  <= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SDateType == "><")
                        {
                            // BETWEEN includes both ends, so a range whose two ends are the same
                            // day matches that day.
                            aSearch.Add(" CONVERT(date, SDate,101)  BETWEEN CONVERT(date, '" + ToStyle101(fromDate) + "',101) AND CONVERT(date, '" + ToStyle101(toDate) + "',101) ");
                        }
                    }

                    // Same operator handling and range parsing as the start date filter above,
                    // applied to the EDate column.
                    if (!string.IsNullOrEmpty(req.AdvancedSearch.EDate) && !string.IsNullOrEmpty(req.AdvancedSearch.EDateType))
                    {
                        DateTime fromDate = new DateTime();
                        DateTime toDate = new DateTime();
                        if (req.AdvancedSearch.EDateType != "><")
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.EDate, format.Value, null);
                        }
                        else
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.EDate.Substring(0, req.AdvancedSearch.EDate.IndexOf("-")).Trim(), format.Value, null);
                            toDate = DateTime.ParseExact(req.AdvancedSearch.EDate.Substring(req.AdvancedSearch.EDate.IndexOf("-") + 1, req.AdvancedSearch.EDate.Length - req.AdvancedSearch.EDate.IndexOf("-") - 1).Trim(), format.Value, null);
                        }

                        if (req.AdvancedSearch.EDateType == "=")
                        {
                            aSearch.Add(" CONVERT(date, EDate,101)  = CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.EDateType == ">=")
                        {
                            aSearch.Add(" CONVERT(date, EDate,101)  >= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.EDateType == "<=")
                        {
                            aSearch.Add(" CONVERT(date, EDate,101)  <= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.EDateType == "><")
                        {
                            aSearch.Add(" CONVERT(date, EDate,101)  BETWEEN CONVERT(date, '" + ToStyle101(fromDate) + "',101) AND CONVERT(date, '" + ToStyle101(toDate) + "',101) ");
                        }
                    }

                    // Priority is matched as text containing the value, not compared numerically.
                    if (advSearch.Priority != null && advSearch.Priority != string.Empty)
                    {
                        aSearch.Add(" Lower(Priority) LIKE N'%" + advSearch.Priority.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    if (advSearch.SOCompClass != null && advSearch.SOCompClass != string.Empty)
                    {
                        // Matches either the code or the description column. The parentheses keep
                        // the OR inside this one criterion once the criteria are joined with AND.
                        aSearch.Add(" (Lower(CompClass) LIKE N'%" + advSearch.SOCompClass.Trim().ToLower().Replace("'", "''") + "%'" +
                                      "or Lower(CompDesc) LIKE N'%" + advSearch.SOCompClass.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.SOManuf != null && advSearch.SOManuf != string.Empty)
                    {
                        aSearch.Add(" (Lower(Manuf) LIKE N'%" + advSearch.SOManuf.Trim().ToLower().Replace("'", "''") + "%'" +
                                      "or Lower(ManufDesc) LIKE N'%" + advSearch.SOManuf.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.SOJobCode != null && advSearch.SOJobCode != string.Empty)
                    {
                        aSearch.Add(" (Lower(JobCode) LIKE N'%" + advSearch.SOJobCode.Trim().ToLower().Replace("'", "''") + "%'" +
                                     "or Lower(JobDesc) LIKE N'%" + advSearch.SOJobCode.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.SOEquipment != null && advSearch.SOEquipment != string.Empty)
                    {
                        // Equipment is searched only by its description column.
                        aSearch.Add(" Lower(EquipDesc) LIKE N'%" + advSearch.SOEquipment.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    if (advSearch.SOModel != null && advSearch.SOModel != string.Empty)
                    {
                        aSearch.Add(" (Lower(Model) LIKE N'%" + advSearch.SOModel.Trim().ToLower().Replace("'", "''") + "%'" +
                                     "or Lower(ModelDesc) LIKE N'%" + advSearch.SOModel.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.SOSerialNo != null && advSearch.SOSerialNo != string.Empty)
                    {
                        aSearch.Add(" Lower(SerialNo) LIKE N'%" + advSearch.SOSerialNo.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    if (advSearch.SOUnitNo != null && advSearch.SOUnitNo != string.Empty)
                    {
                        aSearch.Add(" Lower(UnitNo) LIKE N'%" + advSearch.SOUnitNo.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    // The promise date filter targets the PrmsDate column with the same "=", ">=",
                    // "<=" and "><" handling as the other dates.
                    if (!string.IsNullOrEmpty(req.AdvancedSearch.SOPromiseDate) && !string.IsNullOrEmpty(req.AdvancedSearch.SOPromiseDateType))
                    {
                        DateTime fromDate = new DateTime();
                        DateTime toDate = new DateTime();
                        if (req.AdvancedSearch.SOPromiseDateType != "><")
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.SOPromiseDate, format.Value, null);
                        }
                        else
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.SOPromiseDate.Substring(0, req.AdvancedSearch.SOPromiseDate.IndexOf("-")).Trim(), format.Value, null);
                            toDate = DateTime.ParseExact(req.AdvancedSearch.SOPromiseDate.Substring(req.AdvancedSearch.SOPromiseDate.IndexOf("-") + 1, req.AdvancedSearch.SOPromiseDate.Length - req.AdvancedSearch.SOPromiseDate.IndexOf("-") - 1).Trim(), format.Value, null);
                        }

                        if (req.AdvancedSearch.SOPromiseDateType == "=")
                        {
                            aSearch.Add(" CONVERT(date, PrmsDate,101)  = CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SOPromiseDateType == ">=")
                        {
                            aSearch.Add(" CONVERT(date, PrmsDate,101)  >= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SOPromiseDateType == "<=")
                        {
                            aSearch.Add(" CONVERT(date, PrmsDate,101)  <= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SOPromiseDateType == "><")
                        {
                            aSearch.Add(" CONVERT(date, PrmsDate,101)  BETWEEN CONVERT(date, '" + ToStyle101(fromDate) + "',101) AND CONVERT(date, '" + ToStyle101(toDate) + "',101) ");
                        }
                    }

                    // Filters on the order's CreationDate column.
                    if (!string.IsNullOrEmpty(req.AdvancedSearch.CreationDate) && !string.IsNullOrEmpty(req.AdvancedSearch.CreationDateType))
                    {
                        DateTime fromDate = new DateTime();
                        DateTime toDate = new DateTime();

                        if (req.AdvancedSearch.CreationDateType != "><")
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.CreationDate, format.Value, null);
                        }
                        else
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.CreationDate.Substring(0, req.AdvancedSearch.CreationDate.IndexOf("-")).Trim(), format.Value, null);
                            toDate = DateTime.ParseExact(req.AdvancedSearch.CreationDate.Substring(req.AdvancedSearch.CreationDate.IndexOf("-") + 1, req.AdvancedSearch.CreationDate.Length - req.AdvancedSearch.CreationDate.IndexOf("-") - 1).Trim(), format.Value, null);
                        }

                        if (req.AdvancedSearch.CreationDateType == "=")
                        {
                            aSearch.Add(" CONVERT(date, CreationDate,101)  = CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.CreationDateType == ">=")
                        {
                            aSearch.Add(" CONVERT(date, CreationDate,101)  >= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.CreationDateType == "<=")
                        {
                            aSearch.Add(" CONVERT(date, CreationDate,101)  <= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.CreationDateType == "><")
                        {
                            aSearch.Add(" CONVERT(date, CreationDate,101)  BETWEEN CONVERT(date, '" + ToStyle101(fromDate) + "',101) AND CONVERT(date, '" + ToStyle101(toDate) + "',101) ");
                        }
                    }

                    // Filters on the segment's own creation date, held in a column separate from
                    // the order's CreationDate.
                    if (!string.IsNullOrEmpty(req.AdvancedSearch.SegCreationDate) && !string.IsNullOrEmpty(req.AdvancedSearch.SegCreationDateType))
                    {
                        DateTime fromDate = new DateTime();
                        DateTime toDate = new DateTime();
                        if (req.AdvancedSearch.SegCreationDateType != "><")
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.SegCreationDate, format.Value, null);
                        }
                        else
                        {
                            fromDate = DateTime.ParseExact(req.AdvancedSearch.SegCreationDate.Substring(0, req.AdvancedSearch.SegCreationDate.IndexOf("-")).Trim(), format.Value, null);
                            toDate = DateTime.ParseExact(req.AdvancedSearch.SegCreationDate.Substring(req.AdvancedSearch.SegCreationDate.IndexOf("-") + 1, req.AdvancedSearch.SegCreationDate.Length - req.AdvancedSearch.SegCreationDate.IndexOf("-") - 1).Trim(), format.Value, null);
                        }

                        if (req.AdvancedSearch.SegCreationDateType == "=")
                        {
                            aSearch.Add(" CONVERT(date, SegCreationDate,101)  = CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SegCreationDateType == ">=")
                        {
                            aSearch.Add(" CONVERT(date, SegCreationDate,101)  >= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SegCreationDateType == "<=")
                        {
                            aSearch.Add(" CONVERT(date, SegCreationDate,101)  <= CONVERT(date, '" + ToStyle101(fromDate) + "',101) ");
                        }
                        else if (req.AdvancedSearch.SegCreationDateType == "><")
                        {
                            aSearch.Add(" CONVERT(date, SegCreationDate,101)  BETWEEN CONVERT(date, '" + ToStyle101(fromDate) + "',101) AND CONVERT(date, '" + ToStyle101(toDate) + "',101) ");
                        }
                    }

                    // The customer text matches either the customer code or the customer name.
                    if (advSearch.SOCustomer != null && advSearch.SOCustomer != string.Empty)
                    {
                        aSearch.Add(" (Lower(CustCode) LIKE N'%" + advSearch.SOCustomer.Trim().ToLower().Replace("'", "''") + "%'" +
                                      "or Lower(CustName) LIKE N'%" + advSearch.SOCustomer.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    // The InvCustName field is matched against both the invoice customer code and
                    // the invoice customer name.
                    if (advSearch.InvCustName != null && advSearch.InvCustName != string.Empty)
                    {
                        aSearch.Add(" (Lower(InvCustCode) LIKE N'%" + advSearch.InvCustName.Trim().ToLower().Replace("'", "''") + "%'" +
                                      "or Lower(InvCustName) LIKE N'%" + advSearch.InvCustName.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.ServCentre != null && advSearch.ServCentre != string.Empty)
                    {
                        aSearch.Add(" Lower(ServCntr) LIKE N'%" + advSearch.ServCentre.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    // Hour filters go through AddHoursCriteria, which compares numerically and
                    // silently drops values that do not parse.
                    if (advSearch.ActHrs != null && advSearch.ActHrs != string.Empty)
                    {
                        AddHoursCriteria(aSearch, "ActHours", advSearch.ActHrsType, advSearch.ActHrs);
                    }

                    if (advSearch.EstHrs != null && advSearch.EstHrs != string.Empty)
                    {
                        AddHoursCriteria(aSearch, "EstHours", advSearch.EstHrsType, advSearch.EstHrs);
                    }

                    if (advSearch.SchHrs != null && advSearch.SchHrs != string.Empty)
                    {
                        AddHoursCriteria(aSearch, "SchHours", advSearch.SchHrsType, advSearch.SchHrs);
                    }

                    if (advSearch.BckOrdParts != null && advSearch.BckOrdParts != string.Empty)
                    {
                        // "yes" in any case and with surrounding spaces means back-ordered parts
                        // greater than zero. Any other non-empty value selects rows with zero or
                        // fewer.
                        aSearch.Add(" CAST(BOParts AS FLOAT(10)) " + (advSearch.BckOrdParts.Trim().ToLower().Equals("yes") ? "> CAST(0 AS FLOAT(10))" : "<= CAST(0 AS FLOAT(10))"));
                    }

                    if (advSearch.Technician != null && advSearch.Technician != string.Empty)
                    {
                        aSearch.Add(" (Lower(TechCode) LIKE N'%" + advSearch.Technician.Trim().ToLower().Replace("'", "''") + "%'" +
                                      "or Lower(TechName) LIKE N'%" + advSearch.Technician.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.SOForeman != null && advSearch.SOForeman != string.Empty)
                    {
                        aSearch.Add(" (Lower(ForemanCode) LIKE N'%" + advSearch.SOForeman.Trim().ToLower().Replace("'", "''") + "%'" +
                                      "or Lower(ForemanName) LIKE N'%" + advSearch.SOForeman.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.SODesc != null && advSearch.SODesc != string.Empty)
                    {
                        // The description filter searches the segment description column SegDesc.
                        aSearch.Add(" (Lower(SegDesc) LIKE N'%" + advSearch.SODesc.Trim().ToLower().Replace("'", "''") + "%')");
                    }

                    if (advSearch.WorksiteAddress !=  null && advSearch.WorksiteAddress != string.Empty)
                    {
                        aSearch.Add(" Lower(WorksiteAddr) LIKE N'%" + advSearch.WorksiteAddress.Trim().ToLower().Replace("'", "''") + "%'");
                    }

                    // Joins the predicates with " AND " between them but not after the last. Three
                    // fragments a, b and c become "a AND b AND c".
                    StringBuilder stringBuilder = new StringBuilder();
                    if (aSearch.Count > 0)
                    {
                        for (int i = 0; i < aSearch.Count; i++)
                        {
                            stringBuilder.Append(aSearch[i]);
                            if (i != aSearch.Count - 1)
                            {
                                stringBuilder.Append(" AND ");
                            }
                        }
                    }
                    // When every field was blank, nothing was added. GlobalSearch then becomes
                    // empty, the same as having no advanced search.
                    if (stringBuilder != null && stringBuilder.ToString() != string.Empty)
                    {
                        req.GlobalSearch = stringBuilder.ToString();
                    } else
                    {
                        req.GlobalSearch = string.Empty;
                    }
                }
                else
                {
                    req.GlobalSearch = string.Empty;
                }

                // When SortBy is empty, req.Sorting is not touched and whatever value the request
                // already carried is sent to the procedure.
                if (!string.IsNullOrEmpty(req.SortBy))
                {
                    // Numeric keys are cast to FLOAT so they order as numbers. For example, "10"
                    // sorts after "9" instead of before it as text would.
                    var aSortIntVal = new List<string>()
                        {
                            {"SchHours"},
                            {"ActHours"},
                            {"EstHours"},
                            { "BOParts" },
                            { "Priority"}
                        };

                    // Date keys are converted to date so ordering is by calendar day rather than
                    // by their text form.
                    var aSortDateTime = new List<string>()
                        {
                            { "PrmsDate"},
                            { "SDate"},
                            { "EDate"},
                            { "CreationDate"},
                            { "SegCreationDate"}
                        };

                    // These are display keys, not column names. Each is translated through the
                    // dictionary below into one or more real columns.
                    var aSortStringVal = new List<string>()
                        {
                            { "SOS"},
                            { "Customer"},
                            { "Equipment"},
                            { "Technician"},
                            { "Foreman"},
                            { "WorksiteAddr"},
                            { "InvToCustomer"},
                            { "Component"},
                            { "Unit"},
                            { "Job"}
                        };

                    Dictionary<string, string> dictSortingStringValue = new Dictionary<string, string>();
                    // SOS orders by order number and then by the segment number cast to INT, so
                    // segment 10 follows segment 2.
                    dictSortingStringValue.Add(@"SOS", @"SONo,  CAST(SOSNo AS INT)");
                    dictSortingStringValue.Add(@"Customer", @"CustCode");
                    dictSortingStringValue.Add(@"Equipment", @"EquipDesc");
                    dictSortingStringValue.Add(@"Technician", @"TechCode");
                    dictSortingStringValue.Add(@"Foreman", @"ForemanCode");
                    dictSortingStringValue.Add(@"WorksiteAddr", @"AddressM");
                    dictSortingStringValue.Add(@"InvToCustomer", @"InvCustCode");
                    dictSortingStringValue.Add(@"Component", @"CompClass");
                    dictSortingStringValue.Add(@"Unit", @"UnitNo");
                    dictSortingStringValue.Add(@"Job", @"JobCode");

                    // Casts are checked first, then dates, then mapped keys. Any other key keeps
                    // only letters, digits and underscores. Examples: "EstHours" with "DESC" gives
                    // " CAST(EstHours AS FLOAT(10))  desc". "SOS" with "asc" gives " SONo,
                    // CAST(SOSNo AS INT)  asc", where the direction attaches only to the last
                    // expression.
                    req.Sorting = (aSortIntVal.Contains(req.SortBy) ? " CAST(" + req.SortBy + " AS FLOAT(10)) " :
                     (aSortDateTime.Contains(req.SortBy) ? " CONVERT(date, " + req.SortBy + ",101) " :
                     (aSortStringVal.Contains(req.SortBy) ? " " + dictSortingStringValue[req.SortBy] + " " : ToSafeColumnName(req.SortBy)))) + " " + ToSafeSortOrder(req.SortOrder);
                }

                // tenantHelper is a class member, so it is replaced on every call.
                tenantHelper = new TenantHelper();
                var tenant = tenantHelper.GetTenantData(req.TenantCode);
                // Active "ShowSOSByStatus" entries, ordered by DisplayOrder and turned into select
                // items. The one list built here is assigned to every returned segment.
                var statuses = _repoEnumData.GetWithFilter(req.TenantCode, req.CurrentUser, a => a.IsActive == true && a.Key == "ShowSOSByStatus").OrderBy(a => a.DisplayOrder)
                    .Select(a => new SelectListItem() { Text = a.DisplayValue, Value = a.Value }).ToList();
                // This helper targets the tenant's ERP database, not the local one used for
                // configuration and addresses.
                var dbHelper = new DBHelper(tenant, DBHelper.DatabaseType.ERP);
                List<ServiceOrderSegment> serviceOrderSegmentLst = new List<ServiceOrderSegment>();
                // All filtering, sorting and paging happen in the stored procedure. The
                // service-centre list is sent as quoted text, and the last three parameters are
                // sent as empty strings.
                List<DbParameter> aParams = new List<DbParameter>()
                {
                    { dbHelper.GetParameter(DBParameter.CallFrom, "web")},
                    { dbHelper.GetParameter(DBParameter.Company,req.Company) },
                    { dbHelper.GetParameter(DBParameter.ServCntrList, ToQuotedList(req.ServCntrlist)) },
                    { dbHelper.GetParameter(DBParameter.PageIndex, req.PageIndex)},
                    { dbHelper.GetParameter(DBParameter.PageSize, req.PageSize)},
                    { dbHelper.GetParameter(DBParameter.SearchCriteria, req.GlobalSearch) },
                    { dbHelper.GetParameter(DBParameter.Sorting, req.Sorting) },
                    { dbHelper.GetParameter(DBParameter.WorkProgress, req.IsAutoWorkProgress) },
                    { dbHelper.GetParameter(DBParameter.ShowOpenOrders, req.ShowOpenOrders) },
                    { dbHelper.GetParameter(DBParameter.ShowRelatedOrders, req.ShowRelatedOrders) },
                    { dbHelper.GetParameter(DBParameter.LastSyncDate, string.Empty) },
                    { dbHelper.GetParameter(DBParameter.OrderStatusCode, string.Empty) },
                    { dbHelper.GetParameter(DBParameter.AllowIsBlocked, string.Empty) }
                };
                // The using block disposes the reader even when a row conversion throws. A null
                // reader or one without rows returns an empty list.
                using (var dbReader = dbHelper.GetDataReader(DBProperty.GetAllServiceOrderSegments, aParams, System.Data.CommandType.StoredProcedure))
                {
                    if (dbReader != null && dbReader.HasRows)
                    {
                        while (dbReader.Read())
                        {
                            ServiceOrderSegment segInfo = new ServiceOrderSegment();
                            segInfo.SONo = dbReader["SONo"].ToString();
                            segInfo.SOSNo = dbReader["SOSNo"].ToString();
                            segInfo.Status = dbReader["Status"].ToString();
                            // Convert.ToInt32 and Convert.ToDateTime throw on a DBNull value.
                            // StatusCode, SDate, EDate, BOParts, ServPlanning and TotalCnt must
                            // therefore never be null in the result set.
                            segInfo.StatusCode = Convert.ToInt32(dbReader["StatusCode"]);
                            segInfo.SDate = Convert.ToDateTime(dbReader["SDate"]);
                            segInfo.EDate = Convert.ToDateTime(dbReader["EDate"]);
                            segInfo.Priority = dbReader["Priority"].ToString();
                            segInfo.CompClass = dbReader["CompClass"].ToString();
                            segInfo.CompDesc = dbReader["CompDesc"].ToString();
                            segInfo.Manuf = dbReader["Manuf"].ToString();
                            segInfo.ManufDesc = dbReader["ManufDesc"].ToString();
                            segInfo.JobCode = dbReader["JobCode"].ToString();
                            segInfo.JobDesc = dbReader["JobDesc"].ToString();
                            segInfo.EquipDesc = dbReader["EquipDesc"].ToString();
                            segInfo.Model = dbReader["Model"].ToString();
                            segInfo.ModelDesc = dbReader["ModelDesc"].ToString();
                            segInfo.SerialNo = dbReader["SerialNo"].ToString();
                            segInfo.UnitNo = dbReader["UnitNo"].ToString();
                            // The promise date is kept as the provider's text form, unlike SDate
                            // and EDate, which are converted to DateTime.
                            segInfo.PrmsDate = dbReader["PrmsDate"].ToString();
                            segInfo.CustCode = dbReader["CustCode"].ToString();
                            segInfo.CustName = dbReader["CustName"].ToString();
                            segInfo.InvCustCode = dbReader["InvCustCode"].ToString();
                            segInfo.InvCustName = dbReader["InvCustName"].ToString();
                            segInfo.ServCntr = dbReader["ServCntr"].ToString();
                            segInfo.ServCntrDesc = dbReader["ServCntrDesc"].ToString();
                            segInfo.ActHours = dbReader["ActHours"].ToString();
                            segInfo.EstHours = Convert.ToDouble(dbReader["EstHours"].ToString()) < 0 ? "0" : dbReader["EstHours"].ToString();
                            segInfo.SchHours = dbReader["SchHours"].ToString();
                            segInfo.LineNo = dbReader["LineNo"].ToString();
                            segInfo.BOParts = Convert.ToDouble(dbReader["BOParts"]);
                            segInfo.Percentage = dbReader["Percentage"].ToString();
                            segInfo.Warranty = dbReader["Warranty"].ToString();
                            segInfo.ServPlanning = Convert.ToDateTime(dbReader["ServPlanning"]);
                            segInfo.IsBlockedCredit = dbReader["IsBlockedCredit"].ToString();
                            segInfo.IsBlockedEstHdr = dbReader["IsBlockedEstHdr"].ToString();
                            segInfo.IsBlockedEstSeg = dbReader["IsBlockedEstSeg"].ToString();
                            segInfo.TechCode = dbReader["TechCode"].ToString();
                            segInfo.TechName = dbReader["TechName"].ToString();
                            segInfo.ForemanCode = dbReader["ForemanCode"].ToString();
                            segInfo.ForemanName = dbReader["ForemanName"].ToString();
                            // The nine address columns are combined by the local repository, one
                            // call per row, using this tenant's rules.
                            segInfo.WorksiteAddr = localRepository.GetAddress(req.TenantCode, dbReader["AddressM"].ToString(), dbReader["ApartNo"].ToString(), dbReader["City"].ToString(),
                                dbReader["State"].ToString(), dbReader["Country"].ToString(), dbReader["County"].ToString(), dbReader["CountyDesc"].ToString(),
                                dbReader["Area"].ToString(), dbReader["Zipcode"].ToString(), req.CurrentUser);
                            // TotalCnt is read on every row, so callers can get the total for
                            // paging from any segment in the page.
                            segInfo.TotalCount = Convert.ToInt32(dbReader["TotalCnt"]);
                            segInfo.StatusList = statuses;
                            // These columns pass through ToString first. A DBNull becomes an empty
                            // string, which Convert.ToDateTime cannot parse, so it throws
                            // FormatException.
                            segInfo.CreationDate = Convert.ToDateTime(dbReader["CreationDate"].ToString());
                            segInfo.SegCreationDate = Convert.ToDateTime(dbReader["SegCreationDate"].ToString());
                            serviceOrderSegmentLst.Add(segInfo);
                        }
                    }
                }
                // Uses the flag captured at the start, so the end entry is written exactly when
                // the start entry was.
                if (CheckEnableNLog)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_END, source);
                }
                return serviceOrderSegmentLst;
            }
            catch (Exception e)
            {
                // Exception logging has its own tenant check, so exceptions can be logged even
                // when start and end tracing is off.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    // The parameters are captured here only when the start log did not already
                    // fill methodInput.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new[] { req });
                    }
                    string serializedData = NLogger.GetSerializedData(e, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name,
                        LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(e.Message), Convert.ToString(e.StackTrace), serializedData);
                }
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Adds a numeric comparison on an hours column, or nothing at all. The hours text must
        /// parse as an invariant-culture number, or the filter is skipped. The value is written
        /// back with the "R" format, so a decimal point never turns into a comma.
        /// </summary>
        private static void AddHoursCriteria(List<string> aSearch, string column, string comparison, string hours)
        {
            double value;
            // NumberStyles.Float allows surrounding spaces, a sign, a decimal point and an
            // exponent, but not thousands separators. "1,000" fails, so no filter is added.
            if (double.TryParse(hours.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                // Only <, >, = and ! survive from the comparison, so ">=" stays ">=" and null
                // becomes empty, in which case no filter is added.
                string safeComparison = new string((comparison ?? string.Empty).Where(c => c == '<' || c == '>' || c == '=' || c == '!').ToArray());
                // Example: "ActHours", ">=" and " 7.5 " give " CAST(ActHours AS FLOAT(10)) >=
                // CAST(7.5 AS FLOAT(10))".
                if (safeComparison.Length > 0)
                    aSearch.Add(" CAST(" + column + " AS FLOAT(10)) " + safeComparison + " CAST(" + value.ToString("R", CultureInfo.InvariantCulture) + " AS FLOAT(10))");
            }
        }

        /// <summary>
        /// Keeps only letters, digits and underscores in their original order. "Status desc;"
        /// becomes "Statusdesc", and input made only of symbols becomes an empty string.
        /// </summary>
        private static string ToSafeColumnName(string column)
        {
            return new string(column.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
        }

        /// <summary>
        /// Returns lower-case "desc" or "asc" for those words in any case with surrounding spaces.
        /// Null or any other text gives an empty string, leaving the sort expression without a
        /// direction.
        /// </summary>
        private static string ToSafeSortOrder(string sortOrder)
        {
            string order = sortOrder?.Trim();
            if (string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase))
                return "desc";
            if (string.Equals(order, "asc", StringComparison.OrdinalIgnoreCase))
                return "asc";
            return string.Empty;
        }

        /// <summary>
        /// The date as month/day/year, the text SQL Server's CONVERT style 101 reads, whatever the
        /// tenant's short date format.
        /// </summary>
        private static string ToStyle101(DateTime date)
        {
            // With the invariant culture, '/' in the pattern stays a literal slash. Under a
            // current culture it would be replaced by that culture's date separator, and style 101
            // expects slashes.
            return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Wraps each comma-separated item in quotes. An item containing a quote is trimmed and
        /// loses outer quotes first; other items keep their spaces. Remaining quotes are doubled.
        /// Example: "A, B,'C',O'X" becomes "'A',' B','C','O''X'". A null list throws
        /// NullReferenceException.
        /// </summary>
        private static string ToQuotedList(string list)
        {
            return "'" + string.Join("','", list.Split(',')
                .Select(item => item.Contains("'") ? item.Trim().Trim('\'') : item)
                .Select(item => item.Replace("'", "''"))) + "'";
        }
    }
}
