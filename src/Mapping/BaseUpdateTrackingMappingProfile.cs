/*
 * Base for profiles whose entity and data model both carry audit fields. Derived profiles call the
 * helper to copy creator, modifier and both dates onto the entity.
 */
using GallaTor.Domain.DataModels;
using GallaTor.Domain.Entities;

namespace GallaTor.Mapping;


public abstract class BaseUpdateTrackingMappingProfile<TEntity, TDataModel>
       : MappingProfile<TEntity, TDataModel>
       where TEntity : class, IUpdateTrackingEntity
       where TDataModel : class, IUpdateTrackingDataModel
{
   protected BaseUpdateTrackingMappingProfile(ProfileMode mode)
      : base(mode)
   {
   }

   protected void InternalMapUpdateTrackingFields(TDataModel src, TEntity dest)
   {
      // With no source or no creator, dest keeps its current values.
      if (src is null || src.UserCreation is null)
         return;

      dest.UCre = src.UserCreation.UsrId;
      dest.DCre = src.DateCreation;
      dest.UMaj = src.UserModification.UsrId;
      dest.DMaj = src.DateModification;
   }


}
