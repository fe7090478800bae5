/*
 * Reads a JSON provider file that names an assembly and a type for each of three services (file
 * system, pub/sub, web service), and turns each pair into a runtime Type. LoadFromJson
 * deserializes a second Configuration from the file and copies its three ServiceConfiguration
 * entries onto this instance. It then resolves them in a fixed order through GetType, which loads
 * each assembly into the default load context. ALVAVEXConfiguration is a separate shape for a JSON
 * file that holds a base address and a token validation URL.
 */
using MessagesPCL;
using Newtonsoft.Json;
using PAClientShared;
using System;
using System.IO;
using System.Runtime.Loader;

namespace lorveno.Services
{
    public class Configuration
    {
        static private IPALog m_log = null;
        static private IPALog log
        {
            get
            {
                if (m_log == null)
                {
                    m_log = Logging.GetClassLogger("");
                }
                return m_log;
            }
        }
        /// <summary>
        /// Assembly is either a file name without ".dll" found beside the executable or a path used
        /// as is; Type is the full type name.
        /// </summary>
        public class ServiceConfiguration
        {
            public string Assembly { get; set; }
            public string Type { get; set; }
        }

        public ServiceConfiguration IFileSystem { get; set; }
        public Type IFileType { get; set; }
        public ServiceConfiguration IMessagePushPopper { get; set; }
        public ServiceConfiguration IWebService { get; set; }
        public Type IMsgPushPopType { get; set; }
        public Type IWebServiceType { get; set; }
        /// <summary>
        /// Assembly "Foo" becomes a search for Foo.dll in the process folder, and the first match
        /// is loaded. With no match, the raw Assembly value is passed to LoadFromAssemblyPath as a
        /// path. An assembly without the named type gives null, not an exception.
        /// </summary>
        private Type GetType(ServiceConfiguration sc)
        {
            var assemblyPath = sc.Assembly;
            var folder = Path.GetDirectoryName(Environment.ProcessPath);
            var fileName = sc.Assembly + ".dll";
            string[] files = Directory.GetFiles(folder, fileName);
            if (files.Length > 0)
            {
                assemblyPath = files[0];
                log.Info("Assembly path: " + assemblyPath);
            }
            var assy = AssemblyLoadContext.Default.LoadFromAssemblyPath(assemblyPath);
            return assy.GetType(sc.Type);
        }
        public void LoadFromJson(string jsonFilePath)
        {
            // The types are cleared first, so an exception part way through leaves every type
            // after the failed one null rather than stale from an earlier load.
            IFileType = null;
            IMsgPushPopType = null;
            IWebServiceType = null;
            var jsonString = System.IO.File.ReadAllText(jsonFilePath);
            // The file is read as a whole Configuration, so its JSON keys must match the property
            // names IFileSystem, IMessagePushPopper and IWebService.
            var configuration = JsonConvert.DeserializeObject<Configuration>(jsonString);
            IFileSystem = configuration.IFileSystem;
            IMessagePushPopper = configuration.IMessagePushPopper;
            IWebService = configuration.IWebService;

            log.Info("About to create file system");
            IFileType = GetType(IFileSystem);

            log.Info("About to create pub/sub");
            IMsgPushPopType = GetType(IMessagePushPopper);

            log.Info("About to create web service");
            IWebServiceType = GetType(IWebService);
        }
    }
    public class ALVAVEXConfiguration
    {
        public string BaseAddress { get; set; }
        public string ValidateTokenURL { get; set; }
    }
}
