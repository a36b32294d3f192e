using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Keyed by HospitalId in the model configuration.
/// </summary>
public class HospitalInfos : Entity
{
    public Guid HospitalId { get; set; }
}
