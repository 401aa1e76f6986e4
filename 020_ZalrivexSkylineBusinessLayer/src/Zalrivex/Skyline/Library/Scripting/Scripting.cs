namespace Zalrivex.Skyline.Library.Scripting
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Reflection;
    using Microsoft.CSharp;
    using Microsoft.VisualBasic;

    /// <summary>
    /// The source languages CompileScript accepts.
    /// </summary>
    public enum Languages
    {
        VB,
        CSharp
    }

    /// <summary>
    /// A compiled price formula: the generated class Script implements it.
    /// </summary>
    public interface IScript
    {
        object Price();
    }

    /// <summary>
    /// Compiles script source in memory and finds the class in it that implements an interface.
    /// </summary>
    public class Scripting
    {
        /// <summary>
        /// The file of the assembly that declares IScript, for the script's references.
        /// </summary>
        public static string GetCurrentAssembly()
        {
            return typeof(IScript).Assembly.Location;
        }

        /// <summary>
        /// Compiles source into an in-memory assembly. references holds assembly file paths.
        /// </summary>
        public static CompilerResults CompileScript(string source, ArrayList references, Languages language)
        {
            CodeDomProvider provider = language == Languages.VB ? (CodeDomProvider)new VBCodeProvider() : new CSharpCodeProvider();

            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.GenerateInMemory = true;
            parameters.IncludeDebugInformation = false;
            parameters.ReferencedAssemblies.Add("System.dll");

            if (references != null)
            {
                foreach (object reference in references)
                {
                    if (reference != null && !parameters.ReferencedAssemblies.Contains(reference.ToString()))
                    {
                        parameters.ReferencedAssemblies.Add(reference.ToString());
                    }
                }
            }

            using (provider)
            {
                return provider.CompileAssemblyFromSource(parameters, source);
            }
        }

        /// <summary>
        /// Creates an instance of the first class in the assembly that implements the interface
        /// named interfaceName, or returns null when there is none.
        /// </summary>
        public static object FindInterface(Assembly assembly, string interfaceName)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && type.GetInterface(interfaceName, true) != null)
                {
                    return Activator.CreateInstance(type);
                }
            }

            return null;
        }
    }
}
