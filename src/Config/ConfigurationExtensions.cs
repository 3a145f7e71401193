using System.Text.Json.Nodes;
using Microsoft.Extensions.Configuration;

namespace GallaTor.Config;

public static class ConfigurationExtensions
{
    /// <summary>
    /// Convertit la configuration en JSON : une section qui a des enfants devient un objet, une feuille une chaîne.
    /// </summary>
    public static JsonNode? ToJson(this IConfiguration config)
    {
        var json = new JsonObject();
        foreach (IConfigurationSection section in config.GetChildren())
            json[section.Key] = section.GetChildren().Any() ? section.ToJson() : JsonValue.Create(section.Value);

        return json;
    }
}
