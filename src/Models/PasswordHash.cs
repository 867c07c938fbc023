using System.Web.Helpers;

namespace WebVALLERO.Models
{
    /// <summary>
    ///     Salted hashes (PBKDF2) of the Voters' and Admins' passwords, so that none is kept in plain text
    /// </summary>
    public static class PasswordHash
    {
        public static string Make(string password)
        {
            return password == null ? null : Crypto.HashPassword(password);
        }

        public static bool Matches(string hash, string password)
        {
            return hash != null && password != null && Crypto.VerifyHashedPassword(hash, password);
        }
    }
}
