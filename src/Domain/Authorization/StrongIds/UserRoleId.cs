/*
 * A composite key for a user-role link that copies the two ints out of a UserId and a RoleId.
 * Equality needs both numbers to match, and the hash and ToString combine them in user-then-role
 * order.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Authorization.StrongIds;

/// <summary>
/// Clé du lien entre un utilisateur et un rôle ; égalité et hachage dépendent de UsrId et RolId.
/// </summary>
public sealed class UserRoleId : IEquatable<UserRoleId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public UserRoleId( UserId userId, RoleId roleId )
	{
		// Null ids throw ArgumentNullException before anything is copied.
		ArgumentNullException.ThrowIfNull( userId );
		ArgumentNullException.ThrowIfNull( roleId );

		UsrId = userId.UsrId;
		RolId = roleId.RolId;
	}
	#endregion

	#region Propriétés publiques
	public int UsrId { get; private set; }
	public int RolId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( UserRoleId? obj1, UserRoleId? obj2 )
	{
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		if ( obj1 is null || obj2 is null ) return false;

		return obj1.Equals( obj2 );
	}
	public static bool operator !=( UserRoleId? obj1, UserRoleId? obj2 ) => !( obj1 == obj2 );
	#endregion

	#region Implementations les interfaces IEquatable<UserRoleId>
	/// <summary>
	/// Order matters: user 1 with role 2 is not equal to user 2 with role 1.
	/// </summary>
	public bool Equals( UserRoleId? other ) => other is not null && UsrId == other.UsrId && RolId == other.RolId;
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as UserRoleId );
	/// <summary>
	/// HashCode.Combine mixes both ints, so equal pairs hash alike.
	/// </summary>
	public override int GetHashCode() => HashCode.Combine( UsrId, RolId );
	/// <summary>
	/// The text is the user number, a hyphen, then the role number: user 7 with role 3 gives "7-3".
	/// </summary>
	public override string ToString() => string.Create( CultureInfo.InvariantCulture, $"{UsrId}-{RolId}" );
	#endregion
}
