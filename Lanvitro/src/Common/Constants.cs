namespace Lanvitro.Common
{
    // Messages shown by the forms.
    public static class Warnings
    {
        // Also returned in place of a business name when the service refuses the key, so it must
        // not read like a name.
        public const string InvalidApiKey = "The KeyPay API key is invalid or missing. Check the API key in the settings file.";
    }

    // Imported with "using static"; no member is read.
    public static class csConstants
    {
    }

    // PaySetup TypeID values of the company settings rows.
    public enum PayOptions
    {
        Setup = 1,
        Super = 2
    }
}
