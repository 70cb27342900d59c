using System.Data;
using Rensato.Jaltetia.Common.Util.Data;

namespace Rensato.Jaltetia.Common.Util.Localization
{
	/// <summary>
	/// 언어 종류. Database의 컬럼명과 일치 시켜아야 한다.
	/// </summary>
	public enum LanguageType
	{
		/// <summary>
		/// None is the default value and does not match any column named in the supported-languages
		/// query.
		/// </summary>
		None ,
		ENG_LANG,
		KOR_LANG,
		USER_LANG1,
		USER_LANG2,
		USER_LANG3,
		USER_LANG4,
		USER_LANG5,
		USER_LANG6,
		USER_LANG7,
		USER_LANG8,
		USER_LANG9,
		USER_LANG10,
		USER_LANG11,
		USER_LANG12,
		USER_LANG13
	}

	/// <summary>
	/// Localizer로 부터 다국어 처리에 관련된 메세지를 검색하여 반환한다.
	/// </summary>
	public interface ILocalizer
	{
		/// <summary>
		/// Localizer의 기본 SystemId를 나타냅니다.
		/// </summary>
		byte DefaultSystemId { get; }

		/// <summary>
		/// Localizer의 기본 LanguageType를 나타냅니다.
		/// </summary>
		LanguageType DefaultLanguageType { get; set; }

		/// <summary>
		/// Localizer의 DefaultLanguageType이 변경되었을 때 발생합니다.
		/// </summary>
		event LocalizeEventHandler LanguageChanged;
		/// <summary>
		/// Raises LanguageChanged with this localizer and the given language.
		/// </summary>
		void OnLanguageChanged(LanguageType languageType);

		/// <summary>
		/// Localizer에 기본으로 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 String을 가져옵니다.
		/// (C_LANG_FORM)
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string GetLocalizedForm(string languageCode);

		/// <summary>
		/// 지정한 Language를 사용하여 해당 언어에 맞는 Localize 된 String을 가져옵니다.
		/// (C_LANG_FORM)
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 "C_LANG_FORM"의 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string GetLocalizedForm(LanguageType languageType, string languageCode);


		/// <summary>
		/// Localizer에 기본으로 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 String[]을 가져옵니다.
		/// (C_LANG_FORM)
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string[] GetLocalizedForm(params string[] languageCode);

		/// <summary>
		/// Localizer에 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 String[]을 가져옵니다.
		/// (C_LANG_FORM) 
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 "C_LANG_FORM" 의 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string[] GetLocalizedForm(LanguageType languageType, params string[] languageCode);



		/// <summary>
		/// Localizer에 기본으로 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 String을 가져옵니다.
		/// (C_LANG_FORM :) 
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면의 Label에 표시하기 위해 처리된 표시문구</returns>
		string GetLocalizedLabel(string languageCode);

		/// <summary>
		/// 지정한 Language를 사용하여 해당 언어에 맞는 Localize 된 String을 가져옵니다.
		/// (C_LANG_FORM :) 
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 "C_LANG_FORM"의 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면의 Label에 표시하기위해 처리된 표시문구</returns>
		string GetLocalizedLabel(LanguageType languageType, string languageCode);

		/// <summary>
		/// Localizer에 기본으로 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 String[]을 가져옵니다.
		/// (C_LANG_FORM :) 
		/// </summary>
		/// <param name="languageCodes">다국어 처리를 위해 Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면의 Label에 표시하기 위해 처리된 표시문구</returns>
		string[] GetLocalizedLabel(params string[] languageCodes);

		/// <summary>
		/// 지정한 Language를 사용하여 해당 언어에 맞는 Localize 된 String[]을 가져옵니다.
		/// (C_LANG_FORM :) 
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 "C_LANG_FORM" 의 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCodes">Database의 "C_LANG_FORM" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string[] GetLocalizedLabel(LanguageType languageType, params string[] languageCodes);

		/// <summary>
		/// Localizer에 기본으로 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 String을 가져옵니다.
		/// (C_LANG_TOOLTIP) C_LANG_TOOLTIP 테이블에 값이 없으면 C_LANG_FORM에서 가져옴. 
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_TOOLTIP" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string GetLocalizedTooltip(string languageCode);

		/// <summary>
		///지정한 Language를 사용하여 해당 언어에 맞는 Localize 된 String을 가져옵니다.
		/// (C_LANG_TOOLTIP) C_LANG_TOOLTIP 테이블에 값이 없으면 C_LANG_FORM에서 가져옴. 
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 "C_LANG_TOOLTIP"의 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 "C_LANG_TOOLTIP" 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		string GetLocalizedTooltip(LanguageType languageType, string languageCode);

		/// <summary>
		/// Localizer에 기본으로 설정된 Language를 사용하여 해당 언어에 맞는 Localize 된 CaldemexMessage 클래스를 가져옵니다.
		/// (C_LANG_MESSAGE)
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		CaldemexMessage GetLocalizedMessage(string languageCode);

		/// <summary>
		/// 지정한 Language를 사용하여 해당 언어에 맞는 Localize 된 CaldemexMessage 클래스를 가져옵니다.
		/// (C_LANG_MESSAGE)
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 테이블에 정의된 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		CaldemexMessage GetLocalizedMessage(LanguageType languageType, string languageCode);

		/// <summary>
		/// Localizer에 기본으로 설정된 Language와 CaldemexMessage에 지정할 ReasonCode를 사용하여
		/// 해당 언어에 맞는 Localize 된 LocalizableStarMessage 클래스를 가져옵니다.
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		LocalizableStarMessage GetLocalizableMessage(string languageCode);

		/// <summary>
		/// 지정한 Language와 CaldemexMessage에 지정할 ReasonCode를 사용하여
		/// 해당 언어에 맞는 Localize 된 LocalizableStarMessage 클래스를 가져옵니다.
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 테이블에 정의된 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 테이블에 정의된 코드명</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		LocalizableStarMessage GetLocalizableMessage(LanguageType languageType, string languageCode);

		/// <summary>
		/// Localizer에 기본으로 설정된 Language와 CaldemexMessage에 지정할 ReasonCode를 사용하여
		/// 해당 언어에 맞는 Localize 된 LocalizableStarMessage 클래스를 가져옵니다.
		/// </summary>
		/// <param name="languageCode">다국어 처리를 위해 Database의 테이블에 정의된 코드명</param>
		/// <param name="reasonCode">오류 발생시 원인 코드</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		LocalizableStarMessage GetLocalizableMessage(string languageCode, string reasonCode);

		/// <summary>
		/// 지정한 Language와 CaldemexMessage에 지정할 ReasonCode를 사용하여
		/// 해당 언어에 맞는 Localize 된 LocalizableStarMessage 클래스를 가져옵니다.
		/// </summary>
		/// <param name="languageType">다국어 처리를 위해 Database의 테이블에 정의된 언어구분에 해당하는 컬럼명</param>
		/// <param name="languageCode">다국어 처리를 위해 Database의 테이블에 정의된 코드명</param>
		/// <param name="reasonCode">오류 발생시 원인 코드</param>
		/// <returns>업무화면에 표시하기 위해 처리된 표시문구</returns>
		LocalizableStarMessage GetLocalizableMessage(LanguageType languageType, string languageCode, string reasonCode);

		/// <summary>
		/// C_LANG_FORM, C_LANG_TOOLTIP, C_LANG_MESSAGE 의 전체 텍스트를 캐싱한다. 
		/// (H/W 사양에 문제가 없다면 캐싱 할 것을 권장)
		/// </summary>
		void CacheAllLocalizedText();

		/// <summary>
		/// C_LANG_FORM, C_LANG_TOOLTIP, C_LANG_MESSAGE 의 전체 캐시된 텍스트를 제거한다.
		/// </summary>
		void ClearCachedAllLocalizedText();

		/// <summary>
		/// C_LANG_FORM 에 캐싱 한다. 
		/// </summary>
		void CacheLocalizedForm();

		/// <summary>
		/// C_LANG_FORM 에 캐시된 텍스트를 제거한다.
		/// </summary>
		void ClearCachedLocalizedForm();

		/// <summary>
		/// C_LANG_TOOLTIP 에 캐싱 한다. 
		/// </summary>
		void CacheLocalizedTooltip();

		/// <summary>
		/// C_LANG_TOOLTIP 에 캐시된 텍스트를 제거한다.
		/// </summary>
		void ClearCachedLocalizedTooltip();

		/// <summary>
		/// C_LANG_MESSAGE 에 캐싱 한다. 
		/// </summary>
		void CacheLocalizedMessage();

		/// <summary>
		/// C_LANG_MESSAGE 에 캐시된 텍스트를 제거한다.
		/// </summary>
		void ClearCachedLocalizedMessage();

		/// <summary>
		/// 사용가능한 언어코드를 조회한다.
		/// </summary>
		/// <returns>사용가능한 언어코드 조회 리턴 DataTable</returns>
		DataTable GetSupportedLanguages();
	}
}
