/*
 * Checks the update data models. It covers AppVersion.Create describing every file under a store
 * folder, release detection from the version string, and the availability switches. It also covers
 * the mapping of versions, files, client files and update instructions to their DTOs and back.
 * Folder builds an in-memory file system of four files sharing one write time, and Create pairs it
 * with the mapped application whose id is 3. Files are sorted by full name before use, so the
 * expected orders and indexes depend on that sort.
 */
using System.IO.Abstractions;
using System.IO.Abstractions.TestingHelpers;
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Domain.Update.DataModels;
using GallaTor.Domain.Update.DTOs;
using GallaTor.Update;

namespace GallaTor.Tests;

public class UpdateTests
{
    private static readonly DateTime s_Written = new(2026, 5, 6, 7, 8, 9, DateTimeKind.Utc);

    /// <summary>
    /// The application comes from mapping a response through the shared mapper in MappingTests,
    /// which gives it id 3.
    /// </summary>
    private static readonly Application s_Application = MappingTests.Mapper.Map<Application>(new ApplicationResponse(3, "Gestion", "GEST"))!;

    private static (IDirectoryInfo Store, List<IFileInfo> Files) Folder()
    {
        var fs = new MockFileSystem();
        // Two files hold the same content and a third differs by one character, which lets the
        // test check hash equality and inequality; the sizes are the content lengths, 3 and 4
        // bytes.
        foreach ((string path, string content) in new[] { ("/store/app.exe", "exe"), ("/store/lib/a.dll", "same"), ("/store/lib/b.dll", "same"), ("/store/lib/net/c.cfg", "samf") })
            fs.AddFile(path, new MockFileData(content) { LastWriteTime = s_Written });
        IDirectoryInfo store = fs.DirectoryInfo.New("/store");
        // Sorting by full name gives app.exe, lib/a.dll, lib/b.dll, then lib/net/c.cfg.
        return (store, store.GetFiles("*", SearchOption.AllDirectories).OrderBy(f => f.FullName).ToList());
    }

    private static AppVersion Create(string version, bool isAvailable = false)
    {
        (IDirectoryInfo store, List<IFileInfo> files) = Folder();
        return AppVersion.Create(s_Application, version, isAvailable, "app.exe", store, files);
    }

    [Fact]
    public void Create_describes_each_file_of_the_folder()
    {
        AppVersion version = Create("2.1.0");

        Assert.Equal((s_Application.Id, "2.1.0", "app.exe"), (version.ApplicationId, version.Version, version.EntryPoint));
        // Relative paths are taken from the store root with forward slashes and are empty for the
        // root folder, and each extension keeps its leading dot.
        Assert.Equal([("", "app", ".exe", 3L), ("lib", "a", ".dll", 4L), ("lib", "b", ".dll", 4L), ("lib/net", "c", ".cfg", 4L)],
            version.Files.Select(f => (f.CheminRelatif, f.NomFichier, f.Extension, f.Taille)));
        Assert.Equal("app.exe", version.Files.First().FileFullName);
        Assert.All(version.Files, f => Assert.Equal(s_Written, f.DateModif));

        // Même contenu, même empreinte ; un octet de différence, une autre.
        string[] hashes = version.Files.Select(f => f.Hash).ToArray();
        // Hashes depend only on content, so a.dll and b.dll match while c.cfg and app.exe differ.
        Assert.Equal(hashes[1], hashes[2]);
        Assert.NotEqual(hashes[1], hashes[3]);
        Assert.NotEqual(hashes[0], hashes[1]);
    }

    [Fact]
    public void Release_follows_the_semantic_version_and_availability_switches_once()
    {
        Assert.True(Create("2.1.0").IsRelease);
        // A prerelease suffix such as -beta.1 makes the version not a release, and unparsable text
        // throws a kind of FormatException.
        Assert.False(Create("2.1.0-beta.1").IsRelease);
        Assert.ThrowsAny<FormatException>(() => Create("pas une version"));

        AppVersion version = Create("2.1.0", isAvailable: false);
        // Each switch is valid only from the opposite state: MakeUnavailable on an unavailable
        // version throws, and so does a second MakeAvailable.
        Assert.Throws<InvalidOperationException>(version.MakeUnavailable);
        version.MakeAvailable();
        Assert.True(version.IsAvailable);
        Assert.Throws<InvalidOperationException>(version.MakeAvailable);
        version.MakeUnavailable();
        Assert.False(version.IsAvailable);
    }

    [Fact]
    public void Versions_and_files_map_to_their_responses_and_back()
    {
        AppVersion version = Create("2.1.0-beta.1", isAvailable: true);

        AppVersionResponse response = MappingTests.Mapper.Map<AppVersionResponse>(version)!;
        // A freshly created version maps with Id 0, and IsRelease is false because of the
        // prerelease suffix.
        Assert.Equal((0, 3, "2.1.0-beta.1", false, true, "app.exe"), (response.Id, response.ApplicationId, response.Version, response.IsRelease, response.IsAvailable, response.EntryPoint));
        Assert.Equal(version.Files.Select(f => f.Hash), response.Files.Select(f => f.Hash));

        AppVersion back = MappingTests.Mapper.Map<AppVersion>(response)!;
        // Files are emptied on both sides so this round trip compares only the version fields; the
        // file round trip is checked on its own just below.
        Assert.Equal(response with { Files = [] }, MappingTests.Mapper.Map<AppVersionResponse>(back)! with { Files = [] });

        AppFileResponse fileResponse = response.Files.Last();
        Assert.Equal(fileResponse, MappingTests.Mapper.Map<AppFileResponse>(MappingTests.Mapper.Map<AppFile>(fileResponse)));
    }

    [Fact]
    public void Client_files_and_instructions_map_to_their_dtos_only()
    {
        (IDirectoryInfo store, List<IFileInfo> files) = Folder();
        var file = new ApplicationFile(files[3], store);

        ApplicationFileDto dto = MappingTests.Mapper.Map<ApplicationFileDto>(file)!;
        // A client file built from the folder maps with -1 as its last field.
        Assert.Equal(new ApplicationFileDto("lib/net", "c", ".cfg", s_Written, 4, file.Hash, -1), dto);
        // Client files and instructions map only toward their DTOs, and the reverse mapping throws
        // NotSupportedException.
        Assert.Throws<NotSupportedException>(() => MappingTests.Mapper.Map<ApplicationFile>(dto));

        var instruction = new UpdateFileInstruction(UpdateAction.Update, 9, "lib", "a", ".dll");
        UpdateFileInstructionDto instructionDto = MappingTests.Mapper.Map<UpdateFileInstructionDto>(instruction)!;
        Assert.Equal(new UpdateFileInstructionDto(UpdateAction.Update, 9, "lib", "a", ".dll"), instructionDto);
        Assert.Throws<NotSupportedException>(() => MappingTests.Mapper.Map<UpdateFileInstruction>(instructionDto));
    }
}
