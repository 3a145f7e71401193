/*
 * Creation and last-modification stamps, each a UserId paired with a DateTime, exposed read-only
 * by any model that implements this.
 */
using GallaTor.Domain.Authorization.StrongIds;
using System;

namespace GallaTor.Domain.DataModels;
public interface IUpdateTrackingDataModel
{
    UserId UserCreation { get; }
    DateTime DateCreation { get; }
    UserId UserModification { get; }
    DateTime DateModification { get; }
}
