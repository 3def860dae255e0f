/*
 * Reads the fields of one WordData.ZTOEFWORD row and turns them into display strings for the word,
 * its meaning, audio, image, examples, roots and related words. Each getter passes a stored field
 * through SqliteInit.descrypt, splits it on a delimiter ("#=#" for ZMP3, ZSOUND and
 * ZWORDSSAMPLECN, "=$=" for ZWORDSSAMPLEEN) and takes one segment by index. Some segments go on to
 * processFilterMean, processBranch or processTongGen. processPrompt reads the shared list
 * EkPrefix.currentLessonOrLevelArray, so getPrompt's fallback only finds a value after that list
 * has been filled.
 */
using System;


public class EkWordManager {

	//////////////////Get Data Form Database [Begin]//////////////////
	
	public static string getWord(WordData.ZTOEFWORD listWord)
	{
		string word = SqliteInit.descrypt (listWord.ZNAME);//obfus

		return word;
	}
	
	public static string getMeaning(WordData.ZTOEFWORD listWord)
	{
		// The meaning goes through processFilterMean, so its "<+" and "+>" markers come back as
		// square brackets.
		string mMeaning = SqliteInit.descrypt (listWord.ZWORDMEANINGCN);//obfus
		
		
		mMeaning = processFilterMean (mMeaning);
		
		
		return mMeaning;
	}
	

	
	public static string getMP3(WordData.ZTOEFWORD listWord)
	{
		
		string mp3Str = SqliteInit.descrypt (listWord.ZMP3);

		// Segment 0 is the audio entry and segment 1 is read by getEn. When segment 0 holds
		// '|'-separated choices, only the first is kept, so "a|b" yields "a".
		string[] arr = mp3Str.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		string mp3 =arr [0];
		if (mp3.Length > 0 && mp3.Contains ("|")) {
		
			string[] mp3Choices = mp3.Split('|');
			mp3 = mp3Choices[0];
			
		}
		
		return mp3;
	}
	
	public static string getEn(WordData.ZTOEFWORD listWord)
	{
		string mp3Str = SqliteInit.descrypt (listWord.ZMP3);

		string[] arr = mp3Str.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		string en = string.Empty;
		
		// Segment 1 is used only when there are exactly two segments. No separator, or more than
		// one, returns an empty string.
		if (arr.Length == 2) {
			en = arr [1];
		} 
		
		return en;
	}
	
	public static string getSound(WordData.ZTOEFWORD listWord)
	{
		string soundStr = SqliteInit.descrypt (listWord.ZSOUND);

		
		string[] arr = soundStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		// Only segment 0 of ZSOUND is returned; getImage reads segment 1 of the same field.
		string first =arr [0];
		
		return first;
	}
	
	public static string getImage(WordData.ZTOEFWORD listWord)
	{
		
		string soundStr = SqliteInit.descrypt (listWord.ZSOUND);

		
		string[] arr = soundStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		
		string image = string.Empty;
		
		// Same rule as getEn: there must be exactly two segments, and among '|'-separated choices
		// the first wins.
		if (arr.Length == 2) {
			image = arr [1];
		} 
		
		
		if (image.Length > 0 && image.Contains ("|")) {
			
			string[] imageChoices = image.Split('|');
			image = imageChoices[0];
			
		}
		
		
		
		return image;
	}
	
	public static string getWordSeperate(WordData.ZTOEFWORD listWord)
	{
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);

		
		
		// ZWORDSSAMPLEEN is read as at least seven "=$="-separated segments. The getters below
		// take indexes 0 to 6 from it.
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		string firstWord = arr[0];

		
		return firstWord;
	}
	
	public static string getMeaningSeperate(WordData.ZTOEFWORD listWord)
	{
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);
		
		
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		
		// Index 1 requires the field to contain at least one "=$=" separator.
		string mMeaning = arr[1];
		
		return mMeaning;
		
	}
	
	public static string getPrompt(WordData.ZTOEFWORD listWord)
	{
		
		int correctNum = listWord.ZCORRECTNUMBER;
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);
		
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		
		
		string prompt = arr[2];

		
		// When segment 2 is empty and ZCORRECTNUMBER is 11, the prompt is filled by looking up
		// segment 3 (getCompact) among the current lesson entries.
		if (prompt.Length <= 0 && correctNum == 11) {

			string	compactStr	=	getCompact(listWord);
			prompt = processPrompt(compactStr);
		}
	
		return prompt;
		
	}
	
	/// <summary>
	/// Linear search of EkPrefix.currentLessonOrLevelArray for an entry whose ZCORRECTNUMBER is 10
	/// and whose decoded name equals word exactly (CompareTo == 0). It returns that entry's
	/// filtered meaning. The result is empty for an empty word, a null list or no match.
	/// </summary>
	public static string processPrompt(string word)
	{
		
		string chinese = string.Empty;
		if (word.Length > 0) {
			if (EkPrefix.currentLessonOrLevelArray != null) {
				for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count; i++) {
					
					
					
					WordData.ZTOEFWORD w = EkPrefix.currentLessonOrLevelArray[i];
					
					int correctNum = w.ZCORRECTNUMBER;
					if (correctNum == 10) {
						
						string wStr = getWord(w);
						
						if (wStr.CompareTo(word) == 0) {
							
							chinese = getMeaning(w);
							// The first matching entry wins; later duplicates are ignored.
							break;
						}
						
					}
					
				}
				
			}
			
		}

		
		
		return chinese;
		
	}
	
	public static string getCompact(WordData.ZTOEFWORD listWord)
	{
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);
		
		
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		string compact = arr[3];
		
		return compact;
	}
	
	public static string getSampleEn(WordData.ZTOEFWORD listWord)
	{
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);
		
		
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		string sampleEn = arr[4];
		

		return sampleEn;
	}
	
	public static string getSampleCn(WordData.ZTOEFWORD listWord)
	{
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);
		
		
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		string sampleCn = arr[5];
		

		return sampleCn;
		
	}
	
	/// <summary>
	/// Unlike the other getters this one is an instance method, so callers need an EkWordManager
	/// object.
	/// </summary>
	public string getSampleMP3(WordData.ZTOEFWORD listWord)
	{
		
		string wordStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLEEN);
		
		
		string[] arr = wordStr.Split(new string[]{"=$="},StringSplitOptions.None);
		
		string sampleMp3 = arr[6];
		
		return sampleMp3;
	}
	
	public static string getCigen(WordData.ZTOEFWORD listWord)
	{
		string cigenStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLECN);

		
		// ZWORDSSAMPLECN is read as "#=#"-separated segments. The following getters take indexes 0
		// to 7 from it, so getMeanEn needs at least eight segments.
		string[] arr = cigenStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		string cigen = arr[0];
		
		return cigen;
		
	}
	
	
	public static string getWordVariant(WordData.ZTOEFWORD listWord)
	{
		string cigenStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLECN);

		
		string[] arr = cigenStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		string wordVariant = arr[1];
		
		return wordVariant;
		
	}
	
	public static string getMeanEn(WordData.ZTOEFWORD listWord)
	{
		string meanStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLECN);

		
		string[] arr = meanStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		string mean1 = arr[2];
		
		
		string mean2 = arr[7];
		

		// Segment 2 is preferred. Only when it is empty is segment 7 used, with every '|' removed,
		// so "a|b" becomes "ab".
		if (mean1.Length > 0) {
			
		}else if (mean2.Length > 0) {
			
			mean2 = mean2.Replace("|",string.Empty);
			
			mean1 = mean2;
		}
		
		
		return mean1;
		
	}
	
	public static string getTonggen(WordData.ZTOEFWORD listWord)
	{
		string tonggenStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLECN);

		
		string[] arr = tonggenStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		
		string tonggen = arr[3];
		
		
		// An empty segment 3 is returned as is, without going through processTongGen.
		if (tonggen.Length > 0) {
			
			tonggen = processTongGen(tonggen);
		}
		
		return tonggen;
		
	}
	
	public static string getSyllable(WordData.ZTOEFWORD listWord)
	{
		string syllableStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLECN);

		string[] arr = syllableStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		
		string syllable = arr[4];
		
		return syllable;
	}
	
	public static string getBranch(WordData.ZTOEFWORD listWord)
	{
		string branchStr = SqliteInit.descrypt (listWord.ZWORDSSAMPLECN);

		
		string[] arr = branchStr.Split(new string[]{"#=#"},StringSplitOptions.None);
		
		
		string branch = arr[5];
		
		
		// Segment 6 holds the entries that processBranch matches against the '|'-separated items
		// of segment 5.
		string  branchMean =	arr[6];
		
		if (branch.Length > 0) {
			
			branch = processBranch(branch,branchMean);
		}
		
		return branch;
		
	}
	
	/// <summary>
	/// Keeps the first '|' item of branchStr as the head, then appends " -&gt;word meaning" for
	/// each later item that matches a tree entry. A tree entry's word and meaning come from its
	/// last '#' piece, read as "word$meaning". Example: branch "a|b" with tree "x#b$m" gives "a
	/// -&gt;b m". A branchStr with no '|' is returned unchanged, and an item with no match adds
	/// nothing.
	/// </summary>
	public static string processBranch(string branchStr,string treeStr)
	{
		
		string meanStr = string.Empty;
		
		
		string[] branch = branchStr.Split('|');
		
		// Filtering first turns ".,|" into ".&", so that sequence does not split tree entries
		// below.
		treeStr =	processFilterMean (treeStr);
		
		
		
		if (branch.Length > 1) {
			
			string[] treeMean = treeStr.Split('|');
			
			
			meanStr = branch [0];
			
			for (int i = 1; i < branch.Length; i++) {
				
				
				string branchItem = branch [i];
				
				
				string sameMean = string.Empty;
				
				if (treeMean.Length > 0) {
					
					for (int j = 0; j < treeMean.Length; j++) {
						
						
						
						string		originalMean	=	treeMean [j];
						
						
						if (originalMean.Length > 0) {
							
						string[] originalMeanArr = originalMean.Split('#');
						
						
						string lastStr = originalMeanArr [originalMeanArr.Length - 1];
						
						string[] lastArr = lastStr.Split('$');
						
						
						
						if (lastArr.Length > 1) {
							
							string treeWord = lastArr [0];
							
							string treeMeaning = lastArr [1];
							
							// The inner loop does not stop on a match, so if several tree entries
							// carry the same word, the last one sets sameMean.
							if (treeWord.CompareTo(branchItem) == 0) {
								
								sameMean = " ->" + treeWord + " " + treeMeaning;
								
								
							}
						}
						}
						
						
					}
				}
				
				
				
				meanStr += sameMean;	
				
				
			}
			
			
		} else {
			
			meanStr = branchStr;
		}
		
		return meanStr;
	}
	
	/// <summary>
	/// Builds rich text from '|'-separated entries, each of the form "class*pos*ipa*mean*branches".
	/// Branches is '#'-separated "word$x$y" items. Example: "A*n*i*m*w$x$y" gives "A n\nm\n\n" plus
	/// the colored w, then " y[x]\n". Each entry needs five '*' fields and each branch item three
	/// '$' fields.
	/// </summary>
	public static string processTongGen(string theGenStr)
	{
		
		string finalConTen = string.Empty;
		
		
		string	tempTonggen	=	theGenStr;
		
		tempTonggen = processFilterMean(tempTonggen);
		
		
		if (tempTonggen.Length > 0) {
			
			
			string[] meanArr = tempTonggen.Split('|');
			
			if (meanArr.Length > 0) {
				
				for (int i = 0; i < meanArr.Length; i++) {
					
					
					string tonggenConTen = string.Empty;
					
					
					
					
					string	meanObj	=	meanArr [i];
					
					
					if (meanObj.Length > 0) {
						
						
						string[] objArr = meanObj.Split('*');
						
						if (objArr.Length > 0) {
							string className	=	objArr [0];
							
							string partSpeech = objArr [1];
							
							string IPAStr = objArr [2];
							
							string mean = objArr [3];
							
							string branch = objArr [4];
							
							
							
							className = className.Trim();
							partSpeech = partSpeech.Trim();
							IPAStr = IPAStr.Trim();
							mean = mean.Trim();
							
							
							
							
							string branchConTen = string.Empty;
							
							if (branch.Length > 0) {
								
								
								string[] branchArr = branch.Split('#');
								
								
								if (branchArr.Length > 0) {
									
									foreach (string str in branchArr)
									{
										
										if (str.Length > 0) {
											string[] strArr = str.Split('$');
											
											
											if (strArr.Length > 0) {
												string wordStr = strArr [0];
												
												string xingshu = strArr [1];
												
												string xianshu = strArr [2];
												
												wordStr = wordStr.Trim();
												xingshu = xingshu.Trim();
												xianshu = xianshu.Trim();
												
												branchConTen += "<color=#44B415>" + wordStr + "</color>";
												
												
												
												string	moreXingshu	=	" " + xianshu;
												
												// The bracketed part is added only when the second
												// '$' field is non-empty; otherwise the line is just
												// the word and the third field.
												if (xingshu.Length > 0) {
													moreXingshu += "[" + xingshu + "]";
												}
												
												
												branchConTen += moreXingshu + "\n";
											}
										}
									}
								}
							}
							
							string headerStr	=	className + " " + partSpeech + "\n" + mean + "\n\n";
							
							tonggenConTen += headerStr;
							tonggenConTen += branchConTen;
						}
					}
					
					finalConTen += tonggenConTen;
				}
			}
		} 
		
		return finalConTen;
	}
	
	
	
	/// <summary>
	/// Replacements run in this order: "&lt;+" to "[", "+&gt;" to "]", ".,|" to ".&amp;". The last
	/// one stops that sequence from acting as a '|' separator later, so "a.,|b" becomes "a.&amp;b".
	/// </summary>
	public static string processFilterMean(string oldStr)
	{
		string tempMean	=	oldStr;
		
		
		tempMean = tempMean.Replace("<+", "[");
		
		tempMean = tempMean.Replace("+>", "]");
		
		tempMean = tempMean.Replace (".,|", ".&");
		return tempMean;
	}
}
