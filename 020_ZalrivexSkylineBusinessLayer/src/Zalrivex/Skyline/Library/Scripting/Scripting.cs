namespace Zalrivex.Skyline.Library.Scripting
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.VisualBasic;

    /// <summary>
    /// The source languages CompileScript accepts.
    /// </summary>
    public enum Languages
    {
        VB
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
        /// Compiles VB source into an in-memory assembly with the Roslyn compiler. references holds assembly
        /// file paths; mscorlib, System and the VB runtime are referenced as the VB compiler does by
        /// default. Errors come back in the results, as from a CodeDomProvider.
        /// </summary>
        public static CompilerResults CompileScript(string source, ArrayList references, Languages language)
        {
            List<string> paths = new List<string>
            {
                typeof(object).Assembly.Location,
                typeof(Uri).Assembly.Location,
                typeof(Microsoft.VisualBasic.Constants).Assembly.Location
            };

            if (references != null)
            {
                foreach (object reference in references)
                {
                    if (reference != null && !paths.Contains(reference.ToString()))
                    {
                        paths.Add(reference.ToString());
                    }
                }
            }

            VisualBasicCompilation compilation = VisualBasicCompilation.Create(
                "Script" + Guid.NewGuid().ToString("N"),
                new[] { VisualBasicSyntaxTree.ParseText(source) },
                paths.Select(p => MetadataReference.CreateFromFile(p)),
                new VisualBasicCompilationOptions(OutputKind.DynamicallyLinkedLibrary));

            CompilerResults results = new CompilerResults(new TempFileCollection());

            using (MemoryStream image = new MemoryStream())
            {
                var emitted = compilation.Emit(image);

                foreach (Diagnostic diagnostic in emitted.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error))
                {
                    var position = diagnostic.Location.GetLineSpan().StartLinePosition;
                    results.Errors.Add(new CompilerError(string.Empty, position.Line + 1, position.Character + 1, diagnostic.Id, diagnostic.GetMessage()));
                }

                if (emitted.Success)
                {
                    results.CompiledAssembly = Assembly.Load(image.ToArray());
                }
            }

            return results;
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
