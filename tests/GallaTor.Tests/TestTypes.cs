using GallaTor.Domain.Entities;
using GallaTor.Domain.Update.DataModels;
using GallaTor.Mapping;

namespace GallaTor.Tests;

/// <summary>
/// Entité d'un appelant, suivie en création et en modification, et sa clé à égalité de valeur.
/// </summary>
public sealed record TrackedKey(int Value) : IEntityKey;

public sealed class TrackedEntity : EntityUserTracking<TrackedKey, TrackedEntity>
{
    public TrackedEntity(TrackedKey id) : base(id) { }

    private TrackedEntity(dynamic row) : base(new TrackedKey(0)) { LoadFromDb(row); }

    public string Label { get; private set; } = string.Empty;

    protected override TrackedKey PopulateFromDb(dynamic poco, string typeName)
    {
        Label = poco.Label;
        PopulateUserTrackingFromDb(poco);
        return poco.Id is null ? null! : new TrackedKey(poco.Id);
    }
}

/// <summary>
/// Profil d'un appelant qui recopie l'audit d'un fichier publié sur l'entité suivie.
/// </summary>
public sealed class TrackedEntityProfile() : BaseUpdateTrackingMappingProfile<TrackedEntity, AppFile>(ProfileMode.TwoWays)
{
    protected override AppFile? ProcessMap(IMapper mapper, TrackedEntity src) => throw new NotSupportedException();

    protected override TrackedEntity? ProcessMapBack(IMapper mapper, AppFile src) => CopyAudit(src, new TrackedEntity(new TrackedKey(src.FileId)));

    public TrackedEntity CopyAudit(AppFile? src, TrackedEntity dest)
    {
        InternalMapUpdateTrackingFields(src!, dest);
        return dest;
    }
}
