using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.DataModels;

namespace GallaTor.Authorization.DataModels;

/// <summary>
/// Application, construite depuis une ligne de base de données ou depuis sa réponse.
/// </summary>
public sealed class Application : DataModel<ApplicationId, Application>, IApplication
{
    private Application(dynamic model) : base(new ApplicationId(0))
    {
        LoadFromDb(model);
    }

    public string Nom { get; private set; } = string.Empty;
    public string Code { get; private set; } = string.Empty;

    protected override ApplicationId PopulateFromDb(dynamic poco, string typeName)
    {
        Nom = poco.Nom;
        Code = poco.Code;
        return new ApplicationId(poco.Id);
    }
}
