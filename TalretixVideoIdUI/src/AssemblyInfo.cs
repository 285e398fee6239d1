using System.Reflection;
using Talretix.VideoId;

// The update check sends this version, so it comes from ReleaseInfo like the other strings.
[assembly: AssemblyTitle(ReleaseInfo.ProductName)]
[assembly: AssemblyProduct(ReleaseInfo.ProductName)]
[assembly: AssemblyCompany(ReleaseInfo.Company)]
[assembly: AssemblyCopyright(ReleaseInfo.Copyright)]
[assembly: AssemblyVersion(ReleaseInfo.Version)]
[assembly: AssemblyFileVersion(ReleaseInfo.Version)]
