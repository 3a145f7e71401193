/*
 * Checks the mapper built over the library and test assemblies. The tests cover round trips
 * between authorization models and their responses, nested values, strong ids against entity keys,
 * one-way profiles, error and null handling, lists, and copying of audit fields. One shared mapper
 * instance serves every test.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.Models;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Update.DataModels;
using GallaTor.Domain.Update.DTOs;
using GallaTor.Hosting;
using GallaTor.Mapping;

namespace GallaTor.Tests;

public class MappingTests
{
    internal static readonly IMapper Mapper = new Mapper(typeof(Mapper).Assembly, typeof(MappingTests).Assembly);

    /// <summary>
    /// Maps the response to the model and back, then requires the result to equal the original
    /// response. For records, this means every field came through.
    /// </summary>
    private static void RoundTrip<TModel, TResponse>(TResponse response) where TModel : class
    {
        TModel model = Mapper.Map<TModel>(response)!;
        Assert.Equal(response, Mapper.Map<TResponse>(model));
    }

    [Fact]
    public void Authorization_models_map_to_their_responses_and_back()
    {
        RoundTrip<Application, ApplicationResponse>(new ApplicationResponse(3, "Gestion", "GEST"));
        RoundTrip<Role, RoleResponse>(new RoleResponse(4, 3, "ADMIN", "Administrateur"));
        RoundTrip<Ressource, RessourceResponse>(new RessourceResponse(5, 3, "ECRAN", "Écran"));
        RoundTrip<PermissionSet, PermissionResponse>(new PermissionResponse(6, 4, 5, "ECRAN", true, false, true, false, true, false, true));

        var userResponse = new UserResponse(7, true, "LP", true, "jdupont", "CORP", "JDU", "Dupont", "Jean", "00001", "00002",
            "jean@exemple.fr", "OCT", DateTimeOffset.UnixEpoch, [new RoleId(4), new RoleId(8)]);
        User user = Mapper.Map<User>(userResponse)!;
        Assert.Equal(new UserId(7), user.Id);
        UserResponse back = Mapper.Map<UserResponse>(user)!;
        // Roles are compared on their own, because record equality would compare the collections
        // by reference. The role ids must still come back equal and in order.
        Assert.Equal(userResponse with { Roles = null }, back with { Roles = null });
        Assert.Equal(userResponse.Roles, back.Roles);
    }

    [Fact]
    public void Nested_values_go_through_the_mapper()
    {
        var response = new StartTokenResponse(new ApplicationResponse(3, "Gestion", "GEST"), "secret");

        // The nested application response becomes an application model with its strong id, and
        // mapping back gives an equal response.
        StartToken token = Mapper.Map<StartToken>(response)!;
        Assert.Equal((new ApplicationId(3), "GEST", "secret"), (token.Application.Id, token.Application.Code, token.AdGenericPassword));
        Assert.Equal(response, Mapper.Map<StartTokenResponse>(token));
    }

    [Fact]
    public void Strong_ids_map_to_entity_keys_and_back()
    {
        // Each strong id maps to its entity key holding the plain int, and back again. The
        // composite user-role id maps to a key holding both ints.
        Assert.Equal(3, Mapper.Map<ApplicationEntityKey>(new ApplicationId(3))!.Id);
        Assert.Equal(new ApplicationId(3), Mapper.Map<ApplicationId>(new ApplicationEntityKey { Id = 3 }));
        Assert.Equal(new PermissionId(6), Mapper.Map<PermissionId>(Mapper.Map<PermissionEntityKey>(new PermissionId(6))));
        Assert.Equal(new RessourceId(5), Mapper.Map<RessourceId>(Mapper.Map<RessourceEntityKey>(new RessourceId(5))));
        Assert.Equal(new RoleId(4), Mapper.Map<RoleId>(Mapper.Map<RoleEntityKey>(new RoleId(4))));
        Assert.Equal(new UserId(7), Mapper.Map<UserId>(Mapper.Map<UserEntityKey>(new UserId(7))));

        UserRoleEntityKey key = Mapper.Map<UserRoleEntityKey>(new UserRoleId(new UserId(7), new RoleId(4)))!;
        Assert.Equal((7, 4), (key.UserId, key.RoleId));
        Assert.Equal(new UserRoleId(new UserId(7), new RoleId(4)), Mapper.Map<UserRoleId>(key));
    }

    [Fact]
    public void One_way_profiles_refuse_the_reverse()
    {
        // Mapping a user-role key to a role id is allowed and keeps the role part. The reverse
        // throws NotSupportedException, whose message names the profile that refuses it.
        Assert.Equal(new RoleId(4), Mapper.Map<RoleId>(new UserRoleEntityKey { UserId = 7, RoleId = 4 }));
        Assert.Equal(new RoleId(4), Mapper.Map<RoleId>(new UserRoleModelKey { UserId = 7, RoleId = 4 }));

        Assert.Throws<NotSupportedException>(() => Mapper.Map<UserRoleEntityKey>(new RoleId(4)));
        var ex = Assert.Throws<NotSupportedException>(() => Mapper.Map<UserRoleModelKey>(new RoleId(4)));
        Assert.Contains("UserRoleModelKeyProfile", ex.Message);
    }

    [Fact]
    public void Mapper_handles_uncovered_pairs_nulls_and_lists()
    {
        // A pair with no profile throws InvalidOperationException, naming both the source and the
        // target full type names.
        var ex = Assert.Throws<InvalidOperationException>(() => Mapper.Map<RoleResponse>(new ApplicationId(1)));
        Assert.Contains(typeof(ApplicationId).FullName!, ex.Message);
        Assert.Contains(typeof(RoleResponse).FullName!, ex.Message);

        // Null maps to null, MapList of null gives an empty list, and MapList keeps the input
        // order.
        Assert.Null(Mapper.Map<ApplicationResponse>(null));
        Assert.Empty(Mapper.MapList<RoleEntityKey>(null));
        Assert.Equal([1, 2, 3], Mapper.MapList<RoleEntityKey>(new[] { new RoleId(1), new RoleId(2), new RoleId(3) }).Select(k => k.Id));
    }

    [Fact]
    public void Update_tracking_profile_copies_the_audit_fields_unless_there_is_no_source()
    {
        // The file response carries audit users 11 and 12. Mapping the file model on to the
        // tracked entity copies all four audit fields.
        AppFile file = Mapper.Map<AppFile>(new AppFileResponse(9, 2, "", "app", ".exe", DateTime.UnixEpoch, 10, "AB",
            11, new DateTime(2026, 1, 2), 12, new DateTime(2026, 3, 4)))!;

        Assert.Equal((11, new DateTime(2026, 1, 2), 12, new DateTime(2026, 3, 4)), Audit(Mapper.Map<TrackedEntity>(file)!));

        var untouched = new TrackedEntity(new TrackedKey(1));
        // CopyAudit with a null source leaves the target's audit fields at their defaults and does
        // not throw.
        new TrackedEntityProfile().CopyAudit(null, untouched);
        Assert.Equal((0, default(DateTime), 0, default(DateTime)), Audit(untouched));
    }

    /// <summary>
    /// Reads the four raw audit fields as one tuple, so a single assert can compare them.
    /// DataModelTests uses it as well.
    /// </summary>
    internal static (int, DateTime, int, DateTime) Audit(Domain.Entities.IUpdateTrackingEntity entity)
        => (entity.UCre, entity.DCre, entity.UMaj, entity.DMaj);
}
