using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Keyed by HospitalId and CategoryId together in the model configuration.
/// </summary>
public class HospitalCategories : Entity
{
    public Guid HospitalId { get; set; }
    public Guid CategoryId { get; set; }
}
