/*
 * Takes a metadata definition through MetaDataLoader: save, check the file, load by id, list, then
 * delete. The loader finds its folders from the entry assembly, so the test emits an empty
 * executable with Reflection.Emit into a temp folder. It then runs that executable as the entry
 * assembly of a new AppDomain and does the whole round trip inside that domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Metadata.Core.Contracts;
using Desk.SageConnect.Metadata.Core.Models;
using Desk.SageConnect.Metadata.Core.Provider;
using Xunit;

namespace SageConnect.Tests
{
    public class Metadata_LoaderTests
    {
        /// <summary>
        /// ApplicationData.AppPath is the folder of the entry assembly that holds
        /// Desk.SageConnect.exe. The test host is not such a program, so the round trip runs in an
        /// AppDomain whose entry assembly is an empty program in a temp folder next to a
        /// Desk.SageConnect.exe.
        /// </summary>
        [Fact]
        public void SaveLoadDelete_RoundTrip()
        {
            // A GUID-named folder keeps runs apart, and the empty Desk.SageConnect.exe only has to
            // exist so the folder counts as the program folder.
            var dir = Path.Combine(Path.GetTempPath(), "Metadata_LoaderTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Desk.SageConnect.exe"), "");

            // AssemblyBuilderAccess.Save lets the emitted assembly be written to dir as a file
            // rather than kept only in memory.
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("MetadataHost"), AssemblyBuilderAccess.Save, dir);
            var type = builder.DefineDynamicModule("MetadataHost", "MetadataHost.exe").DefineType("Program", TypeAttributes.Public);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            // Main only returns; running it serves just to make this assembly the domain's entry
            // assembly.
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            builder.SetEntryPoint(main);
            builder.Save("MetadataHost.exe");

            // ApplicationBase stays the test output folder so the new domain can resolve the
            // SageConnect assemblies, while the entry assembly is loaded from dir by its full
            // path.
            var domain = AppDomain.CreateDomain("Metadata_LoaderTests", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.ExecuteAssembly(Path.Combine(dir, "MetadataHost.exe"));
                // RoundTrip is static and captures nothing, so the delegate can cross into the new
                // domain and run there.
                domain.DoCallBack(RoundTrip);
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        private static void RoundTrip()
        {
            ILogProvider log = new LogProvider();
            Assert.True(DirectorieProvider.Create(log).CheckDirectories());

            var container = new MetadataContainer
            {
                Name = "Aufträge",
                Type = DataType.Export,
                Format = FormatType.JSON,
                Data = new List<MappedField> { new MappedField { Id = 1, Field = "Order", Table = "Orders" } }
            };
            var loader = MetaDataLoader.Create(log);
            loader.SaveMetadataFile(container);

            var file = Path.Combine(DirectorieProvider.MDGenericExportDirectory, container.Id + ".scmd");
            // The saved file must not show the container's name as plain text.
            Assert.DoesNotContain("Aufträge", File.ReadAllText(file));

            var loaded = loader.GetMetaDataFile(container.Id);
            Assert.True(loaded.Loaded);
            Assert.Equal("Aufträge", loaded.Name);
            Assert.Equal(FormatType.JSON, loaded.Format);
            Assert.Equal("Orders", loaded.Data[0].Table);
            Assert.Contains(loader.GetMetadataFiles(), c => c.Id == container.Id);

            loader.DeleteMetadataFile(loaded);
            Assert.False(File.Exists(file));
            // Once the file is deleted, loading the same id returns null.
            Assert.Null(loader.GetMetaDataFile(container.Id));
        }
    }
}
