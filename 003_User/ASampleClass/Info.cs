using System.Reflection;

namespace ASampleClass
{
    public class Info
    {
        // Read from this library's own assembly at run time, e.g. "ASampleClass 1.0.0.0".
        public string getInformation()
        {
            AssemblyName name = typeof(Info).Assembly.GetName();
            return name.Name + " " + name.Version;
        }
    }
}
