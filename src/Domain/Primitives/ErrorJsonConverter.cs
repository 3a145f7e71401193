/*
 * Reads and writes an Error as a flat JSON object with five members. Write emits Category as the
 * enum name, Code, Message and PropertyName as strings, and HttpStatusCode as its integer value.
 * Read accepts member names in any case and any order and skips unknown ones. For absent members
 * it keeps Undefinied, empty strings and BadRequest.
 */
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GallaTor.Domain.Primitives;

/// <summary>
/// Convertisseur JSON d'une <see cref="Error"/> : catégorie (nom), code, message, propriété et statut HTTP (entier).
/// </summary>
public sealed class ErrorJsonConverter : JsonConverter<Error>
{
    public override Error Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.StartObject)
            throw new JsonException("Un objet JSON est attendu pour une erreur.");

        // These values are the results for members the input lacks; an empty object {} gives
        // Undefinied, three empty strings and BadRequest.
        var category = ErrorCategoryEnum.Undefinied;
        string code = string.Empty, message = string.Empty, propertyName = string.Empty;
        var status = HttpStatusCode.BadRequest;

        while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
        {
            // Inside the object each token read at this point is a property name; the next Read
            // moves to its value.
            string name = reader.GetString()!;
            reader.Read();
            switch (name.ToUpperInvariant())
            {
                // Enum.Parse is case-sensitive and throws on an unknown name or a null value. It
                // accepts the names Write produces.
                case "CATEGORY": category = Enum.Parse<ErrorCategoryEnum>(reader.GetString()!); break;
                case "CODE": code = reader.GetString() ?? string.Empty; break;
                case "MESSAGE": message = reader.GetString() ?? string.Empty; break;
                case "PROPERTYNAME": propertyName = reader.GetString() ?? string.Empty; break;
                // The cast has no range check, so any integer becomes a status, named or not.
                // GetInt32 throws if the value is not a number.
                case "HTTPSTATUSCODE": status = (HttpStatusCode)reader.GetInt32(); break;
                // Skip passes over a nested object or array as a whole, so the next loop turn
                // lands on a property name.
                default: reader.Skip(); break;
            }
        }

        return new Error(category, code, message, propertyName, status);
    }

    public override void Write(Utf8JsonWriter writer, Error value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString(nameof(Error.Category), value.Category.ToString());
        writer.WriteString(nameof(Error.Code), value.Code);
        writer.WriteString(nameof(Error.Message), value.Message);
        writer.WriteString(nameof(Error.PropertyName), value.PropertyName);
        // The status is written as a number, so NotFound becomes 404, which matches what Read
        // expects from GetInt32.
        writer.WriteNumber(nameof(Error.HttpStatusCode), (int)value.HttpStatusCode);
        writer.WriteEndObject();
    }
}
