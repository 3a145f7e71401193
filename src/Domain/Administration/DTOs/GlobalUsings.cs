global using MessageResourceFR = GallaTor.Domain.Administration.DTOs.CB_Domain_Administration_DTOs;

namespace GallaTor.Domain.Administration.DTOs;
