/*
 * Handler signature for LanguageChanged; OleDbLocalizer passes a null sender.
 */
namespace Rensato.Jaltetia.Common.Util.Localization
{
	public delegate void LocalizeEventHandler(object sender, LocalizeEventArgs e);
}
