/*
 * Settable static table prefix and schema that the tests expect mappings to use.
 */
namespace QuaviNia.XTime.Hospital;

public static class HospitalDbProperties
{
    public static string DbTablePrefix { get; set; } = "Hospital";

    public static string DbSchema { get; set; } = null;
}
