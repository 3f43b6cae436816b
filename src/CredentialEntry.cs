#nullable enable
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;

namespace Web_MassUpdater_Tool
{
    /// <summary>
    /// Represents a username and encrypted password pair within a credential group.
    /// </summary>
    public class CredentialEntry
    {
        public Guid Id { get; set; }
        public string? Username { get; set; }
        public string? EncryptedPassword { get; set; }
    }


    /// <summary>
    /// Provides static methods for protecting and unprotecting sensitive data using Windows Data Protection API (DPAPI).
    /// </summary>
    public static class DpapiProtector
    {
        // Optional entropy (salt) specific to the application; the data is also bound to the user account.
        private static readonly byte[] s_additionalEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder entropy

        /// <summary>
        /// Encrypts a string using DPAPI (current user scope) and returns the encrypted data as a Base64 string.
        /// </summary>
        /// <param name="data">The string data to encrypt.</param>
        /// <returns>The Base64 encoded encrypted string, or an empty string if input is null/empty.</returns>
        /// <exception cref="CryptographicException">Thrown if encryption fails.</exception>
        public static string Protect(string data)
        {
            // Null or empty input yields an empty string, and Unprotect maps an empty string back
            // to empty, so an empty password round-trips without calling DPAPI.
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            try
            {
                // CurrentUser scope binds the ciphertext to this Windows account, so stored
                // passwords cannot be decrypted by another user or on another machine. The same
                // entropy bytes must be passed to Unprotect, or decryption fails.
                byte[] encryptedBytes = ProtectedData.Protect(
                    Encoding.UTF8.GetBytes(data),
                    s_additionalEntropy,
                    DataProtectionScope.CurrentUser);

                return Convert.ToBase64String(encryptedBytes);
            }
            catch (CryptographicException ex)
            {
                Debug.WriteLine($"DPAPI Encryption failed: {ex.Message}");
                // Encryption failure is rethrown so nothing ever stores an empty or partial
                // ciphertext in place of a password.
                throw; // Re-throw to indicate failure
            }
        }

        /// <summary>
        /// Decrypts a Base64 encoded string that was encrypted using DPAPI (current user scope).
        /// </summary>
        /// <param name="encryptedData">The Base64 encoded encrypted string.</param>
        /// <returns>The original decrypted string, or an empty string if input is null/empty.</returns>
        /// <exception cref="FormatException">Thrown if the input is not valid Base64.</exception>
        /// <exception cref="CryptographicException">Thrown if decryption fails.</exception>
        public static string Unprotect(string? encryptedData)
        {
            // Like Protect, a failure is rethrown: bad Base64, wrong user or changed entropy never
            // pass for an empty password.
            if (string.IsNullOrEmpty(encryptedData))
            {
                return string.Empty;
            }

            try
            {
                byte[] encryptedBytes = Convert.FromBase64String(encryptedData);
                byte[] decryptedBytes = ProtectedData.Unprotect(
                    encryptedBytes,
                    s_additionalEntropy,
                    DataProtectionScope.CurrentUser);

                return Encoding.UTF8.GetString(decryptedBytes);
            }
            catch (CryptographicException ex)
            {
                Debug.WriteLine($"DPAPI Decryption failed: {ex.Message}");
                throw;
            }
            catch (FormatException ex)
            {
                Debug.WriteLine($"Invalid encrypted data format (Base64): {ex.Message}");
                throw;
            }
        }
    }
}
