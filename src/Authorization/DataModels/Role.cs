using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;

namespace GallaTor.Authorization.DataModels;

/// <summary>
/// Rôle d'une application, construit depuis une ligne de base de données ou depuis sa réponse.
/// </summary>
public sealed class Role : DataModel<RoleId, Role>
{
    private Role(dynamic model) : base(new RoleId(0))
    {
        LoadFromDb(model);
    }

    public ApplicationId ApplicationId { get; private set; } = new(0);
    public string Code { get; private set; } = string.Empty;
    public string Description { get; private set; } = string.Empty;

    protected override RoleId PopulateFromDb(dynamic poco, string typeName)
    {
        ApplicationId = new ApplicationId(poco.ApplicationId);
        Code = poco.Code;
        Description = poco.Description;
        return new RoleId(poco.Id);
    }
}
