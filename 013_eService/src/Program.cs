// Start of the web front end: MVC with views and view components, session, and the settings it
// reads (MyConfiguration: the Web API's address).
using eService.Web.Models;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
builder.Services.AddHttpContextAccessor();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession(options => { options.Cookie.HttpOnly = true; options.Cookie.IsEssential = true; });
builder.Services.Configure<MyConfiguration>(builder.Configuration.GetSection("MyConfiguration"));

WebApplication app = builder.Build();
app.UseStaticFiles();
app.UseRouting();
app.UseSession();
app.MapControllerRoute("areas", "{area:exists}/{controller}/{action=Index}/{id?}");
app.MapControllerRoute("default", "{controller=Login}/{action=Index}/{id?}");
app.Run();
