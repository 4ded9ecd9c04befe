namespace POS.Class
{
    /// <summary>
    /// Licence strings are kept encrypted by the larger program; this build has no cipher for them,
    /// so Decrypt yields no plaintext and every check fed by it stays unlicensed.
    /// </summary>
    public static class EDLicense
    {
        public static string Decrypt(string cipherText)
        {
            return "";
        }
    }
}
