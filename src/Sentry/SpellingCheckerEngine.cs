/*
 * Exposes a native spell-checking library to .NET as a static class of constants and wrappers.
 * Each wrapper calls a private DllImport entry point in ssce5532.dll and hands back its return
 * code unchanged. Wrappers with output text first size the caller's StringBuilder with
 * EnsureCapacity and then pass its Capacity as the buffer size, so the native side gets a writable
 * area whose size it is told. Suggest and GetLex instead fill a byte buffer of null-terminated
 * entries, which SplitWords turns into a string array. Most calls take a short session id, the
 * type OpenSession returns.
 */
using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

namespace Sentry
{

	/// <summary>
	/// Summary description for SpellingCheckerEngine.
	/// 
	/// For a complete interface list, see the online ProofreadingTools Suite Pro Edition Help and the Pro
	/// Edition's include\SSCE.H file.
	/// </summary>
	public class SpellingCheckerEngine
    {
        #region CONSTANTS
        // You can set maximum word length with SetOption; this reflects 
        //might be a problem for the language (example: German) with the longuest words
        public const int MAX_WORD_LEN = 80; 
		/// <summary>
		/// One more than MAX_WORD_LEN (80 + 1), leaving room for the terminating null byte that the
		/// LPStr marshalling expects after the word's characters. The single-word wrappers below
		/// pass this as their minimum buffer size.
		/// </summary>
		public const int MAX_WORD_SZ = 81;
        public const int MAX_SUGGEST_DEPTH = 100;

        // proofing tools return codes
           public const int BAD_SESSION_ID_ERR = (-2);
           public const int WORD_NOT_FOUND_ERR = (-3);
           public const int FILE_NOT_FOUND_ERR = (-4);
           public const int UNKNOWN_ACTION_ERR = (-6);
           public const int BAD_LEXICON_ID_ERR = (-7);
           public const int BUFFER_TOO_SMALL_ERR = (-8);
           public const int READ_ONLY_LEXICON_ERR = (-9);
           public const int OUT_OF_MEMORY_ERR = (-12);
           public const int UNSUPPORTED_ACTION_ERR = (-13);
           public const int LEXICON_EXISTS_ERR = (-14);
           public const int BAD_BLOCK_ID_ERR = (-16);
           public const int CANCEL_ERR = (-17);
           public const int INVALID_WORD_ERR = (-19);
           public const int WORD_OUT_OF_SEQUENCE_ERR = (-20);
           public const int FILE_READ_ERR = (-22);
           public const int FILE_WRITE_ERR = (-23);
           public const int FILE_OPEN_ERR = (-24);
           public const int BUSY_ERR = (-25);
           public const int UNKNOWN_LEX_FORMAT_ERR = (-26);
        // used after a call to SSCE_GetBlock() or SSCE_GetBlockWord() to query the result of the last spelling check or word access
           public const short OK_RSLT = 0;                //word is OK, no spelling action needed
           /// <summary>
           /// The nonzero result codes are distinct powers of two, so a test with &amp; picks one
           /// condition out of a combined value. For example, 1 | 8 = 9 would test true for both
           /// MISSPELLED_WORD_RSLT and UNCAPPED_WORD_RSLT.
           /// </summary>
           public const short MISSPELLED_WORD_RSLT = 1;	//word is misspelled
           public const short AUTO_CHANGE_WORD_RSLT = 2;	//auto-change entry for this word
           public const short CONDITIONALLY_CHANGE_WORD_RSLT = 4;	//word is conditionally changed in certain contexts
           public const short UNCAPPED_WORD_RSLT = 8;	//word needs capitalizing
           public const short MIXED_CASE_WORD_RSLT = 16;		//word has mixed lower/upper case chars
           public const short MIXED_DIGITS_WORD_RSLT = 32;	//word mixes letters and digits
           public const short END_OF_BLOCK_RSLT = 64;		//no more word exists in block
           /// <summary>
           /// This has the same value as END_OF_BLOCK_RSLT (64), so a check against either constant
           /// matches both. Code cannot tell them apart.
           /// </summary>
           public const short END_OF_TEXT_RSLT = 64;		//for backward compatibility only.
           public const short DOUBLED_WORD_RSLT = 128;		//repeated word occurrence

        // options for use with SSCE_SetOption() and SSCE_GetOption()
        //  combine to use more than one
        public enum options
        { 
            /// <summary>
            /// Each member is a separate bit meant to be OR-ed together and cast to uint for
            /// SetOption and GetOption. For example, REPORT_SPELLING | SUGGEST_PHONETIC gives 0x80
            /// | 0x4000 = 0x4080.
            /// </summary>
            IGNORE_CAPPED_WORD = 0x0001,                //skip the checking of words with initial caps
            IGNORE_MIXED_CASE	= 0x0002,                   //skip the checking of words with mixed letter case
            IGNORE_MIXED_DIGITS	= 0x0004,                  //skip the checking of words with mixed letters and digits
            IGNORE_ALL_CAPS_WORD	= 0x0008,                   //skip the checking of words in all capital letters
            REPORT_UNCAPPED	= 0x0010,                       //report capitalization errors
            REPORT_MIXED_CASE	= 0x0020,                   //report mixed case errors
            REPORT_MIXED_DIGITS	= 0x0040,                  //report mixed letter and digits errors
            REPORT_SPELLING	= 0x0080,                       //spell-check words
            REPORT_DOUBLED_WORD	= 0x0100,                   //report repeated occurrences of words
            CASE_SENSITIVE	= 0x0200,                       //spell-check is case-sensitive
            SPLIT_HYPHENATED_WORDS	= 0x0400,                   //treat hyphenated words as two distinct words
            SPLIT_CONTRACTED_WORDS = 0x0800,                //treat contracted words as two distinct words
            SPLIT_WORDS	= 0x1000,                   //combination of SPLIT_HYPHENATED_WORDS and SPLIT_CONTRACTED_WORDS
            SUGGEST_SPLIT_WORDS	= 0x2000,                   //include suggestions by splitting word and checking its parts
            SUGGEST_PHONETIC	= 0x4000,                       //include suggestions based on each word's phonetics
            SUGGEST_TYPOGRAPHICAL	= 0x8000,                   //include suggestions based on each word's typographical errors
            STRIP_POSSESSIVES	= 0x10000,                     //treat possesive parts of words as "stand-alone" words
            IGNORE_NON_ALPHA_WORD	= 0x20000,                 //skip the checking of words with no alpha chars
            IGNORE_DOMAIN_NAME	= 0x40000,                   //skip the checking of Internet domain names
            ALLOW_ACCENTED_CAPS	= 0x80000,                   //allow upper case words to have accents as in Français EN MAJUSCULES ... French in CAPS
            IGNORE_HTML_MARKUPS	= 0x200000,                  //skip checking of the characters enclosed within <…> in HTML files
            BACKUP_LEX	= 0x400000,                       //backup updated lexicons
            INCLUDE_AMPERSAND	= 0x800000,                   //consider the amphersand character as a possible legal word character
            INCLUDE_SLASH	= 0x1000000,                       //treat the slash as a possible legal word character
        };

        // the 30 or so languages formerly/currently supported
        public enum languages
        { 
            /// <summary>
            /// Each language id packs two ASCII letters into one number, with the first letter in
            /// the high byte and the second in the low byte. For AMER_ENGLISH, 'a' is 97 and 'm' is
            /// 109, so the value is 97 * 256 + 109 = 24941 (0x616D). The largest value here, ANY,
            /// still fits the short parameter that CreateLex and CompressLexInit take.
            /// </summary>
            AFRIKAANS = ('a' << 8) | 'f',
            AMER_ENGLISH = ('a' << 8) | 'm',
            ARABIC = ('a' << 8) | 'r',
            BYELORUSSIAN = ('b' << 8) | 'e',
            BULGARIAN = ('b' << 8) | 'g',
            BRIT_ENGLISH = ('b' << 8) | 'r',
            CANADIAN_ENGLISH = ('c' << 8) | 'a',
            CZECH = ('c' << 8) | 's',
            DANISH = ('d' << 8) | 'a',
            DUTCH = ('d' << 8) | 'u',
            GREEK = ('e' << 8) | 'l',
            ESPERANTO = ('e' << 8) | 'o',
            ESTONIAN = ('e' << 8) | 't',
            BASQUE = ('e' << 8) | 'u',
            FINNISH = ('f' << 8) | 'i',
            FAROESE = ('f' << 8) | 'o',
            FRENCH = ('f' << 8) | 'r',
            GERMAN = ('g' << 8) | 'e',
            GERMAN_NEW = ('g' << 8) | 'n',
            GERMAN_OLD = ('g' << 8) | 'o',
            CROATIAN = ('h' << 8) | 'r',
            HUNGARIAN = ('h' << 8) | 'u',
            ICELANDIC = ('i' << 8) | 's',
            ITALIAN = ('i' << 8) | 't',
            HEBREW = ('i' << 8) | 'w',
            YIDDISH = ('j' << 8) | 'i',
            GREENLANDIC = ('k' << 8) | 'l',
            LITHUANIAN = ('l' << 8) | 't',
            LATVIAN = ('l' << 8) | 'v',
            MACEDONIAN = ('m' << 8) | 'k',
            MALTESE = ('m' << 8) | 't',
            NORWEGIAN_BOKMAL = ('n' << 8) | 'b',
            NORWEGIAN_NYNORSK = ('n' << 8) | 'n',
            PORTUGUESE_BRAZIL = ('p' << 8) | 'b',
            POLISH = ('p' << 8) | 'l',
            PORTUGUESE_IBERIAN = ('p' << 8) | 'o',
            ROMANIC = ('r' << 8) | 'm',
            ROMANIAN = ('r' << 8) | 'o',
            RUSSIAN = ('r' << 8) | 'u',
            CATALAN = ('s' << 8) | 'c',
            SWAHILI = ('s' << 8) | 'i',
            SLOVAK = ('s' << 8) | 'k',
            SLOVENIAN = ('s' << 8) | 'l',
            SPANISH = ('s' << 8) | 'p',
            ALBANIAN = ('s' << 8) | 'q',
            SERBIAN = ('s' << 8) | 'r',
            SWEDISH = ('s' << 8) | 'w',
            TURKISH = ('t' << 8) | 'u',
            UKRAINIAN = ('u' << 8) | 'k',
            /// <summary>
            /// 'x' is 120, so this is 120 * 256 + 120 = 30840 (0x7878). That is below 32767, so
            /// casting it to short keeps it positive.
            /// </summary>
            ANY = ('x' << 8) | 'x',
        };

        // options for CheckCtrlBackground[...] methods
        public enum backgroundOptions
        { 
            /// <summary>
            /// These are bit flags combined with | and passed as the uint options argument of the
            /// CheckCtrlBackground wrappers. For example, MARK_COLOR | CONTEXT_MENU = 1 | 16 = 17.
            /// </summary>
            MARK_COLOR		=	1, //underline tagged words with specified color
            MARK_BOLD		=	2, //print misspelled words with bold emphasis
		    MARK_ITALICS	=   4, //print misspelled words in italics
		    MARK_UNDERLINE	=	8, //underline misspelled words
		    CONTEXT_MENU	=	16, //display a context menu when the mouse is right-clicked on a tagged word
		    CHECK_ALL		=	32, //perform a full check of the control's text
		    MARK_STRIKETHROUGH	=	64, //draw a line through misspelled words
        };

        // lexicon formats
        public enum lexFormats
        { 
            /// <summary>
            /// Plain numeric codes, not flags. The short format written by GetLexInfo can be
            /// compared against these after a cast.
            /// </summary>
            COMPRESSED = 0,
            TEXT = 1,
        };

        // for AddToLex() to decide which action to take with word
        // NOT all codes are supported for all lexicon types
        public enum lexActions
        { 
            /// <summary>
            /// The members take the numeric code of a character. AddToLex casts the enum to short,
            /// so IGNORE is sent as 105 and AUTO_CHANGE_PRESERVE_CASE as 65.
            /// </summary>
            AUTO_CHANGE = 'a',
            AUTO_CHANGE_PRESERVE_CASE = 'A',
            CONDITIONAL_CHANGE = 'c',
            CONDITIONAL_CHANGE_PRESERVE_CASE = 'C',
            EXCLUDE = 'e',
            IGNORE = 'i',
        };

        // for use with SSCE_SetCharset() and SSCE_GetCharSet()
        public enum charSets
        { 
	        /// <summary>
	        /// Separate bits, passed to SetCharSet and compared with GetCharSet after a cast to
	        /// int.
	        /// </summary>
	        LATIN1  = 0x01,
	        UNICODE	= 0x02,
        };
        #endregion

        /// <summary>
        /// The same pattern repeats for every engine call: a private or default-access extern
        /// matching the native signature, plus a public static wrapper. The wrapper adds no error
        /// handling, so every negative code like those above reaches the caller as a plain return
        /// value.
        /// </summary>
        [DllImport("ssce5532.dll")]
        static extern int SSCE_SyncLex(short sid, short lexId);
        public static int SyncLex(short sid, short lexId) 
        {
            return SSCE_SyncLex(sid, lexId);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_ClearLex(short sid, short lexId);
        public static short ClearLex(short sid, short lexId)
        {
            return SSCE_ClearLex(sid, lexId);
        }

        /// <summary>
        /// Takes no session id. The three counters are passed by reference, so the native function
        /// can write its values into the caller's variables.
        /// </summary>
        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetStatistics
            (
            ref uint wordsChecked,
            ref uint wordsChanged,
            ref uint errorsDetected
            );
        public static void GetStatistics
            (
            ref uint wordsChecked,
            ref uint wordsChanged,
            ref uint errorsDetected
            )
        {
            SSCE_GetStatistics(ref wordsChecked, ref wordsChanged, ref errorsDetected);
        }

        /// <summary>
        /// The option argument is normally a member of the options enum cast to uint. The uint
        /// result is passed through unchanged.
        /// </summary>
        [DllImport("ssce5532.dll")]
        static extern uint SSCE_SetOption(short sid, uint option, uint value);
        public static uint SetOption(short sid, uint option, uint value)
        {
            return SSCE_SetOption(sid, option, value);
        }

        [DllImport("ssce5532.dll")]
        static extern uint SSCE_GetOption(short sid, uint option);
        public static uint GetOption(short sid, uint option)
        {
            return SSCE_GetOption(sid, option);
        }

        /// <summary>
        /// The LPStr marshalling converts the .NET text to a single-byte ANSI string for the call.
        /// Characters the current code page cannot represent do not round-trip through the errWord
        /// and otherWord buffers.
        /// </summary>
        [DllImport("ssce5532.dll")]
        static extern short SSCE_CheckString(short sid, [MarshalAs(UnmanagedType.LPStr)] string str, ref int cursor, [MarshalAs(UnmanagedType.LPStr)] StringBuilder errWord, short errWordSz, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);
        /// <summary>
        /// Both StringBuilders are output buffers. The ref modifiers let the caller see the
        /// objects, and the cursor is passed by reference so the native side can write a new
        /// position back into the caller's variable.
        /// </summary>
        public static short CheckString(short sid, string str, ref int cursor, ref StringBuilder errWord, ref StringBuilder otherWord) 
        {
            errWord.EnsureCapacity(MAX_WORD_SZ);
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            // EnsureCapacity only grows a buffer, so Capacity is at least MAX_WORD_SZ but can be
            // larger if the builder was already bigger. The actual Capacity is passed as the size
            // limit.
            return SSCE_CheckString(sid, str, ref cursor, errWord, (short)errWord.Capacity, otherWord, (short)otherWord.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_Suggest(short sid, [MarshalAs(UnmanagedType.LPStr)] string word, short depth, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] suggestions, int size, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] short[] scores, short nSugg);
        public static short Suggest(short sid, string word, short depth, out string[] suggestions, out short[] scores, int nSuggestions) 
        {
            // The buffer reserves MAX_WORD_SZ bytes per requested suggestion plus one extra byte.
            // For nSuggestions = 10 that is 10 * 81 + 1 = 811 bytes, zero-filled by the
            // allocation.
            byte[] buffer = new byte[(nSuggestions * MAX_WORD_SZ) + 1];
            // Both output arrays are created before the native call, so they exist with length
            // nSuggestions whatever the result.
            scores = new short[nSuggestions];
            suggestions = new string[nSuggestions];
            short retVal = SSCE_Suggest(sid, word, depth, buffer, buffer.Length, scores, (short)nSuggestions);
            // Only a non-negative result is parsed. On a negative code the suggestions array keeps
            // its default null entries rather than the empty strings SplitWords would write.
            if (retVal >= 0) 
            {
                // The buffer holds null-terminated words back to back. SplitWords copies them in
                // order and fills any unused slots with "".
                SplitWords(buffer, ref suggestions);
            }
            return retVal;
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_GetCharSet();
        public static int GetCharSet()
        {
            return SSCE_GetCharSet();
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_SetCharSet(int charSet);
        /// <summary>
        /// The argument is normally a charSets member cast to int, for example UNICODE as 2.
        /// </summary>
        public static int SetCharSet(int charSet)
        {
            return SSCE_SetCharSet(charSet);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_AddToLex(short sid, short lexId, [MarshalAs(UnmanagedType.LPStr)] string word, short action, [MarshalAs(UnmanagedType.LPStr)] string otherWord);
        /// <summary>
        /// The lexActions value is narrowed to short before the call. With 'e' (EXCLUDE) the native
        /// side receives 101.
        /// </summary>
        public static short AddToLex(short sid, short lexId, string word, lexActions action, string otherWord)
        {
            return SSCE_AddToLex(sid, lexId, word, (short)action, otherWord);
        }

		// CORE FUNCTIONS
		
		[DllImport("ssce5532.dll")]
		private static extern short SSCE_OpenSession();
		/// <summary>
		/// The short returned here is the kind of session id that the other wrappers take as their
		/// sid argument.
		/// </summary>
		public static short OpenSession() 
		{
			return SSCE_OpenSession();
		}

		[DllImport("ssce5532.dll")]
		private static extern short SSCE_CloseSession(short sid);
		/// <summary>
		/// Takes the sid from OpenSession and returns the native status code as is.
		/// </summary>
		public static short CloseSession(short sid)
		{
			return SSCE_CloseSession(sid);
		}
		
        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CheckBlock(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder errWord, short errWordSz, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);

        /// <summary>
        /// Same buffer handling as CheckString: both builders are grown to at least MAX_WORD_SZ and
        /// their real Capacity is passed as the size. The blkId refers to a block opened with
        /// OpenBlock in the same session.
        /// </summary>
        public static short CheckBlock(short sid, short blkId, ref StringBuilder errWord, ref StringBuilder otherWord) 
        {
            errWord.EnsureCapacity(MAX_WORD_SZ);
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            return SSCE_CheckBlock(sid, blkId, errWord, (short)errWord.Capacity, otherWord, (short)otherWord.Capacity);
        }
        
		[DllImport("ssce5532.dll")]
        private static extern short SSCE_CheckWord(short sid, [MarshalAs(UnmanagedType.LPStr)] string word, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);

        /// <summary>
        /// Only one output buffer is used here. The word itself is an input string marshalled as
        /// ANSI, and otherWord is sized to at least MAX_WORD_SZ before the call.
        /// </summary>
        public static short CheckWord(short sid, string word, ref StringBuilder otherWord) 
        {
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            return SSCE_CheckWord(sid, word, otherWord, (short)otherWord.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CloseBlock(short sid, short blkId);
        /// <summary>
        /// Takes the block id that OpenBlock returned in the same session.
        /// </summary>
        public static short CloseBlock(short sid, short blkId) 
        {
            return SSCE_CloseBlock(sid, blkId);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CloseLex(short sid, short lexId);
        /// <summary>
        /// Takes a lexicon id such as the one OpenLex returns, within the same session.
        /// </summary>
        public static short CloseLex(short sid, short lexId) 
        {
            return SSCE_CloseLex(sid, lexId);
        }

        [DllImport("ssce5532.dll")]
        private static extern void SSCE_CompressLexAbort(short sid);
        public static void CompressLexAbort(short sid) 
        {
            SSCE_CompressLexAbort(sid);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CompressLexEnd(short sid);
        public static short CompressLexEnd(short sid) 
        {
            return SSCE_CompressLexEnd(sid);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CompressLexFile(short sid, [MarshalAs(UnmanagedType.LPStr)] string fileName, ref uint errLine);
        /// <summary>
        /// errLine is passed by reference, so the native call can write a value into the caller's
        /// variable.
        /// </summary>
        public static short CompressLexFile(short sid, string fileName, ref uint errLine) 
        {
            return SSCE_CompressLexFile(sid, fileName, ref errLine);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CompressLexInit(short sid, [MarshalAs(UnmanagedType.LPStr)] string lexFileName, [MarshalAs(UnmanagedType.LPStr)] string suffixFileName, short langId, ref uint errLine);
        /// <summary>
        /// langId is typically a languages member cast to short. errLine is written back through
        /// the reference.
        /// </summary>
        public static short CompressLexInit(short sid, string lexFileName, string suffixFileName, short langId, ref uint errLine) 
        {
            return SSCE_CompressLexInit(sid, lexFileName, suffixFileName, langId, ref errLine);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_CountStringWords(short sid, [MarshalAs(UnmanagedType.LPStr)] string str);
        /// <summary>
        /// Returns the native int directly. The string is converted to ANSI for the call and does
        /// not change.
        /// </summary>
        public static int CountStringWords(short sid, string str) 
        {
            return SSCE_CountStringWords(sid, str);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_CreateLex(short sid, [MarshalAs(UnmanagedType.LPStr)] string fileName, short lang);
        /// <summary>
        /// lang is typically a languages value cast to short. For example, BRIT_ENGLISH is 'b' *
        /// 256 + 'r' = 98 * 256 + 114 = 25202.
        /// </summary>
        public static short CreateLex(short sid, string fileName, short lang) 
        {
            return SSCE_CreateLex(sid, fileName, lang);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_DelBlockText(short sid, short blkId, int numChars);
        /// <summary>
        /// No buffer is involved, because the text lives in the block that the engine holds for
        /// blkId.
        /// </summary>
        public static short DelBlockText(short sid, short blkId, int numChars) 
        {
            return SSCE_DelBlockText(sid, blkId, numChars);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_DelBlockWord(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder delText, short delTextSz);
        /// <summary>
        /// Unlike the single-word wrappers, this reserves 162 characters, twice MAX_WORD_SZ, for
        /// the deleted text. Its Capacity is narrowed to short for the native call.
        /// </summary>
        public static int DelBlockWord(short sid, short blkId, ref StringBuilder delText) 
        {
            delText.EnsureCapacity(162);
            return SSCE_DelBlockWord(sid, blkId, delText, (short)delText.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_DelFromLex(short sid, short lexId, [MarshalAs(UnmanagedType.LPStr)] string word);
        public static short DelFromLex(short sid, short lexId, string word) 
        {
            return SSCE_DelFromLex(sid, lexId, word);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_DelStringText(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int cursor, int numChars);
        /// <summary>
        /// The builder is edited in place and no capacity is reserved, because removing characters
        /// does not need more room than the text already has.
        /// </summary>
        public static int DelStringText(short sid, ref StringBuilder str, int cursor, int numChars) 
        {
            return SSCE_DelStringText(sid, str, cursor, numChars);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_DelStringWord(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int cursor, [MarshalAs(UnmanagedType.LPStr)] StringBuilder delText, int delTextSz);
        public static int DelStringWord(short sid, ref StringBuilder str, int cursor, ref StringBuilder delText) 
        {
            // Reserves the same 162 characters as DelBlockWord, but this native signature takes
            // the size as int, so Capacity is passed without narrowing.
            delText.EnsureCapacity(162);
            return SSCE_DelStringWord(sid, str, cursor, delText, delText.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_FindLexWord(short sid, short lexId, [MarshalAs(UnmanagedType.LPStr)] string word, [MarshalAs(UnmanagedType.LPStr)] StringBuilder otherWord, short otherWordSz);
        /// <summary>
        /// otherWord is sized to at least MAX_WORD_SZ so the native call has room for one word plus
        /// its terminator.
        /// </summary>
        public static short FindLexWord(short sid, short lexId, string word, ref StringBuilder otherWord) 
        {
            otherWord.EnsureCapacity(MAX_WORD_SZ);
            return SSCE_FindLexWord(sid, lexId, word, otherWord, (short)otherWord.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_GetBlock(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder block, int blkSz);
        /// <summary>
        /// GetBlock works in two native calls: it first asks GetBlockInfo for the block's length,
        /// then sizes the builder and copies the text out.
        /// </summary>
        public static int GetBlock(short sid, short blkId, ref StringBuilder block) 
        {
            int blkLen;
            int blkSz;
            int curPos;
            int wordCount;
            // Only blkLen is used. The size, cursor and word count outputs are discarded.
            GetBlockInfo(sid, blkId, out blkLen, out blkSz, out curPos, out wordCount);
            // The extra character is room for the terminating null. A block of 500 characters gets
            // a capacity of at least 501.
            block.EnsureCapacity(blkLen + 1);
            return SSCE_GetBlock(sid, blkId, block, block.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_GetBlockInfo(short sid, short blkId, out int blkLen, out int blkSz, out int curPos, out int wordCount);
        /// <summary>
        /// All four results come back through out parameters. The short return value is the native
        /// status code.
        /// </summary>
        public static short GetBlockInfo(short sid, short blkId, out int blkLen, out int blkSz, out int curPos, out int wordCount) 
        {
            return SSCE_GetBlockInfo(sid, blkId, out blkLen, out blkSz, out curPos, out wordCount);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_GetBlockWord(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] StringBuilder word, short wordSz);
        /// <summary>
        /// Same single-word sizing as CheckWord: at least MAX_WORD_SZ, with the real Capacity
        /// narrowed to short.
        /// </summary>
        public static short GetBlockWord(short sid, short blkId, ref StringBuilder word) 
        {
            word.EnsureCapacity(MAX_WORD_SZ);
            return SSCE_GetBlockWord(sid, blkId, word, (short)word.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_GetLex(short sid, short lexId, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] buffer, int bufferSz);
        /// <summary>
        /// Like GetBlock, this first asks GetLexInfo for the lexicon's size, then reads the
        /// contents into a byte buffer and splits them into strings.
        /// </summary>
        public static int GetLex(short sid, short lexId, out string[] words) 
        {
            int size;
            short format;
            short lang;
            GetLexInfo(sid, lexId, out size, out format, out lang);
            // The extra byte beyond size keeps a zero at the end if the native side fills exactly
            // size bytes. The counting loop and SplitWords both stop at a zero byte.
            byte[] buffer = new byte[size + 1];
            int result = SSCE_GetLex(sid, lexId, buffer, buffer.Length);
            int count = 0;
            // This loop counts entries up to the first empty one. Each pass skips one run of
            // non-zero bytes, and the for increment steps past its terminator while adding one to
            // count. For the bytes "ab\0cd\0\0", the first pass ends on index 2 and count becomes
            // 1. The second pass ends on index 5 and count becomes 2. The third pass sees a zero
            // at index 6 and breaks, so count is 2.
            for (int i = 0; i < buffer.Length; i++, count++)
            {
                if (buffer[i] == 0)
                    break;

                while (i < buffer.Length && buffer[i] != 0)
                    i++;
            }
            // The array is sized to the counted entries, so SplitWords has no padding to add here.
            // A buffer starting with a zero gives an empty array.
            words = new string[count];
            SplitWords(buffer, ref words);
            return result;
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_GetLexInfo(short sid, short lexId, out int size, out short format, out short lang);
        public static short GetLexInfo(short sid, short lexId, out int size, out short format, out short lang) 
        {
            return SSCE_GetLexInfo(sid, lexId, out size, out format, out lang);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_GetStringWord(short sid, [MarshalAs(UnmanagedType.LPStr)] string str, int cursor, [MarshalAs(UnmanagedType.LPStr)] StringBuilder word, short wordSz);
        /// <summary>
        /// The cursor is an input position here, not a reference. The found word is copied into a
        /// builder of at least MAX_WORD_SZ.
        /// </summary>
        public static int GetStringWord(short sid, string str, int cursor, ref StringBuilder word) 
        {
            word.EnsureCapacity(MAX_WORD_SZ);
            return SSCE_GetStringWord(sid, str, cursor, word, (short)word.Capacity);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_InsertBlockText(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] string text);
        /// <summary>
        /// Only the text to insert crosses the boundary. The block's own buffer is managed by the
        /// engine under blkId.
        /// </summary>
        public static short InsertBlockText(short sid, short blkId, string text) 
        {
            return SSCE_InsertBlockText(sid, blkId, text);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_InsertStringText(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strSz, int cursor, [MarshalAs(UnmanagedType.LPStr)] string text);
        public static int InsertStringText(short sid, ref StringBuilder str, int cursor, string text) 
        {
            // The builder is grown to the current text plus the inserted text plus a terminator,
            // and that Capacity is passed as strSz. With Length 20 and a 5-character text, the
            // capacity becomes at least 26.
            str.EnsureCapacity(str.Length + text.Length + 1);
            return SSCE_InsertStringText(sid, str, str.Capacity, cursor, text);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_NextBlockWord(short sid, short blkId);
        /// <summary>
        /// Takes the same sid and blkId pair as the other block calls and returns the native short
        /// unchanged.
        /// </summary>
        public static short NextBlockWord(short sid, short blkId) 
        {
            return SSCE_NextBlockWord(sid, blkId);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_OpenBlock(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder block, int blkLen, int blkSz, short copyBlock);
        public static short OpenBlock(short sid, ref StringBuilder block, int blkLen, int blkSz, short copyBlock) 
        {
            // The StringBuilder is passed as is, with the caller's blkLen and blkSz. blkSz must
            // not be larger than the real capacity, because the engine works within the size it is
            // given. The marshalled text only lives for the call, so the engine always keeps its
            // own copy of the block.
            return SSCE_OpenBlock(sid, block, blkLen, blkSz, (short)1);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_OpenLex(short sid, [MarshalAs(UnmanagedType.LPStr)] string fileName, int memBudget);
        /// <summary>
        /// memBudget is passed straight through as an int. The short result is the native return
        /// value, which is either a lexicon id or a negative code.
        /// </summary>
        public static short OpenLex(short sid, string fileName, int memBudget) 
        {
            return SSCE_OpenLex(sid, fileName, memBudget);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_ReplaceBlockWord(short sid, short blkId, [MarshalAs(UnmanagedType.LPStr)] string word);
        /// <summary>
        /// The replacement word is an ANSI input string. Any change to the text happens inside the
        /// engine's block for blkId.
        /// </summary>
        public static short ReplaceBlockWord(short sid, short blkId, string word) 
        {
            return SSCE_ReplaceBlockWord(sid, blkId, word);
        }

        [DllImport("ssce5532.dll")]
        private static extern int SSCE_ReplaceStringWord(short sid, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strSz, int cursor, [MarshalAs(UnmanagedType.LPStr)] string word);
        public static int ReplaceStringWord(short sid, ref StringBuilder str, int cursor, string word) 
        {
            // The buffer is grown by the replacement length plus one before the call, and
            // str.Capacity is passed as the limit.
            str.EnsureCapacity(str.Length + word.Length + 1);
            // For example, with str.Length 20 and a 7-character word, the capacity becomes at
            // least 28, and that number goes to the native side as strSz.
            return SSCE_ReplaceStringWord(sid, str, str.Capacity, cursor, word);
        }

        [DllImport("ssce5532.dll")]
        private static extern short SSCE_SetBlockCursor(short sid, short blkId, int cursor);
        /// <summary>
        /// The cursor is an int character position within the block identified by blkId.
        /// </summary>
        public static short SetBlockCursor(short sid, short blkId, int cursor) 
        {
            return SSCE_SetBlockCursor(sid, blkId, cursor);
        }

        [DllImport("ssce5532.dll")]
        private static extern void SSCE_SetDebugFile([MarshalAs(UnmanagedType.LPStr)] string debugFile);
        /// <summary>
        /// Takes no session id. The path is passed as an ANSI string.
        /// </summary>
        public static void SetDebugFile(string debugFile) 
        {
            SSCE_SetDebugFile(debugFile);
        }

        [DllImport("ssce5532.dll")]
        private static extern void SSCE_Version([MarshalAs(UnmanagedType.LPStr)] StringBuilder version, ushort versionSz);
        public static void Version(ref StringBuilder version) 
        {
            // Reserves 32 characters for the version text and passes the Capacity as an unsigned
            // 16-bit size.
            version.EnsureCapacity(32);
            SSCE_Version(version, (ushort)version.Capacity);
        }

        // DIALOG AND CONFIGURATION FUNCTIONS
        [DllImport("ssce5532.dll")]
        static extern int SSCE_CheckBlockDlg(IntPtr parent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strLen, int strSz, short showContext);
        /// <summary>
        /// No EnsureCapacity call is made here. The room the native dialog may use is whatever
        /// Capacity the caller gave the builder, while Length tells it how much text is present.
        /// </summary>
        public static int CheckBlockDlg(IntPtr parent, ref StringBuilder block, bool showContext)
        {
            // The bool is turned into the 1 or 0 short that the native signature expects.
            return SSCE_CheckBlockDlg(parent, block, block.Length, block.Capacity, showContext == true ? (short)1 : (short)0);
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_CheckBlockDlgTmplt(IntPtr parent, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str, int strLen, int strSz, short showContext, IntPtr clientInst, [MarshalAs(UnmanagedType.LPStr)] string spellDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string lexDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string optDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string newLexDlgTmpltName);
        public static int CheckBlockDlgTmplt(IntPtr parent, ref StringBuilder block, bool showContext, IntPtr clientInst, string spellDlgTmpltName, string lexDlgTmpltName, string optDlgTmpltName, string newLexDlgTmpltName) 
        {
            // Same length and capacity handling as CheckBlockDlg. The four template names and
            // clientInst are passed through untouched.
            return SSCE_CheckBlockDlgTmplt(parent, block, block.Length, block.Capacity, showContext == true ? (short)1 : (short)0, clientInst, spellDlgTmpltName, lexDlgTmpltName, optDlgTmpltName, newLexDlgTmpltName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_CheckCtrlBackground(IntPtr ctrlWin, uint options, uint markColor);
        /// <summary>
        /// options is normally a combination of backgroundOptions members cast to uint.
        /// </summary>
        public static short CheckCtrlBackground(IntPtr ctrlWin, uint options, System.Drawing.Color markColor) 
        {
            // ColorTranslator.ToWin32 produces a Win32 COLORREF with red in the low byte, so
            // Color.Red becomes 0x000000FF.
            return SSCE_CheckCtrlBackground(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_CheckCtrlBackgroundClear(IntPtr ctrlWin, uint options, uint markColor);
        public static int CheckCtrlBackgroundClear(IntPtr ctrlWin, uint options, System.Drawing.Color markColor) 
        {
            // The color and options are converted exactly as in CheckCtrlBackground.
            return SSCE_CheckCtrlBackgroundClear(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_CheckCtrlBackgroundMenu(IntPtr ctrlWin, int x, int y, uint options, uint markColor);
        public static int CheckCtrlBackgroundMenu(IntPtr ctrlWin, int x, int y, uint options, Color markColor) 
        {
            // x and y are passed through unchanged together with the converted color.
            return SSCE_CheckCtrlBackgroundMenu(ctrlWin, x, y, options, (uint)ColorTranslator.ToWin32(markColor));
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_CheckCtrlBackgroundNotify(IntPtr ctrlWin, uint options, uint markColor);
        public static int CheckCtrlBackgroundNotify(IntPtr ctrlWin, uint options, Color markColor) 
        {
            // The color goes through the same ToWin32 conversion before it is passed as a uint.
            return SSCE_CheckCtrlBackgroundNotify(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }

        [DllImport("ssce5532.dll")]
        static extern int SSCE_CheckCtrlBackgroundRecheckAll(IntPtr ctrlWin, uint options, uint markColor);
        public static int CheckCtrlBackgroundRecheckAll(IntPtr ctrlWin, uint options, Color markColor) 
        {
            // The conversion and pass-through are the same as in the other background calls.
            return SSCE_CheckCtrlBackgroundRecheckAll(ctrlWin, options, (uint)ColorTranslator.ToWin32(markColor));
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_CheckCtrlDlg(IntPtr parent, IntPtr ctrlWin, short selTextOnly);
        public static short CheckCtrlDlg(IntPtr parent, IntPtr ctrlWin, bool selTextOnly)
        {
            // selTextOnly becomes 1 for true and 0 for false.
            return SSCE_CheckCtrlDlg(parent, ctrlWin, selTextOnly == true ? (short)1 : (short)0);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_CheckCtrlDlgTmplt(IntPtr parent, IntPtr ctrlWin, short selTextOnly, IntPtr clientInst, [MarshalAs(UnmanagedType.LPStr)] string spellDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string lexDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string optDlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string newLexDlgTmpltName);
        public static short CheckCtrlDlgTmplt(IntPtr parent, IntPtr ctrlWin, bool selTextOnly, IntPtr clientInst, string spellDlgTmpltName, string lexDlgTmpltName, string optDlgTmpltName, string newLexDlgTmpltName)
        {
            // The bool mapping is the same as CheckCtrlDlg, and the extra template arguments are
            // forwarded as given.
            return SSCE_CheckCtrlDlgTmplt(parent, ctrlWin, selTextOnly == true ? (short)1 : (short)0, clientInst, spellDlgTmpltName, lexDlgTmpltName, optDlgTmpltName, newLexDlgTmpltName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_EditLexDlg(IntPtr parent);
        /// <summary>
        /// Takes only a parent window handle and returns the native short.
        /// </summary>
        public static short EditLexDlg(IntPtr parent) 
        {
            return SSCE_EditLexDlg(parent);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_EditLexDlgTmplt(IntPtr parent, IntPtr hInst, [MarshalAs(UnmanagedType.LPStr)] string dlgTmpltName, [MarshalAs(UnmanagedType.LPStr)] string newLexDlgTmpltName);
        public static short EditLexDlgTmplt(IntPtr parent, IntPtr hInst, string dlgTmpltName, string newLexDlgTmpltName) 
        {
            return SSCE_EditLexDlgTmplt(parent, hInst, dlgTmpltName, newLexDlgTmpltName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_GetAutoCorrect();
        public static short GetAutoCorrect()
        {
            return SSCE_GetAutoCorrect();
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetHelpFile([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileName, ushort fileName_sz);
        public static void GetHelpFile(ref StringBuilder fileName) 
        {
            // Reserves 256 characters and passes the Capacity as an unsigned 16-bit size. A
            // Capacity above 65535 would be truncated by that cast.
            fileName.EnsureCapacity(256);
            SSCE_GetHelpFile(fileName, (ushort)fileName.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetIniFile([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileName, ushort fileName_sz);
        public static void GetIniFile(ref StringBuilder fileName) 
        {
            // This buffer starts from 512 characters instead of the 256 used for the other
            // single-path getters.
            fileName.EnsureCapacity(512);
            SSCE_GetIniFile(fileName, (ushort)fileName.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_GetLexId([MarshalAs(UnmanagedType.LPStr)] string lexFileName);
        /// <summary>
        /// Looks up an id from a file name alone, with no session id argument.
        /// </summary>
        public static short GetLexId(string lexFileName) 
        {
            return SSCE_GetLexId(lexFileName);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetMainLexFiles([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileList, ushort fileList_sz);
        public static void GetMainLexFiles(ref StringBuilder fileList) 
        {
            // File lists get 1024 characters, four times the 256 used for single paths.
            fileList.EnsureCapacity(1024);
            SSCE_GetMainLexFiles(fileList, (ushort)fileList.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetMainLexPath([MarshalAs(UnmanagedType.LPStr)] StringBuilder path, ushort path_sz);
        public static void GetMainLexPath(ref StringBuilder path) 
        {
            // Same 256-character reservation and ushort size as GetHelpFile.
            path.EnsureCapacity(256);
            SSCE_GetMainLexPath(path, (ushort)path.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_GetMinSuggestDepth();
        public static short GetMinSuggestDepth()
        {
            return SSCE_GetMinSuggestDepth();
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetRegTreeName([MarshalAs(UnmanagedType.LPStr)] StringBuilder regTreeName, ushort regTreeName_sz);
        public static void GetRegTreeName(ref StringBuilder regTreeName) 
        {
            regTreeName.EnsureCapacity(256);
            SSCE_GetRegTreeName(regTreeName, (ushort)regTreeName.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetSelUserLexFile([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileName, ushort fileName_sz);
        public static void GetSelUserLexFile(ref StringBuilder fileName) 
        {
            fileName.EnsureCapacity(256);
            SSCE_GetSelUserLexFile(fileName, (ushort)fileName.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_GetSid();
        /// <summary>
        /// Takes no arguments and returns the native short as is.
        /// </summary>
        public static short GetSid()
        {
            return SSCE_GetSid();
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetStringTableName([MarshalAs(UnmanagedType.LPStr)] StringBuilder tableName, ushort tableName_sz);
        public static void GetStringTableName(ref StringBuilder tableName) 
        {
            tableName.EnsureCapacity(256);
            SSCE_GetStringTableName(tableName, (ushort)tableName.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetUserLexFiles([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileList, ushort fileList_sz);
        public static void GetUserLexFiles(ref StringBuilder fileList) 
        {
            // Same 1024-character reservation as GetMainLexFiles.
            fileList.EnsureCapacity(1024);
            SSCE_GetUserLexFiles(fileList, (ushort)fileList.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_GetUserLexPath([MarshalAs(UnmanagedType.LPStr)] StringBuilder path, ushort path_sz);
        public static void GetUserLexPath(ref StringBuilder path) 
        {
            path.EnsureCapacity(256);
            SSCE_GetUserLexPath(path, (ushort)path.Capacity);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_OptionsDlg(IntPtr parent);
        public static short OptionsDlg(IntPtr parent) 
        {
            return SSCE_OptionsDlg(parent);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_OptionsDlgTmplt(IntPtr parent, IntPtr hInst, [MarshalAs(UnmanagedType.LPStr)] string tmpltName);
        public static short OptionsDlgTmplt(IntPtr parent, IntPtr hInst, string tmpltName) 
        {
            return SSCE_OptionsDlgTmplt(parent, hInst, tmpltName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_ResetLex();
        public static short ResetLex()
        {
            return SSCE_ResetLex();
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetAutoCorrect(short value);
        public static short SetAutoCorrect(short value)
        {
            return SSCE_SetAutoCorrect(value);
        }

        [DllImport("ssce5532.dll")]
        static extern void SSCE_SetDialogOrigin(short x, short y);
        public static void SetDialogOrigin(short x, short y)
        {
            SSCE_SetDialogOrigin(x, y);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetHelpFile([MarshalAs(UnmanagedType.LPStr)] string helpFile);
        public static short SetHelpFile(string helpFile)
        {
            return SSCE_SetHelpFile(helpFile);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetIniFile([MarshalAs(UnmanagedType.LPStr)] string iniFile);
        public static short SetIniFile(string iniFile)
        {
            return SSCE_SetIniFile(iniFile);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetKey(int key);
        /// <summary>
        /// The int key is forwarded unchanged, and the short result is returned as is.
        /// </summary>
        public static short SetKey(int key)
        {
            return SSCE_SetKey(key);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetMainLexFiles([MarshalAs(UnmanagedType.LPStr)] string fileList);
        /// <summary>
        /// The whole list is passed as one ANSI string.
        /// </summary>
        public static short SetMainLexFiles(string fileList)
        {
            return SSCE_SetMainLexFiles(fileList);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetMainLexPath([MarshalAs(UnmanagedType.LPStr)] string path);
        public static short SetMainLexPath(string path)
        {
            return SSCE_SetMainLexPath(path);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetMinSuggestDepth(short value);
        /// <summary>
        /// The wrapper's depth parameter maps to the native value argument.
        /// </summary>
        public static short SetMinSuggestDepth(short depth)
        {
            return SSCE_SetMinSuggestDepth(depth);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetRegTreeName([MarshalAs(UnmanagedType.LPStr)] string regTreeName);
        public static short SetRegTreeName(string regTreeName)
        {
            return SSCE_SetRegTreeName(regTreeName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetSelUserLexFile([MarshalAs(UnmanagedType.LPStr)] string fileName);
        public static short SetSelUserLexFile(string fileName)
        {
            return SSCE_SetSelUserLexFile(fileName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetStringTableName([MarshalAs(UnmanagedType.LPStr)] string tableName);
        public static short SetStringTableName(string tableName)
        {
            return SSCE_SetStringTableName(tableName);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetUserLexFiles([MarshalAs(UnmanagedType.LPStr)] string fileList);
        public static short SetUserLexFiles(string fileList)
        {
            return SSCE_SetUserLexFiles(fileList);
        }

        [DllImport("ssce5532.dll")]
        static extern short SSCE_SetUserLexPath([MarshalAs(UnmanagedType.LPStr)] string path);
        public static short SetUserLexPath(string path)
        {
            return SSCE_SetUserLexPath(path);
        }

        /// <summary>
        /// Copies null-terminated byte strings from buffer into words in order. It stops at an
        /// empty entry (two zero bytes in a row), at the end of the buffer, or when words is full.
        /// Any remaining slots are set to "". For "cat\0car\0\0" and a three-slot array, the result
        /// is "cat", "car" and "".
        /// </summary>
        private static void SplitWords(byte[] buffer, ref string[] words)
        {
            int index = 0;
            int pos = 0;
            // The scratch array holds the whole buffer, so an entry of any length before its
            // terminator fits in it.
            char[] array = new char[buffer.Length];

            // All three conditions matter. The index check stops extra entries from overflowing
            // words, the zero check ends the list at an empty entry, and the length check covers a
            // buffer with no final zero.
            while (pos < buffer.Length && buffer[pos] != 0 && index < words.Length)
            {
                int start = pos;
                while (pos < buffer.Length)
                {
                    if (buffer[pos] == 0)
                        break;

                    // Each byte becomes a char with the same numeric value. Single-byte text comes
                    // through one character per byte, but multi-byte sequences are not decoded.
                    array[pos - start] = (char)buffer[pos];

                    pos += 1;
                }

                // The copied range is pos - start characters, which is zero only when the loop
                // guard has already excluded an empty entry.
                words[index] = new string(array, 0, pos - start);
                index += 1;

                // Steps over the zero that ended this entry, so the next pass starts at the
                // following word.
                pos += 1;
            }

            //pad the array with empty strings if it has more elements
            while (index < words.Length)
            {
                // Slots past the last parsed entry get "" instead of staying null. A caller such
                // as Suggest therefore sees empty strings when fewer words came back than were
                // requested.
                words[index] = "";
                index += 1;
            }
        }
    }
}
