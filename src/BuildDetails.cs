/*
 * Holds fixed build metadata strings (source changeset, build directory, build host and build
 * time), each readonly and set once.
 */
namespace Pritelio {
  internal static class BuildDetails {
    public static readonly string Changeset = "70e2c1fee8ff4bac3ffe91a324456dc2f79ce744";
    public static readonly string BuildPath = "C:\\BuildAgent\\work\\29596b06ab427376\\Extensions.SharedComponents";
    public static readonly string BuildMachine = "buildhost.example";
    public static readonly string BuildTime = "05/20/2019 12:47:15";
  }
}
