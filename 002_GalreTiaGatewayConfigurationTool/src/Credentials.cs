using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace GalreTia.Gateway.ConfigurationTool.Model
{
	/// <summary>
	/// The signed-in administrator: the name and the password, which is only sent salted. The server
	/// keeps each password salted with the user name (SaltedPassword); FixedSaltedPassword is the same
	/// password salted with the tool's fixed salt, which does not change when a user is renamed.
	/// </summary>
	public class Credentials
	{
		private const string FixedSalt = "GalreTia.Gateway";
		private SecureString _password = new SecureString();

		public string UserName { get; set; } = "";

		public SecureString SecurePassword { get { return _password; } set { _password = value ?? new SecureString(); } }

		public string SaltedPassword { get { return GetSaltedPassword(UserName, _password); } }

		public string FixedSaltedPassword { get { return Hash(FixedSalt, _password); } }

		/// <summary>The password salted with the user name, as the server stores it.</summary>
		public static string GetSaltedPassword(string userName, SecureString password)
		{
			return Hash(userName ?? "", password);
		}

		private static string Hash(string salt, SecureString password)
		{
			string plain = "";
			if (password != null && password.Length > 0)
			{
				IntPtr bstr = Marshal.SecureStringToBSTR(password);
				try { plain = Marshal.PtrToStringBSTR(bstr); }
				finally { Marshal.ZeroFreeBSTR(bstr); }
			}
			using (var sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + "\n" + plain)));
		}
	}

	/// <summary>A language of the tool's texts; the view binds to Model.CurrentLanguage.</summary>
	public class Language
	{
	}
}
