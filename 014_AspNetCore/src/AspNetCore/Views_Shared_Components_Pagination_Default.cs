/*
 * Renders the pager strip for a list of records, with first, previous, next and last arrows around
 * a "from To to outOf total" range, driven by the Pager model. When Model.CallFor is one of four
 * values (segment, technician, service history, pending notifications), the arrows are JavaScript
 * links calling tech_dp.pageChangedSlate with the CallFor value and a page number. For any other
 * CallFor, the arrows are real hrefs built from the path part of Model.PageURL plus "?q=" and a
 * query string produced by _customQueryStringHelper from TempData["qstr"] with a page number
 * appended. The strings are prepared first, then written only in the non-JavaScript branches.
 */
#pragma checksum "/Views/Shared/Components/Pagination/Default.cshtml" "{406ea660-64cf-4c82-b6f0-42d48172a799}" "5e552974079fdec5496eb1d9d5a5079026e54acb"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using eService.Web;
    using eService.Web.Common;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line default

    /// <summary>
    /// Razor View Component "default.cshtml" Class
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"5e552974079fdec5496eb1d9d5a5079026e54acb", @"/Views/Shared/Components/Pagination/Default.cshtml")]
    public class Views_Shared_Components_Pagination_Default: global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<eService.Model.Common.Pager>
    {
        /// <summary>
        /// Executes the the element.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
                        
                // The five strings stay empty for the four JavaScript modes, whose markup never
                // reads them.
                string prevPageURL = string.Empty, nextPageURL=string.Empty, prevPageQrystr=string.Empty, nextPageQrystr=string.Empty, lastPageURL=string.Empty;
                // TempData["qstr"] is only read in this branch; it must be present here, since
                // ToString on a missing entry throws.
                if(Model.CallFor != eService.Common.AppEnums.CallForSegment && Model.CallFor != eService.Common.AppEnums.CallForTechnician && Model.CallFor != eService.Common.AppEnums.CallForServiceHistory && Model.CallFor != eService.Common.AppEnums.CallForPendingNotif)
                {
                    // Keeps Model.PageURL up to but not including the first '?', then adds "?q=".
                    // For example "/Orders/List?x=1" becomes "/Orders/List?q=", and a URL with no
                    // '?' is kept whole. Every href below is this base plus one of the query
                    // strings.
                    prevPageURL = string.IsNullOrEmpty(Model.PageURL)?string.Empty:Model.PageURL.Substring(0, Model.PageURL.IndexOf("?") < 0 ? Model.PageURL.Length : Model.PageURL.IndexOf("?")) + "?q=";
                    // Page 1 is appended here, so the first-page link always points to the first page.
                    prevPageQrystr = _customQueryStringHelper.CreateQueryString(_customQueryStringHelper.ToRouteValueDictionary(System.Web.HttpUtility.ParseQueryString(@TempData["qstr"].ToString() + "1")));
                    // Despite its name, this holds the query string for page CurrentPage - 1 and
                    // feeds the prev-page link. For CurrentPage 4, "3" is appended to
                    // TempData["qstr"] before parsing.
                    nextPageQrystr = _customQueryStringHelper.CreateQueryString(_customQueryStringHelper.ToRouteValueDictionary(System.Web.HttpUtility.ParseQueryString(@TempData["qstr"].ToString() + (Model.CurrentPage - 1).ToString())));
                    // Holds only the query string for page CurrentPage + 1, not a full URL. The
                    // next-page href adds it to prevPageURL.
                    nextPageURL = _customQueryStringHelper.CreateQueryString(_customQueryStringHelper.ToRouteValueDictionary(System.Web.HttpUtility.ParseQueryString(@TempData["qstr"].ToString() + (Model.CurrentPage + 1).ToString())));
                    // Query string for page TotalPages, used by the last-page link.
                    lastPageURL = _customQueryStringHelper.CreateQueryString(_customQueryStringHelper.ToRouteValueDictionary(System.Web.HttpUtility.ParseQueryString(@TempData["qstr"].ToString() + (Model.TotalPages).ToString())));
                }
            WriteLiteral("\r\n<div");
            BeginWriteAttribute("class", " class=\"", 1710, "\"", 1842, 1);
            // The technician mode gets its own wrapper classes; every other mode shares the
            // "wo-pagination" classes.
            WriteAttributeValue("", 1718, (Model.CallFor == eService.Common.AppEnums.CallForTechnician ? "pagination_listing clearfix large-paging" : "wo-pagination scroll-z-index"), 1718, 124, false);
            EndWriteAttribute();
            WriteLiteral(" id=\"order-listing_paginate\">\r\n");
                if (Model != null)
                {
                    // First and previous arrows appear only past page 1, so page 1 shows just the
                    // range and the forward arrows.
                    if(Model.CurrentPage>1)
                    {
                        // These four modes page through tech_dp.pageChangedSlate instead of
                        // navigating, so no URL strings are used here.
                        if(Model.CallFor == eService.Common.AppEnums.CallForSegment || Model.CallFor == eService.Common.AppEnums.CallForTechnician || Model.CallFor == eService.Common.AppEnums.CallForServiceHistory || Model.CallFor == eService.Common.AppEnums.CallForPendingNotif) {
            WriteLiteral("                <a class=\"first-page\" href=\"javascript:void(0);\"");
            // The first-page call passes only the CallFor value and no page number, unlike the
            // other three arrows.
            BeginWriteAttribute("onclick", " onclick=\"", 2240, "\"", 2292, 3);
            WriteAttributeValue("", 2250, "tech_dp.pageChangedSlate(\'", 2250, 26, true);
            WriteAttributeValue("", 2276, Model.CallFor, 2276, 14, false);
            WriteAttributeValue("", 2290, "\')", 2290, 2, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                    <i class=\"fa fa-angle-double-left\"></i>\r\n                </a>\r\n                <a class=\"prev-page\" href=\"javascript:void(0);\"");
            BeginWriteAttribute("onclick", " onclick=\"", 2442, "\"", 2520, 5);
            WriteAttributeValue("", 2452, "tech_dp.pageChangedSlate(\'", 2452, 26, true);
            WriteAttributeValue("", 2478, Model.CallFor, 2478, 14, false);
            WriteAttributeValue("", 2492, "\',", 2492, 2, true);
            // The " " prefix puts a space before the number, giving for example
            // tech_dp.pageChangedSlate('X', 3) on page 4.
            WriteAttributeValue(" ", 2494, (Model.CurrentPage - 1), 2495, 24, false);
            WriteAttributeValue("", 2519, ")", 2519, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                    <i class=\"fa fa-angle-left\"></i>\r\n                </a>\r\n");
                        }
                        else {
            WriteLiteral("                <a class=\"first-page\"");
            BeginWriteAttribute("href", " href=\"", 2685, "\"", 2710, 1);
            // Combines the base with the page-1 query string from prevPageQrystr.
            WriteAttributeValue("", 2692, prevPageURL + prevPageQrystr, 2692, 18, false);
            EndWriteAttribute();
            // app_comm.showLoader() runs on click, before the browser follows the href.
            WriteLiteral(" onclick=\"app_comm.showLoader();\"><i class=\"fa fa-angle-double-left\"></i></a>\r\n                <a class=\"prev-page\"");
            BeginWriteAttribute("href", " href=\"", 2826, "\"", 2855, 1);
            // Goes to page CurrentPage - 1 through nextPageQrystr.
            WriteAttributeValue("", 2833, prevPageURL + nextPageQrystr, 2833, 22, false);
            EndWriteAttribute();
            WriteLiteral(" onclick=\"app_comm.showLoader();\"><i class=\"fa fa-angle-left\"></i></a>\r\n");
                        }
                    }
            WriteLiteral("        <span class=\"page-numbers\">\r\n            ");
                // First record number on the page: with CurrentPage 3 and PageSize 10 this writes
                // 21.
                Write((((Model.CurrentPage - 1) * Model.PageSize) + 1));
            WriteLiteral("\r\n            ");
                // The label text comes from glob.GetCultureValue with the key "To"; "outOf" below
                // works the same way.
                Write(glob.GetCultureValue("To"));
            WriteLiteral(" ");
                // Last record number uses ActualRecordPerPage, so a short final page shows its
                // true end. With CurrentPage 3, PageSize 10 and 7 rows it writes 27, giving "21 To
                // 27 outOf" TotalItems.
                Write(((Model.CurrentPage - 1) * Model.PageSize) + Model.ActualRecordPerPage);
            WriteLiteral("\r\n            ");
                Write(glob.GetCultureValue("outOf"));
            WriteLiteral(" ");
                Write(Model.TotalItems);
            WriteLiteral("\r\n        </span>\r\n");
                    //Add Next and Last Page arrow
                    if(Model.CurrentPage<Model.TotalPages)
                    {
                        // Same four JavaScript modes as the backward arrows, with the same call
                        // shape.
                        if(Model.CallFor == eService.Common.AppEnums.CallForSegment || Model.CallFor == eService.Common.AppEnums.CallForTechnician || Model.CallFor == eService.Common.AppEnums.CallForServiceHistory || Model.CallFor == eService.Common.AppEnums.CallForPendingNotif) {
            WriteLiteral("                <a class=\"next-page\" href=\"javascript:void(0);\"");
            BeginWriteAttribute("onclick", " onclick=\"", 3604, "\"", 3682, 5);
            WriteAttributeValue("", 3614, "tech_dp.pageChangedSlate(\'", 3614, 26, true);
            WriteAttributeValue("", 3640, Model.CallFor, 3640, 14, false);
            WriteAttributeValue("", 3654, "\',", 3654, 2, true);
            // Asks tech_dp.pageChangedSlate for page CurrentPage + 1.
            WriteAttributeValue(" ", 3656, (Model.CurrentPage + 1), 3657, 24, false);
            WriteAttributeValue("", 3681, ")", 3681, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                    <i class=\"fa fa-angle-right\"></i>\r\n                </a>\r\n");
                            // The last-page arrow is written only when TotalPages is non-zero; the
                            // next arrow above has no such check.
                            if (Model.TotalPages != 0) {
            WriteLiteral("                    <a class=\"last-page\" href=\"javascript:void(0);\"");
            BeginWriteAttribute("onclick", " onclick=\"", 3895, "\"", 3968, 5);
            WriteAttributeValue("", 3905, "tech_dp.pageChangedSlate(\'", 3905, 26, true);
            WriteAttributeValue("", 3931, Model.CallFor, 3931, 14, false);
            WriteAttributeValue("", 3945, "\',", 3945, 2, true);
            // Passes TotalPages as the target page.
            WriteAttributeValue(" ", 3947, Model.TotalPages, 3948, 19, false);
            WriteAttributeValue("", 3967, ")", 3967, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <i class=\"fa fa-angle-double-right\"></i>\r\n                    </a>\r\n");
                            }
                        }
                        else {
            WriteLiteral("                <a class=\"next-page\"");
            BeginWriteAttribute("href", " href=\"", 4167, "\"", 4196, 1);
            // Goes to page CurrentPage + 1 through the query string held in nextPageURL.
            WriteAttributeValue("", 4174, prevPageURL + nextPageURL, 4174, 22, false);
            EndWriteAttribute();
            WriteLiteral(" onclick=\"app_comm.showLoader();\"><i class=\"fa fa-angle-right\"></i></a>\r\n");
                        if (Model.TotalPages != 0) {
            WriteLiteral("                    <a class=\"last-page\"");
            BeginWriteAttribute("href", " href=\"", 4375, "\"", 4405, 1);
            // Goes to page TotalPages through the query string held in lastPageURL.
            WriteAttributeValue("", 4382, prevPageURL + lastPageURL, 4382, 23, false);
            EndWriteAttribute();
            WriteLiteral(" onclick=\"app_comm.showLoader();\"><i class=\"fa fa-angle-double-right\"></i></a>\r\n");
                            }
                        }
                    }
                }
            WriteLiteral("</div>");
        }
        /// <summary>
        /// These properties are filled in through RazorInject before ExecuteAsync runs.
        /// _customQueryStringHelper builds the href query strings above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.EncryptQueryStringHelper _customQueryStringHelper { get; private set; }
        /// <summary>
        /// Supplies the "To" and "outOf" labels for the record range.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.GlobalLocalization glob { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<eService.Model.Common.Pager> Html { get; private set; }
    }
}
#pragma warning restore 1591
