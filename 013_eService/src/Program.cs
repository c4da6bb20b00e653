// Start of the web front end: MVC with views and view components, session, the settings it
// reads (MyConfiguration: the Web API's address, the tenant of the login page, the OTP login),
// and what its controllers, view components, filters and views take.
using eService.Logging;
using eService.Web.Common;
using eService.Web.Models;
using Microsoft.Extensions.Caching.Distributed;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
builder.Services.AddHttpContextAccessor();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession(options => { options.Cookie.HttpOnly = true; options.Cookie.IsEssential = true; });
builder.Services.Configure<MyConfiguration>(builder.Configuration.GetSection("MyConfiguration"));
builder.Services.AddScoped<GlobalLocalization>();
builder.Services.AddScoped<UserCacheManager>();
builder.Services.AddScoped<EncryptQueryStringHelper>();
builder.Services.AddScoped<SessionTimeoutAttribute>();

WebApplication app = builder.Build();
// NLogger's web path reads the tenant's settings from this cache.
new NLogger(app.Services.GetRequiredService<IDistributedCache>());
app.UseStaticFiles();
app.UseRouting();
app.UseSession();
app.MapControllerRoute("areas", "{area:exists}/{controller}/{action=Index}/{id?}");
app.MapControllerRoute("default", "{controller=Login}/{action=Index}/{id?}");
app.Run();
