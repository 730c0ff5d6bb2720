using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;
using Desk.SageConnect.Core.Contracts;
using Sagede.OfficeLine.Engine;

namespace SageConnect.Tests
{
    /// <summary>A framework without ERP session; its connections are SqlConnections to nothing.</summary>
    internal class Core_TestFramework : IFramework
    {
        public Mandant Mandant => null;
        public short MandantId => 1;
        public string SageCustomerId { get; set; } = "4711";
        public IDbConnection CreateConnection() => new SqlConnection();
        public IDbConnection UIConnection => CreateConnection();
        public IFramework Clone() => this;
        public void Dispose() { }
    }

    /// <summary>
    /// The suite finds its folders from the entry assembly, which the test host lacks: this starts an
    /// AppDomain in a temp folder holding the test's assemblies and an empty Desk.SageConnect.exe as entry.
    /// </summary>
    internal static class Core_Host
    {
        internal static string Compile(string dir, string file, string source, bool exe = false)
        {
            var references = new[] { "System.dll", "System.Data.dll", Path.Combine(dir, "Desk.SageConnect.Core.dll"), Path.Combine(dir, "Sagede.Stub.dll") };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(references, Path.Combine(dir, file)) { GenerateExecutable = exe }, source);
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            return Path.Combine(dir, file);
        }

        internal static AppDomain Start(string dir)
        {
            Directory.CreateDirectory(dir);
            // The metadata editor is built on the desktop program, which this folder replaces by an empty one.
            foreach (var dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(d => !d.EndsWith("Desk.SageConnect.Metadata.UI.dll")))
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)), true);
            var exe = Compile(dir, "Desk.SageConnect.exe", "class Program { static void Main() { } }", true);

            var domain = AppDomain.CreateDomain(Path.GetFileName(dir), null, new AppDomainSetup { ApplicationBase = dir });
            domain.ExecuteAssembly(exe);
            return domain;
        }
    }
}
