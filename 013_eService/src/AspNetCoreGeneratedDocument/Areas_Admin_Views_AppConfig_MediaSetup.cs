/*
 * Renders the admin Media Setup page from a list of ApplicationConfiguration key/value entries.
 * ExecuteAsync writes the whole page in one pass: it checks the View right from ViewData, chooses
 * a validation script by environment, builds a form that posts to AppConfig/Update, and looks up
 * specific keys in the model to fill the form fields. Four upload limits are editable and use
 * fixed posted indexes 0 to 3, which the embedded JavaScript relies on for its empty-value and
 * range checks. The file-type lists are shown read-only. Success or error text stored in TempData
 * is shown as a toast when the page loads.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Rendering;
    #line 1 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
    using Microsoft.AspNetCore.Html;

    #line default
    #line hidden
    #line 2 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
    using eService.Web.Common;

    #line default
    #line hidden
    #line 3 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
    using System.Data;

    #line default
    #line hidden
    #line 4 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
    using eService.Model.Master;

    #line default
    #line hidden
    /// <summary>
    /// Pairs this class with /Areas/Admin/Views/AppConfig/MediaSetup.cshtml through a SHA256
    /// checksum of that file, so the Razor hosting layer can tell whether the class matches the
    /// current view source.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"ec5105529d028a5cc3dd0e47553e19dffbe829ecd56bfb3125dec6cb275457df", @"/Areas/Admin/Views/AppConfig/MediaSetup.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/AppConfig/MediaSetup.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Admin_Views_AppConfig_MediaSetup : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<eService.Model.Master.ApplicationConfiguration>>
    {
        /// <summary>
        /// Holds the execution context of the tag helper element being rendered. It is set by each
        /// Begin call on the scope manager and replaced by the matching End call, so at any moment
        /// it refers to the innermost open element.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner is shared by every tag helper element on the page. RunAsync runs the helpers
        /// registered on the current execution context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Scratch buffer for rendering tag helper attribute values. It is declared here for that
        /// purpose but nothing in ExecuteAsync reads or writes it.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Creates the scope manager the first time it is accessed. The manager is built from the
        /// page's StartTagHelperWritingScope and EndTagHelperWritingScope, so it can redirect
        /// output while a tag helper element's content is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One URL resolution helper is created for each script element. It turns the "~/" prefix
        /// in the src attribute into a path under the application's base path.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        /// <summary>
        /// Static type="text/javascript" attribute. Only the Development script element adds it;
        /// the minified script element is written without a type attribute.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", new global::Microsoft.AspNetCore.Html.HtmlString("text/javascript"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning restore 1998
        /// <summary>
        /// Writes the whole response body in document order. Setup values come first: titles,
        /// layout, back URL and the script version. Then the permission-gated page body, the
        /// client-side validation script, the toast partials and the optional TempData toasts.
        /// Every block that produces markup sits inside the View-permission check.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 6 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
  
    // The title is resolved in the current culture for display, while Title_en always uses
    // "en-us". The English title is later passed to app_comm.GetpageTitle in the page script.
    ViewData["Title"] = glob.GetCultureValue("MediaSetup");
    ViewData["Title_en"] = glob.GetCultureValue("MediaSetup", "en-us");

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
  
    // Backurl joins two session strings, the virtual path and the default menu URL. C#
    // concatenation treats a missing session value (null) as empty text, so if both are missing
    // the Back link's href is empty.
    Layout = "~/Views/Shared/_Layout.cshtml";
    var Backurl = HttpContextAccessor.HttpContext.Session.GetString("VdPath") + HttpContextAccessor.HttpContext.Session.GetString("DefaultMenuUrl");
    // Version string from session. It is placed in the script src so the URL changes whenever the
    // session holds a different value.
    string eSPJsCssVer = HttpContextAccessor.HttpContext.Session.GetString("eSPJsCssVer");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 15 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
 // ViewData["roleAuth"] must contain a RoleAuthorization. If it is missing, the cast gives null
 // and reading View throws. When View does not convert to true, nothing below is rendered,
 // including the form, scripts and toasts, and only the layout remains.
 if (Convert.ToBoolean(((RoleAuthorization)ViewData["roleAuth"]).View) == true)
{
    // Development gets the readable Validation.js; every other environment, including when the
    // variable is unset, gets Validation.min.js.
    if (Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") == "Development")
    {
        

#line default
#line hidden
#nullable disable
            WriteLiteral("            ");
            // Opens a scope for a script element whose tag helper body is empty. The unique id
            // string keeps this element's context apart from the other script element's. Begin
            // must always be paired with the End call below so the scope stack stays balanced.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "ec5105529d028a5cc3dd0e47553e19dffbe829ecd56bfb3125dec6cb275457df5297", async() => {
                return;
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            // The src value is built from three parts added in order: a literal prefix, the
            // eSPJsCssVer value, and a literal suffix. The numbers passed with each part are their
            // character offsets and lengths in the view source. Setting the src through the tag
            // helper context lets the URL helper resolve "~/".
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "src", 3, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 953, "~/js/Common/Validation.js?ver<%=", 953, 32, true);
#nullable restore
#line 19 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
AddHtmlAttributeValue("", 985, eSPJsCssVer, 985, 9, false);

#line default
#line hidden
#nullable disable
            AddHtmlAttributeValue("", 994, "%>", 994, 2, true);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            // Runs the URL resolution helper, which can rewrite src. If no helper set the content,
            // SetOutputContentAsync renders the element's own body, which is empty here.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Closes the scope opened by Begin and brings back the enclosing context, which is
            // null at this depth.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line 20 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
    }
    else
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("            ");
            // Same steps as the Development branch, but for the minified file and without adding
            // the type attribute.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "ec5105529d028a5cc3dd0e47553e19dffbe829ecd56bfb3125dec6cb275457df7318", async() => {
                return;
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "src", 3, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 1081, "~/js/Common/Validation.min.js?ver<%=", 1081, 36, true);
#nullable restore
#line 25 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
AddHtmlAttributeValue("", 1117, eSPJsCssVer, 1117, 9, false);

#line default
#line hidden
#nullable disable
            AddHtmlAttributeValue("", 1126, "%>", 1126, 2, true);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line 26 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("        <div class=\"mastersMainWrapper\">\r\n");
#nullable restore
#line 28 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
            // The using block makes the form's closing tag get written when the block ends, after
            // the action buttons. Because of this, the Save button sits inside the form and
            // submits it. The route value id = "MediaSetup" is added to the Update action URL.
            using (Html.BeginForm("Update", "AppConfig", new { id = "MediaSetup" }, FormMethod.Post))
            {

#line default
#line hidden
#nullable disable
            // Spinner element with id SMTPLoader and class loaderWrap. The page script shows and
            // hides loading through the app_comm loader calls.
            WriteLiteral("                <div id=\"SMTPLoader\" class=\"loaderWrap\"><i class=\"fa fa-spinner fa-spin\"></i></div>\r\n                <div class=\"master-heading\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-md-6 pageTitle\">\r\n                            ");
#nullable restore
#line 34 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                       // Breadcrumb heading built from two localized labels joined by " / ".
                       Write(glob.GetCultureValue("GeneralSettings"));

#line default
#line hidden
#nullable disable
            WriteLiteral(" / ");
#nullable restore
#line 34 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                                               Write(glob.GetCultureValue("MediaSetup"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
            WriteLiteral("                <div class=\"masterFormArea\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-12 adduserwrapper\">\r\n                            <div class=\"masterformBox adduserformbox mt-4\">\r\n                                <div class=\"formtitle\">");
#nullable restore
#line 42 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                 Write(glob.GetCultureValue("MediaSetup"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n\r\n                                <div class=\"form-row\">\r\n");
#nullable restore
#line 45 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                     // First row: for each entry whose trimmed Key is
                                     // WriteImageFileTypes or WriteDocFileTypes, shows that entry.
                                     // Trim lets keys with surrounding spaces still match. A null
                                     // Key throws here. If a key appears more than once in the
                                     // model, a field is rendered for each copy.
                                     for (int i = 0; i < Model.Count; i++)
                                    {
                                        if (@Model[i].Key.Trim() == "WriteImageFileTypes") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 48 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("WriteImageFileTypes"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                                <div class=\"form-inline\">\r\n                                                    ");
#nullable restore
#line 50 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               // Every file-type row uses the same fixed names
                                               // "[d].Key" and "[d].Value", unlike the numbered
                                               // limit fields below.
                                               Write(Html.Hidden("[d].Key", Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 51 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               // The value box is disabled, so it works only as a
                                               // display. Browsers do not submit disabled inputs
                                               // with the form, so only the hidden Key above is
                                               // posted for these rows. The underscore in data_val
                                               // is written as the hyphen in data-val.
                                               Write(Html.TextBox("[d].Value", @Model[i].Value, new { Class = "form-control col-lg-8", data_val = "true", disabled = "disabled" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 54 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                        // Same rendering as the WriteImageFileTypes row, for the
                                        // document file types entry.
                                        if (@Model[i].Key.Trim() == "WriteDocFileTypes") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 56 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("WriteDocFileTypes"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                                <div class=\"form-inline\">\r\n                                                    ");
#nullable restore
#line 58 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.Hidden("[d].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 59 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.TextBox("[d].Value", @Model[i].Value, new { Class = "form-control col-lg-8", data_val = "true", disabled = "disabled" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 62 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </div>\r\n                                <div class=\"form-row\">\r\n");
#nullable restore
#line 65 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                     // Second row: repeats the full model scan for the two read
                                     // file-type keys, again read-only with the "[d]" names.
                                     for (int i = 0; i < Model.Count; i++)
                                    {
                                        if (@Model[i].Key.Trim() == "ReadImageFileTypes") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 68 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("ReadImageFileTypes"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                                <div class=\"form-inline\">\r\n                                                    ");
#nullable restore
#line 70 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.Hidden("[d].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 71 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.TextBox("[d].Value", @Model[i].Value, new { Class = "form-control col-lg-8", data_val = "true", disabled = "disabled" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 74 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                        if (@Model[i].Key.Trim() == "ReadDocFileTypes") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 76 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("ReadDocFileTypes"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                                <div class=\"form-inline\">\r\n                                                    ");
#nullable restore
#line 78 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.Hidden("[d].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 79 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.TextBox("[d].Value", @Model[i].Value, new { Class = "form-control col-lg-8", data_val = "true", disabled = "disabled" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 82 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                    
                                </div>
                                <div class=""form-row"">
");
#nullable restore
#line 86 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                     // Third row: the two selection-count limits. These are the
                                     // first editable fields. Their posted index comes from the
                                     // key, not from i: MaxImageSelectionForUpload is always [0]
                                     // and MaxDocSelectionForUpload is always [1], wherever they
                                     // sit in the model.
                                     for (int i = 0; i < Model.Count; i++)
                                    {
                                        if (@Model[i].Key.Trim() == "MaxImageSelectionForUpload") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 89 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("MaxImageSelectionForUpload"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</label>
                                                <div class=""form-inline"">
                                  
                                                        ");
#nullable restore
#line 92 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                   // The hidden Key and the visible Value share index
                                                   // 0, so the posted pair binds as list element 0.
                                                   // validateForm finds this input by the exact name
                                                   // "[0].Value".
                                                   Write(Html.Hidden("[0].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                        ");
#nullable restore
#line 93 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                   // The MediaSetupFields class puts this box in the
                                                   // range check. field_name is written as the
                                                   // field-name attribute, and
                                                   // ValidateMinMaxValuesForFields reads it to find
                                                   // this key's range. onkeypress calls isNumber, which
                                                   // blocks any non-digit key typed here.
                                                   Write(Html.TextBox("[0].Value", @Model[i].Value, new { Class = "form-control col-lg-8 MediaSetupFields", data_val = "true", onkeypress = "return isNumber(event)", field_name="MaxImageSelectionForUpload" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                        ");
#nullable restore
#line 94 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                   // Empty-value message: the localized field label, a
                                                   // space, then the localized empty-field text. It
                                                   // starts hidden by d-none. Its id Err_0 is what
                                                   // validateForm shows or hides for input [0].
                                                   Write(Html.ValidationMessage("[0].Value", glob.GetCultureValue("MaxImageSelectionForUpload") +" "+ glob.GetCultureValue("EmptyFieldValidation"), new { @class = "invalid-feedback d-none", id = "Err_0"}));

#line default
#line hidden
#nullable disable
            // Target for the range message. The class suffix must equal the field-name value (the
            // key), because the script builds the selector as "minmaxvalidation_" plus that name.
            WriteLiteral("\r\n                                                        <span class=\"invalid-feedback minmaxvalidation_MaxImageSelectionForUpload\" style=\"display:none\"></span>\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 97 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                        if (@Model[i].Key.Trim() == "MaxDocSelectionForUpload") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 99 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("MaxDocSelectionForUpload"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                                <div class=\"d-flex smptport\">\r\n                                                    ");
#nullable restore
#line 101 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               // Fixed index 1 for MaxDocSelectionForUpload. It
                                               // pairs with Err_1 and with the "[1].Value" check in
                                               // validateForm.
                                               Write(Html.Hidden("[1].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 102 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.TextBox("[1].Value", @Model[i].Value, new { Class = "form-control col-lg-8 MediaSetupFields", data_val = "true", onkeypress = "return isNumber(event)", field_name="MaxDocSelectionForUpload"}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                   \r\n                                               ");
#nullable restore
#line 104 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                           Write(Html.ValidationMessage("[1].Value", glob.GetCultureValue("MaxDocSelectionForUpload") +" "+ glob.GetCultureValue("EmptyFieldValidation"), new { @class = "invalid-feedback d-none", id = "Err_1"}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                               <span class=\"invalid-feedback minmaxvalidation_MaxDocSelectionForUpload\" style=\"display:none\"></span>\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 107 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </div>\r\n                                \r\n");
            WriteLiteral("                                   <div class=\"form-row\">\r\n");
#nullable restore
#line 112 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                     // Fourth row: the two size limits, with fixed indexes 2 for
                                     // MaxSizeOfImage and 3 for MaxSizeOfDocument. The same Err_n
                                     // ids and minmaxvalidation_ span pattern are used.
                                     for (int i = 0; i < Model.Count; i++)
                                    {
                                        if (@Model[i].Key.Trim() == "MaxSizeOfImage") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 115 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("MaxSizeOfImage"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</label>
                                                <div class=""form-inline"">
                                  
                                                        ");
#nullable restore
#line 118 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                   // Index 2 has to stay in step with the "[2].Value"
                                                   // selector and the Err_2 id used in validateForm.
                                                   Write(Html.Hidden("[2].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                        ");
#nullable restore
#line 119 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                   Write(Html.TextBox("[2].Value", @Model[i].Value, new { Class = "form-control col-lg-8 MediaSetupFields", data_val = "true", onkeypress = "return isNumber(event)", field_name="MaxSizeOfImage" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                        ");
#nullable restore
#line 120 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                   Write(Html.ValidationMessage("[2].Value", glob.GetCultureValue("MaxSizeOfImage") +" "+ glob.GetCultureValue("EmptyFieldValidation"), new { @class = "invalid-feedback d-none", id = "Err_2"}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            <span class=\"invalid-feedback minmaxvalidation_MaxSizeOfImage\" style=\"display:none\"></span>\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 123 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                        if (@Model[i].Key.Trim() == "MaxSizeOfDocument") { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <div class=\"form-group col-sm-6 col-md-6 col-lg-4\">\r\n                                                <label>");
#nullable restore
#line 125 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                  Write(glob.GetCultureValue("MaxSizeOfDocument"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                                <div class=\"d-flex smptport\">\r\n                                                    ");
#nullable restore
#line 127 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               // Index 3 for MaxSizeOfDocument. Together with the
                                               // three above, this makes the posted indexes 0 to 3
                                               // with no gaps, whatever order the model holds them
                                               // in.
                                               Write(Html.Hidden("[3].Key", @Model[i].Key));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 128 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.TextBox("[3].Value", @Model[i].Value, new { Class = "form-control col-lg-8 MediaSetupFields", data_val = "true", onkeypress = "return isNumber(event)", field_name="MaxSizeOfDocument"}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    ");
#nullable restore
#line 129 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                               Write(Html.ValidationMessage("[3].Value", glob.GetCultureValue("MaxSizeOfDocument") +" "+ glob.GetCultureValue("EmptyFieldValidation"), new { @class = "invalid-feedback d-none", id = "Err_3"}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    <span class=\"invalid-feedback minmaxvalidation_MaxSizeOfDocument\" style=\"display:none\"></span>\r\n                                                </div>\r\n                                            </div>\r\n");
#nullable restore
#line 132 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                        }
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </div>\r\n                            </div>\r\n\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
#nullable restore
#line 138 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                // The Edit right is checked separately from View. Without it, no Back link or Save
                // button is rendered, so the page shows the values but offers no way to submit the
                // form.
                if (Convert.ToBoolean(((RoleAuthorization)ViewData["roleAuth"]).Edit) == true)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"action-btn text-center\">\r\n                            <a");
            // The href attribute's value is taken from Backurl as a single part.
            BeginWriteAttribute("href", " href=\"", 13715, "\"", 13730, 1);
#nullable restore
#line 140 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
WriteAttributeValue("", 13722, Backurl, 13722, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-secondary mr-3\" onclick=\"app_comm.showLoader();\">");
#nullable restore
#line 140 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                                                                               Write(glob.GetCultureValue("Back"));

#line default
#line hidden
#nullable disable
            // Returning the result of validateForm from onclick cancels the submit when it returns
            // false, so the form posts only after both the empty check and the range check pass.
            WriteLiteral("</a>\r\n                            <button type=\"submit\" class=\"btn btn-primary\" onclick=\"return validateForm(event)\">");
#nullable restore
#line 141 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                                                                                         Write(glob.GetCultureValue("Save"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</button>\r\n                        </div>\r\n");
#nullable restore
#line 143 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                }
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("        </div>\r\n");
            // com_val.ValDirectControl is called as soon as this script runs, before document
            // ready. The next statement puts the range data straight into a script variable.
            WriteLiteral("     <script type=\"text/javascript\">\r\n                    \r\n        com_val.ValDirectControl();\r\n        var enumDataValidations = ");
#nullable restore
#line 155 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                            // Json.NET serializes the ViewBag ranges into a script
                                            // literal. With default settings property names are
                                            // kept as they are, so the script can read Key,
                                            // StartRange and EndRange. If the ViewBag value is
                                            // missing, the literal is null, and the .find call in
                                            // the range check would then fail.
                                            Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(ViewBag.EnumDataValidationsMediaSetup)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n        $(document).ready(function () {\r\n            setTimeout(function () {\r\n                app_comm.hideLoader();\r\n            }, 100);\r\n                app_comm.GetpageTitle(\'");
#nullable restore
#line 159 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                 // Passes the English title into a single-quoted script string.
                                 Write(Html.Raw(ViewData["Title_en"]));

#line default
#line hidden
#nullable disable
            // validateForm checks all four inputs before returning, so every empty field is marked
            // in one pass and not only the first one. Each check toggles Err_n and the
            // is-invalid/is-valid classes. The range check then runs even when some fields are
            // empty. The loader is hidden again only when validation fails; on success it stays
            // visible while the form posts.
            WriteLiteral(@"');
        })

        function validateForm(event) {
            try {
                app_comm.showLoader();
                var VlFlag = true, minMaxValidationFlag = true;
                            
                if ($(""input[name='[0].Value']"").val() == """") {
                    $('#Err_0').removeClass(""d-none"");
                    $(""input[name='[0].Value']"").addClass(""is-invalid"").removeClass(""is-valid"");
                    VlFlag = false;
                }
                else {
                    $('#Err_0').addClass(""d-none"");
                    $(""input[name='[0].Value']"").removeClass(""is-invalid"").addClass(""is-valid"");
                }

                if ($(""input[name='[1].Value']"").val() == """") {
                    $('#Err_1').removeClass(""d-none"");
                    $(""input[name='[1].Value']"").addClass(""is-invalid"").removeClass(""is-valid"");
                    VlFlag = false;
                }
                else {
                    $('#Err_1').addClass(");
            WriteLiteral(@"""d-none"");
                    $(""input[name='[1].Value']"").removeClass(""is-invalid"").addClass(""is-valid"");
                }

                if ($(""input[name='[2].Value']"").val() == """") {
                    $('#Err_2').removeClass(""d-none"");
                    $(""input[name='[2].Value']"").addClass(""is-invalid"").removeClass(""is-valid"");
                    VlFlag = false;
                }
                else {
                    $('#Err_2').addClass(""d-none"");
                    $(""input[name='[2].Value']"").removeClass(""is-invalid"").addClass(""is-valid"");
                }

                if ($(""input[name='[3].Value']"").val() == """") {
                    $('#Err_3').removeClass(""d-none"");
                    $(""input[name='[3].Value']"").addClass(""is-invalid"").removeClass(""is-valid"");
                    VlFlag = false;
                }
                else {
                    $('#Err_3').addClass(""d-none"");
                    $(""input[name='[3].Value']"").removeClass(""is-inval");
            WriteLiteral(@"id"").addClass(""is-valid"");
                }

                minMaxValidationFlag = ValidateMinMaxValuesForFields();

                if (!VlFlag || !minMaxValidationFlag) {
                    app_comm.hideLoader();
                }
                return VlFlag && minMaxValidationFlag;
            }

            catch (er) {
                app_comm.hideLoader();
                app_comm.LogError(er);
            }
        }

        function ValidateMinMaxValuesForFields()
        {
            var validationFlag = true;
            var validationMsg = """";

            $.each($("".MediaSetupFields""), function(index, field) {

                var fieldValue = parseInt($(this).val())
                var fieldName = $(this).attr('field-name');
                            
                var currentField = enumDataValidations.find(element => element.Key == fieldName);

                if (typeof (currentField) != 'undefined') {
                    var startValue = currentField.StartRange;
                    var endValue = currentField.EndRange;

                    validationMsg = '");
#nullable restore
#line 214 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                               // A localized template containing {start_range} and {end_range}
                               // placeholders. For example, with StartRange 1, EndRange 10 and a
                               // typed value 12, parseInt gives 12, which is greater than 10, so
                               // both placeholders are filled in, the text goes into the
                               // minmaxvalidation_ span and the field fails. An empty box gives
                               // NaN, both comparisons are false, and the range check passes; the
                               // empty case is caught by validateForm's own check. A field whose
                               // key has no entry in enumDataValidations is skipped.
                               Write(glob.GetCultureValue("MediaSetupFieldValidationMessage"));

#line default
#line hidden
#nullable disable
            // isNumber allows key codes up to 31 (control keys such as backspace, code 8) and
            // codes 48 to 57 (digits 0 to 9). For example '5' (53) is allowed and 'a' (97) is
            // blocked.
            WriteLiteral(@"';

                    if(fieldValue < startValue || fieldValue > endValue)
                    {
                        validationMsg = validationMsg.replace(""{start_range}"", startValue).replace(""{end_range}"", endValue);

                        $("".minmaxvalidation_"" + fieldName).text(validationMsg);
                        $("".minmaxvalidation_"" + fieldName).show();
                        validationFlag = false;
                    }else{
                        $("".minmaxvalidation_"" + fieldName).hide();
                    }
                }

            });

            return validationFlag;
        }

        function isNumber(evt) {
            evt = (evt) ? evt : window.event;
            var charCode = (evt.which) ? evt.which : evt.keyCode;
            if (charCode > 31 && (charCode < 48 || charCode > 57)) {
                return false;
            }
            return true;
        }

    </script>
");
            WriteLiteral("        <!--Warning toaster-->\r\n");
#nullable restore
#line 244 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
        // Both toast partials are rendered with an empty string as their model. The TempData
        // scripts below put text into #WarnErrBox and #SuccessErrBox and show the .warningtoast
        // and .successtoast elements.
        Write(await Html.PartialAsync("_WarningMessage", string.Empty));

#line default
#line hidden
#nullable disable
            WriteLiteral("        <!--Success toaster-->\r\n");
#nullable restore
#line 246 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
        Write(await Html.PartialAsync("_SuccessMessage", string.Empty));

#line default
#line hidden
#nullable disable
#nullable restore
#line 247 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
         // The toast script is written only when successSettingMsg is present and not empty.
         // Reading TempData here marks the entry for removal once the request ends, so the message
         // shows on one page load.
         if (TempData["successSettingMsg"] != null && (Convert.ToString(TempData["successSettingMsg"])) != string.Empty)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <script type=\"text/javascript\">\r\n                window.onload = function () {\r\n                    $(\"#SuccessErrBox\").text(\'");
#nullable restore
#line 250 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                         // The message text is placed unencoded inside a
                                         // single-quoted script string.
                                         Write(Html.Raw(TempData["successSettingMsg"]));

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                    $(\'.successtoast\').toast(\"show\");\r\n                };\r\n            </script>\r\n");
#nullable restore
#line 253 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 254 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
         // Same pattern as the success toast, using errorSettingMsg and the warning toast
         // elements.
         if (TempData["errorSettingMsg"] != null && (Convert.ToString(TempData["errorSettingMsg"])) != string.Empty)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <script type=\"text/javascript\">\r\n                window.onload = function () {\r\n                    $(\"#WarnErrBox\").text(\'");
#nullable restore
#line 257 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
                                      Write(Html.Raw(TempData["errorSettingMsg"]));

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                    $(\'.warningtoast\').toast(\"show\");\r\n                };\r\n            </script>\r\n");
#nullable restore
#line 260 "C:\Projects\eservice-UIv2-fac\eService\Web\Areas\Admin\Views\AppConfig\MediaSetup.cshtml"
        }
    }

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.UserCacheManager _userCacheManager { get; private set; }
        /// <summary>
        /// Localization service. GetCultureValue(key) returns text for the current culture, and
        /// GetCultureValue(key, "en-us") returns it for that culture. It supplies every label and
        /// message on the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.GlobalLocalization glob { get; private set; }
        /// <summary>
        /// Gives ExecuteAsync access to the session, from which the back URL parts and the script
        /// version are read.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// HTML helper typed to the configuration list. It builds the form, hidden fields, text
        /// boxes, validation messages and partials, and Html.Raw is used for the unencoded script
        /// values.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<System.Collections.Generic.List<eService.Model.Master.ApplicationConfiguration>> Html { get; private set; }
    }
}
#pragma warning restore 1591
