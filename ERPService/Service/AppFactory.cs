using System.Security.Cryptography;
using System.Text;

namespace ERPService.Service
{
    public static class AppFactory
    {
        /// <summary>
        /// The lower-case hex MD5 of the text, as passwords are stored.
        /// </summary>
        public static string MD5Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
