/*
 * Pins the text of generated resource classes across several namespaces, so a renamed or reworded
 * entry fails here and not in a message at run time. The expected strings mix French and English
 * entries.
 */
namespace GallaTor.Tests;

public class ResourceTests
{
    [Fact]
    public void Each_resource_class_returns_its_texts()
    {
        // Entries containing {0} are composite format strings, and their placeholders are compared
        // literally, without being filled in.
        Assert.Equal("Message non transmis dans un gestionnaire (Message : {0})", Messaging.CB_Messaging.AppMessenger_NoHandlerFound);
        Assert.Equal("The database id for the {0} value is null and should be an expected return value", Domain.DataModels.CB_Domain_DataModels.DataModel_Ctor_FromDb_IdNull);
        Assert.Equal("The {0} value is not DateOnly and could not be converted.", Domain.DataModels.CB_Domain_DataModels.DataModel_EnsureDateToDateOnly_ValueNotDateOnly);
        Assert.Equal("The {0} value is not DateTime and could not be converted.", Domain.DataModels.CB_Domain_DataModels.DataModel_EnsureDateToDateOnly_ValueNotDateTime);
        Assert.Equal("The {0} value is not TimeOnly and could not be converted.", Domain.DataModels.CB_Domain_DataModels.DataModel_EnsureTimeToTimeOnly_ValueNotTimeOnly);
        Assert.Equal("The {0} value is not TimeSpan and could not be converted.", Domain.DataModels.CB_Domain_DataModels.DataModel_EnsureTimeToTimeOnly_ValueNotTimeSpan);
        Assert.Equal("Impossible de créer une entité avec un identifiant null", Domain.Entities.CB_Domain_Entities.Entity_Ctor_FromDb_IdNull);
        // The entity and model classes each define a default country with different casing, so
        // each one is checked separately.
        Assert.Equal("France", Domain.Entities.CB_Domain_Entities.SimpleAdresse_ToAdresse_PaysDefaut);
        Assert.Equal("FRANCE", Domain.Models.CB_Domain_Models.SimpleAdresse_ToAdresse_PaysDefaut);
        // These are the two entries that AppResult uses when it throws; PrimitivesTests expects
        // the first with appError filled in and the second unchanged.
        Assert.Equal("L'erreur attendue du paramètre {0} a la valeur \"Erreur.None\" alors qu'une création effective attend un résultat d'anomalie.", Domain.Primitives.CB_Domain_Primitives.AppResult_Failure_AppError_NotValid);
        Assert.Equal("Le résultat d'un succès n'a pas de valeur. Pour obtenir la valeur, utilisez la propriété <see cref=\"IsSuccess\"/>.", Domain.Primitives.CB_Domain_Primitives.AppResult_Value_NotSet);
        Assert.Equal("Impossible de charger la configuration de l'utilisateur actuel.", Domain.Administration.DTOs.CB_Domain_Administration_DTOs.CurrentConfigReponse_LoadConfigFailed);
        Assert.Equal("La requête HTTP n'est pas rattachée à un utilisateur authentifié.", Domain.Administration.DTOs.CB_Domain_Administration_DTOs.CurrentIUserResponse_ClaimNotFound);
    }
}
