/*
 * Holds one stored file of an application version: relative path, name, extension, modification
 * date, size and content hash. Create builds a new, not yet persisted instance from a file on
 * disk, taking these values from an ApplicationFile made against the store's base folder.
 * PopulateFromDb fills an instance from a database row and returns the id read from it.
 */
using GallaTor.Domain.DataModels;
using GallaTor.Domain.Update.StrongIds;
using GallaTor.Update;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;

namespace GallaTor.Domain.Update.DataModels;

public sealed class AppFile : DataModelUserTracking<AppFileId, AppFile>, IApplicationFile
{
	/// <summary>
	/// Starts with AppFileId.None and hands the raw row to LoadFromDb to set the fields.
	/// </summary>
	[SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Is newed internally")]
	private AppFile(dynamic model) : base(AppFileId.None) { LoadFromDb(model); }

	private AppFile(AppVersionId appVersionId, string cheminRelatif, string nomFichier, string extension, DateTime dateModif, long taille, string hash) : base(AppFileId.None)
	{
		AppVersionId = appVersionId;
		CheminRelatif = cheminRelatif;
		NomFichier = nomFichier;
		Extension = extension;
		DateModif = dateModif;
		Taille = taille;
		Hash = hash;
	}

	public AppVersionId AppVersionId { get; private set; }

	/// <summary>
	/// Gives -1 while Id is null.
	/// </summary>
	public int FileId => Id?.AfId ?? -1;
	public string CheminRelatif { get; private set; }
	public string NomFichier { get; private set; }
	public string Extension { get; private set; }
	public DateTime DateModif { get; private set; }
	public long Taille { get; private set; }
	public string Hash { get; private set; }

	/// <summary>
	/// No separator is added, so with NomFichier "app" and Extension ".exe" the result is
	/// "app.exe".
	/// </summary>
	public string FileFullName
		=> NomFichier + Extension;

	public static AppFile Create(IFileInfo fileInfo, IDirectoryInfo storeBaseFolder, AppVersionId appVersionId)
	{
		// Both arguments are checked before ApplicationFile uses them; the result carries
		// AppFileId.None until stored.
		ArgumentNullException.ThrowIfNull(storeBaseFolder);
		ArgumentNullException.ThrowIfNull(fileInfo);

		ApplicationFile dataAppFile = new(fileInfo, storeBaseFolder);

		return new AppFile(
			appVersionId,
			dataAppFile.CheminRelatif,
			dataAppFile.NomFichier,
			dataAppFile.Extension,
			dataAppFile.DateModif,
			dataAppFile.Taille,
			dataAppFile.Hash);
	}

	/// <summary>
	/// Only path and full name feed the hash, so the same file in different versions or with
	/// different content hashes alike.
	/// </summary>
	public override int GetHashCode()
		=> HashCode.Combine(CheminRelatif, FileFullName);

	protected override AppFileId PopulateFromDb(dynamic poco, string typeName)
	{
		// The version id is wrapped from its raw column value.
		AppVersionId = new AppVersionId(poco.AppVersionId);
		CheminRelatif = poco.CheminRelatif;
		NomFichier = poco.NomFichier;
		Extension = poco.Extension;
		DateModif = poco.DateModif;
		Taille = poco.Taille;
		Hash = poco.Hash;

		// User-tracking columns are read after the file's own fields.
		PopulateUserTrackingFromDb(poco);
		return new AppFileId(poco.Id);
	}
}
