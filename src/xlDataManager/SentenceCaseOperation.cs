using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AddinExpress.AddIns.xlDataManager
{
  class SentenceCaseOperation
  {
    public static string[] splitToSentences(string input)
    {
      // Splits after '.', '!' or '?' followed by whitespace, and the punctuation stays with its
      // sentence.
      return Regex.Split(input, @"(?<=[\.\!\?])\s+");
    }

    /// <summary>
    /// Check if all letters are UpperCase  
    /// </summary>
    /// <param name="input">string</param>
    /// <returns>true if all letters are UpperCase otherwise false</returns>
    public static bool isAllUpper(string input)
    {
      // Non-letters are ignored, so a string with no letters, including an empty one, counts as
      // all upper.
      for (int i = 0; i < input.Length; i++)
      { if (Char.IsLetter(input[i]) && (!Char.IsUpper(input[i])))
            return false; }
      return true;
    }

    /// <summary>
    /// Check if each word starts with UpperCase
    /// </summary>
    /// <param name="sentence">String</param>
    /// <param name="skipFirst">if you need to skip first character </param>
    /// <returns>true if each word starts with UpperCase otherwise false</returns>          
    public static bool isEachWordCapitalized(string sentence, bool skipFirst = false)
    {
      // The split follows each comma or space, so every piece keeps its delimiter and
      // whitespace-only pieces are skipped.
      string[] words = Regex.Split(sentence, @"(?<=[, ])" );

      bool first = true;
      foreach (string word in words)
      {
        if (string.IsNullOrWhiteSpace(word)) continue;

        if (skipFirst & first) { first = false; continue; };

        //Only count the letters not the non-letter characters. 
        if (Char.IsLetter(word[0]) && !Char.IsUpper(word[0]))
          return false;
      }
      return true;
    }

    public static string capitalizeFirst(string s)
    {
      bool setCapitals = true;
      StringBuilder sb = new StringBuilder(s.Length);

      for (int i = 0; i < s.Length; i++)
      {
        // Capitalises the first letter of the string and the first letter after ". ", "! " or "?
        // ". Other characters are left unchanged.
        if (setCapitals & Char.IsLetter(s[i]))
        {
          sb.Append(Char.ToUpper(s[i]));
          setCapitals = false;
        }
        else sb.Append(s[i]);

        if (i < s.Length - 1)
        {
          if (s[i] == '!' || s[i] == '?' || s[i] == '.')
          {
            // Only a single following space restarts capitalisation; a newline or tab does not.
            if (s[i + 1] == ' ')
            {
              setCapitals = true;
            }
          }
        }
      }
      return sb.ToString();
    }

  }
}
