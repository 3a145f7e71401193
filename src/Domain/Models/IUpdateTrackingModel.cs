/*
 * Declares two settable int and two settable DateTime properties for implementing models.
 */
using System;

namespace GallaTor.Domain.Models;

public interface IUpdateTrackingModel
{
    int UCre { get; set; }
    DateTime DCre { get; set; }
    int UMaj { get; set; }
    DateTime DMaj { get; set; }
}
