using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Keyed by DoctorId in the model configuration.
/// </summary>
public class DoctorInfos : Entity
{
    public Guid DoctorId { get; set; }
}
