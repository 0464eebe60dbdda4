/*
 * Handles product activation and a trial period with one AES-128 key in ECB mode. decrypt checks
 * whether a Base64 activation key decrypts to text containing the stored ActivationID and updates
 * the activated setting, showing a random message on any failure. WriteEncryptedDateToRegistry
 * reads a trial date kept in two places, a current-user registry value and a file under local
 * application data, decrypting each with decryptTryal. When either is missing it writes fresh
 * encrypted dates to both through Encrypt. Encrypt and both decrypt methods must share the same
 * key text and mode, because what Encrypt writes with PKCS7 padding is read back with padding
 * turned off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WindowsFormsMouse1
{
    class DecryptionClass
    {
        
        /// <summary>
        /// Returns true only when the decrypted text contains the ActivationID, compared in lower
        /// case, so the key may hold extra text around that ID.
        /// </summary>
        public static bool decrypt(string base64EncryptedKey)
        {
            // hardcoded AES 128-bit key
            string hexadecimalKey = "YOUR-16-BYTE-KEY";
            // Any failure, such as invalid Base64 or a length the decryptor rejects, lands in the
            // catch and returns false.
            try
            {
                // Convert the Base64 encrypted key to bytes
                byte[] encryptedBytes = Convert.FromBase64String(base64EncryptedKey);

                // Convert the key to bytes
                byte[] keyBytes = Encoding.UTF8.GetBytes(hexadecimalKey);

                // Create AES instance and set up decryption parameters
                using (Aes aesAlg = Aes.Create())
                {
                    // The 16 UTF-8 bytes of the key text give a 128-bit key; text of another byte
                    // length would make this setter throw.
                    aesAlg.Key = keyBytes;
                    aesAlg.Mode = CipherMode.ECB;  // ECB mode (no IV required)
                    // With no padding the Base64 input must decode to a multiple of 16 bytes, or
                    // TransformFinalBlock throws; leftover PKCS7 padding bytes stay at the end of
                    // the text and do not stop the Contains check.
                    aesAlg.Padding = PaddingMode.None;

                    using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                    {
                        // Decrypt the bytes
                        byte[] decryptedBytes = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

                        // Convert the decrypted bytes to a string
                        string decryptedKey = Encoding.UTF8.GetString(decryptedBytes);
                        // Example: a decrypted text of "ABC123" plus padding matches an
                        // ActivationID of "abc123" because both sides are lowered.
                        if (decryptedKey.ToLower().Contains(MouseScribe.Properties.Settings.Default.ActivationID.ToLower()))
                        {
                            // The success message is shown only on the first activation; later
                            // calls with a valid key return true silently.
                            if (!MouseScribe.Properties.Settings.Default.activated)
                            {
                                System.Windows.Forms.MessageBox.Show("Your software has been successfully activated. Thank you for registering your product! Please restart the software", "Activation Successful", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                MouseScribe.Properties.Settings.Default.activated = true;
                            }
                            return true;
                        }
                        else
                        {
                            // A key that decrypts but lacks the ID also clears an earlier
                            // activation.
                            MouseScribe.Properties.Settings.Default.activated = false;

                            ShowRandomJoke();
                            return false;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ShowRandomJoke();


                return false;
            }

        }

        /// <summary>
        /// Shared failure feedback for both a non-matching key and an exception in decrypt.
        /// </summary>
        private static void ShowRandomJoke()
        {
            // Create an array of joke sentences
            string[] jokes = new string[]
            {
        "Oops! That key looks like it’s from a different dimension. Try again?",
        "Well, that key doesn’t seem to fit. Maybe it’s for a secret clubhouse?",
        "Wrong key! Looks like your key might be for a time machine—back to the future, maybe?",
        "Uh-oh! That key seems to be on vacation. Try another one?",
        "Looks like you entered the wrong key. Maybe it’s a password to a hidden treasure?"
            };

            // Randomly select a joke
            Random random = new Random();
            // Next(5) returns 0 to 4, so the index always falls inside the array.
            int randomIndex = random.Next(jokes.Length);
            string joke = jokes[randomIndex];

            // Show the joke sentence in a message box
            MessageBox.Show(joke, "Oops", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Output is Base64 of PKCS7-padded ciphertext; a 10-character yyyy-MM-dd date becomes one
        /// 16-byte block.
        /// </summary>
        public static string Encrypt(string textToEncrypt)
        {
            string hexadecimalKey = "YOUR-16-BYTE-KEY"; // Store this key securely
            byte[] keyBytes = Encoding.UTF8.GetBytes(hexadecimalKey);
            byte[] textBytes = Encoding.UTF8.GetBytes(textToEncrypt);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = keyBytes;
                aesAlg.Mode = CipherMode.ECB; // Note: ECB mode is less secure; consider CBC with an IV for real applications
                // Padding is PKCS7 here although the decrypt methods use None, which is why
                // decryptTryal trims the trailing padding byte.
                aesAlg.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                {
                    byte[] encryptedBytes = encryptor.TransformFinalBlock(textBytes, 0, textBytes.Length);
                    return Convert.ToBase64String(encryptedBytes);
                }
            }
        }

        /// <summary>
        /// Returns a two-item list: index 0 for the registry date, index 1 for the file date. Each
        /// stays false if nothing was read, becomes the decrypted string (or null if decryption
        /// failed), or becomes the newly written date string.
        /// </summary>
        public static List<Object> WriteEncryptedDateToRegistry()
        {
            string clsid = "{D999F0CA-DD1A-4252-A109-E8B57A34135D}"; // Arbitrary new CLSID
            string registryPath = @"Software\Classes\CLSID\" + clsid;
            string APPfolder = "Mou";
            // The trial file lives in the Mou folder under local application data.
            string fullAppdata = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), APPfolder);
            string combinedPath = Path.Combine(fullAppdata, "default.dat"); // Combine folder path with the filename
            string encryptedValTrial = null;
            // The bool false placeholders let the checks below tell an unread slot apart from one
            // filled with a string.
            List<Object> currentTime = new List<Object>();
            currentTime.Add(false);
            currentTime.Add(false);


            try
            {
                // OpenSubKey returns null when the key is absent, and then the registry slot stays
                // false.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
                {
                    if (key != null)
                    {
                        // The empty name reads the key's default value.
                        var value = key.GetValue("");
                        encryptedValTrial = value as string;
                        if (!string.IsNullOrEmpty(encryptedValTrial))
                        {
                            currentTime[0] = decryptTryal(encryptedValTrial);
                        }
                    }
                }
                if (System.IO.File.Exists(combinedPath))
                {
                    // Read the existing value from the file
                    string existingValue = File.ReadAllText(combinedPath);

                    if (!string.IsNullOrEmpty(existingValue))
                    {
                        currentTime[1] = decryptTryal(existingValue);
                    }
                }
                //returns a list of values false false - no trial found
                if (currentTime[0] is bool || currentTime[1] is bool)
                {
                    string produceDateForRegistry;
                    string produceDateForFile;
                    string encryptedDateForRegistry;
                    string encryptedDateForFile;

                    // we need to chose a date
                    // if only the registry holds a date, the file gets that date plus one week
                    if (!(currentTime[0] is bool) && currentTime[1] is bool)
                    {
                        // Only the registry holds a date D, so the file gets D plus 7 days,
                        // keeping the file one week ahead of the registry.
                        DateTime date = DateTime.Parse(currentTime[0].ToString());
                        date = date.AddDays(7);
                        produceDateForFile = date.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        // Both missing, or the file already present: the file date becomes today
                        // plus 7 days.
                        DateTime date = DateTime.Now;
                        date = date.AddDays(7);
                        produceDateForFile = date.ToString("yyyy-MM-dd");
                    }

                    // if only the file holds a date, the registry gets that date minus one week
                    if (currentTime[0] is bool && !(currentTime[1] is bool))
                    {
                        // Only the file holds a date F, so the registry gets F minus 7 days,
                        // restoring the one-week gap.
                        DateTime date = DateTime.Parse(currentTime[1].ToString());
                        date = date.AddDays(-7);
                        produceDateForRegistry = date.ToString("yyyy-MM-dd");
                    }
                    else // handle null values such as file doesn't exist
                    {
                        // Otherwise the registry date is today; with both missing, the registry
                        // gets today and the file today plus 7.
                        DateTime date = DateTime.Now;
                        produceDateForRegistry = date.ToString("yyyy-MM-dd");
                    }

                    encryptedDateForRegistry = Encrypt(produceDateForRegistry);

                    // CreateSubKey opens the key or creates it, so this write also overwrites a
                    // value that already existed.
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
                    {
                        key.SetValue("", encryptedDateForRegistry, RegistryValueKind.String);
                        currentTime[0] = produceDateForRegistry;
                    }

                    // The folder must exist before WriteAllText, which does not create
                    // directories.
                    if (!Directory.Exists(fullAppdata))
                    {
                        Directory.CreateDirectory(fullAppdata);
                    }
                    encryptedDateForFile = Encrypt(produceDateForFile);
                    // Overwrites any existing file content with the new encrypted date.
                    File.WriteAllText(combinedPath, encryptedDateForFile);
                    currentTime[1] = produceDateForFile;
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading, parsing, encrypting or writing ends here, and the
                // list is returned with whatever slots were filled before the failure.
                MessageBox.Show("Could not activate trial", "Ups", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return currentTime;
        }

        /// <summary>
        /// Returns the decrypted text, or null when the input is not valid Base64 or does not
        /// decrypt.
        /// </summary>
        public static string decryptTryal(string base64EncryptedKey)
        {
            // hardcoded AES 128-bit key
            string hexadecimalKey = "YOUR-16-BYTE-KEY";
            try
            {
                // Convert the Base64 encrypted key to bytes
                byte[] encryptedBytes = Convert.FromBase64String(base64EncryptedKey);

                // Convert the key to bytes
                byte[] keyBytes = Encoding.UTF8.GetBytes(hexadecimalKey);

                // Create AES instance and set up decryption parameters
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = keyBytes;
                    aesAlg.Mode = CipherMode.ECB;  // ECB mode (no IV required)
                    // PKCS7 padding from Encrypt is left in the output, so it is removed by hand
                    // below.
                    aesAlg.Padding = PaddingMode.None;  // We handle padding removal

                    using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                    {
                        // Decrypt the bytes
                        byte[] decryptedBytes = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

                        // Convert the decrypted bytes to a string
                        string decryptedKey = Encoding.UTF8.GetString(decryptedBytes).TrimEnd('\u0006'); // the Trrim is to remove the wierd chars that are not printeable
                        return decryptedKey;
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers store this null in the result list, which is distinct from the false
                // that marks an unread slot.
                return null;
            }

        }
    }
}
