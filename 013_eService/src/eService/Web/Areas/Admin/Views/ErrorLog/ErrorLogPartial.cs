/*
 * Renders the admin error and trace log grid as HTML from an ErrorHandlingResponse model.
 * ExecuteAsync reads the "Type" entry from ViewData and uses it to pick which visible columns
 * appear in both the header and every body row. After those columns it writes an actions column
 * and sixteen hidden cells per row, which carry the remaining log fields for page script. Small
 * helpers write each kind of cell, and FormatDate builds its date pattern from ViewData on every
 * call. When there are no logs, the "_NoRecordFound" partial is written instead of the grid,
 * search boxes and pagination.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using eService.Model.Master;
using eService.Web.Common;

namespace eService.Web.Areas.Admin.Views.ErrorLog
{
    /// <summary>
    /// Error / trace log grid partial
    /// </summary>
    internal sealed class ErrorLogPartial : RazorPage<ErrorHandlingResponse>
    {
        /// <summary>
        /// Must equal the number of WriteHiddenCell calls per row (sixteen), so the header and body
        /// rows keep the same column count.
        /// </summary>
        const int HiddenColumnCount = 16;

        /// <summary>
        /// Supplies every visible label and placeholder, looked up by culture key through
        /// GetCultureValue.
        /// </summary>
        [RazorInject]
        public GlobalLocalization glob { get; private set; }

        /// <summary>
        /// Used only to invoke the "Pagination" view component below the table.
        /// </summary>
        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        /// <summary>
        /// Used for the page-size dropdown and for the no-record partial.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<ErrorHandlingResponse> Html { get; private set; }

        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            // A missing "Type" entry becomes an empty string, which matches none of the column
            // branches below, so rows then hold only the actions and hidden cells.
            string logType = ViewData["Type"]?.ToString() ?? "";

            // This hidden input is written before the empty check, so it is present whether or not
            // any logs exist.
            WriteLiteral("<input type=\"hidden\" id=\"hdnTransactiontype\" value=\"");
            Write(ViewData["TransactionType"].ToString());
            WriteLiteral("\" />\r\n\r\n");

            // A null model, a null list or an empty list all fall through to the no-record
            // partial.
            if (Model != null && Model.ErrorLogs != null && Model.ErrorLogs.Any())
            {
                WriteLiteral("    <div class=\"ErrorLogGridWrapper\">\r\n");
                WriteLiteral("        <div class=\"row justify-content-between mx-0\">\r\n");
                WriteLiteral("            <div id=\"SearchFilter\" class=\"d-flex align-items-center offset-3\">\r\n");
                WriteLiteral("                <div id=\"ErrorLogTable_filter\" class=\"mr-3 SearchTraceDatainput\">\r\n");
                // Each search box passes the localized column label text to its script handler, so
                // the handler receives the same text the header shows.
                WriteLiteral("                    <input type=\"text\" id=\"TraceDataSearch\" class=\"form-control\" placeholder=\"");
                Write(glob.GetCultureValue("SearchTraceData"));
                WriteLiteral("\" onkeyup=\"SearchTraceData('");
                Write(glob.GetCultureValue("TraceData"));
                WriteLiteral("')\" />\r\n                </div>\r\n");
                WriteLiteral("                <div id=\"ErrorLogTable_filter\" class=\"\">\r\n");
                WriteLiteral("                    <input type=\"text\" id=\"ExceptionSearch\" class=\"form-control\" placeholder=\"");
                Write(glob.GetCultureValue("SearchException"));
                WriteLiteral("\" onkeyup=\"SearchException('");
                Write(glob.GetCultureValue("Exception"));
                WriteLiteral("')\" />\r\n                </div>\r\n            </div>\r\n");
                WriteLiteral("            <div class=\"d-flex align-items-center\">\r\n                <label class=\"m-0\"> ");
                Write(glob.GetCultureValue("Show"));
                WriteLiteral("</label>\r\n                <div class=\"select selectentries\">\r\n                    ");
                // The dropdown binds to a SelectList taken from ViewData["NLogEntries"]; changing
                // the selection calls LoadErrorLogData('view','') to reload the grid.
                Write(Html.DropDownList("NLogEntries", ViewData["NLogEntries"] as SelectList,
                    new { @class = "form-control", onchange = "LoadErrorLogData('view','');" }));
                WriteLiteral("\r\n                </div>\r\n                <label class=\"m-0\">");
                Write(glob.GetCultureValue("Entries"));
                WriteLiteral("</label>\r\n            </div>\r\n        </div>\r\n");

                WriteLiteral("        <table id=\"ErrorLogTable\" class=\"row-border order-column nowrap sortrpttbl\" style=\"width:100%\">\r\n");
                WriteLiteral("            <thead>\r\n                <tr>\r\n");

                // The three type checks are exact, case-sensitive string comparisons. Error gives
                // six columns, Log gives five and SelectAll gives seven, and the body branches
                // must write cells in the same order.
                if (logType == "Error")
                {
                    WriteHeader("LogId");
                    WriteHeader("LogOrigin");
                    WriteHeader("Message");
                    WriteHeader("ExceptionType");
                    WriteHeader("UserName");
                    WriteHeader("LogOn");
                }
                if (logType == "Log")
                {
                    WriteHeader("LogId");
                    WriteHeader("LogOrigin");
                    WriteHeader("MethodEntryTime");
                    WriteHeader("MethodExitTime");
                    WriteHeader("UserName");
                }
                if (logType == "SelectAll")
                {
                    WriteHeader("LogId");
                    // Only in SelectAll mode does the LogOrigin header carry the "LogOrigin"
                    // class.
                    WriteLiteral("                    <th class=\"LogOrigin\">");
                    Write(glob.GetCultureValue("LogOrigin"));
                    WriteLiteral("</th>\r\n");
                    WriteHeader("MethodEntryTime");
                    WriteHeader("MethodExitTime");
                    WriteHeader("Message");
                    WriteHeader("UserName");
                    WriteHeader("LogOn");
                }

                // In Error mode, for example, a header row has 6 + 1 + 16 = 23 cells, matching
                // each body row.
                WriteLiteral("                    <th class=\"not-export-col\"></th>\r\n");
                for (int i = 0; i < HiddenColumnCount; i++)
                {
                    WriteLiteral("                    <th class=\"d-none\"></th>\r\n");
                }
                WriteLiteral("                </tr>\r\n            </thead>\r\n            <tbody>\r\n");

                foreach (ExceptionHandling log in Model.ErrorLogs)
                {
                    // The row id and the ShowDetails argument both use ExceptionHandlingId, which
                    // ties a row to its details action.
                    WriteLiteral("                <tr id=\"");
                    Write(log.ExceptionHandlingId);
                    WriteLiteral("\">\r\n\r\n");

                    // Cell order here mirrors the header branch for the same type; a change to one
                    // needs the same change to the other.
                    if (logType == "Error")
                    {
                        WriteCell(log.ExceptionHandlingId);
                        WriteCell(log.CallSite);
                        WriteMessageCell(log.Message);
                        WriteCell(log.ExceptionType);
                        WriteCell(log.CreatedBy);
                        WriteCell(FormatDate(log.CreatedOn));
                    }
                    if (logType == "Log")
                    {
                        WriteCell(log.ExceptionHandlingId);
                        WriteCell(log.CallSite);
                        WriteCell(FormatDate(log.MethodEntryTime));
                        WriteCell(FormatDate(log.MethodExitTime));
                        WriteCell(log.CreatedBy);
                    }
                    if (logType == "SelectAll")
                    {
                        WriteCell(log.ExceptionHandlingId);
                        WriteCell(log.CallSite);
                        WriteCell(FormatDate(log.MethodEntryTime));
                        WriteCell(FormatDate(log.MethodExitTime));
                        WriteMessageCell(log.Message);
                        WriteCell(log.CreatedBy);
                        WriteCell(FormatDate(log.CreatedOn));
                    }

                    // The actions cell carries the "not-export-col" class, as its header does.
                    WriteLiteral("                    <td class=\"not-export-col\">\r\n");
                    WriteLiteral("                        <div class=\"showMore\" onclick=\"ShowDetails(");
                    Write(log.ExceptionHandlingId);
                    WriteLiteral(")\"><a href=\"#\">");
                    Write(glob.GetCultureValue("Show"));
                    WriteLiteral("</a></div>\r\n                    </td>\r\n");

                    // Hidden cells are named so script can read each field by name. CreatedBy,
                    // Message and CallSite repeat values that may also be visible.
                    WriteHiddenCell("tr_Referrer", log.Referrer);
                    WriteHiddenCell("tr_RequestData", log.RequestData);
                    WriteHiddenCell("tr_StackTrace", log.StackTrace);
                    WriteHiddenCell("tr_TargetSite", log.TargetSite);
                    WriteHiddenCell("tr_Company", log.Company);
                    WriteHiddenCell("tr_ServiceCenter", log.ServiceCenter);
                    WriteHiddenCell("tr_CreatedBy", log.CreatedBy);
                    WriteHiddenCell("tr_UserTimezone", log.UserTimezone);
                    WriteHiddenCell("tr_BrowserDetails", log.BrowserDetails);
                    WriteHiddenCell("tr_Message", log.Message);
                    WriteHiddenCell("tr_CallSite", log.CallSite);
                    WriteHiddenCell("tr_MethodInputInformation", log.MethodInputInformation);
                    WriteHiddenCell("tr_OtherInformation", log.OtherInformation);
                    WriteHiddenCell("tr_Source", log.Source);
                    WriteHiddenCell("tr_ExceptionMessage", log.ExceptionMessage);
                    // CreatedOn uses the same ViewData date pattern as the visible date cells.
                    WriteHiddenCell("tr_CreatedOn", FormatDate(log.CreatedOn));
                    WriteLiteral("                </tr>\r\n");
                }

                WriteLiteral("            </tbody>\r\n\r\n        </table>\r\n");
                WriteLiteral("        <div class=\"masterGridPagination\">\r\n            ");
                // The model's Pager is handed to the Pagination component, and its result is
                // awaited before it is written.
                IHtmlContent pagination = await Component.InvokeAsync("Pagination", Model.Pager);
                Write(pagination);
                WriteLiteral("\r\n        </div>\r\n    </div>\r\n");
            }
            else
            {
                // The partial receives an empty string as its model.
                IHtmlContent noRecord = await Html.PartialAsync("_NoRecordFound", string.Empty);
                Write(noRecord);
            }
        }

        /// <summary>
        /// Joins ShortDateFormat and TimeFormat with a space. For example, "dd/MM/yyyy" and "HH:mm"
        /// give the pattern "dd/MM/yyyy HH:mm". If TimeFormat is missing, the pattern ends with a
        /// trailing space.
        /// </summary>
        string FormatDate(DateTime value)
        {
            return value.ToString(ViewData["ShortDateFormat"].ToString() + " " + ViewData["TimeFormat"]?.ToString());
        }

        /// <summary>
        /// Writes one header cell whose text is the localized value for the key.
        /// </summary>
        void WriteHeader(string cultureKey)
        {
            WriteLiteral("                    <th>");
            Write(glob.GetCultureValue(cultureKey));
            WriteLiteral("</th>\r\n");
        }

        /// <summary>
        /// The value goes through Write, so it is HTML-encoded, unlike the surrounding literal
        /// markup.
        /// </summary>
        void WriteCell(object value)
        {
            WriteLiteral("                    <td>");
            Write(value);
            WriteLiteral("</td>\r\n");
        }

        /// <summary>
        /// Wraps the message in a "message-overflow" span; the Error and SelectAll branches use
        /// this for their visible Message column.
        /// </summary>
        void WriteMessageCell(object value)
        {
            WriteLiteral("                    <td><span class=\"message-overflow\">");
            Write(value);
            WriteLiteral("</span></td>\r\n");
        }

        void WriteHiddenCell(string name, object value)
        {
            // The name is concatenated into literal markup without encoding, so callers pass fixed
            // identifiers; only the value goes through Write.
            WriteLiteral("                    <td class=\"d-none\" name=\"" + name + "\">");
            Write(value);
            WriteLiteral("</td>\r\n");
        }
    }
}
