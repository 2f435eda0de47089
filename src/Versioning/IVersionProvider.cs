/*
 * Single-method contract that returns a VersionInformation from GetNewVersionInformation.
 */
namespace SelvoTro.KanaPuddle.Versioning
{
    internal interface IVersionProvider
    {
        VersionInformation GetNewVersionInformation();
    }
}
