// Build step: writes a copy of Mono's System.Data.Entity.dll (Entity Framework 4) that holds the
// embedded resources Debian's build of it lacks. Without them (the CSDL/SSDL/MSL schema XSDs and the
// SqlClient provider manifest, all named System.Data.Resources.*) every EF model load fails with a
// NullReferenceException in XmlSchema.Read. The same resources, under the same names, are taken from
// the EntityFramework 6.4.4 package's EntityFramework.dll and EntityFramework.SqlServer.dll; the
// HierarchyId type and the functions that use it are dropped from the provider manifest, since EF4
// rejects them. Mono's MethodBase.GetMethodFromHandle(method, type) also refuses a method declared on
// a base class of the type (.NET takes it), so EF could neither read nor set an entity's property
// that a base class declares (BaseDO.ID); the two calls EF makes of it (property getters and setters)
// go to a method added beside them that finds the method among the type's own, as .NET does. The copy goes next to the programs (out/bin, tests/bin),
// where Mono loads it instead of its own.
// Usage: EFResources <Mono System.Data.Entity.dll> <output dll> <source dll>...
using Mono.Cecil;
using Mono.Cecil.Cil;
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
var codeGen = target.GetType("System.Data.Objects.LightweightCodeGenerator");
var twoArgs = codeGen.Methods.Where(m => m.HasBody).SelectMany(m => m.Body.Instructions)
    .Where(i => i.OpCode == OpCodes.Call && i.Operand is MethodReference r && r.Name == "GetMethodFromHandle" && r.Parameters.Count == 2).ToList();
if (twoArgs.Count > 0)
{
    // GetMethodFromHandle(method, type) as .NET does it: the method as seen from the type.
    var fromHandle = (MethodReference)twoArgs[0].Operand;
    var corlib = fromHandle.DeclaringType.Scope;
    TypeReference Corlib(string name, bool valueType = false) => new TypeReference("System", name, target, corlib, valueType);
    MethodReference Method(TypeReference type, string name, TypeReference returns, bool instance, params TypeReference[] args)
    {
        var m = new MethodReference(name, returns, type) { HasThis = instance };
        foreach (var a in args) m.Parameters.Add(new ParameterDefinition(a));
        return m;
    }
    var methodHandle = fromHandle.Parameters[0].ParameterType;
    var typeHandle = fromHandle.Parameters[1].ParameterType;
    var methodInfo = new TypeReference("System.Reflection", "MethodInfo", target, corlib);
    var methodBase = fromHandle.DeclaringType;
    var type = Corlib("Type");
    var compat = new MethodDefinition("GetMethodFromHandleAsDotNet", MethodAttributes.Private | MethodAttributes.Static | MethodAttributes.HideBySig, fromHandle.ReturnType);
    compat.Parameters.Add(new ParameterDefinition(methodHandle));
    compat.Parameters.Add(new ParameterDefinition(typeHandle));
    compat.Body.Variables.Add(new VariableDefinition(fromHandle.ReturnType));
    compat.Body.Variables.Add(new VariableDefinition(new ArrayType(methodInfo)));
    compat.Body.Variables.Add(new VariableDefinition(target.TypeSystem.Int32));
    compat.Body.Variables.Add(new VariableDefinition(methodHandle));
    var il = compat.Body.GetILProcessor();
    var loop = il.Create(OpCodes.Ldloc_1); var next = il.Create(OpCodes.Ldloc_2); var cond = il.Create(OpCodes.Ldloc_2);
    il.Append(il.Create(OpCodes.Ldarg_0));
    il.Append(il.Create(OpCodes.Call, Method(methodBase, "GetMethodFromHandle", fromHandle.ReturnType, false, methodHandle)));
    il.Append(il.Create(OpCodes.Stloc_0));
    il.Append(il.Create(OpCodes.Ldarg_1));
    il.Append(il.Create(OpCodes.Call, Method(type, "GetTypeFromHandle", type, false, typeHandle)));
    il.Append(il.Create(OpCodes.Ldc_I4, 0x34)); // Instance | Public | NonPublic
    il.Append(il.Create(OpCodes.Callvirt, Method(type, "GetMethods", new ArrayType(methodInfo), true, new TypeReference("System.Reflection", "BindingFlags", target, corlib, true))));
    il.Append(il.Create(OpCodes.Stloc_1));
    il.Append(il.Create(OpCodes.Ldc_I4_0));
    il.Append(il.Create(OpCodes.Stloc_2));
    il.Append(il.Create(OpCodes.Br, cond));
    il.Append(loop);
    il.Append(il.Create(OpCodes.Ldloc_2));
    il.Append(il.Create(OpCodes.Ldelem_Ref));
    il.Append(il.Create(OpCodes.Callvirt, Method(methodBase, "get_MethodHandle", methodHandle, true)));
    il.Append(il.Create(OpCodes.Stloc_3));
    il.Append(il.Create(OpCodes.Ldloca_S, compat.Body.Variables[3]));
    il.Append(il.Create(OpCodes.Ldarg_0));
    il.Append(il.Create(OpCodes.Call, Method(methodHandle, "Equals", target.TypeSystem.Boolean, true, methodHandle)));
    il.Append(il.Create(OpCodes.Brfalse, next));
    il.Append(il.Create(OpCodes.Ldloc_1));
    il.Append(il.Create(OpCodes.Ldloc_2));
    il.Append(il.Create(OpCodes.Ldelem_Ref));
    il.Append(il.Create(OpCodes.Ret));
    il.Append(next);
    il.Append(il.Create(OpCodes.Ldc_I4_1));
    il.Append(il.Create(OpCodes.Add));
    il.Append(il.Create(OpCodes.Stloc_2));
    il.Append(cond);
    il.Append(il.Create(OpCodes.Ldloc_1));
    il.Append(il.Create(OpCodes.Ldlen));
    il.Append(il.Create(OpCodes.Conv_I4));
    il.Append(il.Create(OpCodes.Blt, loop));
    il.Append(il.Create(OpCodes.Ldloc_0));
    il.Append(il.Create(OpCodes.Ret));
    codeGen.Methods.Add(compat);
    foreach (var call in twoArgs) call.Operand = compat;
}
Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
target.Write(args[1]);
