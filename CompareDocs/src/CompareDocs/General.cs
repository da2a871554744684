using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using EProdManager;
using System.Windows.Forms;
using System.IO;

namespace CompareDocs
{
    /// <summary>
    /// String helpers used by the comparison. Most of them keep text length unchanged, so character
    /// positions stay valid after blanking.
    /// </summary>
    public class General
    {
        public General()
        {

        }

        /// <summary>
        /// The special folder's path. Under Mono some folders (InternetCache, CommonDesktopDirectory)
        /// are "", so a folder under the local application data stands in for them, written with a
        /// backslash like the Windows path so that callers can take its parent.
        /// </summary>
        public static string FolderPath(Environment.SpecialFolder folder)
        {
            string sPath = Environment.GetFolderPath(folder);
            return sPath != "" ? sPath : Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\CompareDocs\" + folder;
        }

        /// <summary>
        /// The mail password as Option.xml stores it: encrypted for the current user by the system's
        /// data protection, in Base64. An empty password stays empty.
        /// </summary>
        public static string ProtectPassword(string sPassword)
        {
            if (sPassword == "")
                return "";
            return Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(Encoding.UTF8.GetBytes(sPassword), null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// The mail password from its stored form. A value that does not decrypt, an empty one or
        /// one written before the password was encrypted, is the password as it stands.
        /// </summary>
        public static string UnprotectPassword(string sStored)
        {
            try
            {
                return Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect(Convert.FromBase64String(sStored), null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
            }
            catch
            {
                return sStored;
            }
        }

        /// <summary>
        /// Method which removes the unwanted spaces between words in a string 
        /// and returns the same
        /// </summary>
        /// <param name="InputString">string from which the spaces hav to be removed</param>
        /// <returns>string</returns>
        public string Rspace(string str1, char cDelim)
        {
            // Collapses runs of cDelim into one by dropping the empty pieces Split makes between
            // neighbouring delimiters, e.g. "a  b" with ' ' gives "a b". Trim removes only
            // whitespace, so a trailing non-space delimiter stays.
            string[] cWords;
            StringBuilder cFinStr = new StringBuilder();
            cWords = str1.Split(cDelim);			// Get all words.
            for (int i = 0; i < cWords.Length; i++)
            {
                if (cWords[i].Length > 0)
                {
                    cFinStr.Append(cWords[i] + cDelim);
                }
            }
            return cFinStr.ToString().Trim();
        }

        /// <summary>
        /// Gets the number of words seperated by the Delim character
        /// </summary>
        /// <param name="str1">String to seperate</param>
        /// <param name="cDelim">seperator</param>
        /// <returns>Number of words</returns>
        public int WordCount(string str1, char cDelim)
        {
            int i = 0;
            // Empty pieces from leading, trailing or repeated delimiters are not counted, so ""
            // and a delimiter-only string give 0.
            foreach (string s in str1.Split(cDelim))
            {
                if (s.Length > 0)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Get the word from the start position of the string seperated by the cDelim character
        /// </summary>
        /// <param name="str1">String to seperate</param>
        /// <param name="cDelim">seperator</param>
        /// <param name="cnt">Number of words to be returned</param>
        /// <returns>Group of words</returns>
        public string Word(string str1, char cDelim, int cnt)
        {
            string[] cWords;
            StringBuilder cFinStr = new StringBuilder();
            cWords = str1.Split(cDelim);			// Get all words.
            // cnt counts raw Split pieces, empty ones included, and must not exceed the piece
            // count or indexing throws.
            for (int i = 0; i < cnt; i++)
            {
                if (cWords[i].Length > 0)
                {
                    cFinStr.Append(cWords[i] + cDelim);
                }
            }
            return cFinStr.ToString().Trim();
        }

        /// <summary>
        /// To Check the special char is present in the string str1
        /// </summary>
        /// <param name="str1">string to in which the special char is to be searched</param>
        /// <param name="cDelim">Delim char</param>
        /// <param name="Inchar">Special Char Array</param>
        /// <returns>True if the charecter is found false otherwise</returns>
        public bool IsSpCharPresent(string str1, char cDelim, string[] Inchar)
        {
            // Returns true as soon as one delimited token equals one trimmed entry of Inchar. An
            // empty Inchar or a string with no match gives false.
            string[] cWords;
            bool bIsSpCharIsThere = false;
            StringBuilder cFinStr = new StringBuilder();
            cWords = str1.Split(cDelim);			// Split str1 into chars by spaces
            for (int i = 0; i < cWords.Length; i++)
            {
                for (int j = 0; j < Inchar.Length; j++)
                {
                    if (cWords[i].Trim() == Inchar[j].Trim())
                    {
                        bIsSpCharIsThere = true;
                        break;
                    }
                    else
                    {
                        bIsSpCharIsThere = false;
                    }
                }
                if (bIsSpCharIsThere)
                    break;
            }
            return bIsSpCharIsThere;
        }


        /// <summary>
        /// To group words 
        /// </summary>
        /// <param name="Str1">string to compare</param>
        /// <param name="StartPos">Starting position of the group of word</param>
        /// <param name="NoOfWords">The number of Words</param>
        /// <param name="cDelim">delim char</param>
        /// <param name="PartChk">To calculate the word count for a partial words</param>
        /// <param name="Inchar">startChar array</param>
        /// <param name="ChrPos">Character position</param>
        /// <returns>returns the content in which to search the string</returns>
        public int GroupWordsEndingPosition(ref string Str1, int StartPos, int NoOfWords, char cDelim, int PartChk, ref string[] Inchar, int ChrPos)
        {
            // Returns how many characters from StartPos span NoOfWords words, counting spaces. Any
            // exception gives 0, which callers cannot tell apart from an empty span.
            try
            {
                int Ofst;
                if (StartPos > 0)
                {
                    Ofst = Str1.Substring(0, StartPos).Length;
                }
                else
                {
                    Ofst = 0;
                }
                int intWdLen = 0;
                int intCount = 0;
                int intCnt = 0;
                int intNw = 0;
                int intMW = NoOfWords;
                int tempStartpos = 0;
                // intCount counts finished words, intWdLen counts non-space characters and intCnt
                // counts spaces. The result is intCnt + intWdLen.
                for (int i = StartPos; i < Str1.Length; i++)
                {
                    if (intCount >= intMW)
                    {
                        break;
                    }
                    // At the final character a non-space ends one more word. A trailing space
                    // counts as one more space. Either way the scan stops.
                    if (i == Str1.Length - 1)
                    {
                        if (Str1.Substring(i, 1) != " ")
                        {
                            intCount += 1;
                            break;
                        }
                        else
                        {
                            intCnt += 1;
                            break;
                        }
                    }
                    else
                    {
                        if (Str1.Substring(i, 1) != " ")
                        {
                            intWdLen += 1;
                            intNw = 1;
                        }
                        else
                        {
                            // A one-character token between two spaces (i - tempStartpos == 2)
                            // that matches an Inchar entry raises the target by one, so a lone
                            // symbol such as " $ " does not use up a word. This applies only while
                            // PartChk is 0 and ChrPos is within the characters counted so far.
                            if (((i - tempStartpos) == 2) && (intCount <= intMW) && (ChrPos <= (intCnt + intWdLen)) && (PartChk == 0))
                            {
                                for (int kk = 0; kk < Inchar.Length; kk++)
                                {
                                    if (Inchar[kk].Trim() == Str1.Substring(i - 1, 1))
                                    {
                                        intMW += 1;
                                        break;
                                    }
                                }
                            }

                            // A space that follows another space only adds to the span. A space
                            // that ends a word counts that word, but only while the target is not
                            // yet met.
                            if (intNw == 0)
                            {
                                intCnt += 1;
                                tempStartpos = i;
                            }
                            else
                            {
                                if (intCount < intMW)
                                {
                                    intCount += 1;
                                    intCnt += 1;
                                    intNw = 0;
                                    tempStartpos = i;
                                }
                            }
                        }


                    }

                }
                return (intCnt + intWdLen);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Method that ignores underscores
        /// </summary>
        /// <param name="FileContent">String to compare</param>
        /// <param name="iCount">Count of continuous underscores</param>
        /// <returns>returns the  underscore ignored string value</returns>
        public void IgnoreUnderScore(ref string FileContent, int iCount)
        {
            // Goes from the longest run (100) down to iCount + 1, so each run is blanked whole
            // before shorter patterns could split it. Runs of iCount or fewer underscores are
            // kept. Each underscore becomes one space, so length is unchanged.
            StringBuilder sb = new StringBuilder(FileContent);
            for (int i = 100; i > iCount; i--)
            {
                StringBuilder sbUnderScore = new StringBuilder();
                StringBuilder sbWhitespace = new StringBuilder();
                for (int j = 0; j < i; j++)
                {
                    sbUnderScore.Append("_");
                    sbWhitespace.Append(" ");
                }
                sb = sb.Replace(sbUnderScore.ToString(), sbWhitespace.ToString());
            }
            FileContent = sb.ToString();
        }

        /// <summary>
        /// Method that ignores continuous specialchars
        /// </summary>
        /// <param name="sStringToRemoveDots">String to Compare</param>
        /// <param name="iCount">Number of sChar</param>
        /// <param name="sChar">specialChar</param>
        public void ReplaceChar(ref string sStringToRemoveDots, int iCount, string sChar)
        {
            // Same longest-first scheme as IgnoreUnderScore, for any sChar. A multi-character
            // sChar still becomes one space per repeat, which shortens the text.
            for (int i = 100; i > iCount; i--)
            {
                StringBuilder sbDots = new StringBuilder();
                StringBuilder sbWhitespace = new StringBuilder();
                for (int j = 0; j < i; j++)
                {
                    sbDots.Append(sChar);
                    sbWhitespace.Append(" ");
                }
                sStringToRemoveDots = sStringToRemoveDots.Replace(sbDots.ToString(), sbWhitespace.ToString());
            }
        }

        /// <summary>
        /// Method that ignores continuous hypen
        /// </summary>
        /// <param name="sStringToRemoveHypen">String to Compare</param>
        /// <param name="iCount">Number of Hypen</param>
        public void ReplaceHypen(ref string sStringToRemoveHypen, int iCount)
        {
            // Matches the " - " spacing made by AddSpacesInSpacialSymbols. A positive iCount
            // blanks chains longer than iCount, each " - " becoming one space. Zero replaces every
            // single " - ". A negative value rejoins chains of three or more into plain dashes,
            // e.g. " -  - " … of length 3 becomes "---".
            if (iCount > 0)
            {
                for (int i = 135; i > iCount; i--)
                {
                    StringBuilder sHypen = new StringBuilder();
                    StringBuilder sWhitespace = new StringBuilder();
                    for (int j = 0; j < i; j++)
                    {
                        sHypen.Append(" - ");
                        sWhitespace.Append(" ");
                    }
                    sStringToRemoveHypen = sStringToRemoveHypen.Replace(sHypen.ToString(), sWhitespace.ToString());
                }
            }
            else if (iCount == 0)
            {
                sStringToRemoveHypen = sStringToRemoveHypen.Replace(" - ", " ");
            }
            else
            {
                for (int i = 135; i > 2; i--)
                {
                    StringBuilder sHypen = new StringBuilder();
                    StringBuilder sWhitespace = new StringBuilder();
                    for (int j = 0; j < i; j++)
                    {
                        sHypen.Append(" - ");
                        sWhitespace.Append("-");
                    }
                    sStringToRemoveHypen = sStringToRemoveHypen.Replace(sHypen.ToString(), sWhitespace.ToString());
                }
            }
        }

        /// <summary>
        /// Method which checks both the content till the word matches
        /// and returns the number words which are not matched
        /// </summary>
        /// <param name="InputString">string to be searched</param>
        /// <param name="index">Index from which the word has to be searched</param>
        /// <returns>string</returns>
        public int CheckWords(string str1, string str2)
        {
            // Counts the words that match position by position from the start and stops at the
            // first difference. Words of str1 beyond the end of str2 are ignored.
            string[] cWords1 = str1.Split(' ');			// Split str1 into words by spaces
            string[] cWords2 = str2.Split(' ');			// Split str2 into words by spaces
            int cMatch = 0;
            for (int i = 0; i < cWords1.Length; i++)	// For each word in str1
            {
                if (i < cWords2.Length)
                {
                    if (cWords1[i] != cWords2[i])		// If words are different
                        break;						// Exit loop
                    else
                        cMatch++;
                }
            }
            return cMatch;								// Return # of first different word
        }

        /// <summary>
        /// Method which checks both the content till the word matches
        /// and returns the number words which are matched from last
        /// </summary>
        /// <param name="InputString">string to be searched</param>
        /// <param name="index">Index from which the word has to be searched</param>
        /// <returns>string</returns>
        public int CheckWordsFromLast(string str1, string str2)
        {
            string[] cWords1 = str1.Split(' ');			// Split str1 into words by spaces
            string[] cWords2 = str2.Split(' ');			// Split str2 into words by spaces
            int cMatch = 0;
            // Strings with different word counts give 0. Index 0 is never compared, so the result
            // is at most Length - 1.
            if (cWords1.Length == cWords2.Length)
            {
                for (int i = cWords1.Length - 1; i > 0; i--)	// For each word in str1 from last
                {
                    if (i > 0)
                    {
                        if (cWords1[i] != cWords2[i])		// If words are different
                            break;						// Exit loop
                        else
                            cMatch++;
                    }
                }
            }
            return cMatch;								// Return # of first different word
        }

        /// <summary>
        /// Method that counts the number of given special chars in the given string
        /// </summary>
        /// <param name="Instr">String to Compare</param>
        /// <param name="Inchar">Input Special char array</param>
        /// <returns>returns the count of special chars</returns>
        public int SpCharCount(ref string Instr, string[] Inchar, int StartPos, int EndPos)
        {
            // EndPos is passed as a Substring length, not an end index, so StartPos + EndPos must
            // not exceed Instr.Length.
            int InstrLen = Instr.Substring(StartPos, EndPos).Length;
            int Ret = 0;
            for (int i = 0; i < Inchar.Length; i++)
            {
                // A three-character entry replaced by two spaces shortens the text by 1 per
                // occurrence. Other entries are removed outright, which counts each occurrence
                // once only for single characters.
                if (Inchar[i].Length == 3)
                {
                    Ret = Ret + (InstrLen - Instr.Substring(StartPos, EndPos).Replace(Inchar[i], "  ").Length);
                }
                else
                {
                    Ret = Ret + (InstrLen - Instr.Substring(StartPos, EndPos).Replace(Inchar[i], "").Length);
                }
            }
            // Doubled, presumably because each counted symbol carries a space on each side after
            // AddSpacesInSpacialSymbols. For example, two "$" give 4.
            return Ret * 2;
        }

        /// <summary>
        /// Method that counts the no of chars in a string
        /// </summary>
        /// <param name="Instr">String to Compare</param>
        /// <param name="Inchar">Input  char </param>
        /// <returns>returns the count of chars</returns>
        public int CharCount(ref string Instr, char Inchar)
        {
            int InstrLen = Instr.Length;
            int Tot = 0;
            // The count equals how much shorter the string gets with every Inchar removed, e.g.
            // "a-b-c" with '-' gives 5 - 3 = 2.
            Tot = Instr.Replace(Inchar.ToString(), "").Length;
            return InstrLen - Tot;
        }

        /// <summary>
        /// Method that counts the number of given  chars in the given string
        /// </summary>
        /// <param name="Instr">String to Compare</param>
        /// <param name="Inchar">Input  double Charactor string</param>
        /// <returns>returns the count of special chars</returns>
        public int DoubleCharCount(ref string Instr, string Inchar)
        {
            int InstrLen = Instr.Length;
            int Tot = 0;
            // Each occurrence of a two-character Inchar becomes one space, so the length drops by
            // exactly one per match.
            Tot = Instr.Replace(Inchar, " ").Length;
            return InstrLen - Tot;
        }

        /// <summary>
        /// Method that Removes the Comments string provided, same length of blank space
        /// </summary>
        /// <param name="InputString">Input string which has to be filtered</param>
        /// <returns>filtered string</returns>
        public void FilterTags(ref StringBuilder sStringToFilter, ref ArrayList aList)
        {
            // StringBuilder.Replace changes the caller's builder in place. Each value becomes
            // spaces of equal length, so offsets found afterwards still line up with the original.
            StringBuilder sFilteredContent = sStringToFilter;
            StringBuilder strBlank = new StringBuilder();
            foreach (System.Object aValue in aList)
            {
                // The blank buffer is reused, so it is cleared for each entry before being rebuilt
                // to that entry's length.
                strBlank.Remove(0, strBlank.Length);
                for (int i = 1; i <= aValue.ToString().Length; i++)
                {
                    strBlank.Append(' ');
                }
                sFilteredContent = sFilteredContent.Replace(aValue.ToString(), strBlank.ToString());
            }
            sStringToFilter = sFilteredContent;
        }

        /// <summary>
        /// Method that Removes the unwanted content to be removed when comparing from a .html File
        /// </summary>
        /// <param name="InputString">Input string which has to be filtered</param>
        /// <returns>filtered string</returns>
        public void FilterHTMLText(ref StringBuilder sStringToFilter)
        {
            // Order matters here. Blank-line pairs and CRLFs with spaces around them are folded
            // first, so the plain CRLF replacement that follows does not leave doubled spaces.
            sStringToFilter = sStringToFilter.Replace("\x0D\x0A\x0D\x0A", " ");
            sStringToFilter = sStringToFilter.Replace("--------------------------------------------------------------------------------", Convert.ToChar(32).ToString());
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(32).ToString() + "\x0D\x0A" + Convert.ToChar(32).ToString(), Convert.ToChar(32).ToString() + Convert.ToChar(32).ToString());
            sStringToFilter = sStringToFilter.Replace("\x0D\x0A" + Convert.ToChar(32).ToString(), Convert.ToChar(32).ToString());
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(32).ToString() + "\x0D\x0A", Convert.ToChar(32).ToString());
            sStringToFilter = sStringToFilter.Replace("\x0D\x0A", " ");
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(32).ToString() + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString(), " ");
            sStringToFilter = sStringToFilter.Replace('\n', ' ');
            sStringToFilter = sStringToFilter.Replace('\r', ' ');
            sStringToFilter = sStringToFilter.Replace('\t', ' ');
            sStringToFilter = sStringToFilter.Replace('\v', ' ');
            // Typographic quotes and the en dash are mapped to ASCII, so matches do not depend on
            // which quote form each source used.
            sStringToFilter = sStringToFilter.Replace('“', '\"');
            sStringToFilter = sStringToFilter.Replace('”', '\"');
            sStringToFilter = sStringToFilter.Replace('’', '\'');
            sStringToFilter = sStringToFilter.Replace('‘', '\'');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(8211), Convert.ToChar(45));
        }

        /// <summary>
        /// Method that Removes the unwanted content to be removed when comparing from a text File
        /// </summary>
        /// <param name="InputString">Input string which has to be filtered</param>
        /// <returns>filtered string</returns>
        public void FilterTxtFileText(ref StringBuilder sStringToFilter)
        {
            // The CRLF pair becomes one space, so line breaks count as a single separator and the
            // text gets one character shorter per break.
            sStringToFilter = sStringToFilter.Replace("\x0D\x0A", " ");
            sStringToFilter = sStringToFilter.Replace('\n', ' ');
            sStringToFilter = sStringToFilter.Replace('\r', ' ');
            sStringToFilter = sStringToFilter.Replace('\t', ' ');
            sStringToFilter = sStringToFilter.Replace('\v', ' ');
            sStringToFilter = sStringToFilter.Replace('“', '\"');
            sStringToFilter = sStringToFilter.Replace('”', '\"');
            sStringToFilter = sStringToFilter.Replace('’', '\'');
            sStringToFilter = sStringToFilter.Replace('‘', '\'');
        }

        /// <summary>
        /// Method that Removes the unwanted content to be removed when comparing from a word doc
        /// </summary>
        /// <param name="InputString">Input string which has to be filtered</param>
        /// <returns>filtered string</returns>
        public void FilterWordText(ref StringBuilder sStringToFilter)
        {
            // Adds a space after the field marker so that "PRIVATE" splits off as its own word.
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(19).ToString() + "PRIVATE", Convert.ToChar(19).ToString() + "PRIVATE ");
            sStringToFilter = sStringToFilter.Replace('“', '\"');
            sStringToFilter = sStringToFilter.Replace('”', '\"');
            sStringToFilter = sStringToFilter.Replace('’', '\'');
            sStringToFilter = sStringToFilter.Replace('‘', '\'');
            // CRLF becomes two spaces, which keeps the length. CR before BEL collapses to BEL, so
            // the CR is not turned into a stray space by the later '\r' replacement.
            sStringToFilter = sStringToFilter.Replace("\x0D\x0A", "  ");
            sStringToFilter = sStringToFilter.Replace("\x0D\x07", "\x07");
            sStringToFilter = sStringToFilter.Replace('\n', ' ');
            sStringToFilter = sStringToFilter.Replace('\r', ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(11), ' ');
            sStringToFilter = sStringToFilter.Replace('\f', ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(8194), ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(160), ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(61560), ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(61608), ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(61472), ' ');
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(30), Convert.ToChar(45));
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(8211), Convert.ToChar(45));
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(8206), ' ');
            // The form-field code becomes spaces of equal length, 14 characters for 14.
            sStringToFilter = sStringToFilter.Replace("\x13 FORMCHECKBOX", "              ");
            sStringToFilter = sStringToFilter.Replace(Convert.ToChar(14), ' ');
            // Longer mixes of dots and ellipses go first, one space per character, so a shorter
            // pattern cannot consume part of a longer one.
            sStringToFilter = sStringToFilter.Replace("..…", "   ");
            sStringToFilter = sStringToFilter.Replace("…..", "   ");
            sStringToFilter = sStringToFilter.Replace(".….", "   ");
            sStringToFilter = sStringToFilter.Replace(".…", "  ");
            sStringToFilter = sStringToFilter.Replace("….", "  ");
            sStringToFilter = sStringToFilter.Replace("…", " ");
        }

        /// <summary>
        /// Method that replaces the strings being splitted with space
        /// </summary>
        /// <param name="sSkip">String which should be left untouched while highliting</param>
        /// <param name="sText">sText string which has to be left untouched while highliting</param>
        public void Skip(ref StringBuilder sSkip, string sText)
        {
            // sText holds '|'-separated passages. Each non-blank one is overwritten everywhere by
            // an equal number of spaces. Whitespace-only entries are skipped, since they would
            // only replace spaces with spaces.
            char[] delimiterChars = { '|' };
            string[] skipTexts = sText.Split(delimiterChars);
            foreach (object aSkip in skipTexts)
            {
                StringBuilder strSkip = new StringBuilder();
                if (aSkip.ToString().Trim().Length > 0)
                {
                    for (int i = 0; i <= aSkip.ToString().Length - 1; i++)
                    {
                        strSkip.Append(' ');
                    }
                    sSkip = sSkip.Replace(aSkip.ToString(), strSkip.ToString());
                }
            }
        }

        /// <summary>
        /// Method that replaces the PageNo of footer with emptyspace
        /// </summary>
        /// <param name="InputString">string to be searched</param>
        public void ReplacePageNoFooter(ref StringBuilder sStringToPageNo)
        {
            // FindPageFrom moves past each marker, so the loop always ends. Any exception stops
            // the pass silently and keeps the changes made so far.
            int FindPageFrom = 0;
            try
            {
                while (true)
                {
                    int PosOfCR = -1;
                    bool Flg = false;
                    StringBuilder sPageNo = new StringBuilder("");
                    int FindPageTxt = sStringToPageNo.ToString().IndexOf("<PAGE>", FindPageFrom);
                    if (FindPageTxt < 0)
                        break;
                    FindPageFrom = FindPageTxt + 5;
                    // Walks back from the marker. Line feeds are skipped. The first CR seen after
                    // a visible character marks the start of the footer line, and everything from
                    // there up to the marker is replaced with spaces.
                    for (int i = FindPageTxt - 1; i >= 0; i--)
                    {
                        string PageNoStr = sStringToPageNo.ToString()[i].ToString();
                        if (PageNoStr == "\r")
                        {
                            sPageNo.Append(" ");
                            if (Flg == true)
                            {
                                PosOfCR = i;
                                break;
                            }
                        }
                        else if (PageNoStr != "\n")
                        {
                            sPageNo.Append(" ");
                            Flg = true;
                        }

                    }
                    // Without a CR before the text, as at the start of the document, nothing is
                    // replaced.
                    if (PosOfCR >= 0)
                    {
                        sStringToPageNo = sStringToPageNo.Remove(PosOfCR, (FindPageTxt - PosOfCR));
                        sStringToPageNo = sStringToPageNo.Insert(PosOfCR, sPageNo.ToString());
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Method that replaces the PageNo of Header with emptyspace
        /// </summary>
        /// <param name="InputString">string to be searched</param>
        public void ReplacePageNoHeader(ref StringBuilder sStringToPageNo)
        {
            int FindPageFrom = 0;
            try
            {
                while (true)
                {
                    int PosOfCR = -1;
                    bool Flg = false;
                    StringBuilder sPageNo = new StringBuilder("");
                    int FindPageTxt = sStringToPageNo.ToString().IndexOf("<PAGE>", FindPageFrom);
                    if (FindPageTxt < 0)
                        break;
                    FindPageFrom = FindPageTxt + 5;
                    // Walks forward from just after the marker. CRs are dropped, and the first LF
                    // after a visible character ends the header line.
                    for (int i = FindPageTxt + 6; i < sStringToPageNo.Length; i++)
                    {
                        string PageNoStr = sStringToPageNo.ToString()[i].ToString();
                        if (PageNoStr == "\r")
                        { }
                        else if (PageNoStr == "\t")
                        {
                            sPageNo.Append(" ");
                        }
                        else if (PageNoStr == "\n")
                        {
                            sPageNo.Append(" ");
                            if (Flg == true)
                            {
                                PosOfCR = i;
                                break;
                            }
                        }
                        else
                        {
                            sPageNo.Append(" ");
                            Flg = true;
                        }
                    }
                    if (PosOfCR >= 0)
                    {
                        // Replaces the characters after the marker up to and including that LF
                        // with one space for each tab, LF or visible character.
                        sStringToPageNo = sStringToPageNo.Remove(FindPageTxt + 6, (PosOfCR - FindPageTxt - 5));
                        sStringToPageNo = sStringToPageNo.Insert(FindPageTxt + 6, sPageNo.ToString());
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// To Replace spcharicters with spaces
        /// </summary>
        /// <param name="sStringToFilter">string to which has to be filtered</param>
        public void AddSpacesInSpacialSymbols(ref StringBuilder sStringToFilter)
        {
            // Puts spaces around these symbols so they split off as separate words. ReplaceHypen
            // and SpCharCount rely on this " - " form.
            sStringToFilter = sStringToFilter.Replace(@"$", @" $ ");
            sStringToFilter = sStringToFilter.Replace(@"%", @" % ");
            sStringToFilter = sStringToFilter.Replace(@"-", @" - ");
            sStringToFilter = sStringToFilter.Replace(@"/", @" / ");
            sStringToFilter = sStringToFilter.Replace(@")", @" ) ");
        }

        /// <summary>
        /// Validates the Expiry Date
        /// </summary>
        /// <returns>true/false</returns>
        public bool ExpiryDate(ref string EProdCat, ref string EProdSrNo)
        {
            // The expiry record is kept encrypted beside the application and copied to two other
            // locations. If the main copy is missing but a copy exists, the method reports
            // corruption instead of asking for a reinstall.
            string sDistDate = General.FolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
            sDistDate = sDistDate.Substring(0, sDistDate.LastIndexOf(@"\")) + @"\Temp\ag07cprsa.int";
            string sDrive = "";
            byte[] baEncod = null, baVec = null;
            byte[] baKey = null, baIV = null;
            string sFilePath = Environment.GetEnvironmentVariable("CommonProgramFiles") + @"\Microsoft Shared\Triedit\syscprflst.dll";

            CryptoManager objCrypt = new CryptoManager();
            objCrypt.getKeysFromPassword("<key-password>", out baKey, out baIV);
            baEncod = baKey;
            baVec = baIV;
            string sTempPath = Application.StartupPath + @"\temp.txt";
            sDrive = Application.StartupPath;
            // Strips build-output folders so the path resolves to the same folder in development
            // and installed runs.
            sDrive = sDrive.Replace(@"\bin", @"\");
            sDrive = sDrive.Replace(@"\Debug", @"\");
            sDrive = sDrive.Replace(@"\Release", @"\");
            if (sDrive.Trim().Substring(sDrive.Trim().Length - 1) == @"\")
            {
                // Removes two characters, the trailing separator and the one before it, before
                // "\Icons\..." is appended.
                sDrive = sDrive.Trim().Substring(0, sDrive.Trim().Length - 2);
            }
            sDrive = sDrive + @"\Icons\insacpr07.jpg";
            if (File.Exists(sDrive))
            {
                if (!objCrypt.DecryptData(sDrive, sTempPath, baEncod, baVec))
                {
                    MessageBox.Show("Application Files are Corrupted..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The record must hold seven comma-separated fields in this order: install date,
                // last-seen date, expiry date, type, product, serial number and users. Fewer
                // fields throw here, outside any catch.
                string[] sDt = objCrypt.sDecrytedText.ToString().Split(',');
                string sIntDt = sDt[0];
                string sNTPDt = sDt[1];
                string sExpDt = sDt[2];
                string sType = sDt[3];
                string sProd = sDt[4];
                string sSrNo = sDt[5];
                string sUsers = sDt[6].Replace("\r\n", "");

                DateTime dtNTP = Convert.ToDateTime(sNTPDt);
                DateTime dtInstall = Convert.ToDateTime(sIntDt);
                DateTime dtExpiry = Convert.ToDateTime(sExpDt);
                // The allowed period is the number of days from install to expiry.
                TimeSpan TS = dtExpiry - dtInstall;
                if (sProd.Trim().ToUpper() == "DEMO")
                {
                    EProdCat = " [Trial Version]";
                }
                else
                {
                    EProdCat = "";
                }
                EProdSrNo = sSrNo;

                // Only "OffLine" is checked locally. "Online" always fails, and any other value is
                // treated as a corrupt file.
                if (sType == "OffLine")
                {
                    DateTime NowDt = System.DateTime.Now.Date;
                    TimeSpan Ts = NowDt.Subtract(dtInstall);
                    try
                    {
                        // While still within the period, a later day stores today as the last-seen
                        // date and passes. A date before the stored last-seen date, meaning the
                        // clock went back, fails. The same day falls through to the final return
                        // true.
                        if (Ts.Days <= TS.Days)
                        {
                            Ts = NowDt.Subtract(dtNTP);
                            if (Ts.Days > 0)
                            {
                                NowDt = System.DateTime.Now.Date;
                                sNTPDt = NowDt.ToShortDateString();
                                // The record is rewritten as plain text, encrypted back over the
                                // main file, and then the plain copy is deleted. After that the
                                // result is copied to both other locations. A failure on the
                                // second copy is ignored.
                                TextWriter twNEW = new StreamWriter(sTempPath);
                                string sDtNew = sIntDt + "," + sNTPDt + "," + sExpDt + "," + sType + "," + sProd + "," + sSrNo + "," + sUsers;
                                twNEW.WriteLine(sDtNew);
                                twNEW.Close();
                                objCrypt.EncryptData(sTempPath, sDrive, baEncod, baVec);
                                File.Delete(sTempPath);
                                File.Copy(sDrive, sDistDate, true);
                                try
                                {
                                    File.Copy(sDrive, sFilePath, true);
                                }
                                catch
                                {
                                }
                                return true;
                            }
                            else if (Ts.Days < 0)
                            {
                                MessageBox.Show("Software Expired..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            // Past the period the record is still rewritten with today's date
                            // before the expiry is reported.
                            NowDt = System.DateTime.Now.Date;
                            sNTPDt = NowDt.ToShortDateString();
                            TextWriter twNEW = new StreamWriter(sTempPath);
                            string sDtNew = sIntDt + "," + sNTPDt + "," + sExpDt + "," + sType + "," + sProd + "," + sSrNo + "," + sUsers;
                            twNEW.WriteLine(sDtNew);
                            twNEW.Close();
                            objCrypt.EncryptData(sTempPath, sDrive, baEncod, baVec);
                            File.Delete(sTempPath);
                            File.Copy(sDrive, sDistDate, true);
                            try
                            {
                                File.Copy(sDrive, sFilePath, true);
                            }
                            catch
                            {
                            }
                            MessageBox.Show("Software Expired..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Application Files are Corrupted..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else if (sType == "Online")
                {
                    return false;
                }
                else
                {
                    MessageBox.Show("Application Files are Corrupted..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                if (File.Exists(sDistDate))
                {
                    MessageBox.Show("Application Files are Corrupted..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (File.Exists(sFilePath))
                {
                    MessageBox.Show("Application Files are Corrupted..." + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    MessageBox.Show("Re-Install the Application or " + Convert.ToChar(13) + "Please contact Nordefen Managed Solutions, Inc.", "Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Method to decrypt the file and delete encryted file.
        /// </summary>
        /// <param name="infile">string value of the encrypted file input</param>
        /// <param name="outfile">string value of the decrypted output file </param>
        public void Decrypt(string infile, string outfile)
        {
            // Decrypts infile, then writes the decrypted text to outfile. Any earlier outfile is
            // deleted first.
            CryptoManager objCrypt = new CryptoManager();
            byte[] baEncod = null, baVec = null;
            byte[] baKey = null, baIV = null;
            objCrypt.getKeysFromPassword("<key-password>", out baKey, out baIV);
            baEncod = baKey;
            baVec = baIV;
            objCrypt.DecryptData(infile, outfile, baEncod, baVec);
            if (File.Exists(outfile))
            {
                File.Delete(outfile);
            }
            TextWriter twr = new StreamWriter(outfile);
            twr.Write(objCrypt.sDecrytedText);
            twr.Close();
        }
    }
}
