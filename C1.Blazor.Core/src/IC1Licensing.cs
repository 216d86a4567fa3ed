/*
 * Contract for verifying a license string and reporting remaining days and status.
 */
namespace C1.Blazor.Core
{
    internal interface IC1Licensing
    {
        int VerifyLicense(string LicenseString);

        bool PreviousLicenseCheck();

        int GetDaysRemaining();

        string GetStatusMessage();
    }
}
