using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace CompareDocs
{
	public partial class CompareDocsMain : Form
	{
		#region Comparison state
		/// <summary>
		/// The words of orgText and ProText for the run VarInit prepares, with the character offset
		/// of each word in its text. aSrcKey / aProKey are the forms compared (lower case when
		/// IgnoreCase is on). iClientFileWordCounter and iProcessedFileWordCounter index these arrays.
		/// </summary>
		private string[] aSrcKey;
		private int[] aSrcStart;
		private string[] aProKey;
		private int[] aProStart;
		/// <summary>
		/// The difference being collected, in words, from (iDiffSrcFrom, iDiffProFrom) up to the
		/// current counters; -1 when there is none. It becomes a row once the texts agree again, so
		/// differences with no matching word between them make one row.
		/// </summary>
		private int iDiffSrcFrom = -1;
		private int iDiffProFrom = -1;
		/// <summary>
		/// Mismatches found so far per kind, in the colour index order (see Option.SetColor).
		/// </summary>
		private int[] iKindCount = new int[3];
		/// <summary>
		/// Steps (a matched word pair or one resynchronisation) done per timer1 tick, so each tick
		/// stays short while Stop is shown.
		/// </summary>
		private int iWordsPerTick = 400;
		/// <summary>
		/// The names of the kinds, in the colour index order: 0 data mismatch, 1 data missing in the
		/// processed file, 2 data missing in the source file.
		/// </summary>
		private string[] sKindName = new string[] { "Data Mismatch", "Data Missing in Processed File", "Data Missing in Source File" };
		#endregion

		private void mnuCompareData_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			Compare();
		}

		#region Comparison engine
		/// <summary>
		/// One slice of the comparison per tick while Stop is shown modally: walks both word lists
		/// until they differ, then looks ahead for the point where they agree again. The last tick,
		/// or the first one after Stop was pressed, ends the run and closes Stop.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			try
			{
				int iSrcCount = aSrcKey.Length;
				int iProCount = aProKey.Length;
				if (StWd == null || StWd.StopProcess != 1)
				{
					for (int iStep = 0; iStep < iWordsPerTick && iClientFileWordCounter < iSrcCount && iProcessedFileWordCounter < iProCount; iStep++)
					{
						if (aSrcKey[iClientFileWordCounter] == aProKey[iProcessedFileWordCounter])
						{
							AddMismatch();
							iClientFileWordCounter++;
							iProcessedFileWordCounter++;
						}
						else
						{
							if (iDiffSrcFrom < 0)
							{
								iDiffSrcFrom = iClientFileWordCounter;
								iDiffProFrom = iProcessedFileWordCounter;
							}
							Resynchronise();
						}
					}

					// Once one text is used up, whatever is left of the other is the last difference.
					if (iClientFileWordCounter >= iSrcCount || iProcessedFileWordCounter >= iProCount)
					{
						if (iDiffSrcFrom < 0)
						{
							iDiffSrcFrom = iClientFileWordCounter;
							iDiffProFrom = iProcessedFileWordCounter;
						}
						iClientFileWordCounter = iSrcCount;
						iProcessedFileWordCounter = iProCount;
					}
				}

				double Per = (iSrcCount == 0) ? 100 : Math.Floor(iClientFileWordCounter * 100.0 / iSrcCount);
				if (Per != PrevPer && StWd != null)
				{
					StWd.SetProgress((int)Per);
					PrevPer = Per;
				}

				if ((iClientFileWordCounter >= iSrcCount && iProcessedFileWordCounter >= iProCount) || (StWd != null && StWd.StopProcess == 1))
					EndRun();
			}
			catch
			{
				// A failing slice must not leave the modal Stop dialog open with the timer running.
				EndRun();
			}
		}

		/// <summary>
		/// After a difference at the current counters, finds the nearest point, at most SearchUpToWord
		/// words ahead in each text, from which NoofWdChk words agree, and moves the counters there;
		/// the words passed over belong to the difference. Where differences lie closer together
		/// than that, the nearest point where two words agree is taken, then one. When not even one
		/// word agrees, one word of each text is taken as replaced and the search goes on from the
		/// next words.
		/// </summary>
		private void Resynchronise()
		{
			foreach (int iWords in new int[] { NoofWdChk, 2, 1 })
			{
				// Nearer points first (fewest words passed over), and of those the most even split,
				// so a replaced word is preferred to a dropped word followed by an inserted one.
				for (int iDist = 1; iDist <= 2 * SearchUpToWord; iDist++)
				{
					for (int iSkew = iDist % 2; iSkew <= iDist; iSkew += 2)
					{
						int iMore = (iDist + iSkew) / 2;
						if (MoveIfAgree(iMore, iDist - iMore, iWords) || MoveIfAgree(iDist - iMore, iMore, iWords))
							return;
					}
				}
			}
			iClientFileWordCounter++;
			iProcessedFileWordCounter++;
		}

		/// <summary>
		/// Moves the counters iSrcSkip and iProSkip words on when iWords words agree from there.
		/// </summary>
		private bool MoveIfAgree(int iSrcSkip, int iProSkip, int iWords)
		{
			if (iSrcSkip > SearchUpToWord || iProSkip > SearchUpToWord || !WordsAgree(iClientFileWordCounter + iSrcSkip, iProcessedFileWordCounter + iProSkip, iWords))
				return false;
			iClientFileWordCounter += iSrcSkip;
			iProcessedFileWordCounter += iProSkip;
			return true;
		}

		/// <summary>
		/// True when iWords words of the texts agree from these word positions. That both texts end
		/// here counts only in the last search, for one word, so a difference at the end is one row.
		/// </summary>
		private bool WordsAgree(int iSrc, int iPro, int iWords)
		{
			if (iSrc == aSrcKey.Length && iPro == aProKey.Length)
				return (iWords == 1);
			if (iSrc + iWords > aSrcKey.Length || iPro + iWords > aProKey.Length)
				return false;
			CmpStrMatch = objGen.CheckWords(String.Join(cDelim.ToString(), aSrcKey, iSrc, iWords), String.Join(cDelim.ToString(), aProKey, iPro, iWords));
			return CmpStrMatch >= iWords;
		}

		/// <summary>
		/// Turns the difference collected up to the current counters, if any, into a dtMisMatch row
		/// and an ImLb entry.
		/// </summary>
		private void AddMismatch()
		{
			if (iDiffSrcFrom < 0)
				return;
			int iSrcWords = iClientFileWordCounter - iDiffSrcFrom;
			int iProWords = iProcessedFileWordCounter - iDiffProFrom;
			int iSrcStart, iSrcLength, iProStart, iProLength;
			string sSrcText = TextOfWords(orgText, aSrcStart, iDiffSrcFrom, iSrcWords, out iSrcStart, out iSrcLength);
			string sProText = TextOfWords(ProText, aProStart, iDiffProFrom, iProWords, out iProStart, out iProLength);
			iDiffSrcFrom = -1;
			iDiffProFrom = -1;
			if (iSrcWords == 0 && iProWords == 0)
				return;

			// Colour index order: 0 data mismatch, 1 missing in processed, 2 missing in source.
			if (iSrcWords > 0 && iProWords > 0)
				ImageIndex = 0;
			else if (iSrcWords > 0)
				ImageIndex = 1;
			else
				ImageIndex = 2;

			mismatchNo++;
			iKindCount[ImageIndex]++;
			dtMisMatch.Rows.Add(new object[] { mismatchNo, ImageIndex, sSrcText, sProText, iSrcStart, iSrcLength, iProStart, iProLength });

			string sText;
			if (ImageIndex == 0)
				sText = sSrcText + "  >>  " + sProText;
			else if (ImageIndex == 1)
				sText = sSrcText;
			else
				sText = sProText;
			ImLb.Add(mismatchNo + ". " + sKindName[ImageIndex] + ": " + sText, ImageIndex);
		}

		/// <summary>
		/// The text of iCount words from word iFrom, with its start and length in sText. No words
		/// give "" at the position of the word that follows (or the end of the text), length 0.
		/// </summary>
		private string TextOfWords(string sText, int[] aStart, int iFrom, int iCount, out int iStart, out int iLength)
		{
			if (iCount == 0)
			{
				iStart = (iFrom < aStart.Length) ? aStart[iFrom] : sText.Length;
				iLength = 0;
				return "";
			}
			iStart = aStart[iFrom];
			int iEnd = aStart[iFrom + iCount - 1];
			while (iEnd < sText.Length && !IsWordBreak(sText[iEnd]))
				iEnd++;
			iLength = iEnd - iStart;
			return objGen.Rspace(sText.Substring(iStart, iLength), cDelim);
		}

		private bool IsWordBreak(char c)
		{
			return c == cDelim || Char.IsWhiteSpace(c);
		}

		/// <summary>
		/// Splits a text into its words, with the offset of each, leaving out the bullets listed in
		/// aBullet (null for none). Keys are lower case when IgnoreCase is on.
		/// </summary>
		private void SplitWords(string sText, ArrayList aBullet, out string[] aKey, out int[] aStart)
		{
			ArrayList aKeys = new ArrayList();
			ArrayList aStarts = new ArrayList();
			int i = 0;
			while (i < sText.Length)
			{
				if (IsWordBreak(sText[i]))
				{
					i++;
					continue;
				}
				int iStart = i;
				while (i < sText.Length && !IsWordBreak(sText[i]))
					i++;
				string sWord = sText.Substring(iStart, i - iStart);
				if (aBullet != null && IsBullet(sWord, aBullet))
					continue;
				aKeys.Add(IgnoreCase ? sWord.ToLower() : sWord);
				aStarts.Add(iStart);
			}
			aKey = (string[])aKeys.ToArray(typeof(string));
			aStart = (int[])aStarts.ToArray(typeof(int));
		}

		private bool IsBullet(string sWord, ArrayList aBullet)
		{
			foreach (object oBullet in aBullet)
			{
				if (oBullet != null && oBullet.ToString().Trim().Length > 0 && oBullet.ToString().Trim() == sWord)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Stops timer1, records the difference still open, shows the counts of each kind in the
		/// summary pane and closes Stop, which returns Compare() from its ShowDialog.
		/// </summary>
		private void EndRun()
		{
			timer1.Stop();
			try
			{
				AddMismatch();
			}
			catch { }
			lblSummaryReport.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			lblSummaryReport.Text = sSummary + "\n" + mismatchNo + " mismatch(es)"
				+ "\nData Mismatch : " + iKindCount[0]
				+ "\nMissing in Processed : " + iKindCount[1]
				+ "\nMissing in Source : " + iKindCount[2];
			lblSummaryReport.Height = 20 + 4 * (lblSummaryReport.Font.Height + 1);
			if (StWd != null)
				StWd.DialogResult = DialogResult.OK;
		}
		#endregion

		/// <summary>
		/// Prepares a comparison of orgText with ProText and starts it on timer1: splits both texts
		/// into words (without bullets when IgnoreBullet is on), resets the counters, the list and the
		/// summary, and gives dtMisMatch its columns, one row per mismatch:
		/// No (int, from 1, the ImLb entry's number), Type (int, 0 data mismatch, 1 data missing in
		/// the processed file, 2 data missing in the source file, as aColorIndex / aHex), SourceText
		/// and ProcessedText (string, the words, "" for the missing side), SourceStart, SourceLength,
		/// ProcessedStart, ProcessedLength (int, character offsets in orgText / ProText; a missing
		/// side has length 0 at the position where the words would be).
		/// </summary>
		private void VarInit()
		{
			iClientFileWordCounter = 0;
			iProcessedFileWordCounter = 0;
			mismatchNo = 0;
			PageNo = 0;
			PrevPer = -1;
			iDiffSrcFrom = -1;
			iDiffProFrom = -1;
			iKindCount = new int[3];
			dtNow = DateTime.Now;

			dtMisMatch.Rows.Clear();
			dtMisMatch.Columns.Clear();
			dtMisMatch.Columns.Add("No", typeof(int));
			dtMisMatch.Columns.Add("Type", typeof(int));
			dtMisMatch.Columns.Add("SourceText", typeof(string));
			dtMisMatch.Columns.Add("ProcessedText", typeof(string));
			dtMisMatch.Columns.Add("SourceStart", typeof(int));
			dtMisMatch.Columns.Add("SourceLength", typeof(int));
			dtMisMatch.Columns.Add("ProcessedStart", typeof(int));
			dtMisMatch.Columns.Add("ProcessedLength", typeof(int));

			ImLb.Clear();
			lblSummaryReport.Text = sSummary;
			lblSummaryReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lblSummaryReport.Height = 20;

			// Bullets of the source are Word's; those of the processed file follow its kind.
			ArrayList aSrcBullet = null;
			ArrayList aProBullet = null;
			if (IgnoreBullet)
			{
				aSrcBullet = WordBullet;
				if (sProcessedLabel.ToLower().EndsWith(".txt"))
					aProBullet = ASCIIBullet;
				else if (sProcessedLabel.ToLower().EndsWith(".htm") || sProcessedLabel.ToLower().EndsWith(".html"))
					aProBullet = HTMLBullet;
				else
					aProBullet = WordBullet;
			}
			SplitWords(orgText, aSrcBullet, out aSrcKey, out aSrcStart);
			SplitWords(ProText, aProBullet, out aProKey, out aProStart);

			timer1.Start();
		}
	}
}
