// Stand-in for Microsoft.Web.Administration, the IIS configuration library, which no registry serves.
// It keeps only the members TroubleShootingManager calls. Its IIS has one site, named by the
// environment variable ESERVICE_IIS_SITE (default "eService", the SiteName of the API's
// appsettings.json), holding this application at the path it runs under (empty: no PathBase) in an
// application pool of the same name. A recycle is recorded as one line appended to
// iis-recycle.log in the application's base directory.
namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting, Started, Stopping, Stopped, Unknown }

    public class ServerManager
    {
        private static readonly string SiteName = Environment.GetEnvironmentVariable("ESERVICE_IIS_SITE") ?? "eService";

        public SiteCollection Sites { get; } = new SiteCollection { new Site(SiteName, new Application("", SiteName)) };

        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection { new ApplicationPool(SiteName) };

        public void CommitChanges()
        {
        }
    }

    public class SiteCollection : List<Site>
    {
        /// <summary>The site of that name, or null.</summary>
        public Site this[string name] => Find(site => site.Name == name);
    }

    public class Site
    {
        public Site(string name, params Application[] applications)
        {
            Name = name;
            Applications = applications.ToList();
        }

        public string Name { get; }
        public List<Application> Applications { get; }
    }

    public class Application
    {
        public Application(string path, string applicationPoolName)
        {
            Path = path;
            ApplicationPoolName = applicationPoolName;
        }

        public string Path { get; }
        public string ApplicationPoolName { get; }
    }

    public class ApplicationPoolCollection : List<ApplicationPool>
    {
        /// <summary>The application pool of that name, or null.</summary>
        public ApplicationPool this[string name] => Find(pool => pool.Name == name);
    }

    public class ApplicationPool
    {
        /// <summary>The file a recycle is recorded in.</summary>
        public static readonly string RecycleLog = System.IO.Path.Combine(AppContext.BaseDirectory, "iis-recycle.log");

        public ApplicationPool(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public ObjectState State { get; } = ObjectState.Started;

        public ObjectState Recycle()
        {
            File.AppendAllText(RecycleLog, DateTime.UtcNow.ToString("o") + " recycle " + Name + Environment.NewLine);
            return State;
        }
    }
}
