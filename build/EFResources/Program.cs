// Build step: writes a copy of Mono's System.Data.Entity.dll (Entity Framework 4) that holds the
// embedded resources Debian's build of it lacks. Without them (the CSDL/SSDL/MSL schema XSDs and the
// SqlClient provider manifest, all named System.Data.Resources.*) every EF model load fails with a
// NullReferenceException in XmlSchema.Read. The same resources, under the same names, are taken from
// the EntityFramework 6.4.4 package's EntityFramework.dll and EntityFramework.SqlServer.dll; the
// HierarchyId type and the functions that use it are dropped from the provider manifest, since EF4
// rejects them. The copy goes next to the programs (out/bin, tests/bin), where Mono loads it instead
// of its own.
// Usage: EFResources <Mono System.Data.Entity.dll> <output dll> <source dll>...
using Mono.Cecil;
using System.Xml.Linq;

var target = ModuleDefinition.ReadModule(args[0]);
foreach (var file in args.Skip(2))
{
    var source = ModuleDefinition.ReadModule(file);
    foreach (var r in source.Resources.OfType<EmbeddedResource>())
    {
        if (!r.Name.StartsWith("System.Data.Resources.") || target.Resources.Any(x => x.Name == r.Name)) continue;
        var data = r.GetResourceData();
        if (r.Name.EndsWith("ProviderManifest.xml"))
        {
            var manifest = XDocument.Load(new MemoryStream(data));
            manifest.Descendants().Where(e => (e.Name.LocalName == "Type" || e.Name.LocalName == "Function")
                && e.ToString().Contains("HierarchyId", StringComparison.OrdinalIgnoreCase)).ToList().ForEach(e => e.Remove());
            var ms = new MemoryStream();
            manifest.Save(ms);
            data = ms.ToArray();
        }
        target.Resources.Add(new EmbeddedResource(r.Name, ManifestResourceAttributes.Public, data));
    }
}
Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
target.Write(args[1]);
