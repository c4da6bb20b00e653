// The compiled views kept as C# (013's AspNetCoreGeneratedDocument, 014's AspNetCore and the
// error log grid) under the paths MVC looks them up by: the Razor SDK writes such an attribute for
// each view it compiles from a .cshtml, and these views come without theirs.
using Microsoft.AspNetCore.Razor.Hosting;

[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Shared__Login_OTPConfirmBox), "mvc.1.0.view", "/Views/Shared/_Login_OTPConfirmBox.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Admin_Views_AppConfig_MediaSetup), "mvc.1.0.view", "/Areas/Admin/Views/AppConfig/MediaSetup.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Components_Pagination_Default), "mvc.1.0.view", "/Views/Shared/Components/Pagination/Default.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Components_ServiceCenter_Default), "mvc.1.0.view", "/Views/Shared/Components/ServiceCenter/Default.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Components_Timesheet_Default), "mvc.1.0.view", "/Views/Shared/Components/Timesheet/Default.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared__CustomizeGrid), "mvc.1.0.view", "/Views/Shared/_CustomizeGrid.cshtml")]
[assembly: RazorCompiledItem(typeof(eService.Web.Areas.Admin.Views.ErrorLog.ErrorLogPartial), "mvc.1.0.view", "/Areas/Admin/Views/ErrorLog/ErrorLogPartial.cshtml")]
