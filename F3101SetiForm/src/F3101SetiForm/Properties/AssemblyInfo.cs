using System.Reflection;

[assembly: AssemblyTitle("F3101SetiForm")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
