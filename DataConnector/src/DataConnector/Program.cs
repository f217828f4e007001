/*
 * Starts the web host for the data connector. It first connects to the server and loads a
 * components assembly, either from a local ZalreZa.dll or from bytes the server sends. Only when
 * both steps succeed does it build the full app with OData routes, authentication, per-table
 * authorization policies, rate limiting and Swagger; otherwise it builds a reduced app so the
 * startup log is still reachable. Settings and flags live in static fields that GetSettings and
 * AddAuth fill while the builder is configured, and later steps read them, so the call order in
 * BuildApp matters. Progress and errors go to OverviewData.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Threading.RateLimiting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.RateLimiting;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData;
using Microsoft.OData.Json;
using Microsoft.OpenApi.Models;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Negotiate;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;
using ZalreZa.Helpers;
using System.Runtime.Loader;

namespace DataConnector {
    public class Program
    {
        const string BasicAuthenticationScheme = "basic";
        const string PartForCompany = "Company";
        const string PartForSystem = "System";
        const string PartForUtility = "Utility";
        const string RateLimiterPolicy = "Sliding";
        /// <summary>
        /// Set by AddAuth from DCAuthnModes; AddSwagger reads _allowBasic afterwards, so AddAuth
        /// has to run first.
        /// </summary>
        private static bool _allowBasic = false;
        private static bool _allowNegotiate = false;
        /// <summary>
        /// Set when components come from the local folder; it is used only to show a banner in the
        /// Swagger UI.
        /// </summary>
        private static bool _usingLocalComponents = false;
        private static bool _forceUI = false;
        private static string _defaultUICompany = string.Empty;
        /// <summary>
        /// Overwritten by GetSettings (default 300, clamped to 30..3600) before
        /// UserSecurityHelpers.Init receives it.
        /// </summary>
        private static int _userCacheSeconds = 600;

        /// <summary>
        /// One connection object shared by startup, component loading, authorization setup and
        /// UserSecurityHelpers.
        /// </summary>
        private static DataConnectorServices.SEServerComms _seServerComms = new();

        /// <summary>
        /// Filled by LoadComponentsNow; AddControllers and AddAuth depend on these, so components
        /// must load before BuildApp runs.
        /// </summary>
        private static Assembly? _zalreZaAssembly;
        private static IZenraLin? _zenraLin;
        private static IOperaServiceHelper? _operaServiceHelper;

        public static void Main(string[] args)
        {
            OverviewData.AppendLine("Initialising SE Server communications");
            // Each step runs only if the previous one succeeded: without a connection no
            // components are fetched, and without components the full app cannot be configured.
            bool init_ok = _seServerComms.Init();
            bool loaded_ok = false;
            if (init_ok)
            {
                OverviewData.AppendLine("Loading DataConnector components");
                loaded_ok = LoadComponentsNow();
            }
            if (loaded_ok)
            {
                OverviewData.AppendLine("Initialising OperaServiceHelper");
                // _operaServiceHelper is non-null here because LoadComponentsNow returns true only
                // after both helpers were created.
                _operaServiceHelper.Init(_seServerComms);

                OverviewData.AppendLine("Building WebApplication");
                // Host the app
                var app = BuildApp(args);

                OverviewData.AppendLine("Initialising UserSecurityHelpers");
                // Runs after BuildApp so it receives the clamped UserCacheSeconds from
                // GetSettings.
                UserSecurityHelpers.Init(_seServerComms, _userCacheSeconds);

                // The UI is served in Development or when ForceUI is true; the relative endpoint
                // paths match the document names registered in AddSwagger.
                if (app.Environment.IsDevelopment() || _forceUI)
                {
                    app.UseSwagger();
                    app.UseSwaggerUI(c =>
                    {
                        c.SwaggerEndpoint("Company/swagger.json", PartForCompany);
                        c.SwaggerEndpoint("System/swagger.json", PartForSystem);
                        c.SwaggerEndpoint("Utility/swagger.json", PartForUtility);
                        if (_usingLocalComponents)
                        {
                            c.HeadContent = "<div class='swagger-ui title'>Using local ZalreZa.DLL</div>";
                        }
                    });
                }

                // Authentication must come before authorization so the policies see the user, and
                // the rate limiter follows both.
                app.UseAuthentication();
                app.UseAuthorization();
                app.UseRateLimiter();

                // Every controller is limited by the sliding policy unless it opts out, as
                // OverviewController does with DisableRateLimiting.
                app.MapControllers().RequireRateLimiting(RateLimiterPolicy);

                OverviewData.AppendLine("--- READY ---");
                app.Run();
            }
            else
            {
                // Fallback host with no authentication, authorization, rate limiting, OData or
                // components application part, so the startup log and its error lines can still be
                // read.
                WebApplication app = BuildAppNoSEServer();
                if (app.Environment.IsDevelopment() || _forceUI)
                {
                    app.UseSwagger();
                    app.UseSwaggerUI(c =>
                    {
                        c.SwaggerEndpoint("Utility/swagger.json", PartForUtility);
                    });
                }
                app.MapControllers();

                OverviewData.AppendLine("--- FAILED ---");
                app.Run();
            }
        }

        /// <summary>
        /// Create, configure, and start the web hosting.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private static WebApplication BuildApp(string[] args)
        {
            // Create a builder and configure all of the services.
            var builder = WebApplication.CreateBuilder(args);
            // GetSettings fills _defaultUICompany and AddAuth fills _allowBasic before AddSwagger
            // reads them.
            GetSettings(builder);
            AddRateLimiter(builder);
            AddMvc(builder);
            AddAuth(builder);
            AddControllers(builder);
            AddSwagger(builder);

            // Build the app.
            return builder.Build();
        }

        private static WebApplication BuildAppNoSEServer()
        {
            // Built without the command-line args, unlike BuildApp.
            var builder = WebApplication.CreateBuilder();
            GetSettings(builder);
            AddMvc(builder);
            builder.Services.AddControllers();
            builder.Services.AddEndpointsApiExplorer();
            builder.Services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc(PartForUtility, new OpenApiInfo { Title = PartForUtility, Version = PartForUtility });
            });
            return builder.Build();
        }

        private static void GetSettings(WebApplicationBuilder builder)
        {
            // ForceUI shows Swagger outside Development; DefaultUICompany is the two-character
            // value handed to DemoCompanyParameterFilter.
            _forceUI = builder.Configuration.GetValue<bool>("ForceUI", false);
            _defaultUICompany = builder.Configuration.GetValue<string>("DefaultUICompany", string.Empty);
            _userCacheSeconds = builder.Configuration.GetValue<int>("UserCacheSeconds", 300);
            // Keeps the cache lifetime within 30..3600 seconds, e.g. 10 becomes 30 and 7200
            // becomes 3600.
            _userCacheSeconds = Clamp(_userCacheSeconds, 30, 3600);

            // Binds the CustomAppSettings section so it can be injected as options.
            builder.Services.Configure<CustomAppSettings>(builder.Configuration.GetSection("CustomAppSettings"));
        }

        private static void AddControllers(WebApplicationBuilder builder)
        {
            // Controllers come from this app and from the loaded components assembly; the OData
            // options $select, $filter, $orderby, $count and $expand are enabled, with $top capped
            // at 10,000.
            builder.Services
                .AddControllers()
                .AddApplicationPart(_zalreZaAssembly)
                .AddOData(options =>
                options.Select().Filter().OrderBy().SetMaxTop(10_000).Count().Expand()
                .AddRouteComponents(
                    "odata/C/{__systemid}/{__companyid}",
                    _zenraLin.GetEdmModelForCompany(),
                    services => {
                        // Each route component has its own service container, so the JSON writer
                        // factory is registered once per route.
                        services.AddSingleton<IStreamBasedJsonWriterFactory>(_ => DefaultStreamBasedJsonWriterFactory.Default);
                    })
                .AddRouteComponents(
                    "odata/S",
                    _zenraLin.GetEdmModelForSystem(),
                    services => {
                        services.AddSingleton<IStreamBasedJsonWriterFactory>(_ => DefaultStreamBasedJsonWriterFactory.Default);
                    }));
        }

        private static void AddSwagger(WebApplicationBuilder builder)
        {
            builder.Services.AddEndpointsApiExplorer();
            builder.Services.AddSwaggerGen(c =>
            {
                // Document names must match the controllers' GroupName values and the paths used
                // in UseSwaggerUI.
                c.SwaggerDoc(PartForCompany, new OpenApiInfo { Title = PartForCompany, Version = PartForCompany });
                c.SwaggerDoc(PartForSystem, new OpenApiInfo { Title = PartForSystem, Version = PartForSystem });
                c.SwaggerDoc(PartForUtility, new OpenApiInfo { Title = PartForUtility, Version = PartForUtility });

                if (!string.IsNullOrEmpty(_defaultUICompany))
                {
                    // The filter's constructor receives _defaultUICompany and throws unless it is
                    // exactly two characters.
                    c.ParameterFilter<DemoCompanyParameterFilter>(_defaultUICompany);
                }

                // Basic auth is documented and applied to every operation only when DCAuthnModes
                // enables basic.
                if (_allowBasic)
                {
                    c.AddSecurityDefinition(BasicAuthenticationScheme, new OpenApiSecurityScheme
                    {
                        Description = "SAM External Username and Password (Remove \":\" characters first)",
                        Type = Microsoft.OpenApi.Models.SecuritySchemeType.Http,
                        Name = "Authorization",
                        In = Microsoft.OpenApi.Models.ParameterLocation.Header,
                        Scheme = BasicAuthenticationScheme
                    });
                    c.AddSecurityRequirement(new OpenApiSecurityRequirement
                    {
                        {
                            new OpenApiSecurityScheme
                            {
                                Name = "Authorization",
                                In = Microsoft.OpenApi.Models.ParameterLocation.Header,
                                Reference = new OpenApiReference
                                {
                                  Type=ReferenceType.SecurityScheme, Id=BasicAuthenticationScheme 
                                }
                            },
                            new List<string>()
                        }
                    });
                }
            });
        }

        private static void AddRateLimiter(WebApplicationBuilder builder)
        {
            // https://learn.microsoft.com/en-us/dotnet/core/extensions/rate-limit-concepts
            int permitLimit = builder.Configuration.GetValue<int>("RateLimit:CallsPerMinute", 600);
            // Defaults are 600 calls per minute and no queue; the limit is clamped to 1..1,000,000
            // and the queue to 0..100, so a configured limit of 0 still allows 1 call.
            int queueLimit = builder.Configuration.GetValue<int>("RateLimit:QueueLength", 0);
            permitLimit = Clamp(permitLimit, 1, 1000000);
            queueLimit = Clamp(queueLimit, 0, 100);
            builder.Services.AddRateLimiter(_ => _
                .AddSlidingWindowLimiter(policyName: RateLimiterPolicy, options =>
                {
                    options.PermitLimit = permitLimit;
                    options.Window = TimeSpan.FromSeconds(60);
                    // When the window slides by one segment, permits used in the segment that
                    // drops out are returned; for example, with 600 permits, calls made in one
                    // segment become available again 60 seconds later.
                    options.SegmentsPerWindow = 6; // 10 seconds.
                    options.QueueProcessingOrder = QueueProcessingOrder.OldestFirst;
                    // With the default queue of 0, excess calls are rejected at once with 429
                    // instead of waiting.
                    options.QueueLimit = queueLimit;
                }).RejectionStatusCode = StatusCodes.Status429TooManyRequests);
        }

        private static void AddMvc(WebApplicationBuilder builder) {
            // The global filter validates antiforgery tokens on unsafe HTTP methods such as POST,
            // while GET, HEAD, OPTIONS and TRACE pass without one.
            builder.Services.AddMvc(options => {
                // Globally enable anti-forgery.
                options.Filters.Add(new AutoValidateAntiforgeryTokenAttribute());
            });
        }

        private static void AddAuth(WebApplicationBuilder builder) {
            // DCAuthnModes is a comma-separated, case-insensitive list, e.g. "Basic,Negotiate"
            // becomes ["basic","negotiate"]. Entries are matched as they stand, so they must have
            // no surrounding spaces, and an empty setting enables neither mode.
            string[]? authnModes = builder.Configuration.GetValue<string>("DCAuthnModes", "").ToLowerInvariant().Split(",");
            _allowNegotiate = authnModes.ToList().Contains("Negotiate".ToLowerInvariant());
            _allowBasic = authnModes.ToList().Contains(BasicAuthenticationScheme.ToLowerInvariant());            

            string first = authnModes[0];

            List<string> allowedAuthzSchemes = new();  // Authorization schemes are for getting access to tables,
                                                      // etc and will use the Default Policy

            builder.Services.AddAuthentication(BasicAuthenticationScheme)
                .AddScheme<SETokenAuthSchemeOptions, SETokenAuthSchemeHandler>(BasicAuthenticationScheme, opts =>
                {
                    // The basic scheme is always registered and is the default; when basic is not
                    // enabled it runs with DummyMode set instead of being left out.
                    opts.DummyMode = !_allowBasic;
                })
                ;
            // Basic is always in the authorization scheme list, whether enabled or not.
            allowedAuthzSchemes.Add(BasicAuthenticationScheme);
            OverviewData.AppendLine((_allowBasic ? "Enabled" : "Disabled") + " basic auth");

            // Negotiate is added as a second scheme only when it is listed in DCAuthnModes.
            if (_allowNegotiate)
            {
                builder.Services
                  .AddAuthentication("Negotiate")
                  .AddNegotiate();
                allowedAuthzSchemes.Add("Negotiate");
                OverviewData.AppendLine("Enabled Negotiate auth");
            }

            List<string> customTableNames = _zenraLin.AllCompanyTablePhysicalNames();
            List<string> systemTableNames = _zenraLin.AllSystemTablePhysicalNames();

            OverviewData.AppendLine($"Loaded {customTableNames.Count} {PartForCompany} table names");
            OverviewData.AppendLine($"Loaded {systemTableNames.Count} {PartForSystem} table names");

            // Company and system table names, plus the database entries from the server, drive the
            // per-resource policies below.
            List<string> allTableNames = customTableNames.Concat(systemTableNames).ToList();
            List<string> allDatabases = _seServerComms.GetDBConnections().ToList();
            builder.Services.AddAuthorization(options => {
                // Wrap allowedAuthzSchemes in an array, use that array in RequireAuthenticatedUser(authenticationSchemes)
                var authzPolicyBuilder = new AuthorizationPolicyBuilder(allowedAuthzSchemes.ToArray());

                // The default and fallback policies are the same, so endpoints with no
                // authorization attribute also need a user authenticated by one of the allowed
                // schemes; AllowAnonymous still bypasses this.
                authzPolicyBuilder = authzPolicyBuilder.RequireAuthenticatedUser();
                options.DefaultPolicy = authzPolicyBuilder.Build();
                options.FallbackPolicy = options.DefaultPolicy;

                // based on the table names, create policy extensions
                foreach (string tname in allTableNames) {
                    // One policy per table, named "HasTable" plus the physical name; foreach gives
                    // each lambda its own tname, and the check uses its lower-case form.
                    options.AddPolicy(
                        "HasTable" + tname,
                        policy => policy.RequireAssertion(
                            context => UserSecurityHelpers.CheckHasTable(context, tname.ToLowerInvariant()))
                        );
                }
                foreach (string name in allDatabases) {
                    // Database entries are split on '|' and only the first part is used, for both
                    // the policy name and the check; for example, "Main|other" yields the policy
                    // "HasDatabaseMain".
                    options.AddPolicy(
                        "HasDatabase" + name.Split('|')[0],
                        policy => policy.RequireAssertion(
                            context => UserSecurityHelpers.CheckHasDatabase(context, name.Split('|')[0]))
                        );
                }
                // HasPrivAcc checks a "private" flag on the user.
                options.AddPolicy(
                    "HasPrivAcc",
                    policy => policy.RequireAssertion(
                        context => UserSecurityHelpers.CheckHasFlag(context, "private"))
                    );
            });
        }

        private static bool LoadComponentsNow() {
            // A ZalreZa.dll next to the executing assembly takes priority over the copy the server
            // provides, and it turns on the UI banner.
            if ( System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"ZalreZa.dll")) ) {
                OverviewData.AppendLine("Loading Components from LOCAL FOLDER");
                // Load from local folder
                _zalreZaAssembly = AssemblyLoadContext.Default.LoadFromAssemblyPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),@"ZalreZa.dll"));
                _usingLocalComponents = true;
            } else {
                // Load from server
                byte[]? dllBytes = _seServerComms.GetDLL();
                // A missing or unexpected reply from GetDLL stops startup here.
                if (dllBytes == null) {
                    OverviewData.AppendLine("ERROR: Could not load Components from SE Server");
                    return false;
                }
                OverviewData.AppendLine($"Loading Components from SE Server ({dllBytes.Length} bytes)");
                // The received bytes are loaded into the default context from memory, without
                // being written to disk.
                _zalreZaAssembly = AssemblyLoadContext.Default.LoadFromStream(new MemoryStream(dllBytes));
            }

            // Create helper instances from the loaded assembly
            _zenraLin = _zalreZaAssembly.CreateInstance("ZalreZa.Helpers.ZenraLin") as IZenraLin;
            // CreateInstance returns null when the type is missing, and the as casts give null
            // when the type does not implement the interface; either case fails the load.
            _operaServiceHelper = _zalreZaAssembly.CreateInstance("ZalreZa.Helpers.OperaServiceHelper") as IOperaServiceHelper;
            if (_zenraLin == null || _operaServiceHelper == null) {
                OverviewData.AppendLine("ERROR: Components did not provide the expected helpers");
                return false;
            }

            return true;
        }

        /// <summary>
        ///   Clamp a given variable to a particular range.
        /// </summary>
        private static int Clamp(int original, int min, int max){
            // Max is applied before min, so if min exceeds max the result is min; for example,
            // Clamp(5, 30, 3600) returns 30.
            int ret=original;
            if (ret > max) ret=max;
            if (ret < min) {ret = min;}
            return ret;
        }
    }
}
