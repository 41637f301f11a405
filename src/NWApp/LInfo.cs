using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NWApp
{
    /// <summary>
    /// The stored registration: a name and its registration code, kept in the user's application
    /// data folder. A code is valid only when it is the publisher's signature of the name; the
    /// program holds the public half of that key alone, so it can check a code but not make one.
    /// </summary>
    public class LInfo
    {
        private const string PublicKey = "<RSAKeyValue><Modulus>tQbA/1YgfJaKpzS/kRtRYXJDoeHnz7aYGf7Tg2g5KQHABwugtG1l2NMxKwSx8R/2f0sKTSqDp5a2FhpGYSxOuXNWODbS+hRLYaiN1MgCCaqZHZEm7xFGhd5LHj3ovvODa6l0Fv+K8VwE9YJB/5cb2d1vb3czNivT1o43IEWUV2M=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        private string name = "";
        private string code = "";

        public string Name
        {
            get { return name; }
        }

        public static string StorePath
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                 Globals.APPLICATION_NAME), "registration.dat");
            }
        }

        /// <summary>
        /// Reads the stored registration. False when nothing is stored or the code does not check.
        /// </summary>
        public bool Restore()
        {
            try
            {
                if (!File.Exists(StorePath))
                    return false;
                string[] lines = File.ReadAllLines(StorePath);
                if (lines.Length < 2)
                    return false;
                name = lines[0].Trim();
                code = lines[1].Trim();
                return IsValid(name, code);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsValid(string name, string code)
        {
            if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(code))
                return false;
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(PublicKey);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(name), new SHA1CryptoServiceProvider(), Convert.FromBase64String(code));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
