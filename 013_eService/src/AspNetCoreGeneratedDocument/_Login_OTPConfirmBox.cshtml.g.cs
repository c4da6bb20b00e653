#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"7476a1f1d2c6dff19beee6ee8034b35be9b74ca2feec6a29ad2d81b3754466b1", @"/Views/Shared/_Login_OTPConfirmBox.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/_Login_OTPConfirmBox.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared__Login_OTPConfirmBox : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
#line 2 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
  

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
using (Html.BeginForm("Login", "Login", FormMethod.Post, new { id = "loginForm", @class = "login_form clearfix", autocomplete = "off" }))
{

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <div class=""modal fade z-index-5000"" id=""loginotppopup"" tabindex=""-1"" role=""dialog""  aria-labelledby=""greatmodelLabel"" aria-hidden=""true"" >

        <div class=""modal-dialog newFormPop max-width-400"" role=""document"">
            
            <div class=""modal-content"">
                <div id=""loading-div-background"" style=""display:none;"" class=""loaderWrap""><i class=""fa fa-spinner fa-spin""></i></div>
                <div class=""modal-header pb-0"">
                    <h5 class=""modal-title"">");
#nullable restore
#line 14 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                       Write(glob.GetCultureValue("OTPVerification"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</h5>\r\n                    <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\">\r\n                        <span aria-hidden=\"true\">×</span>\r\n                    </button>\r\n                </div>\r\n\r\n                <div class=\"modal-body\">\r\n                    <div class=\"aduserwrapper\">\r\n                        <div class=\"masterformBox\">\r\n                            <div class=\"formtitle\">");
#nullable restore
#line 27 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                              Write(glob.GetCultureValue("OTPVerificationSubHeader"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                            <div>\r\n                                <div><h5>");
#nullable restore
#line 30 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                               Write(glob.GetCultureValue("OTPInstructions"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</h5></div>\r\n                                <div id=\"dvotpemail\">\r\n                                    <label>");
#nullable restore
#line 32 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                     Write(glob.GetCultureValue("Email"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                    <input type=\"text\" id=\"Email\" name=\"Email\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 1606, "\"", 1655, 1);
#nullable restore
#line 33 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
WriteAttributeValue("", 1620, glob.GetCultureValue("EnterEmail"), 1620, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                </div>\r\n\r\n                                <div id=\"divtxtotp\" class=\"margin-top-10\">\r\n                                    <label>");
#nullable restore
#line 37 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                     Write(glob.GetCultureValue("OTP"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                    <input type=\"text\" id=\"OTP\" name=\"OTP\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 1953, "\"", 2000, 1);
#nullable restore
#line 38 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
WriteAttributeValue("", 1967, glob.GetCultureValue("EnterOTP"), 1967, 33, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                </div>\r\n\r\n                                <div class=\"error_msg_otp\">\r\n                                    <div id=\"lblOTPErrorMsg\" class=\"invalid-msg\">");
#nullable restore
#line 42 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                                                            Write(TempData["OTPErrorMsg"] != null ? TempData["OTPErrorMsg"] : string.Empty);

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n\r\n                                <div class=\"error_msg\">\r\n                                    <div id=\"lblOTPErrorMsg2\" class=\"invalid-msg\">");
#nullable restore
#line 46 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                                                             Write(glob.GetCultureValue("InvalidEmailMsg"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n\r\n                                <div class=\"success_msg\">\r\n                                    <div id=\"lblSuccessMsg\" class=\"success-msg\" style=\"font-size: 12px;\">");
#nullable restore
#line 50 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                                                                       Write(string.Format(glob.GetCultureValue("OTPSentMsg"), Convert.ToString(ViewBag.OTPExpireMins)));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</div>
                                </div>

                            </div>

                            <div class=""generate-otp"">
                                <div class=""opt-login-btns"">
                                    <button type=""button"" id=""btnmodalgenerateotp"" class=""btn btn-primary"" onclick=""GenerateOTP();"" style=""float:right;"">
                                        ");
#nullable restore
#line 58 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                   Write(glob.GetCultureValue("GenerateOTP"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </button>\r\n                                    <button type=\"submit\" id=\"btnmodalvalidateotp\" class=\"btn btn-primary btn-validate\" onclick=\"return VerifyOTP();\">\r\n                                        ");
#nullable restore
#line 61 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                   Write(glob.GetCultureValue("ValidateOTP"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </button>\r\n\r\n                                    ");
#nullable restore
#line 64 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                               Write(Html.Hidden("txtCustCode", Convert.ToString(TempData["urlCustomerCode"] ?? TempData["CustCode"]) ?? string.Empty));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    <input type=\"hidden\" id=\"OTPUserDomains\"");
            BeginWriteAttribute("value", " value=\"", 3812, "\"", 3843, 1);
#nullable restore
#line 65 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
WriteAttributeValue("", 3820, ViewBag.OTPUserDomains, 3820, 23, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                    <input type=\"hidden\" id=\"OTPLoginEnabled\"");
            BeginWriteAttribute("value", " value=\"", 3926, "\"", 3958, 1);
#nullable restore
#line 66 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
WriteAttributeValue("", 3934, ViewBag.OTPLoginEnabled, 3934, 24, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                    ");
#nullable restore
#line 67 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                               Write(Html.Hidden("userName"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </div>\r\n\r\n                                <div id=\"dvResend\">\r\n                                    <div>");
#nullable restore
#line 70 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                    Write(glob.GetCultureValue("OTPResendMsg"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div>\r\n                                        <a href=\"#\" id=\"btnmodalresendotp\" class=\"btn-resend\" onclick=\"GenerateOTP();\">\r\n                                            ");
#nullable restore
#line 73 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
                                       Write(glob.GetCultureValue("ResendOTP"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        </a>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
#nullable restore
#line 86 "c:\Main\Git_Projects\eService\Dev\eService.Web\Views\Shared\_Login_OTPConfirmBox.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public eService.Web.Common.GlobalLocalization glob { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
