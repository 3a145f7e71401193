using System.Reflection;

namespace GallaTor.Extensions;

public static class AssemblyExtensions
{
    /// <summary>
    /// Charge les assemblies du dossier de <paramref name="assembly"/> dont le nom de fichier répond à l'un des
    /// <paramref name="filters"/> (« GallaTor*.dll », « *.* »…) ; les fichiers qui ne sont pas des assemblies .NET sont ignorés.
    /// </summary>
    public static IEnumerable<Assembly> GetSameDirectoryAssemblies(this Assembly assembly, params string[] filters)
    {
        string directory = Path.GetDirectoryName(assembly.Location) ?? AppContext.BaseDirectory;
        var assemblies = new List<Assembly>();
        foreach (string file in filters.SelectMany(filter => Directory.EnumerateFiles(directory, filter)).Distinct())
        {
            try
            {
                assemblies.Add(Assembly.LoadFrom(file));
            }
            catch (BadImageFormatException)
            {
                // Pas une assembly .NET (pdb, json, bibliothèque native…)
            }
        }
        return assemblies;
    }

    /// <summary>
    /// Nom de l'assembly, suivi de sa version quand <paramref name="full"/> est vrai.
    /// </summary>
    public static string GetCompactName(this Assembly assembly, bool full)
    {
        AssemblyName name = assembly.GetName();
        return full ? $"{name.Name} ({name.Version})" : name.Name ?? string.Empty;
    }
}
