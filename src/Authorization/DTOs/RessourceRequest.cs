/*
 * Input record holding an application id with a resource Code and Libelle.
 */
namespace GallaTor.Authorization.DTOs;

public record RessourceRequest(int ApplicationId, string Code, string Libelle);
