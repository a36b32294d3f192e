/*
 * Hospital entity holding only its Guid Id, with no other columns.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class Hospitals : Entity<Guid>
{
}
