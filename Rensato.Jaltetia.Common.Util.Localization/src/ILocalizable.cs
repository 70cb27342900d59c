namespace Rensato.Jaltetia.Common.Util.Localization
{
	/// <summary>
	/// ILocalizable이 호환되는 클래스는 Localize 메소드를 구현하여,
	/// Localizer의 Localize 이벤트가 발생했을 때, 언어에 따른 텍스트를 변경할 수 있다.
	/// </summary>
	public interface ILocalizable
	{
		/// <summary>
		/// Called so the implementer can reload its texts through the given localizer, e.g. after
		/// LanguageChanged.
		/// </summary>
		void Localize(ILocalizer localizer);
	}
}
