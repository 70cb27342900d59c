/*
 * Reads localized texts from three tables by SYSID and LANG_CODE, choosing the text column by the
 * LanguageType enum name. Single-code lookups for the default language go through per-table
 * dictionaries first and store every result, found or not. Array lookups batch the uncached codes
 * into one IN query. Whole tables can be loaded into the dictionaries up front. Changing the
 * default language clears them, reloads them if a full load was the last cache action, and then
 * raises LanguageChanged. A code with no row comes back as the code itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using System.ComponentModel;

namespace Rensato.Jaltetia.Common.Util.Localization
{
	public sealed class OleDbLocalizer : ILocalizer
	{
		/// <summary>
		/// These names are formatted into the SQL, and GetLocalizedText compares against them to
		/// choose a cache.
		/// </summary>
		private const string TBLNAME_FORM    = "C_LANG_FORM";
    private const string TBLNAME_TOOLTIP = "C_LANG_TOOLTIP";
    private const string TBLNAME_MESSAGE = "C_LANG_MESSAGE";

    /// <summary>
    /// Bound as the first parameter of every query, so all lookups are limited to this SYSID.
    /// </summary>
    private byte _defaultSystemId;
    private LanguageType _defaultLanguageType;
		private OleDbQueryHelper _queryHelper;

		/// <summary>
		/// Keyed by LANG_CODE only; each holds texts of one language, and the DefaultLanguageType
		/// setter empties them.
		/// </summary>
		private Dictionary<string, string> _cachedLocalizedForm;
		private Dictionary<string, string> _cachedLocalizedTooltip;
		private Dictionary<string, CaldemexMessage> _cachedLocalizedMessage;

		/// <summary>
		/// {0} is the LanguageType name used as the column, e.g. KOR_LANG; {1} is the table; the
		/// single ? is SYSID.
		/// </summary>
		private const string _selAllLocalizeText = 
            "SELECT [LANG_CODE] AS [Code], {0} AS [Text] " +
			"FROM {1} " +
			"WHERE SYSID = ?";

      /// <summary>
      /// OleDb binds ? by position, so parameters must be added SYSID first, then LANG_CODE.
      /// </summary>
      private const string _selLocalizeText =
            "SELECT [LANG_CODE] AS [Code], {0} AS [Text] " +
			"FROM {1} " +
			"WHERE [SYSID] = ? " +
			"AND [LANG_CODE] = ?";

    /// <summary>
    /// {2} receives one ? per requested code, e.g. "?,?,?" for three codes.
    /// </summary>
    private const string _selLocalizeTexts = 
            "SELECT [LANG_CODE] AS [Code], {0} AS [Text] " +
			"FROM {1} " +
			"WHERE [SYSID] = ? " +
			"AND [LANG_CODE] IN ({2}) ";

      /// <summary>
      /// Adds the TYPE column, which the message loaders turn into the message type.
      /// </summary>
      private const string _selAllLocalizedTextAndType = 
            "SELECT [LANG_CODE] AS [Code], {0} AS [Text], [TYPE] AS [Type] " +
            "FROM {1} " +
            "WHERE [SYSID] = ?";

   private  const string _selLocalizedTextAndType =
            "SELECT [LANG_CODE] AS [Code], {0} AS [Text], [TYPE] AS [Type] " +
            "FROM {1} " +
            "WHERE [SYSID] = ? " +
            "AND [LANG_CODE] IN ({2})";


    public OleDbLocalizer(byte systemId, OleDbQueryHelper oleDbQueryHelper, LanguageType languageType) : this(systemId, oleDbQueryHelper, languageType, false)
		{
		}

		/// <summary>
		/// Read only by UseCache; the lookup methods fill and read the dictionaries whatever this
		/// holds.
		/// </summary>
		private bool _useCache = false;
		/// <summary>
		/// Set by CacheAllLocalizedText and reset by ClearCachedAllLocalizedText; the language
		/// setter uses it to decide whether to reload.
		/// </summary>
		private bool _isCacheAll = false;

		/// <summary>
		/// Returns one row per language entry under CODEM 'LNG' with fifteen columns, KOR_LANG
		/// first, each NULL turned into an empty string.
		/// </summary>
		private string _selAllLanguage= @"SELECT IIF(ISNULL(KOR_LANG),'',KOR_LANG) , IIF(ISNULL(ENG_LANG),'',ENG_LANG), IIF(ISNULL(USER_LANG1),'',USER_LANG1), IIF(ISNULL(USER_LANG2),'',USER_LANG2), IIF(ISNULL(USER_LANG3),'',USER_LANG3), IIF(ISNULL(USER_LANG4),'',USER_LANG4), IIF(ISNULL(USER_LANG5),'',USER_LANG5), IIF(ISNULL(USER_LANG6),'',USER_LANG6), IIF(ISNULL(USER_LANG7),'',USER_LANG7), IIF(ISNULL(USER_LANG8),'',USER_LANG8), IIF(ISNULL(USER_LANG9),'',USER_LANG9), IIF(ISNULL(USER_LANG10),'',USER_LANG10), IIF(ISNULL(USER_LANG11),'',USER_LANG11), IIF(ISNULL(USER_LANG12),'',USER_LANG12), IIF(ISNULL(USER_LANG13),'',USER_LANG13 ) 
                                             FROM C_SYS_COMMON_D
                                             WHERE CODEM = 'LNG'
                                            ORDER BY CODEM, SORT";

		/// <summary>
		/// OleDbLocalizer 생성자.
		/// </summary>
		/// <param name="systemId">C_LANG_MESSAGE 테이블에 메세지 분류에 사용되는 SYSID 값.</param>
		/// <param name="oleDbQueryHelper">DB 조회에 사용할 QueryHelper.</param>
		/// <param name="languageType">Localizer의 기본 언어.</param>
		/// <param name="useCache">캐시 사용 여부.</param>
		public OleDbLocalizer(byte systemId, OleDbQueryHelper oleDbQueryHelper, LanguageType languageType, bool useCache)
		{
			// No query runs here; the dictionaries start empty and fill lazily or through the
			// Cache methods.
			_cachedLocalizedForm = new Dictionary<string, string>();
			_cachedLocalizedTooltip = new Dictionary<string, string>();
			_cachedLocalizedMessage = new Dictionary<string, CaldemexMessage>();
			_defaultSystemId = systemId;
			_queryHelper = oleDbQueryHelper;
			_defaultLanguageType = languageType;
			_useCache = useCache;
		}

		#region implemented from ILocalizer
		public string GetLocalizedForm(string languageCode)
		{
			return GetLocalizedForm(DefaultLanguageType, languageCode);
		}

		public string GetLocalizedForm(LanguageType languageType, string languageCode)
		{
			string value = null;
			// The cache is keyed by code only, so it holds the default language's texts alone; a
			// call with another languageType reads the database and caches nothing.
			if (languageCode != null && (languageType != _defaultLanguageType || !_cachedLocalizedForm.TryGetValue(languageCode, out value)))
			{
				// A missing row or a failed query yields the code itself, and that fallback is
				// cached like a found text.
				value = GetNotCachedText(TBLNAME_FORM, 0, languageType, languageCode);
				if (languageType == _defaultLanguageType) _cachedLocalizedForm[languageCode] = value;
			}
			return value;
		}

		public string[] GetLocalizedForm(params string[] languageCodes)
		{
			return GetLocalizedForm(DefaultLanguageType, languageCodes);
		}

		public string[] GetLocalizedForm(LanguageType languageType, params string[] languageCodes)
		{
            return this.GetLocalizedText(TBLNAME_FORM, 0, languageType, languageCodes);
        }


		public string GetLocalizedLabel(string languageCode)
		{
			return GetLocalizedLabel(DefaultLanguageType, languageCode);
		}

		public string GetLocalizedLabel(LanguageType languageType, string languageCode)
		{
			string localizedForm = GetLocalizedForm(languageType, languageCode);
			// The suffix is skipped when the lookup returned the code unchanged, e.g. "LOT_ID"
			// found as "Lot ID" gives "Lot ID :", while an unknown code stays "LOT_ID"; a null
			// code returns null.
			if (localizedForm != languageCode)
			{
				localizedForm += " :";
			}
			return localizedForm;
		}

		public string[] GetLocalizedLabel(params string[] languageCodes)
		{
			return GetLocalizedLabel(DefaultLanguageType, languageCodes);
		}

		public string[] GetLocalizedLabel(LanguageType languageType, params string[] languageCodes)
		{
			string[] localizedText = GetLocalizedForm(languageType, languageCodes);
			if (localizedText != null)
			{
				for (int i = 0; i < localizedText.Length; i++)
				{
					// Unlike the single-code version, every element gets the suffix, including
					// codes that came back unchanged; an empty code array gives null.
					localizedText[i] += " :";
				}
			}
			return localizedText;
		}

		public string GetLocalizedTooltip(string languageCode)
		{
			return GetLocalizedTooltip(DefaultLanguageType, languageCode);
		}

		public string GetLocalizedTooltip(LanguageType languageType, string languageCode)
		{
			string value = null;
			if (languageCode != null && (languageType != _defaultLanguageType || !_cachedLocalizedTooltip.TryGetValue(languageCode, out value)))
			{
				value = GetNotCachedText(TBLNAME_TOOLTIP, 0, languageType, languageCode);
				// An empty tooltip or one equal to the code counts as absent, so the same code is
				// looked up in C_LANG_FORM and that result is what gets cached.
				if (string.IsNullOrEmpty(value) || value.Equals(languageCode))
				{
					value = GetNotCachedText(TBLNAME_FORM, 0, languageType, languageCode);
				}
				if (languageType == _defaultLanguageType) _cachedLocalizedTooltip[languageCode] = value;
			}
			return value;
		}

		public string[] GetLocalizedTooltip(params string[] languageCodes)
		{
			return GetLocalizedTooltip(DefaultLanguageType, languageCodes);
		}

    public string[] GetLocalizedTooltip(LanguageType languageType, params string[] languageCodes)
    {
      // This path has no C_LANG_FORM fallback; missing tooltips come back as their codes.
      return this.GetLocalizedText(TBLNAME_TOOLTIP, 0, languageType, languageCodes);
    }

		public CaldemexMessage GetLocalizedMessage(string languageCode)
		{
			return GetLocalizedMessage(DefaultLanguageType, languageCode);
		}

		public CaldemexMessage GetLocalizedMessage(LanguageType languageType, string languageCode)
		{
			CaldemexMessage caldemexMessage = null;
			// Both found and fallback messages of the default language are cached by code; a null
			// code returns null.
			if (languageCode != null && (languageType != _defaultLanguageType || !_cachedLocalizedMessage.TryGetValue(languageCode, out caldemexMessage)))
			{
				// With no row the message has the default type and the code as its text; query
				// exceptions are not caught here.
				caldemexMessage = GetNotCachedTextAndType(TBLNAME_MESSAGE, languageType, languageCode);
				if (languageType == _defaultLanguageType) _cachedLocalizedMessage[languageCode] = caldemexMessage;
			}
			return caldemexMessage;
		}

		public LocalizableStarMessage GetLocalizableMessage(string languageCode)
		{
			return GetLocalizableMessage(DefaultLanguageType, languageCode, null);
		}

		public LocalizableStarMessage GetLocalizableMessage(LanguageType languageType, string languageCode)
		{
			return GetLocalizableMessage(languageType, languageCode, null);
		}

		public LocalizableStarMessage GetLocalizableMessage(string languageCode, string reasonCode)
		{
			return GetLocalizableMessage(DefaultLanguageType, languageCode, reasonCode);
		}

		public LocalizableStarMessage GetLocalizableMessage(LanguageType languageType, string languageCode, string reasonCode)
		{
			CaldemexMessage caldemexMessage = GetLocalizedMessage(languageType, languageCode);
			// A new object is built on each call from the cached type and raw text, so pieces
			// added to it never touch the cache.
			return new LocalizableStarMessage(this, languageCode, caldemexMessage.Type, caldemexMessage.RawMessage, reasonCode);
		}

		public void CacheAllLocalizedText()
		{
			CacheLocalizedForm();
			CacheLocalizedTooltip();
			CacheLocalizedMessage();
			// The flag is set even if some loads swallowed errors and filled nothing.
			_isCacheAll = true;
		}

		public void ClearCachedAllLocalizedText()
		{
			ClearCachedLocalizedForm();
			ClearCachedLocalizedMessage();
			ClearCachedLocalizedTooltip();
			_isCacheAll = false;
		}

		public void CacheLocalizedForm()
		{
			OleDbParamList paramList = new OleDbParamList();
			// One parameter for the single ? (SYSID) in _selAllLocalizeText.
			paramList.Add(new OleDbParameter("p_SysID", OleDbType.UnsignedTinyInt)).Value = _defaultSystemId;

			IDataReader reader = null;
			try
			{
				try
				{
					// Uses the current DefaultLanguageType, so the setter must assign the new
					// language before reloading.
					reader = _queryHelper.ExecuteReader(string.Format(_selAllLocalizeText, DefaultLanguageType.ToString(), TBLNAME_FORM), paramList);
					while (reader.Read())
					{
						try
						{
							// Rows whose code or text cannot be read as a string are skipped;
							// existing entries are overwritten, not removed.
							_cachedLocalizedForm[reader.GetString(0)] = reader.GetString(1);
						}
						catch { }
					}
				}
				catch { }
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
		}

		public void ClearCachedLocalizedForm()
		{
			_cachedLocalizedForm.Clear();
		}

		public void CacheLocalizedTooltip()
		{
			OleDbParamList paramList = new OleDbParamList();
			paramList.Add(new OleDbParameter("p_SysID", OleDbType.UnsignedTinyInt)).Value = _defaultSystemId;

			IDataReader reader = null;
			try
			{
				try
				{
					reader = _queryHelper.ExecuteReader(string.Format(_selAllLocalizeText, DefaultLanguageType.ToString(), TBLNAME_TOOLTIP), paramList);
					while (reader.Read())
					{
						try
						{
							_cachedLocalizedTooltip[reader.GetString(0)] = reader.GetString(1);
						}
						catch { }
					}
				}
				catch { }
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
		}

		public void ClearCachedLocalizedTooltip()
		{
			_cachedLocalizedTooltip.Clear();
		}

		public void CacheLocalizedMessage()
		{
			OleDbParamList paramList = new OleDbParamList();
			paramList.Add(new OleDbParameter("p_SysID", OleDbType.UnsignedTinyInt)).Value = _defaultSystemId;

			IDataReader reader = null;
			try
			{
				try
				{
					reader = _queryHelper.ExecuteReader(string.Format(_selAllLocalizedTextAndType, DefaultLanguageType.ToString(), TBLNAME_MESSAGE), paramList);
					while (reader.Read())
					{
						try
						{
							// TYPE is converted with Convert.ToByte and cast to the message type;
							// rows that fail conversion are skipped.
							_cachedLocalizedMessage[reader.GetString(0)] = new CaldemexMessage((CaldemexMessage.MessageType)Convert.ToByte(reader.GetValue(2)), reader.GetString(1));
						}
						catch { }
					}
				}
				catch { }
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
		}

		public void ClearCachedLocalizedMessage()
		{
			_cachedLocalizedMessage.Clear();
		}
		#endregion

		/// <summary>
		/// Unlike the single-code getters, this reads and writes the chosen cache whatever
		/// languageType is passed.
		/// </summary>
		private string[] GetLocalizedText(string tableName, byte type, LanguageType languageType, params string[] languageCodes)
		{
				string[] localizedText = null;

            // An empty code array returns null rather than an empty array.
            if (languageCodes.Length > 0)
            {
                Dictionary<string, string> cache = null;

                if (TBLNAME_FORM.Equals(tableName))
                {
                    cache = _cachedLocalizedForm;
                }
                else if (TBLNAME_TOOLTIP.Equals(tableName))
                {
                    cache = _cachedLocalizedTooltip;
                }
                // Only the form and tooltip tables have string caches; any other table name yields
                // an empty array.
                if (cache == null) return new string[0];
                List<string> notCachedCodes = new List<string>();
                Dictionary<string, string> dt = new Dictionary<string, string>();

                foreach (string code in languageCodes)
                {
           			      if (! cache.ContainsKey(code))
					           {
						            notCachedCodes.Add(code);
					         }
				        }
				       // Cache에 없는 코드가 있을 경우, 캐시되지 않은 정보를 조회하여 Fill 한다.
				        if (notCachedCodes.Count > 0)
				        {
					       // One IN query covers all misses; errors from it propagate, since the
					       // batch loader has no catch.
					       dt = GetNotCachedText(tableName, type, languageType,
						    notCachedCodes.ToArray());
    				   }

              // 요청받은 언어코드 개수만큼
				       localizedText = new string[languageCodes.Length];

				       // Output keeps input order and length, e.g. codes ["A","B"] with "A" cached
				       // as "Alpha" and "B" found nowhere give ["Alpha","B"].
				       for (int i = 0; i < languageCodes.Length; i ++)
                  {
                  
                      string text = null;
               
                    // 조회 결과에 요청받은 언어코드가 없을 경우 -> 캐시 또는 언어코드 반환
                      if (!dt.TryGetValue(languageCodes[i], out text))
                      {
                          try
                          {
                              if (cache.ContainsKey(languageCodes[i]))
                              {
                                  text = cache[languageCodes[i]];
                              }
                              else
                              {
                                  text = languageCodes[i];
                              }
                          }
                          catch (KeyNotFoundException)
                          {
                              text = languageCodes[i];

                          }
                      }
                      else // 조회 결과에 요청받은 언어코드가 있을 경우 -> 캐시에 저장 후 반환
                      {
                          // Texts returned by the query are stored so later calls find them in the
                          // cache.
                          cache[languageCodes[i]] = text;
                      }
                      localizedText[i] = text;
                      
                      
                  }
              }
			return localizedText;
			
		}
       

		/// <summary>
		/// Any exception, including a NULL text that GetString cannot read, returns the code, as
		/// does a missing row.
		/// </summary>
		private string GetNotCachedText(string tableName, byte type, LanguageType languageType, string languageCode)
		{
			IDataReader reader = null;
			try
			{
				OleDbParamList paramList = new OleDbParamList();
				paramList.Add(new OleDbParameter("p_SysID", OleDbType.UnsignedTinyInt)).Value = _defaultSystemId;
				paramList.Add(new OleDbParameter("p_LangCode", OleDbType.VarWChar)).Value = languageCode;

				reader = _queryHelper.ExecuteReader(string.Format(_selLocalizeText, languageType.ToString(), tableName), paramList);

				return reader.Read() ? reader.GetString(1) : languageCode;
			}
			catch
			{
				return languageCode;
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
		}

		private Dictionary<string, string> GetNotCachedText(string tableName, byte type, LanguageType languageType, string[] languageCodes)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			if (languageCodes.Length > 0)
			{
				StringBuilder sb = new StringBuilder();
				OleDbParamList paramList = new OleDbParamList();
				paramList.Add(new OleDbParameter("p_SysID", OleDbType.UnsignedTinyInt)).Value = _defaultSystemId;
				foreach (string code in languageCodes)
				{
					sb.Append("?,");
					// Each code gets its own ? and parameter in the same order; a null code is
					// bound as an empty string.
					paramList.Add(new OleDbParameter("p_LangCode", OleDbType.VarWChar)).Value = code ?? string.Empty;
				}

				IDataReader reader = null;
				try
				{
					// Length is at least 2 here, so trimming the last character removes only the
					// trailing comma.
					reader = _queryHelper.ExecuteReader(string.Format(_selLocalizeTexts, languageType.ToString(), tableName, sb.ToString(0, sb.Length - 1)), paramList);

					while (reader.Read())
					{
						try
						{
							// Duplicate codes return duplicate rows, and the later row overwrites
							// the earlier one.
							result[reader.GetString(0)] = reader.GetString(1);
						}
						catch { }
					}
				}
				finally
				{
					if (reader != null) reader.Dispose();
				}
			}
			return result;
		}

		private CaldemexMessage GetNotCachedTextAndType(string tableName, LanguageType languageType, string languageCode)
		{
			OleDbParamList paramList = new OleDbParamList();
			paramList.Add(new OleDbParameter("p_SysID", OleDbType.UnsignedTinyInt)).Value = _defaultSystemId;
			StringBuilder sql = new StringBuilder();
			// The IN template is reused with a single placeholder, so exactly one LANG_CODE
			// parameter follows SYSID.
			sql.Append("?,");
			paramList.Add(new OleDbParameter("p_LangCode", OleDbType.VarWChar)).Value = languageCode ?? string.Empty;

			IDataReader reader = null;
			try
			{
				reader = _queryHelper.ExecuteReader(string.Format(_selLocalizedTextAndType, languageType.ToString(), tableName, sql.ToString(0, sql.Length - 1)), paramList);
				return reader.Read() ? new CaldemexMessage((CaldemexMessage.MessageType)Convert.ToByte(reader.GetValue(2)), reader.GetString(1)) : new CaldemexMessage(default(CaldemexMessage.MessageType), languageCode);
			}
			finally
			{
				if (reader != null) reader.Dispose();
			}
		}

		/// <summary>
		/// OleDbLocalizer의 기본 SystemId.
		/// </summary>
		public byte DefaultSystemId
		{
			get { return _defaultSystemId; }
		}

		/// <summary>
		/// OleDbLocalizer의 기본 LanguageType를 나타냅니다.
		/// 설정 시, 관련된 테이블로부터 다시 데이터를 가져옵니다.
		/// </summary>
		public LanguageType DefaultLanguageType
		{
			get { return _defaultLanguageType; }
			set
			{
				// Assigning the current value does nothing: no reload and no event.
				if (!_defaultLanguageType.Equals(value))
				{
					_defaultLanguageType = value;

					// Copied first because ClearCachedAllLocalizedText resets _isCacheAll.
					bool isCacheAll = _isCacheAll;
					((ILocalizer)this).ClearCachedAllLocalizedText();
					if (isCacheAll)
					{
						((ILocalizer)this).CacheAllLocalizedText();
					}

					// Raised after the caches are rebuilt, so handlers that re-query get texts in
					// the new language.
					OnLanguageChanged(value);
				}
			}
		}

		[DefaultValue(false)]
		public bool UseCache
		{
			get
			{
				return _useCache;
			}
			set
			{
				if (_useCache != value)
				{
					_useCache = value;
					// Turning caching off empties all three dictionaries; turning it on loads
					// nothing.
					if (value == false)
					{
						((ILocalizer)this).ClearCachedAllLocalizedText();
					}
				}
			}
		}

		/// <summary>
		/// Localizer의 DefaultLanguageType이 변경되었을 때 발생합니다.
		/// </summary>
		public event LocalizeEventHandler LanguageChanged;
		public void OnLanguageChanged(LanguageType languageType)
		{
			if (LanguageChanged != null)
			{
				// The sender is null; handlers must take the localizer from the event arguments.
				LanguageChanged(null, new LocalizeEventArgs(this, languageType));
			}
		}

    public DataTable GetSupportedLanguages() 
    {
			DataTable rtnSet = new DataTable();

			// Returns the table produced by FillDataTable for _selAllLanguage, one row per
			// language entry.
			rtnSet = _queryHelper.FillDataTable(_selAllLanguage);
			return rtnSet;
		}
	}
}
