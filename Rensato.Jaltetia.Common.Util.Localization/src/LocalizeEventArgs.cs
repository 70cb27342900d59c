/*
 * Carries the raising localizer and the new language to LanguageChanged handlers; both are fixed
 * at construction.
 */
using System;

namespace Rensato.Jaltetia.Common.Util.Localization
{
	public sealed class LocalizeEventArgs : EventArgs
	{
		private readonly ILocalizer _localizer;
		private readonly LanguageType _languageType;

		public LocalizeEventArgs(ILocalizer localizer, LanguageType languageType)
		{
			_localizer = localizer;
			_languageType = languageType;
		}

		public ILocalizer Localizer
		{
			get { return _localizer; }
		}

		public LanguageType LanguageType
		{
			get { return _languageType; }
		}
	}
}
