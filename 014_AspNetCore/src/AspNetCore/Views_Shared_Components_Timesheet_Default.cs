/*
 * Renders a technician timesheet modal from a list of timesheet rows, with a search box, a date
 * range picker and a day-by-day scheduler grid. When the list has rows, the page emits one
 * resource call per distinct technician entry and one event call per "clk" row, each inside its
 * own script block. After those blocks, a final script builds the scheduler from the shared
 * dpResourceList and dpEventTimesheet arrays. That order matters because the arrays are emptied
 * first and read last. Localized labels come from glob, date formats from userCache, and the
 * default SC text from the session.
 */
#pragma checksum "/Views/Shared/Components/Timesheet/Default.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "b55c155630b7567d5c8f6fc15d81eaf736f26a25"
namespace AspNetCore
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Razor;
    using eService.Web.Common;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line 1 "/Views/Shared/Components/Timesheet/Default.cshtml"
    using Microsoft.AspNetCore.Http;
    
    #line default
    #line hidden
    using System.Threading.Tasks;
    
    /// <summary>
    /// Ties the page class to its view source by a SHA1 checksum; the model is the list of
    /// timesheet rows the whole page iterates.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b55c155630b7567d5c8f6fc15d81eaf736f26a25", @"/Views/Shared/Components/Timesheet/Default.cshtml")]
    public class Views_Shared_Components_Timesheet_Default : Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<eService.Model.Transaction.TechnicianTimesheet>>
    {
        /// <summary>
        /// Writes the whole modal in one top-down pass. Branches on Model being null or empty
        /// decide whether the header, the scheduler container and the scheduler script appear.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // With no layout, the output is only this fragment, ready to be placed inside an
            // existing modal host.
            Layout = null;
            #line 3 "/Views/Shared/Components/Timesheet/Default.cshtml"
      
    // Read once per render and passed as the last argument of every resource call below. A missing
    // session key yields null, which JsString turns into an empty string.
    string defaultSC = HttpContextAccessor.HttpContext.Session.GetString("DefaulSCWithDesc");

            #line default
            #line hidden
            WriteLiteral("<style>\r\n    .scheduler_default_event_inner {\r\n        width: 90% !important;\r\n        float: left;\r\n        padding: 0;\r\n        top: 4px;\r\n        background: #efefef;\r\n        width: fit-content;\r\n    }\r\n    .scheduler_default_columnheader_cell_inner{\r\n        left:25%\r\n    }\r\n</style>\r\n<div class=\"modal-dialog modal-lg timesheet-modal\" role=\"document\">\r\n    <div class=\"modal-content\">\r\n        <div class=\"modal-header\">\r\n            <h5 class=\"modal-title\">");
            #line 22 "/Views/Shared/Components/Timesheet/Default.cshtml"
                              // Razor's Write HTML-encodes the localized text before it goes into
                              // the title element.
                              Write(glob.GetCultureValue("TechnicianTimesheet"));

            #line default
            #line hidden
            WriteLiteral("</h5>\r\n            <button type=\"button\" class=\"close\" data-dismiss=\"modal\" onclick=\"seg_pan.CloseTechnicianTimesheet();\" aria-label=\"Close\">\r\n                <span aria-hidden=\"true\">&times;</span>\r\n            </button>\r\n        </div>\r\n        <div class=\"modal-body pt-0\">\r\n            <div>\r\n                <div id=\"TimesheetLoad\" style=\"display:none\" class=\"loaderWrap\"><i class=\"fa fa-spinner fa-spin\"></i></div>\r\n                <div class=\"dptimsheet-wrapper\">\r\n");
            #line 29 "/Views/Shared/Components/Timesheet/Default.cshtml"
                     // A null model drops the search header and the body content entirely, leaving
                     // only the empty wrapper and the modal chrome.
                     if (Model != null)
                    {

            #line default
            #line hidden
            WriteLiteral("                        <div class=\"dpTimesheet-header\">\r\n                            <div class=\"row\">\r\n                                <div class=\"col-lg-4\">\r\n                                    <div class=\"has-clear\">\r\n                                        <div class=\"Searchtechnician\">\r\n                                            <div class=\"searchTechnicianField\">\r\n                                                <input type=\"text\" name=\"searchTimeSheet\" id=\"searchTimeSheet\"");
            // The placeholder attribute is assembled from its prefix, one encoded value and its
            // closing quote.
            BeginWriteAttribute("placeholder", " placeholder=\"", 1904, "\"", 1959, 1);
            #line 37 "/Views/Shared/Components/Timesheet/Default.cshtml"
WriteAttributeValue("", 1918, glob.GetCultureValue("SearchTechnician"), 1918, 41, false);

            #line default
            #line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"form-control\"");
            BeginWriteAttribute("value", " value=\"", 1981, "\"", 2012, 1);
#line 37 "/Views/Shared/Components/Timesheet/Default.cshtml"
// Prefills the search box with the technician code from ViewBag, so a reload keeps the current
// search term visible.
WriteAttributeValue("", 1989, ViewBag.TechnicianCode, 1989, 23, false);

            #line default
            #line hidden
            EndWriteAttribute();
            // The GO button and the date picker callback both call seg_pan.LoadTimesheet(''), so
            // both paths reload the same way.
            WriteLiteral(" />\r\n                                                <span class=\"form-control-clear d-none\"><i class=\"fa fa-times\" aria-hidden=\"true\"></i></span>\r\n                                            </div>\r\n                                        </div>\r\n                                            <button type=\"submit\" class=\"btn btn-primary ml-3\" id=\"btnGetTimeSheet\" onclick=\"seg_pan.LoadTimesheet(\'\');\">");
            #line 41 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                                                                                             Write(glob.GetCultureValue("GO"));

            #line default
            #line hidden
            WriteLiteral(@"</button>
                                        </div>
                                </div>
                                <div class=""col-lg-8 timesheetPeriod"">
                                    <div class=""selectperiodlabel"">");
            #line 44 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                               Write(glob.GetCultureValue("SelectPeriod"));

            #line default
            #line hidden
            WriteLiteral(":</div>\r\n                                    <div class=\"datepicker-place col-4\" id=\"divTimesheetDateRange\">\r\n                                        <input type=\"text\" name=\"timesheetDateRange\" readonly class=\"form-control range\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 2946, "\"", 2995, 1);
            #line 45 "/Views/Shared/Components/Timesheet/Default.cshtml"
WriteAttributeValue("", 2960, glob.GetCultureValue("SelectDate"), 2960, 35, false);

            #line default
            #line hidden
            EndWriteAttribute();
            WriteLiteral(" id=\"txtTimesheetDateRange\" />\r\n                                        <i class=\"fa fa-calendar\"></i>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n");
            #line 50 "/Views/Shared/Components/Timesheet/Default.cshtml"
                        // The dpTimesheet div only exists when there are rows. The scheduler
                        // script further down uses the same condition, so it never targets a
                        // missing element.
                        if (Model.Count > 0)
                        {

            #line default
            #line hidden
            WriteLiteral("                            <div class=\"dpTimeshet_scheduler_default_main techTimesheetBody\">\r\n                                <div id=\"dpTimesheet\"></div>\r\n                            </div>\r\n");
            #line 54 "/Views/Shared/Components/Timesheet/Default.cshtml"

                        }
                        else
                        {

            #line default
            #line hidden
            WriteLiteral("                <div class=\"details-wrapper techTimesheetBody timesheet-norecord\">\r\n                    ");
            #line 57 "/Views/Shared/Components/Timesheet/Default.cshtml"
               // An empty (non-null) list shows the shared no-record partial instead of the
               // scheduler container.
               Write(await Html.PartialAsync("_NoRecordFound", string.Empty));

            #line default
            #line hidden
            WriteLiteral("\r\n                </div>\r\n");
            #line 59 "/Views/Shared/Components/Timesheet/Default.cshtml"
                        }
                    }

            #line default
            #line hidden
            // Resets the shared arrays on every render, so the scheduler setup at the end reads
            // only entries added by the script blocks emitted after this one.
            WriteLiteral("                </div>\r\n                <div id=\"workSummary\" class=\"display-none\"></div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script type=\"text/javascript\">\r\n    dpResourceList = [];\r\n    dpEventTimesheet = [];\r\n</script>\r\n\r\n");
            #line 72 "/Views/Shared/Components/Timesheet/Default.cshtml"
 // Same guard as the scheduler container above. Both the per-technician scripts and the scheduler
 // init are skipped for a null or empty list.
 if (Model != null && Model.Count > 0)
{
    

            #line default
            #line hidden
            #line 74 "/Views/Shared/Components/Timesheet/Default.cshtml"
      
        // Anonymous types compare by value, so Distinct yields one entry per distinct combination
        // of code, name and shift, not per code alone.
        foreach (var item in Model.Select(a => new { TechCode = a.Technician, TechName = a.TechnicianName, Shift = a.Shift }).ToList().Distinct())
        {
            // The total sums the technician's "clk" rows, the ones the events below show. Hours and
            // minutes are added as ticks, so minutes carry into hours.
            TimeSpan totalhours = new TimeSpan(Model.Where(a => a.Technician == item.TechCode && a.Task.ToLower() == "clk").ToList().Select(a => new TimeSpan
                (a.Hours, a.Minutes, 0)).Sum(a => a.Ticks));

            #line default
            #line hidden
            // These label variables are re-declared inside every technician's script block; the
            // last block's values are the ones that remain.
            WriteLiteral("<script type=\"text/javascript\">\r\n            var glob_TotalHours = \'");
            #line 79 "/Views/Shared/Components/Timesheet/Default.cshtml"
                              Write(glob.GetCultureValue("Total"));

            #line default
            #line hidden
            WriteLiteral(" ");
            #line 79 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                            Write(glob.GetCultureValue("Hrs"));

            #line default
            #line hidden
            WriteLiteral("\';\r\n            var glob_WorkSummary = \'");
            #line 80 "/Views/Shared/Components/Timesheet/Default.cshtml"
                               Write(glob.GetCultureValue("WorkSummary"));

            #line default
            #line hidden
            WriteLiteral("\';\r\n            var glob_TotalLaborHours = \'");
            #line 81 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                   Write(glob.GetCultureValue("TotalLaborHours"));

            #line default
            #line hidden
            WriteLiteral("\';\r\n            tech_dp.AddDayPilotResources(\'");
            #line 82 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                     // Each value placed inside a single-quoted JavaScript string
                                     // goes through JsString, so a quote in a name cannot end the
                                     // literal early.
                                     Write(JsString(item.TechCode));

            #line default
            #line hidden
            WriteLiteral("\', \'");
            #line 82 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                    Write(JsString(item.TechName));

            #line default
            #line hidden
            WriteLiteral("\', \'");
            #line 82 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                              Write(JsString(item.Shift));

            #line default
            #line hidden
            WriteLiteral("\', \'/images/technician_icon.svg\', \'");
            #line 82 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                                                      // Whole hours come from Math.Floor of TotalHours, so
                                                                                                      // totals past a day are not wrapped. For example, 30
                                                                                                      // h 15 min gives TotalHours 30.25, which prints "30"
                                                                                                      // plus ":15", giving "30:15".
                                                                                                      Write(Convert.ToInt32(Math.Floor(totalhours.TotalHours)) + totalhours.ToString(@"\:mm"));

            #line default
            #line hidden
            WriteLiteral("\', \'");
            #line 82 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                                                                      Write(JsString(defaultSC));

            #line default
            #line hidden
            WriteLiteral("\');\r\n</script>\r\n");
            #line 83 "/Views/Shared/Components/Timesheet/Default.cshtml"
            // Uses the same filter as the total above, so the events shown for a technician add up
            // to the total on that technician's row.
            foreach (var rec in Model.Where(a => a.Technician == item.TechCode && a.Task.ToLower() == "clk"))
            {
                // The TimeSpan constructor normalizes minutes into hours. For example, 1 hour and
                // 90 minutes becomes 02:30.
                TimeSpan hours = new TimeSpan(rec.Hours, rec.Minutes, 0);

            #line default
            #line hidden
            WriteLiteral("            <script type=\"text/javascript\">\r\n                tech_dp.AddTimeSheetEvent(\'");
            #line 86 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                      Write(JsString(rec.Technician));

            #line default
            #line hidden
            WriteLiteral("\', new DayPilot.Date(\"");
            #line 86 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                         // Start and end are both midnight of the row's
                                                                         // StartDate, which places the event in that single
                                                                         // day's cell.
                                                                         Write(rec.StartDate.ToString("yyyy-MM-dd"));

            #line default
            #line hidden
            WriteLiteral("T00:00:00\"), new DayPilot.Date(\"");
            #line 86 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                                                                                Write(rec.StartDate.ToString("yyyy-MM-dd"));

            #line default
            #line hidden
            WriteLiteral("T00:00:00\"), \'");
            #line 86 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                                                                                                                                                                  // Prints the row's duration as two-digit hours and
                                                                                                                                                                                  // minutes. For example, 7 h 5 min prints "07:05".
                                                                                                                                                                                  Write(hours.ToString(@"hh\:mm"));

            #line default
            #line hidden
            WriteLiteral("\', \'Test bubble\', \'Test tooltip\');\r\n            </script>\r\n");
            #line 87 "/Views/Shared/Components/Timesheet/Default.cshtml"
            }
        }
    

            #line default
            #line hidden
            // Runs after all per-technician blocks, so the arrays it reads are already filled when
            // this script executes.
            WriteLiteral("<script type=\"text/javascript\">\r\n        var dpTimesheet = new DayPilot.Scheduler(\"dpTimesheet\");\r\n        var totalmonthlyhours = \'00:00:00\';\r\n\r\n        // view\r\n        dpTimesheet.startDate = new DayPilot.Date(\"");
            #line 103 "/Views/Shared/Components/Timesheet/Default.cshtml"
                                             // Uses the invariant pattern yyyy-MM-dd plus
                                             // T00:00:00, so the scheduler gets an ISO-style date
                                             // whatever the user's display format.
                                             Write(ViewBag.StartDate.ToString("yyyy-MM-dd"));

            #line default
            #line hidden
            WriteLiteral("T00:00:00\");\r\n        dpTimesheet.days = ");
            #line 104 "/Views/Shared/Components/Timesheet/Default.cshtml"
                     // ViewBag.Days is written bare into JavaScript, so it must render as a number
                     // for the script to parse.
                     Write(ViewBag.Days);

            #line default
            #line hidden
            WriteLiteral(@";
        dpTimesheet.scale = ""Day"";
        dpTimesheet.timeHeaders = [
            { ""groupBy"": ""Month"" },
            { ""groupBy"": ""Week"" },
            { ""groupBy"": ""Cell"", ""format"": ""ddd, d MMM yyyy"" }
        ];
		dpTimesheet.cellWidthSpec = 'Auto';
        if (");
            #line 110 "/Views/Shared/Components/Timesheet/Default.cshtml"
      // Narrower minimum cell widths for longer spans. For example, Days = 10 fails the first test
      // (≤ 7) and passes the second (≤ 14), giving 75; any span over 21 gets 45.
      Write(ViewBag.Days);

            #line default
            #line hidden
            WriteLiteral(" <= 7) {\r\n\t\t\tdpTimesheet.cellWidthMin  = 150;\r\n        }\r\n        else if (");
            #line 112 "/Views/Shared/Components/Timesheet/Default.cshtml"
           Write(ViewBag.Days);

            #line default
            #line hidden
            WriteLiteral(" <= 14) {\r\n\t\t\tdpTimesheet.cellWidthMin  = 75;\r\n        }\r\n        else if (");
            #line 114 "/Views/Shared/Components/Timesheet/Default.cshtml"
           Write(ViewBag.Days);

            #line default
            #line hidden
            WriteLiteral(" <= 21) {\r\n\t\t\tdpTimesheet.cellWidthMin  = 50;\r\n        }\r\n        else {\r\n\t\t\tdpTimesheet.cellWidthMin  = 45;\r\n        }\r\n\r\n\t\tdpTimesheet.separators = [];\r\n\t    dpTimesheet.cellDuration = 24;\r\n\t\tdpTimesheet.heightSpec = \"Max\";\r\n\t\tdpTimesheet.height = parseInt($(\".dpTimeshet_scheduler_default_main\").height() - 130);;\r\n        dpTimesheet.showNonBusiness = true;\r\n        dpTimesheet.businessWeekends = false;\r\n        //dpTimesheet.bubble = new DayPilot.Bubble();\r\n        //dpTimesheet.eventHoverHandling = \"Bubble\";\r\n\t\t//dpTimesheet.rowMinHeight = 80;\r\n\t\tdpTimesheet.eventHeight = 80;\r\n        dpTimesheet.durationBarVisible = false;\r\n        dpTimesheet.rowHeaderColumnsMode = \"Legacy\";\r\n        dpTimesheet.rowHeaderColumns = [\r\n            { title: \"");
            #line 135 "/Views/Shared/Components/Timesheet/Default.cshtml"
                 Write(glob.GetCultureValue("Technicians"));

            #line default
            #line hidden
            // Level 1 headers become "Week N". Level 2 day cells keep the part after the comma of
            // the "ddd, d MMM yyyy" text and prefix it with the locale's short day name. Every
            // cell is disabled, so the grid is display-only.
            WriteLiteral("\", width: 100 }\r\n        ];\r\n        dpTimesheet.showToolTip = false;\r\n\r\n        dpTimesheet.onBeforeTimeHeaderRender = function (args) {\r\n            if (args.header.level === 1 && args.header.start != undefined) {\r\n                args.header.html = \"Week \" + tech_dp.weekCount(args.header.start);\r\n            }\r\n            else if (args.header.level === 2) {\r\n                var argDay = args.header.start.dayOfWeek();\r\n                args.header.text = tech_dp.locale.dayNamesShort[argDay] + \",\" + args.header.text.split(\',\')[1];\r\n                args.header.toolTip = tech_dp.locale.dayNamesShort[argDay] + \",\" + args.header.text.split(\',\')[1];\r\n                args.header.html = args.header.text;\r\n            }\r\n            else {\r\n                args.header.html = args.header.text;\r\n            }\r\n            args.header.html = \"<span style=\'font-weight: bold;\'>\" + args.header.html + \"</span>\"\r\n        };\r\n        dpTimesheet.onBeforeCellRender = function (args) {\r\n            args.cell.disabled = true;\r\n");
            // Events are added before init, and resources are assigned from the array the resource
            // calls filled.
            WriteLiteral("    };\r\n    for (var i = 0; i < dpEventTimesheet.length; i++) {\r\n        dpTimesheet.events.add(dpEventTimesheet[i]);\r\n            //dpTimesheet.events.list.push(dpEventTimesheet[i]);\r\n        }\r\n        dpTimesheet.resources = dpResourceList;\r\n        dpTimesheet.init();\r\n</script>\r\n");
            #line 169 "/Views/Shared/Components/Timesheet/Default.cshtml"
}

            #line default
            #line hidden
            // curLocale and curFormat come from hidden inputs on the host page; the picker below
            // needs both to be present and valid.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    var curLocale = JSON.parse($(\'#hdnCalendarLocale\').val());\r\n    var curFormat = $(\'#hdnShortDateFormat\').val().toUpperCase();\r\n\r\n    $(document).ready(function () {\r\n        var calStartDate = moment(\'");
            #line 175 "/Views/Shared/Components/Timesheet/Default.cshtml"
                             // The start and end dates are printed in the app's short date
                             // setting, then parsed back in the browser with that format
                             // upper-cased for moment.
                             Write(ViewBag.StartDate.ToString(userCache.GetAppSettingByKey("ShortDateFormat")));

            #line default
            #line hidden
            WriteLiteral("\', shortDateFormat.toUpperCase());\r\n        var calEndDate = moment(\'");
            #line 176 "/Views/Shared/Components/Timesheet/Default.cshtml"
                           Write(ViewBag.EndDate.ToString(userCache.GetAppSettingByKey("ShortDateFormat")));

            #line default
            #line hidden
            // autoUpdateInput is off, so the callback writes "start - end" into the box itself and
            // then reloads the timesheet. JavaScript months are zero-based, so 00 and 11 give
            // January 1 and December 31 of the configured years.
            WriteLiteral("\', shortDateFormat.toUpperCase());\r\n        $(\'input[name=\"timesheetDateRange\"]\').daterangepicker({\r\n            opens: \'left\',\r\n            linkedCalendars: false,\r\n            autoUpdateInput: false,\r\n            minDate: new Date(parseInt($(\'#hdnMinYearCalendar\').val()), 00, 01),\r\n            maxDate: new Date(parseInt($(\'#hdnMaxYearCalendar\').val()), 11, 31),\r\n            startDate: calStartDate,\r\n            endDate: calEndDate,\r\n            drops: \'auto\',\r\n            autoApply: true,\r\n            locale: curLocale\r\n        }, function (start, end, label) {\r\n            $(\"#txtTimesheetDateRange\").val(start.format(curFormat) + \' - \' + end.format(curFormat));\r\n            console.log(\"A new date selection was made: \" + start.format(curFormat) + \' to \' + end.format(curFormat));\r\n            seg_pan.LoadTimesheet(\'\');\r\n            });\r\n        $(\"#txtTimesheetDateRange\").val(calStartDate.format(curFormat) + \' - \' + calEndDate.format(curFormat));\r\n    });\r\n\r\n    app_comm.IntClearIcon();\r\n    app_comm.ShowTo");
            WriteLiteral("oltip();\r\n\r\n    $(\'#searchTimeSheet\').autocomplete({\r\n        minLength : ");
            #line 202 "/Views/Shared/Components/Timesheet/Default.cshtml"
               // The minimum number of typed characters before lookups start comes from an app
               // setting and is written as a bare number.
               Write(userCache.GetAppSettingByKey("MinLengthAutoComplete"));

            #line default
            #line hidden
            // Posts the typed prefix and the selected company. Each result becomes a label of
            // "name (code)" with the code as its value.
            WriteLiteral(@",
        source: function (request, response) {
            $.ajax({
                url: vdPath + ""/Admin/EmployeeImage/GetEmpCode"",
                type: ""POST"",
                dataType: ""json"",
                data: { prefix: request.term, company: $(""#DefaultCompany option:selected"").val() },
                success: function (data) {
                    response($.map
                        (data, function (obj) {

                            return {
                                label: $.trim(obj.employeeName) + ' (' + $.trim(obj.employeeCode.trim()) + ')',
                                value: $.trim(obj.employeeCode.trim()),
                                desc: $.trim(obj.employeeEmail.trim()),
                                code: $.trim(obj.employeeCode.trim()),
                                name: $.trim(obj.employeeName)
                            };
                        }));

                }
            })
        },
        select: function (event, ui) {
  ");
            // preventDefault stops the widget from replacing the text with the item's value, so
            // the box keeps the "name (code)" label instead.
            WriteLiteral(@"          event.preventDefault();
            $(""#searchTimeSheet"").val(ui.item.label)
            return false;
        },
        messages: {
            noResults: '',
            results: function () { }
        }
    });
</script>

");
            #line 237 "/Views/Shared/Components/Timesheet/Default.cshtml"
 // The work-summary script is emitted only when a request object is in ViewBag. That object is
 // inserted raw as the AJAX data, so it must already be valid JavaScript.
 if (ViewBag.TechReq != null)
{

            #line default
            #line hidden
            WriteLiteral(@"    <script>
        $(document).ready(function () {
            //GetWorkSummary();
        })
        function GetWorkSummary() {
            $.ajax({
                url: vdPath + ""/SchedulingSlate/GetTechnicianWorkSummary"",
                type: 'GET',
                data: ");
            #line 245 "/Views/Shared/Components/Timesheet/Default.cshtml"
                 Write(Html.Raw(ViewBag.TechReq));

            #line default
            #line hidden
            // The response arrives as a JSON string and is parsed again. One block per technician,
            // with five hour figures, replaces the contents of #workSummary.
            WriteLiteral(@",
                contentType: 'application/json; charset=utf-8',
                cache: false,
                success: function (results) {
                    var str = '';
                    var data = JSON.parse(results);
                    for (var i = 0; i < data.length; i++) {
                        str = str + ""<div id=\""ws_"" + data[i].technician + ""\""><div>TotalHours : "" + data[i].totalHours + ""</div></br><div>TotalPunchHours : "" + data[i].totalPunchHours + ""</div></br><div>IdleHours : "" + data[i].idleHours + ""</div></br><div>BreakHours : "" + data[i].breakHours + ""</div></br><div>PaidBreakHours : "" + data[i].paidBreakHours + ""</div></br></div>""
                    };
                    $(""#workSummary"").html(str);
                },
                error: function (msg) {

                }
            });
        }
    </script>
");
            #line 265 "/Views/Shared/Components/Timesheet/Default.cshtml"
    
}

            #line default
            #line hidden
        }
        /// <summary>
        /// HTML-encodes the text first, then JavaScript-escapes that result, and wraps it as
        /// HtmlString so Razor's Write does not encode it a third time.
        /// </summary>
        private static global::Microsoft.AspNetCore.Html.HtmlString JsString(object value)
        {
            // A null value becomes an empty string, so missing fields print as ''.
            string text = Convert.ToString(value) ?? string.Empty;
            string html = global::System.Text.Encodings.Web.HtmlEncoder.Default.Encode(text);
            return new global::Microsoft.AspNetCore.Html.HtmlString(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(html));
        }
        /// <summary>
        /// Properties marked for injection are set by the framework before ExecuteAsync runs.
        /// userCache supplies the date format and the autocomplete setting used above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public UserCacheManager userCache { get; private set; }
        /// <summary>
        /// Supplies every localized label in the page through GetCultureValue.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GlobalLocalization glob { get; private set; }
        /// <summary>
        /// Used only to reach the session for the default SC text.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to the page's model. Used here for PartialAsync and Raw.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<List<eService.Model.Transaction.TechnicianTimesheet>> Html { get; private set; }
    }
}
#pragma warning restore 1591
