/*
 * Keeps one shared scrambled string in static state and turns it back into a password when asked.
 * A caller stores the string with SetScrambledPassword, gets the single instance from
 * CreatePassword, and then reads Password.
 */
using pps.Exceptions;

namespace pps
{
	public class CPassword
	{
		#region Class methods / Class data

		private static CPassword ivPassword = null;
		private static string ivScrambledPassword = null;

		// Private constructor so a singleton class can be implemented.
		private CPassword() 
		{
		}

		// Create or retrieve the password object.
		public static CPassword CreatePassword()
		{
			if (ivPassword == null)
			{
				ivPassword = new CPassword();
			}
			return ivPassword;
		}

		// Methode for setting the scrambled password.
		public static void SetScrambledPassword(string aScrambledPassword)
		{
			ivScrambledPassword = aScrambledPassword;
		}

		#endregion

		#region Password property

		public string Password
		{
			get
			{
				// Reading Password before SetScrambledPassword has been called throws. Because the
				// value is static, every instance sees the latest one that was set.
				if (ivScrambledPassword == null)
				{
					throw new CDatabaseException("No password set");
				}
				else 
				{
					int i;
					char [] lUnscrambledDefaultPassword = ivScrambledPassword.ToCharArray();
					for (i=0 ; i < ivScrambledPassword.Length ; i++)
					{
						if (lUnscrambledDefaultPassword[i] >= '@' && lUnscrambledDefaultPassword[i] <= 'Z')
						{
							// Mirrors capital letters within the alphabet, so 'B' becomes 'Z' - 1,
							// which is 'Y'. Every other character goes through the lowercase
							// mirror, so 'b' becomes 'y'.
							lUnscrambledDefaultPassword[i] = (char)('Z' - (lUnscrambledDefaultPassword[i] - 'A'));
						}
						else
						{
							lUnscrambledDefaultPassword[i] = (char)('z' - (lUnscrambledDefaultPassword[i] - 'a'));
						}
					}

					return new string( lUnscrambledDefaultPassword );
				}
			}
		}
		#endregion
	}
}
