/*
 * Holds up to 300 indexed strings, a few of them set by the constructor, which
 * ReadLanguageStringFile can overwrite from a text file with one index,"text" entry per line. The
 * indexer returns "Unknown ID" for indexes outside 0 to 299 and ignores writes there.
 */
using System;
using System.IO;


namespace pps
{
	public class CLangString
	{
		private const int MaxNrOfStrings = 300;
		private String[] ivStrings;

		public CLangString()
		{
			ivStrings = new String[MaxNrOfStrings];

			ivStrings[135] = "Start";
			ivStrings[136] = "End";
			ivStrings[137] = "Add";
			ivStrings[138] = "Convert";
		}


		public int ReadLanguageStringFile (string aFileName )
		{
			int lvNoError = 0;

			try
			{
				FileStream lvFileStream =
					File.OpenRead (aFileName);

				StreamReader lvStreamReader =
					new StreamReader (lvFileStream);
				while (lvStreamReader.EndOfStream == false)
				{
					string StringLine = lvStreamReader.ReadLine ();
					// The two characters backslash and n in the file become a real newline.
					StringLine = StringLine.Replace ("\\n","\n");
					string [] lvParameters = StringLine.Split (new Char []{','},2);

					int lvIndex = int.Parse (lvParameters[0]);
					string lvString = lvParameters [1];

					// Remove quotes
					lvString = lvString.Substring (1,lvString.Length -2);

					ivStrings[lvIndex] = lvString;
				}
				lvFileStream.Close ();
			}
			catch (System.Exception)
			{
				// A missing file, a line without a comma, a non-numeric index or an index of 300
				// or more stops reading and returns -1. Lines read before the failure keep their
				// values.
				lvNoError = -1;
			}
			return lvNoError;
		}


		public string this [int aIndex]
		{
			get
			{
				string lvResult;
				if (aIndex >= 0 && aIndex < MaxNrOfStrings)
				{
					lvResult = ivStrings[aIndex];
				}
				else
				{
					lvResult = "Unknown ID";
				}
				return lvResult;
			}
			set
			{
				if (aIndex >= 0 && aIndex < MaxNrOfStrings)
				{
					ivStrings[aIndex] = value;
				}
			}
		}
	}
}
