/*
 * Renders a modal dialog where the user chooses which grid columns are shown or hidden. It has a
 * Segments tab, and a WorkOrder tab that is split into Header and Segment sub-lists. Each
 * ColumnUserCustomize in the model's lists goes into a Hidden list or a Show list. When the
 * IsUserCustomize string is "true", IsVisible decides; when it is "false", DefaultFlag decides.
 * Mandatory columns appear only in Show lists, as fixed div elements. Every label text comes from
 * the injected glob.GetCultureValue, and the buttons and closing script hand control to the
 * client-side seg_pan and custGrid objects.
 */
namespace AspNetCore
{
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using eService.Web;
    using eService.Model.Common;
    using eService.Web.Common;

    /// <summary>
    /// Links the page to the /Views/Shared/_CustomizeGrid.cshtml view path and records a SHA1
    /// checksum of that file.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"e6fb9c3de283d3dd583f98d63ac97cae551d31c7", @"/Views/Shared/_CustomizeGrid.cshtml")]
    public class Views_Shared__CustomizeGrid : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<eService.Model.Common.ColumnCustomizeGrid>
    {
        /// <summary>
        /// Writes the whole dialog to the page output in document order, so the order of the Write
        /// calls is the order of the HTML. The method awaits nothing, so all output is written
        /// before the returned task completes. If Model is null, only the hidden input, the modal
        /// frame and header, the empty body wrappers and the script are emitted.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Reads a string from session state through the injected accessor, which needs both an
            // active HttpContext and session middleware.
            string JsCssVersion = HttpContextAccessor.HttpContext.Session.GetString("eSPJsCssVer");
            // Flag input emitted before the modal markup, so it sits outside the dialog element.
            WriteLiteral("<input type=\"hidden\" id=\"hdnResetDefaultFlag\"");
            // The trailing 0 tells Razor that no WriteAttributeValue calls follow, so the
            // attribute renders as an empty value="" between the given prefix and suffix.
            BeginWriteAttribute("value", " value=\"", 327, "\"", 335, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\r\n<div class=\"modal-dialog modal-lg customizeGridModalWrap\" role=\"document\">\r\n    <div class=\"modal-content\">\r\n        <div class=\"modal-header\">\r\n            <h5 class=\"modal-title\">");
                              // Write HTML-encodes the localized title, so culture strings
                              // containing markup characters show as text rather than tags.
                              Write(glob.GetCultureValue("CustGrid"));

            WriteLiteral(@"</h5>
            <button type=""button"" class=""close"" data-dismiss=""modal"" onclick=""seg_pan.CloseCustomizeGrid();"" aria-label=""Close"">
                <span aria-hidden=""true"">&times;</span>
            </button>
        </div>
        <div class=""modal-body pt-0"">
            <div class=""workorderdetailsBody customizeGridWrap"">

");
                 // Everything from the tab strip to the Apply button depends on a model. A null
                 // model leaves the modal body empty apart from its wrapper divs.
                 if (Model != null)
                {

            WriteLiteral("                    <div class=\"tab-wrapper\">\r\n                        <ul class=\"nav nav-tabs list\" id=\"myTab\" role=\"tablist\">\r\n\r\n");
                             // Tab headers come only from LstEslate, and only for entries whose
                             // ColumnName is exactly "Segments" or "WorkOrder". A null list, or
                             // one with neither name, yields an empty tab strip, but both tab
                             // panes below are still rendered.
                             if (Model.LstEslate != null)
                            {
                                // Both names are tested separately per item, so an entry repeated
                                // in the list produces a repeated tab link with the same element
                                // id.
                                foreach (ColumnUserCustomize item in Model.LstEslate)
                                {
                                        if (item.ColumnName == "Segments")
                                        {

            // The Segments link is written as active and aria-selected true, matching the Segments
            // pane that is rendered "show active" further down.
            WriteLiteral("                                        <li class=\"nav-item\">\r\n                                            <a class=\"nav-link active\" id=\"segment-details\" data-toggle=\"tab\" href=\"#segmentDetails\"\r\n                                               role=\"tab\" aria-selected=\"true\">");
                                                                           Write(glob.GetCultureValue("Segments"));

            WriteLiteral("</a>\r\n                                        </li>\r\n");
                                        }
                                        if (item.ColumnName == "WorkOrder")
                                        {

            // The WorkOrder link starts inactive; its href targets the #workOrder pane written
            // later.
            WriteLiteral("                                        <li class=\"nav-item\">\r\n                                            <a class=\"nav-link\" id=\"warranty-tab\" data-toggle=\"tab\" href=\"#workOrder\" role=\"tab\"\r\n                                               aria-selected=\"false\">");
                                                               Write(glob.GetCultureValue("WorkOrder"));

            WriteLiteral("</a>\r\n                                        </li>\r\n");
                                        }
                                }
                            }

            WriteLiteral("                        </ul>\r\n                    </div>\r\n");

            // The panes are emitted unconditionally once Model exists, whatever LstEslate held,
            // and the Segments pane starts visible.
            WriteLiteral("                    <div class=\"tab-content\" id=\"myTabContent\">\r\n                        <!--Segment Details Tab Start-->\r\n                        <div class=\"tab-pane fade show active\" id=\"segmentDetails\" role=\"tabpanel\">\r\n                            <div class=\"customizedGridModalBody\">\r\n                                <div class=\"listContainer\">\r\n                                    <div class=\"list list1 segmentList\">\r\n                                        <h2>");
                                       Write(glob.GetCultureValue("Hide"));

            WriteLiteral("</h2>\r\n                                        <ul id=\"lstSegmentHidden\">\r\n");
                                             // LstSegmentTab must be non-null here, because Where
                                             // on a null sequence throws. Mandatory columns are
                                             // filtered out first, so they can never be listed as
                                             // hidden.
                                             foreach (ColumnUserCustomize item in Model.LstSegmentTab.Where(a => !a.IsMandate))
                                            {
                                                 // IsUserCustomize is compared as an exact string. A
                                                 // value such as "True" or null matches neither
                                                 // branch, and the item is left out of this list.
                                                 // Example: with "true" and IsVisible false, the item
                                                 // is written here; with "false" and DefaultFlag
                                                 // false, it is also written here.
                                                 if (Model.IsUserCustomize == "true" && item.IsVisible == false)
                                                {

            WriteLiteral("                                                    <li");
            // The count of 1 matches the single WriteAttributeValue that follows. Adding or
            // removing value parts requires changing that count.
            BeginWriteAttribute("id", " id=\"", 3382, "\"", 3400, 1);
// The final false marks ColumnId as a non-literal value, so it is HTML-encoded into the id
// attribute that identifies the column in the list.
WriteAttributeValue("", 3387, item.ColumnId, 3387, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                // The culture-specific column name is the visible
                                                                                                // text, while the id above carries the column
                                                                                                // identity.
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "false" && item.DefaultFlag == false)
                                                {

            // Reached only when IsUserCustomize is "false": a non-default column starts in the
            // hidden list even if its IsVisible says otherwise.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 3706, "\"", 3724, 1);
WriteAttributeValue("", 3711, item.ColumnId, 3711, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }

                                            }

            // The add and remove controls between the two lists are written with the disable
            // class; nothing on the server enables them.
            WriteLiteral("                                        </ul>\r\n                                    </div>\r\n                                    <div class=\"divActions\">\r\n                                        <span class=\"btnAction btnAdd disable\"></span>\r\n                                        <span class=\"btnAction btnRemove disable\"></span>\r\n                                    </div>\r\n                                    <div class=\"list list2 segmentList\">\r\n                                        <h2>");
                                       Write(glob.GetCultureValue("Show"));

            WriteLiteral("</h2>\r\n\r\n                                        <ul id=\"lstSegmentShow\">\r\n");
                                             // This list walks every segment column, including
                                             // mandatory ones. Each item takes at most one branch,
                                             // and IsMandate is tested first.
                                             foreach (ColumnUserCustomize item in Model.LstSegmentTab)
                                            {
                                                 // Mandatory columns become a div with the unsortable
                                                 // and disableItem classes instead of an li. A
                                                 // mandatory column is always in the Show list
                                                 // whatever its IsVisible or DefaultFlag values.
                                                 if (item.IsMandate == true)
                                                {

            WriteLiteral("                                                    <div");
            BeginWriteAttribute("id", " id=\"", 4768, "\"", 4786, 1);
WriteAttributeValue("", 4773, item.ColumnId, 4773, 13, false);

            EndWriteAttribute();
            WriteLiteral(" class=\"unsortable disableItem\">");
                                                                                                           Write(item.CultSpecColName);

            WriteLiteral("</div>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "true" && item.IsVisible == true)
                                                {

            // User-customized mode: a non-mandatory column that is visible shows here. It is the
            // mirror of the hidden-list rule, so each such column lands in exactly one of the two
            // lists.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 5312, "\"", 5330, 1);
WriteAttributeValue("", 5317, item.ColumnId, 5317, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "false" && item.DefaultFlag == true)
                                                {

            // Default mode: columns with DefaultFlag true show here. Together with the hidden-list
            // branch, each non-mandatory column is placed once, as long as IsUserCustomize is
            // "true" or "false".
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 5635, "\"", 5653, 1);
WriteAttributeValue("", 5640, item.ColumnId, 5640, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }

                                            }

            // The WorkOrder pane holds two list containers; the Header container starts with
            // activeTab. The two anchors call custGrid.SwitchHeaders with 'hdr' or 'seg' to move
            // between them.
            WriteLiteral("                                        </ul>\r\n                                    </div>\r\n                                </div>\r\n\r\n                            </div>\r\n\r\n                        </div>\r\n                        <!--WorkOrder Tab Start-->\r\n                        <div class=\"tab-pane fade\" id=\"workOrder\" role=\"tabpanel\">\r\n                            <div class=\"customizedGridModalBody woOrderTabWrap\">\r\n                                <div class=\"row justify-content-center\">\r\n                                    <div class=\"col woOrderTabs\">\r\n                                        <a onclick=\"custGrid.SwitchHeaders('hdr')\" href=\"#\" class=\"showHeaderList active\">");
                                                                                                                 Write(glob.GetCultureValue("Header"));

            WriteLiteral("</a>\r\n                                        <a onclick=\"custGrid.SwitchHeaders(\'seg\')\" href=\"#\" class=\"showSegmentList\">");
                                                                                              Write(glob.GetCultureValue("Segments"));

            WriteLiteral("</a>\r\n                                    </div>\r\n                                </div>\r\n                                <div class=\"listContainer headerList activeTab\">\r\n                                    <div class=\"list list1 serviceOrderList\">\r\n                                        <h2>");
                                       // The heading here uses the "Hidden" culture key, while the
                                       // Segments tab used "Hide".
                                       Write(glob.GetCultureValue("Hidden"));

            WriteLiteral(" </h2>\r\n                                        <ul id=\"lstOrderHeadHidden\">\r\n");
                                             // LstWorkOrderTab must be non-null. Only columns
                                             // whose SubType is exactly "Header" and which are not
                                             // mandatory are candidates. A column with any other
                                             // SubType appears in neither the Header nor the
                                             // Segment lists.
                                             foreach (ColumnUserCustomize item in Model.LstWorkOrderTab.Where(d => d.SubType == "Header" && !d.IsMandate))
                                            {
                                                 // Same visibility rule as the Segments tab:
                                                 // IsVisible decides in user-customized mode.
                                                 if (Model.IsUserCustomize == "true" && item.IsVisible == false)
                                                {

            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 7468, "\"", 7486, 1);
WriteAttributeValue("", 7473, item.ColumnId, 7473, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "false" && item.DefaultFlag == false)
                                                {

            // Default mode: non-default header columns start hidden.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 7792, "\"", 7810, 1);
WriteAttributeValue("", 7797, item.ColumnId, 7797, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }

                                            }

            // A second pair of add and remove controls, written disabled, serves the header lists.
            WriteLiteral("                                        </ul>\r\n                                    </div>\r\n                                    <div class=\"divActions\">\r\n                                        <span class=\"btnAction btnAdd disable\"></span>\r\n                                        <span class=\"btnAction btnRemove disable\"></span>\r\n                                    </div>\r\n                                    <div class=\"list list2 serviceOrderList\">\r\n                                        <h2>");
                                       Write(glob.GetCultureValue("Show"));

            WriteLiteral("</h2>\r\n                                        <ul id=\"lstOrderHeadShow\">\r\n");
                                             // All Header columns, mandatory ones included, are
                                             // walked for the Show list. Mandatory ones are
                                             // rendered as fixed divs first.
                                             foreach (ColumnUserCustomize item in Model.LstWorkOrderTab.Where(d => d.SubType == "Header"))
                                            {
                                                 // Mandatory header columns are always shown and
                                                 // rendered as non-sortable divs.
                                                 if (item.IsMandate == true)
                                                {

            WriteLiteral("                                                    <div");
            BeginWriteAttribute("id", " id=\"", 8895, "\"", 8913, 1);
WriteAttributeValue("", 8900, item.ColumnId, 8900, 13, false);

            EndWriteAttribute();
            WriteLiteral(" class=\"unsortable disableItem\">");
                                                                                                           Write(item.CultSpecColName);

            WriteLiteral("</div>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "true" && item.IsVisible == true)
                                                {

            // Visible header columns in user-customized mode.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 9439, "\"", 9457, 1);
WriteAttributeValue("", 9444, item.ColumnId, 9444, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "false" && item.DefaultFlag == true)
                                                {

            // Default header columns when the user has no customization.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 9762, "\"", 9780, 1);
WriteAttributeValue("", 9767, item.ColumnId, 9767, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }



                                            }

            // The Segment sub-list container has no activeTab class, so it starts hidden until
            // SwitchHeaders selects it.
            WriteLiteral("\r\n                                        </ul>\r\n                                    </div>\r\n                                </div>\r\n                                <div class=\"listContainer segmentList\">\r\n                                    <div class=\"list list1 serviceOrderList\">\r\n                                        <h2>");
                                       Write(glob.GetCultureValue("Hidden"));

            WriteLiteral("</h2>\r\n                                        <ul id=\"lstOrderSegHidden\">\r\n");
                                             // Same filter as the header lists, but for SubType
                                             // exactly "Segment". Again, mandatory columns are
                                             // kept out of the hidden list.
                                             foreach (ColumnUserCustomize item in Model.LstWorkOrderTab.Where(d => d.SubType == "Segment" && !d.IsMandate))
                                            {
                                                 // User-customized mode hides columns whose IsVisible
                                                 // is false.
                                                 if (Model.IsUserCustomize == "true" && item.IsVisible == false)
                                                {

            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 10758, "\"", 10776, 1);
WriteAttributeValue("", 10763, item.ColumnId, 10763, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "false" && item.DefaultFlag == false)
                                                {

            // Default mode hides columns whose DefaultFlag is false.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 11082, "\"", 11100, 1);
WriteAttributeValue("", 11087, item.ColumnId, 11087, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }

                                            }

            WriteLiteral("                                        </ul>\r\n                                    </div>\r\n                                    <div class=\"divActions\">\r\n                                        <span class=\"btnAction btnAdd disable\"></span>\r\n                                        <span class=\"btnAction btnRemove disable\"></span>\r\n                                    </div>\r\n                                    <div class=\"list list2 serviceOrderList\">\r\n                                        <h2>");
                                       Write(glob.GetCultureValue("Show"));

            WriteLiteral("</h2>\r\n                                        <ul id=\"lstOrderSegShow\">\r\n");
                                             // Every Segment-subtype work order column is
                                             // considered for the Show list.
                                             foreach (ColumnUserCustomize item in Model.LstWorkOrderTab.Where(d => d.SubType == "Segment"))
                                            {
                                                 // Mandatory segment columns are fixed divs that
                                                 // cannot be moved out of the Show list.
                                                 if (item.IsMandate == true)
                                                {

            WriteLiteral("                                                    <div");
            BeginWriteAttribute("id", " id=\"", 12183, "\"", 12201, 1);
WriteAttributeValue("", 12188, item.ColumnId, 12188, 13, false);

            EndWriteAttribute();
            WriteLiteral(" class=\"unsortable disableItem\">");
                                                                                                           Write(item.CultSpecColName);

            WriteLiteral("</div>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "true" && item.IsVisible == true)
                                                {

            // Visible segment columns in user-customized mode.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 12727, "\"", 12745, 1);
WriteAttributeValue("", 12732, item.ColumnId, 12732, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }
                                                else if (Model.IsUserCustomize == "false" && item.DefaultFlag == true)
                                                {

            // Default segment columns in default mode.
            WriteLiteral("                                                    <li");
            BeginWriteAttribute("id", " id=\"", 13050, "\"", 13068, 1);
WriteAttributeValue("", 13055, item.ColumnId, 13055, 13, false);

            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                Write(item.CultSpecColName);

            WriteLiteral("</li>\r\n");
                                                }

                                            }

            // The action area sits inside the tab content, below both panes, so it is shared by
            // both tabs.
            WriteLiteral(@"
                                        </ul>
                                    </div>
                                </div>

                            </div>
                        </div>
                        <div class=""col-12 custGridBtnAlign"">
                            <div class=""col-12 noteTxt mb-3"">");
                                                       Write(glob.GetCultureValue("CustGridMsg"));

            // Cancel calls the same seg_pan.CloseCustomizeGrid as the header close button.
            WriteLiteral("</div>\r\n                            <div class=\"col text-center mb-3\">\r\n                                <input type=\"button\" class=\"btn btn-secondary\" onclick=\"seg_pan.CloseCustomizeGrid();\"");
            // The prefix " value=" with an empty suffix writes the localized Cancel text directly
            // after the equals sign.
            BeginWriteAttribute("value", " value=", 13748, "", 13786, 1);
WriteAttributeValue("", 13755, glob.GetCultureValue("Cancel"), 13755, 31, false);

            EndWriteAttribute();
            WriteLiteral(" />\r\n");
                                 // Exactly one reset button with the id btnCustGridResetToDef is
                                 // written. Only an IsUserCustomize of exactly "false" selects the
                                 // green-styled variant; any other value, including null, takes
                                 // the else branch.
                                 if (Model.IsUserCustomize == "false")
                                {

            // Both variants call seg_pan.LoadCustomizeGrid with 'true'; they differ only in the
            // inline background colour.
            WriteLiteral("                                    <input type=\"button\" class=\"btn btn-primary ml-3\" id=\"btnCustGridResetToDef\" style=\"background-color:green;\" onclick=\"seg_pan.LoadCustomizeGrid(\'true\');\"");
            BeginWriteAttribute("value", " value=\"", 14087, "\"", 14130, 1);
WriteAttributeValue("", 14095, glob.GetCultureValue("RstDefault"), 14095, 35, false);

            EndWriteAttribute();
            WriteLiteral(" />\r\n");
                                }
                                else
                                {

            // Plain-styled reset button, used when the model is not in default mode.
            WriteLiteral("                                    <input type=\"button\" class=\"btn btn-primary ml-3\" id=\"btnCustGridResetToDef\" onclick=\"seg_pan.LoadCustomizeGrid(\'true\');\"");
            BeginWriteAttribute("value", " value=\"", 14401, "\"", 14444, 1);
WriteAttributeValue("", 14409, glob.GetCultureValue("RstDefault"), 14409, 35, false);

            EndWriteAttribute();
            WriteLiteral(" />\r\n");
                                }

            // Apply hands control to seg_pan.ApplyCustmizeGridData; the lists as written above are
            // its only server-side input.
            WriteLiteral("                                <input type=\"button\" class=\"btn btn-primary ml-3\" onclick=\"seg_pan.ApplyCustmizeGridData();\"");
            BeginWriteAttribute("value", " value=\"", 14609, "\"", 14647, 1);
WriteAttributeValue("", 14617, glob.GetCultureValue("Apply"), 14617, 30, false);

            EndWriteAttribute();
            WriteLiteral(" />\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n");
                }

            // Written whether or not Model is null. On document ready, custGrid.ElementTriggers
            // runs only while custGrid.IsIntDone is falsy. Draggable and SwitchHeaders('hdr') run
            // on every load, so the Header sub-list is selected each time the dialog renders.
            WriteLiteral(@"            </div>
        </div>
    </div>
</div>

<script>
    $(document).ready(function () {
        if (!custGrid.IsIntDone) {
            custGrid.ElementTriggers();
        }
        custGrid.Draggable();
        custGrid.SwitchHeaders('hdr');
    });
</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Localization source behind every GetCultureValue call in ExecuteAsync, for all headings,
        /// tab labels and button values.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.GlobalLocalization glob { get; private set; }
        /// <summary>
        /// Gives ExecuteAsync access to the current HttpContext and its session.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        /// <summary>
        /// The remaining injected members are the page's standard model-expression, URL,
        /// view-component, JSON and typed HTML helpers.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The HTML helper is typed to ColumnCustomizeGrid, the same model type the page renders.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<eService.Model.Common.ColumnCustomizeGrid> Html { get; private set; }
    }
}
#pragma warning restore 1591
