using System;
using System.Security.Cryptography;
using System.Text;

namespace SqlRunner
{
    public static class Security
    {
        /// <summary>
        /// The script file's DBPassword is the Base64 of the password's UTF-8 bytes protected
        /// with DataProtectionScope.LocalMachine.
        /// </summary>
        public static string Decrypt(string value)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.LocalMachine);
            return Encoding.UTF8.GetString(data);
        }
    }
}
