// Start of the Web API: its settings, the classes the controllers take, JWT validation and the
// values NLog and the data layer read from static context.
using System.Reflection;
using System.Text;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Staging;
using eService.Data.Staging.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using NLog;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
IConfigurationSection settingSection = builder.Configuration.GetSection("DefaultSetting");
DefaultSetting setting = settingSection.Get<DefaultSetting>();
builder.Services.Configure<DefaultSetting>(settingSection);
builder.Services.AddDistributedMemoryCache();
builder.Services.AddHttpContextAccessor();

// The repositories rebuild their context for the tenant of each call, so the injected ones carry no connection.
builder.Services.AddDbContext<LocalDbContext>();
builder.Services.AddDbContext<eServiceStagingContext>();
builder.Services.AddScoped(typeof(GenericRepository<>));
builder.Services.AddScoped(typeof(GenericStagingRepository<>));
foreach (Type manager in typeof(Program).Assembly.GetReferencedAssemblies()
    .Where(name => name.Name.StartsWith("eService.") || name.Name == "ManageLaborService")
    .SelectMany(name => Assembly.Load(name).GetExportedTypes())
    .Where(type => type.IsClass && !type.IsAbstract && !type.IsGenericType && type.Name.EndsWith("Manager")))
{
    builder.Services.AddScoped(manager);
}

// A token is signed with the key of its tenant: the tenant code, named as the key id, followed by JwtKey.
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
{
    options.TokenValidationParameters = new TokenValidationParameters
    {
        ValidIssuer = setting.JwtIssuer,
        ValidAudience = setting.JwtIssuer,
        IssuerSigningKeyResolver = (token, securityToken, keyId, parameters) =>
            new[] { new SymmetricSecurityKey(Encoding.UTF8.GetBytes(keyId + setting.JwtKey)) }
    };
});
builder.Services.AddControllers();

WebApplication app = builder.Build();
new DefaultConfig(app.Services.GetRequiredService<IOptions<DefaultSetting>>());
new NLogger(app.Services.GetRequiredService<IDistributedCache>());
GlobalDiagnosticsContext.Set("tenantconnectionString", DefaultConfig.GetConnectionString());
GlobalDiagnosticsContext.Set("product", setting.Product);
// MariaDB qualifies a procedure by database, not by owner: these two run in the database of their connection.
LoggingConstants.FETCH_TENANTDATA = "eService_GetTenantData";
LoggingConstants.GET_USRTRACEANDCONFIGDATA = "eServicePlus_UserTraceAndConfigData";

app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();
