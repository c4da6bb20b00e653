/*
 * Renders a service-center picker for a ServiceCenterModel, choosing a layout by the string in
 * Model.CallFrom and then always adding one shared script block. ExecuteAsync walks
 * Model.ServiceCenterList and writes one checkbox or radio entry per center, labelled "description
 * (code)". Element ids, names and the arguments of the onclick and onchange handlers are built
 * from each center's code, so the client-side app_comm functions can find, filter, sort and
 * bulk-select the entries. Localized text comes from the injected glob property and validation
 * spans from the injected Html helper, and both must be set before ExecuteAsync runs. The
 * container ids written in each layout must match the ids named in the closing script.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #line 1 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
    
    #line default
    #line hidden
    #line 3 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
    
    #line default
    #line hidden
    #line 1 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
    using eService.Model.Common;
    
    #line default
    #line hidden
    #line 2 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
    using Microsoft.Extensions.Options;
    
    #line default
    #line hidden
    #line 2 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
    using Microsoft.AspNetCore.Http;
    
    #line default
    #line hidden
    /// <summary>
    /// Links the page class to its view path, together with a SHA1 checksum of that view's content.
    /// The hex string is identifying data and plays no part in rendering.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"e0035412fff5a26a78e26ca2aa1be51a9a38cf45", @"/Views/Shared/Components/ServiceCenter/Default.cshtml")]
    public class Views_Shared_Components_ServiceCenter_Default : Microsoft.AspNetCore.Mvc.Razor.RazorPage<eService.Model.Common.ServiceCenterModel>
    {
        /// <summary>
        /// Writes the whole response body in order. Each layout sits in its own independent if
        /// block rather than an else-if chain, but CallFrom can equal only one string, so at most
        /// one layout is written. A null or unrecognized CallFrom writes no layout, only the
        /// leading newline and the script. Model itself must not be null, because every branch
        /// reads Model.CallFrom.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#line 5 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
 // The string comparisons are ordinal and case-sensitive, so "sclist" or "ALL" fall through to no
 // layout. These five values share one checkbox layout, and "manualalloc" is the only one that
 // also changes column widths, ids and handler names inside it.
 if (Model.CallFrom == "SCList" || Model.CallFrom == "All" || Model.CallFrom == "editOrgHoliday" || Model.CallFrom == "editUser" || Model.CallFrom == "manualalloc")
{

#line default
#line hidden
            // The loader div starts hidden through d-none. The outer box gets the id SCBox in this
            // layout and in the RadioSCList layout.
            WriteLiteral(@"    <div class=""masterformBox listBox"" id=""SCBox"">
        <div class=""Sectionloader d-none"" id=""LoaderSC""><i class=""fa fa-spinner fa-spin""></i></div>
        <div class=""formtitle corrersponding-centers"">");
#line 8 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                             // Write HTML-encodes the localized title before
                                             // adding it. The required-field asterisk follows it
                                             // as a fixed literal.
                                             Write(glob.GetCultureValue("SelectServiceCenter"));

#line default
#line hidden
            WriteLiteral("<span class=\"text-danger\"> *</span></div>\r\n        <div class=\"serviceCentersWrapper\">\r\n            <div class=\"filterCenters\">\r\n                <div class=\"form-inline row\">\r\n                    <div");
            // BeginWriteAttribute takes the attribute's prefix and suffix text plus the number of
            // value parts that follow (here 3). That count must match the WriteAttributeValue
            // calls made before EndWriteAttribute.
            BeginWriteAttribute("class", " class=\"", 724, "\"", 808, 3);
            WriteAttributeValue("", 732, "form-group", 732, 10, true);
            WriteAttributeValue(" ", 742, Model.CallFrom == "manualalloc" ? "col-md-4" : "col-md-3", 743, 60, false);
            WriteAttributeValue(" ", 803, "pr-0", 804, 5, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
#line 13 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                         // The select-all checkbox is written only when the list has at least one
                         // center. With zero centers the search box and an empty list container
                         // are still written. ServiceCenterList must be non-null here, because
                         // Count() is called on it directly.
                         if (Model.ServiceCenterList.Count() > 0)
                        {

#line default
#line hidden
            WriteLiteral(@"                            <div class=""form-check"">
                                <input class=""checkbox-custom"" type=""checkbox"" id=""selectAllSC"" name=""selectAllSC"" value=""All""");
            // The onchange attribute has a single computed part, so the handler name comes
            // entirely from the expression below.
            BeginWriteAttribute("onchange", " \r\n                                       onchange=\"", 1087, "\"", 1247, 1);
#line 16 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// The "All" and "manualalloc" callers get the plain ChkAll(this) handler. "SCList",
// "editOrgHoliday" and "editUser" get app_comm.ChkAllSC(this). Either way the select-all checkbox
// keeps the id selectAllSC that the script at the end looks up.
WriteAttributeValue("", 1139, (Model.CallFrom=="All" || Model.CallFrom=="manualalloc") ? "ChkAll(this)" : "app_comm.ChkAllSC(this)", 1139, 108, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                                <label class=\"checkbox-custom-label\" id=\"lblAll\" for=\"selectAllSC\">\r\n                                    ");
#line 18 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                               Write(glob.GetCultureValue("SelectAll"));

#line default
#line hidden
            WriteLiteral("\r\n                                </label>\r\n                            </div>\r\n");
#line 21 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                        }

#line default
#line hidden
            WriteLiteral("                    </div>\r\n                    <div");
            BeginWriteAttribute("class", " class=\"", 1581, "\"", 1665, 3);
            WriteAttributeValue("", 1589, "form-group", 1589, 10, true);
            WriteAttributeValue(" ", 1599, Model.CallFrom == "manualalloc" ? "col-md-7" : "col-md-8", 1600, 60, false);
            WriteAttributeValue(" ", 1660, "pr-0", 1661, 5, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <div class=\"tabSearch has-clear\">\r\n                            <input type=\"text\" class=\"form-control\" id=\"searchSCFilter\"");
            BeginWriteAttribute("placeholder", "\r\n                                   placeholder=\"", 1815, "\"", 1897, 1);
#line 26 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// The placeholder is a computed, non-literal part, so the localized text is HTML-encoded inside
// the attribute.
WriteAttributeValue("", 1865, glob.GetCultureValue("SchBySC"), 1865, 32, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onkeyup", " onkeyup=\"", 1898, "\"", 2010, 3);
            WriteAttributeValue("", 1908, "app_comm.SearchInDivList(\'", 1908, 26, true);
#line 26 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 1934, Model.CallFrom == "manualalloc" ? "manualalloc" : "", 1934, 57, false);

#line default
#line hidden
            WriteAttributeValue("", 1991, "serCen\',this.value)", 1991, 19, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                            <span class=\"form-control-clear d-none\"");
            // The clear icon calls the same search function with an empty string, on the same
            // container id, so clicking it shows the filtered entries again.
            BeginWriteAttribute("onclick", " onclick=\"", 2081, "\"", 2185, 3);
            WriteAttributeValue("", 2091, "app_comm.SearchInDivList(\'", 2091, 26, true);
#line 27 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 2117, Model.CallFrom == "manualalloc" ? "manualalloc" : "", 2117, 57, false);

#line default
#line hidden
            WriteAttributeValue("", 2174, "serCen\',\'\')", 2174, 11, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-times\" aria-hidden=\"true\"></i></span>\r\n                        </div>\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n            <div class=\"serviceCenterList pl-0 scrollbar-inner\"");
            // The container id is "manualallocserCen" or "serCen". The script at the end calls
            // UpdateSelectAll and SortDivList on both names, so whichever one is written here gets
            // initialized. Renaming either one means changing the script and the search handlers
            // together.
            BeginWriteAttribute("id", " id=\"", 2411, "\"", 2479, 2);
#line 32 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 2416, Model.CallFrom == "manualalloc" ? "manualalloc" : "", 2416, 57, false);

#line default
#line hidden
            WriteAttributeValue("", 2473, "serCen", 2473, 6, true);
            EndWriteAttribute();
            WriteLiteral(" name=\"serviceCenter\">\r\n");
#line 33 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                 // Centers are sorted by description with the default string comparer. OrderBy is
                 // stable, so centers with equal descriptions keep their list order. ToList
                 // materializes the sorted copy before the loop, and the model's list itself is
                 // not reordered.
                 foreach (var item in Model.ServiceCenterList.OrderBy(x => x.ServCntrDesc).ToList())
                {

#line default
#line hidden
            WriteLiteral("                    <div class=\"form-check mb-2 pl-0\"");
            BeginWriteAttribute("id", " id=\"", 2678, "\"", 2700, 2);
            // The wrapper id is "li|" followed by the untrimmed code. For a code "SC01" it is
            // "li|SC01".
            WriteAttributeValue("", 2683, "li|", 2683, 3, true);
#line 35 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 2686, item.ServCntr, 2686, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <input type=\"checkbox\" class=\"checkbox-custom\"");
            // The checked attribute has exactly one value part. When that value is the Boolean
            // false, the Razor attribute writer leaves the attribute out entirely, and true writes
            // checked="checked". This is why the box is not always rendered as checked.
            BeginWriteAttribute("checked", " checked=\"", 2774, "\"", 2798, 1);
#line 36 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 2784, item.Selected, 2784, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 2799, "\"", 2825, 1);
#line 36 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// In this layout the checkbox value is the center description, not its code. The code reaches
// client code only through the id and the onclick arguments.
WriteAttributeValue("", 2807, item.ServCntrDesc, 2807, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            // The onclick attribute has seven parts, alternating literal quote and comma text with
            // three computed values. For code SC01, description North and company C1 it produces
            // FillDefaultCompanySC('SC01','North','C1',this);.
            BeginWriteAttribute("onclick", "\r\n                               onclick=\"", 2826, "\"", 2949, 7);
            WriteAttributeValue("", 2868, "FillDefaultCompanySC(\'", 2868, 22, true);
#line 37 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 2890, item.ServCntr, 2890, 14, false);

#line default
#line hidden
            WriteAttributeValue("", 2904, "\',\'", 2904, 3, true);
#line 37 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// The description is null-coalesced to empty and JavaScript-encoded, so characters such as a
// single quote become escapes and cannot end the quoted argument. Because the part is non-literal,
// the result is then HTML-encoded for the attribute as well.
WriteAttributeValue("", 2907, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(item.ServCntrDesc ?? string.Empty), 2907, 18, false);

#line default
#line hidden
            WriteAttributeValue("", 2925, "\',\'", 2925, 3, true);
#line 37 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// The company value goes through the same null-coalescing and JavaScript encoding as the
// description above.
WriteAttributeValue("", 2928, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(item.Company ?? string.Empty), 2928, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 2941, "\',this);", 2941, 8, true);
            EndWriteAttribute();
            // This layout uses the checkbox name "sercenterlist", the same name the SCPopup layout
            // uses for its entries.
            WriteLiteral("\r\n                               name=\"sercenterlist\"");
            BeginWriteAttribute("id", " id=\"", 3003, "\"", 3099, 1);
#line 38 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// The checkbox id is the trimmed code, prefixed with "ma" for manualalloc. The code "SC01  " gives
// "maSC01" there and "SC01" otherwise. ServCntr must be non-null, because Trim is called on it.
WriteAttributeValue("", 3008, Model.CallFrom=="manualalloc" ? "ma" + item.ServCntr.Trim() : item.ServCntr.Trim(), 3008, 91, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" />\r\n                        <label");
            BeginWriteAttribute("for", " for=\"", 3135, "\"", 3232, 1);
#line 39 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 3141, Model.CallFrom=="manualalloc" ? "ma" + item.ServCntr.Trim() : item.ServCntr.Trim(), 3141, 91, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"checkbox-custom-label\">");
#line 39 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                            // The label reads as the description followed by the
                                                                                                                            // code in parentheses, for example "North (SC01)".
                                                                                                                            // Both values are HTML-encoded by Write.
                                                                                                                            Write(item.ServCntrDesc);

#line default
#line hidden
            WriteLiteral(" (");
#line 39 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                                               Write(item.ServCntr);

#line default
#line hidden
            WriteLiteral(")</label>\r\n                    </div>\r\n");
#line 41 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                }

#line default
#line hidden
            WriteLiteral(@"            </div>
        </div>
    </div>
");
#line 44 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// Writes a validation message tied to the "ServiceCenter" model-state key, using the localized
// text, with class invalid-feedback and id ErrServiceCenter. It comes after the list's closing
// divs but is still inside this layout's if block.
Write(Html.ValidationMessage("ServiceCenter", glob.GetCultureValue("ComSCValidationMsg"), new { @class = "invalid-feedback", id = "ErrServiceCenter" }));

#line default
#line hidden
#line 44 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                                                                                       
}

#line default
#line hidden
#line 46 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
 // The popup layout has no title box and no required marker. It writes a search box, a select-all
 // entry and the center list directly.
 if (Model.CallFrom == "SCPopup")
{

#line default
#line hidden
            // The search handler here is fixed to the container id ServiceCenters, which is
            // written further down in the same literal.
            WriteLiteral(@"    <div class=""Sectionloader d-none"" id=""LoaderSC""><i class=""fa fa-spinner fa-spin""></i></div>
    <div class=""searchSC mb-4"">
        <div class=""has-clear"">
            <input type=""text"" class=""form-control searchFormcontrol"" id=""searchSC"" onkeyup=""app_comm.SearchInDivList('ServiceCenters',this.value)""");
            BeginWriteAttribute("placeholder", " placeholder=\'", 3910, "\'", 3956, 1);
#line 49 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 3924, glob.GetCultureValue("SchBySC"), 3924, 32, false);

#line default
#line hidden
            EndWriteAttribute();
            // Unlike the other checkbox layouts, the "all" select entry here is part of a fixed
            // literal. It is written even when ServiceCenterList is empty, and its onchange passes
            // 'all' for both the list name and the select-all id, with mode 'both'.
            WriteLiteral(" />\r\n            <span class=\"form-control-clear d-none\" onclick=\"app_comm.SearchInDivList(\'ServiceCenters\',\'\')\"><i class=\"fa fa-times\" aria-hidden=\"true\"></i></span>\r\n        </div>\r\n    </div>\r\n    <div class=\"serviceCenterList scrollbar-inner\" id=\"ServiceCenters\" name=\"ServiceCenters\">\r\n        <div class=\"form-check pl-0 mb-2\" id=\"ALLli\" name=\"ALLli\">\r\n            <input type=\"checkbox\" class=\"checkbox-custom\" name=\"all\" id=\"all\" value=\"all\" onchange=\"app_comm.UpdateChkbxList(this,\'all\',\'all\',\'both\')\" />\r\n            <label id=\"lblAll\" for=\"all\" class=\"checkbox-custom-label\">");
#line 53 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                           Write(glob.GetCultureValue("SelectAll"));

#line default
#line hidden
            WriteLiteral("</label>\r\n        </div>\r\n\r\n");
#line 56 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
         foreach (var s in Model.ServiceCenterList.OrderBy(a => a.ServCntrDesc))
        {

#line default
#line hidden
            WriteLiteral("            <div class=\"form-check mb-2 pl-0\"");
            BeginWriteAttribute("id", " id=\"", 4746, "\"", 4775, 2);
            WriteAttributeValue("", 4751, "li|", 4751, 3, true);
#line 58 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// Every id, value and for in this layout uses the trimmed code. The wrapper id, the checkbox id
// and value, and the label target therefore agree even when the stored code has trailing spaces.
WriteAttributeValue("", 4754, s.ServCntr.Trim(), 4754, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                <input type=\"checkbox\" class=\"checkbox-custom\"");
            BeginWriteAttribute("id", " id=\"", 4841, "\"", 4867, 1);
#line 59 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 4846, s.ServCntr.Trim(), 4846, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 4868, "\"", 4897, 1);
#line 59 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 4876, s.ServCntr.Trim(), 4876, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("checked", " checked=\"", 4898, "\"", 4922, 1);
#line 59 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 4908, s.Selected, 4908, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            // Each entry's onchange passes the group name sercenterlist, the select-all id all and
            // the mode 'both' to app_comm.UpdateChkbxList, matching the arguments the "all" box
            // uses.
            WriteLiteral(" name=\"sercenterlist\" onchange=\"app_comm.UpdateChkbxList(this,\'sercenterlist\',\'all\',\'both\')\" />\r\n                <label");
            BeginWriteAttribute("for", " for=\"", 5042, "\"", 5069, 1);
#line 60 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 5048, s.ServCntr.Trim(), 5048, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"checkbox-custom-label\">");
#line 60 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                 Write(s.ServCntrDesc);

#line default
#line hidden
            WriteLiteral(" (");
#line 60 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                               Write(s.ServCntr.Trim());

#line default
#line hidden
            WriteLiteral(")</label>\r\n            </div>\r\n");
#line 62 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
        }

#line default
#line hidden
            WriteLiteral("    </div>\r\n");
#line 64 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
}

#line default
#line hidden
            WriteLiteral("\r\n");
#line 66 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
 // This layout allows a single selection. All radios share the name "manual", so checking one
 // clears the others in the browser.
 if (Model.CallFrom == "RadioSCList")
{

#line default
#line hidden
            WriteLiteral(@"    <div class=""masterformBox"" id=""SCBox"">
        <div class=""Sectionloader display-none"" id=""LoaderSC""><i class=""fa fa-spinner fa-spin""></i></div>
        <div class=""formtitle corrersponding-centers"">");
#line 69 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                 Write(glob.GetCultureValue("SelectServiceCenter"));

#line default
#line hidden
            WriteLiteral(@"<span class=""text-danger""> * </span></div>
        <div class=""serviceCentersWrapper"">
            <div class=""filterCenters"">
                <div class=""form-inline row"">
                    <div class=""form-group col-11 pr-0"">
                        <div class=""filtersearch-bar has-clear"">
                            ");
#line 74 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                       // Html.TextBox writes an input named SearchSC with an empty value and
                       // format, plus the given attributes. The search handler targets the
                       // ServiceCenters container written a few lines below.
                       Write(Html.TextBox("SearchSC", "", "", new { @onkeyup = "app_comm.SearchInDivList('ServiceCenters',this.value)", @class="form-control", @placeholder= glob.GetCultureValue("SchBySC") }));

#line default
#line hidden
            WriteLiteral("\r\n                            <span class=\"form-control-clear d-none\"><i onclick=\"app_comm.SearchInDivList(\'ServiceCenters\',\'\');\" class=\"fa fa-times\" aria-hidden=\"true\"></i></span>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"serviceCenterList\">\r\n                <div id=\"ServiceCenters\" name=\"ServiceCenters\" class=\"serviceCenterList scrollbar-inner\">\r\n");
#line 80 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                     // Sorted by description, like the other list layouts except "segment" and
                     // "technician".
                     foreach (var item in Model.ServiceCenterList.OrderBy(a=>a.ServCntrDesc))
                    {

#line default
#line hidden
            WriteLiteral("                        <div class=\"form-check pl-0 mb-2\"");
            // This attribute has zero value parts, so only its prefix and suffix are written and
            // each wrapper gets an empty id.
            BeginWriteAttribute("id", " id=\"", 6751, "\"", 6756, 0);
            EndWriteAttribute();
            WriteLiteral(">\r\n                            <input type=\"radio\" class=\"radio-custom\" name=\"manual\"");
            BeginWriteAttribute("id", " id=\"", 6842, "\"", 6861, 1);
#line 82 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// The radio's id and value are the untrimmed code. The onclick handler receives that id as its
// second argument, so fillSc gets the code directly.
WriteAttributeValue("", 6847, item.ServCntr, 6847, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 6862, "\"", 6884, 1);
#line 82 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 6870, item.ServCntr, 6870, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("checked", " checked=\"", 6885, "\"", 6909, 1);
#line 82 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 6895, item.Selected, 6895, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" onclick=\"app_comm.fillSc(this.checked,this.id)\" /> <label class=\"radio-custom-label\"");
            BeginWriteAttribute("for", " for=\"", 6995, "\"", 7015, 1);
#line 82 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 7001, item.ServCntr, 7001, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">");
#line 82 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                                  Write(item.ServCntrDesc);

#line default
#line hidden
            WriteLiteral(" (");
#line 82 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                                                   Write(item.ServCntr);

#line default
#line hidden
            WriteLiteral(")</label>\r\n                        </div>\r\n");
#line 84 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                    }

#line default
#line hidden
            WriteLiteral("                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
#line 88 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
Write(Html.ValidationMessage("ServiceCenter", glob.GetCultureValue("SelectServCen"), new { @class = "invalid-feedback", id = "ErrSC" }));

#line default
#line hidden
#line 88 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                                                                     
}

#line default
#line hidden
#line 90 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
 // The "segment" layout writes an unordered list and keeps the model's list order, because it does
 // not sort.
 if (Model.CallFrom == "segment")
{

#line default
#line hidden
            WriteLiteral(@"<div>
    <div class=""serviceCentersWrapper ps"">
        <div class=""filterCenters mt-1"">
            <div class=""formtitle"">");
#line 93 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                              Write(glob.GetCultureValue("SelectSC"));

#line default
#line hidden
            WriteLiteral("</div>\r\n            <div class=\"form-inline\">\r\n                <div class=\"form-group col-md-5 pr-0 pl-0\">\r\n");
#line 95 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                     // The select-all box here has the id selectAllSC, the same id as in the first
                     // layout. It controls the checkboxes named sercenterlistSO through
                     // app_comm.ChkAllList.
                     if (Model.ServiceCenterList.Count() > 0)
                    {

#line default
#line hidden
            WriteLiteral(@"                        <div class=""form-check"">
                            <input class=""checkbox-custom"" type=""checkbox"" id=""selectAllSC"" name=""selectAllSC"" value=""All"" onchange=""app_comm.ChkAllList(this,'sercenterlistSO','selectAllSC')"">
                            <label class=""checkbox-custom-label"" id=""lblAll"" for=""selectAllSC"">
                                ");
#line 98 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                           Write(glob.GetCultureValue("SelectAll"));

#line default
#line hidden
            WriteLiteral("\r\n                            </label>\r\n                        </div>\r\n");
#line 100 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                    }

#line default
#line hidden
            // The search box and its wrapper both call app_comm.SearchInLiList with the list id
            // segmentSerCen and the select-all id. The clear icon passes this.value from the span
            // rather than an empty string.
            WriteLiteral("                </div>\r\n\r\n                <div class=\"col-md-7\">\r\n                    <div class=\"tabSearch has-clear\" onclick=\"app_comm.SearchInLiList(\'segmentSerCen\',\'selectAllSC\',this.value);\">\r\n                        <input type=\"text\" class=\"form-control\" id=\"searchSCFilter\" onkeyup=\"app_comm.SearchInLiList(\'segmentSerCen\',\'selectAllSC\',this.value);\"");
            BeginWriteAttribute("placeholder", "\r\n                               placeholder=\"", 8583, "\"", 8661, 1);
#line 106 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 8629, glob.GetCultureValue("SchBySC"), 8629, 32, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <span class=\"form-control-clear d-none\" onclick=\"app_comm.SearchInLiList(\'segmentSerCen\',\'selectAllSC\',this.value);\"><i class=\"fa fa-times\" aria-hidden=\"true\"></i></span>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <ul class=\"serviceCenterWrap pl-0 scrollbar-inner\" id=\"segmentSerCen\" name=\"segmentServiceCenter\">\r\n");
#line 112 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
             // Entries are written only for a non-null, non-empty list. Otherwise the ul is left
             // empty, but the surrounding markup is still written.
             if (Model.ServiceCenterList!= null  && Model.ServiceCenterList.Count > 0)
            {
                foreach (var item in Model.ServiceCenterList)
                {

#line default
#line hidden
            WriteLiteral("                    <li class=\"form-check mb-2 pl-0\"");
            BeginWriteAttribute("id", " id=\"", 9295, "\"", 9317, 2);
            WriteAttributeValue("", 9300, "li|", 9300, 3, true);
#line 115 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 9303, item.ServCntr, 9303, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <input type=\"checkbox\" class=\"checkbox-custom\"");
            BeginWriteAttribute("checked", " checked=\"", 9391, "\"", 9415, 1);
#line 116 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 9401, item.Selected, 9401, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            // Each checkbox's onclick passes the group name sercenterlistSO, the select-all id
            // selectAllSC and the mode 'list' to app_comm.UpdateChkbxList.
            WriteLiteral("\r\n                               onclick=\"app_comm.UpdateChkbxList(this,\'sercenterlistSO\',\'selectAllSC\',\'list\');\"\r\n                               name=\"sercenterlistSO\"");
            BeginWriteAttribute("id", " id=\"", 9584, "\"", 9603, 1);
#line 118 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 9589, item.ServCntr, 9589, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 9604, "\"", 9630, 1);
#line 118 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
// As in the first layout, the posted value is the description, while the id and the label target
// use the untrimmed code.
WriteAttributeValue("", 9612, item.ServCntrDesc, 9612, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" />\r\n                        <label");
            BeginWriteAttribute("for", " for=\"", 9666, "\"", 9686, 1);
#line 119 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 9672, item.ServCntr, 9672, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"checkbox-custom-label\">");
#line 119 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                               Write(item.ServCntrDesc);

#line default
#line hidden
            WriteLiteral(" (");
#line 119 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                             Write(item.ServCntr);

#line default
#line hidden
            WriteLiteral(")</label>\r\n                    </li>\r\n");
#line 121 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                }
            }

#line default
#line hidden
            WriteLiteral("        </ul>\r\n    </div>\r\n</div>\r\n");
#line 125 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
}

#line default
#line hidden
            WriteLiteral("\r\n");
#line 126 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
 // The "technician" layout mirrors "segment" but uses its own names: checkAllSCTech,
 // sercenterlistTech and techSerCen. This keeps its elements separate from the segment list's
 // selectAllSC and sercenterlistSO.
 if (Model.CallFrom == "technician")
{

#line default
#line hidden
            WriteLiteral(@"<div class=""serviceCentersWrapper ps"">
    <div class=""filterCenters masterformBox mt-3"">
        <div class=""formtitle"">");
#line 128 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                          Write(glob.GetCultureValue("SelectSC"));

#line default
#line hidden
            WriteLiteral("</div>\r\n        <div class=\"row mb-3\">\r\n            <div class=\"col-md-6 selectAllServiceCenters\">\r\n");
#line 130 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                 // The select-all box is written only when at least one center exists, and its
                 // change handler targets the sercenterlistTech group.
                 if (Model.ServiceCenterList.Count() > 0)
                {

#line default
#line hidden
            WriteLiteral("                    <input class=\"checkbox-custom\" type=\"checkbox\" id=\"checkAllSCTech\" name=\"checkAllSCTech\" value=\"All\" onchange=\"app_comm.ChkAllList(this,'sercenterlistTech','checkAllSCTech')\">\r\n                    <label class=\"checkbox-custom-label\" id=\"lblAll\" for=\"checkAllSCTech\">\r\n                        ");
#line 133 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                   Write(glob.GetCultureValue("SelectAll"));

#line default
#line hidden
            WriteLiteral("\r\n                    </label>\r\n");
#line 135 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                }

#line default
#line hidden
            WriteLiteral("            </div>\r\n            <div class=\"col-md-6\">\r\n                <div class=\"tabSearch has-clear\" onclick=\"app_comm.SearchInLiList(\'techSerCen\',\'checkAllSCTech\',this.value);\">\r\n                    <input type=\"text\" class=\"form-control\" id=\"searchSCFilterTech\" onkeyup=\"app_comm.SearchInLiList(\'techSerCen\',\'checkAllSCTech\',this.value);\"");
            BeginWriteAttribute("placeholder", "\r\n                           placeholder=\"", 10984, "\"", 11058, 1);
#line 139 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 11026, glob.GetCultureValue("SchBySC"), 11026, 32, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                    <span class=\"form-control-clear d-none\" onclick=\"app_comm.SearchInLiList(\'techSerCen\',\'checkAllSCTech\',this.value);\"><i class=\"fa fa-times\" aria-hidden=\"true\"></i></span>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"serviceCenterWrap showScroll scrollbar-inner\">\r\n            <ul id=\"techSerCen\" name=\"techserviceCenter\">\r\n");
#line 145 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                 // Iterates in model order without sorting and without a null check, so
                 // ServiceCenterList must be non-null here.
                 foreach (var item in Model.ServiceCenterList)
                {

#line default
#line hidden
            WriteLiteral("                    <li class=\"form-check mb-2 pl-0\"");
            BeginWriteAttribute("id", " id=\"", 11576, "\"", 11602, 2);
            // Prefixing the list item with "liTech|" and the checkbox with "tech_" gives
            // "liTech|SC01" and "tech_SC01" for code SC01. These ids differ from the "li|" and
            // plain-code ids used by the other layouts.
            WriteAttributeValue("", 11581, "liTech|", 11581, 7, true);
#line 147 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 11588, item.ServCntr, 11588, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <input type=\"checkbox\"");
            BeginWriteAttribute("id", " id=\"", 11652, "\"", 11676, 2);
            WriteAttributeValue("", 11657, "tech_", 11657, 5, true);
#line 148 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 11662, item.ServCntr, 11662, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("checked", " checked=\"", 11677, "\"", 11701, 1);
#line 148 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 11687, item.Selected, 11687, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral("\r\n                               onclick=\"app_comm.UpdateChkbxList(this,\'sercenterlistTech\',\'checkAllSCTech\',\'list\');\"\r\n                               name=\"sercenterlistTech\"");
            // In this layout the posted value is the untrimmed code rather than the description.
            BeginWriteAttribute("value", " value=\"", 11877, "\"", 11899, 1);
#line 150 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 11885, item.ServCntr, 11885, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"checkbox-custom\" />\r\n                        <label");
            BeginWriteAttribute("for", " for=\"", 11959, "\"", 11984, 2);
            WriteAttributeValue("", 11965, "tech_", 11965, 5, true);
#line 151 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
WriteAttributeValue("", 11970, item.ServCntr, 11970, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"checkbox-custom-label\">");
#line 151 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                      Write(item.ServCntrDesc);

#line default
#line hidden
            WriteLiteral(" (");
#line 151 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                                                                                                                    Write(item.ServCntr);

#line default
#line hidden
            WriteLiteral(")</label>\r\n                    </li>\r\n");
#line 153 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
                }

#line default
#line hidden
            WriteLiteral("            </ul>\r\n        </div>\r\n    </div>\r\n</div>\r\n");
#line 157 "/Views/Shared/Components/ServiceCenter/Default.cshtml"
}

#line default
#line hidden
            // The script is written for every CallFrom value, including ones that produced no
            // layout. It binds a click on .filterBySC to show .filterBySCPopup and sets up the
            // clear icons right away. On document ready it syncs the select-all boxes and sorts
            // both possible first-layout containers, then applies the scrollbar plugin and
            // placeholder toggling. A document mouseup hides the popup whenever the click lands
            // outside it.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    $(\'.filterBySC\').click(function () {\r\n        $(\'.filterBySCPopup\').show();\r\n    });\r\n    app_comm.IntClearIcon();\r\n    $(document)\r\n        .ready(function () {\r\n            app_comm.UpdateSelectAll(\'serCen\', \'selectAllSC\');\r\n            app_comm.UpdateSelectAll(\'manualallocserCen\', \'selectAllSC\');\r\n            app_comm.UpdateSelectAll(\'ServiceCenters\', \'all\');\r\n            $(\'.scrollbar-inner\').scrollbar();\r\n            $(\"[placeholder]\").togglePlaceholder();\r\n            app_comm.SortDivList(\'serCen\', \'selectAllSC\');\r\n            app_comm.SortDivList(\'manualallocserCen\', \'selectAllSC\');\r\n        })\r\n        .mouseup(function (e) {\r\n            var container = $(\".filterBySCPopup\");\r\n            if (!container.is(e.target) && container.has(e.target).length === 0) {\r\n                container.hide();\r\n            }\r\n        });\r\n</script>\r\n\r\n");
        }
        /// <summary>
        /// Supplies GetCultureValue, which every label, placeholder and validation message here
        /// uses to look up text by key. RazorInject means the property is filled from dependency
        /// injection before the page runs, and the private setter keeps page code from replacing
        /// it.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.GlobalLocalization glob { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The model-typed HTML helper is used here only for the two validation messages and the
        /// RadioSCList search text box.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<eService.Model.Common.ServiceCenterModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
