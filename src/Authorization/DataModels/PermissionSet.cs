/*
 * Holds the read-only permission flags of one role on one resource. The private one-argument
 * constructor hands the dynamic row to LoadFromDb; PopulateFromDb copies each column into the
 * property of the same name and returns the key built from poco.Id. The base constructor runs
 * first with PermissionId 0.
 */
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;

namespace GallaTor.Authorization.DataModels;

/// <summary>
/// Jeu de permissions d'un rôle sur une ressource, construit depuis une ligne de base de données ou depuis sa réponse.
/// </summary>
public sealed class PermissionSet : DataModel<PermissionId, PermissionSet>
{
    /// <summary>
    /// The constructor is private and takes one argument, which is the shape BuildDataModel looks
    /// for through reflection with non-public instance flags.
    /// </summary>
    private PermissionSet(dynamic model) : base(new PermissionId(0))
    {
        LoadFromDb(model);
    }

    public RoleId RoleId { get; private set; } = new(0);
    public RessourceId RessourceId { get; private set; } = new(0);
    public string RessourceCode { get; private set; } = string.Empty;
    public bool Acces { get; private set; }
    public bool Visualisation { get; private set; }
    public bool Execution { get; private set; }
    public bool Ajout { get; private set; }
    public bool Modification { get; private set; }
    public bool Suppression { get; private set; }
    public bool Special { get; private set; }

    /// <summary>
    /// Columns are read by name at run time. A negative Id, RoleId or RessourceId makes its key
    /// constructor throw ArgumentException.
    /// </summary>
    protected override PermissionId PopulateFromDb(dynamic poco, string typeName)
    {
        RoleId = new RoleId(poco.RoleId);
        RessourceId = new RessourceId(poco.RessourceId);
        RessourceCode = poco.RessourceCode;
        Acces = poco.Acces;
        Visualisation = poco.Visualisation;
        Execution = poco.Execution;
        Ajout = poco.Ajout;
        Modification = poco.Modification;
        Suppression = poco.Suppression;
        Special = poco.Special;
        return new PermissionId(poco.Id);
    }
}
