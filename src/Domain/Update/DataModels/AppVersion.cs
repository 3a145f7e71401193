using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;
using GallaTor.Domain.Update.StrongIds;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;

namespace GallaTor.Domain.Update.DataModels;

/// <summary>
/// A version of one application, created through Create or rebuilt from a database row through the
/// private dynamic constructor.
/// </summary>
public sealed class AppVersion : DataModelUserTracking<AppVersionId, AppVersion>
{
    /// <summary>
    /// Private and non-public so the repository base can build it by reflection from a row; the id
    /// comes from PopulateFromDb.
    /// </summary>
    private AppVersion(dynamic model) : base(AppVersionId.None)
    {
        LoadFromDb(model);
    }

    private AppVersion(ApplicationId applicationId, string version, bool isRelease, DateTimeOffset publicationDate, bool isAvailable, string entryPoint, List<AppFile> files) : base(AppVersionId.None)
    {
        this.ApplicationId = applicationId;
        Version = version;
        IsRelease = isRelease;
        PublicationDate = publicationDate;
        IsAvailable = isAvailable;
        Files = files;
        EntryPoint = entryPoint;
    }

    /// <summary>
    /// L'ID l'application
    /// </summary>
    public ApplicationId ApplicationId { get; private set; }

    /// <summary>
    /// La version
    /// </summary>
    public string Version { get; private set; }

    /// <summary>
    /// Indique si c'est une version de prod
    /// </summary>
    public bool IsRelease { get; private set; }

    /// <summary>
    /// La date de publication
    /// </summary>
    public DateTimeOffset PublicationDate { get; private set; }

    /// <summary>
    /// Indique si la version est publique
    /// </summary>
    public bool IsAvailable { get; private set; }

    /// <summary>
    /// Le point d'entrée
    /// </summary>
    public string EntryPoint { get; set; }

    /// <summary>
    /// Les fichiers
    /// </summary>
    public IReadOnlyCollection<AppFile> Files { get; set; }

    #region Methods

    /// <summary>
    /// Créér une version d'une application
    /// </summary>
    /// <param name="application">Application</param>
    /// <param name="version">Version</param>
    /// <param name="isAvailable">Indique si la version est disponible</param>
    /// <param name="entryPoint">Le point d'entrée</param>
    /// <param name="storeBaseFolder">Le dossier DANS LEQUEL le sous-dossier de l'application va être créé</param>
    /// <param name="files">Les fichiers</param>
    public static AppVersion Create(IApplication application, string version, bool isAvailable, string entryPoint, IDirectoryInfo storeBaseFolder, List<IFileInfo> files)
    {
        // Throws if the version string is not valid semantic versioning, so nothing is built from
        // a bad string; the parsed value also decides IsRelease.
        var semVersion = Semver.SemVersion.Parse(version, Semver.SemVersionStyles.Any);
        var appFiles = new List<AppFile>();
        foreach (var fileItem in files)
        {
            // Files are created before the version has an id, so each gets AppVersionId.None.
            appFiles.Add(AppFile.Create(fileItem, storeBaseFolder, AppVersionId.None));
        }
        // A version counts as a release only when it has no prerelease label, e.g. "2.1.0" is a
        // release and "2.1.0-beta.1" is not. The publication date is the local time of creation.
        return new AppVersion(application.Id, version, semVersion.IsRelease, DateTimeOffset.Now, isAvailable, entryPoint, appFiles);
    }

    /// <summary>
    /// Publier une version d'une application
    /// </summary>
    public void MakeAvailable()
    {
        // Publishing twice is refused rather than ignored, so callers learn the state was already
        // set.
        if (IsAvailable)
            throw new InvalidOperationException("La version de cette application est déjà disponible.");

        IsAvailable = true;
    }

    /// <summary>
    /// Dépublier une version d'une application
    /// </summary>
    public void MakeUnavailable()
    {
        // Same rule as MakeAvailable: unpublishing an unavailable version throws.
        if (!IsAvailable)
            throw new InvalidOperationException("La version de cette application est déjà indisponible.");

        IsAvailable = false;
    }

    #endregion

    protected override AppVersionId PopulateFromDb(dynamic poco, string typeName)
    {
        ApplicationId = new ApplicationId(poco.ApplicationId);
        Version = poco.Version;
        IsRelease = poco.IsRelease;
        PublicationDate = poco.PublicationDate;
        IsAvailable = poco.IsAvailable;
        EntryPoint = poco.EntryPoint;
        // Files are not in the row, so a loaded version starts with an empty list.
        Files = Array.Empty<AppFile>();
        PopulateUserTrackingFromDb(poco);
        return new AppVersionId(poco.Id);
    }
}
