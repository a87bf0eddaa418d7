using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("ObteTo.Telvino.Resources")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("ObteTo® Systems, Inc.")]
[assembly: AssemblyProduct("ObteTo® Ixbetia™ Accounting Solution")]
[assembly: AssemblyCopyright("Copyright © ObteTo® Systems, Inc. All rights reserved.")]
[assembly: AssemblyTrademark("")]
[assembly: Guid("73EFB643-8EBD-4073-AD2A-9C08B92825D6")]
[assembly: AssemblyVersion("6.5.0.23212")]
[assembly: AssemblyFileVersion("6.5.0.23212")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.

[assembly: ComVisible(false)]

// Expose internals to Telvino assemblies
[assembly: InternalsVisibleTo("Ixbetia")]

// The neutral resources are embedded in this assembly (the build makes no "en" satellite), so
// the fallback looks here; with Satellite, ResourceManager throws MissingSatelliteAssemblyException.
[assembly: NeutralResourcesLanguage("en", UltimateResourceFallbackLocation.MainAssembly)]
