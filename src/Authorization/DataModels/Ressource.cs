using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;

namespace GallaTor.Authorization.DataModels;

/// <summary>
/// Ressource d'une application, construite depuis une ligne de base de données ou depuis sa réponse.
/// </summary>
public sealed class Ressource : DataModel<RessourceId, Ressource>
{
    private Ressource(dynamic model) : base(new RessourceId(0))
    {
        LoadFromDb(model);
    }

    public ApplicationId ApplicationId { get; private set; } = new(0);
    public string Code { get; private set; } = string.Empty;
    public string Libelle { get; private set; } = string.Empty;

    protected override RessourceId PopulateFromDb(dynamic poco, string typeName)
    {
        ApplicationId = new ApplicationId(poco.ApplicationId);
        Code = poco.Code;
        Libelle = poco.Libelle;
        return new RessourceId(poco.Id);
    }
}
