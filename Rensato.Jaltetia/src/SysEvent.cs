using System.Collections.Generic;

namespace Rensato.Jaltetia
{
	/// <summary>
	/// 이벤트 정보를 리턴합니다.
	/// </summary>
	public static class SysEvent
	{
		/// <summary>
		/// Builds a new dictionary on every call, so callers may change their copy freely. Add
		/// throws on a duplicate code, so each code may appear only once; values are 'R' or 'I'.
		/// </summary>
		public static Dictionary<string, char> EventDictionary()
		{
			Dictionary<string, char> eventDictionary = new Dictionary<string, char>();

			eventDictionary.Add("EAGR", 'R');
			eventDictionary.Add("AAND", 'R');
			eventDictionary.Add("AITS", 'R');
			eventDictionary.Add("AAPI", 'R');
			eventDictionary.Add("AAPO", 'R');
			eventDictionary.Add("APER", 'R');
			eventDictionary.Add("AADE", 'R');
			eventDictionary.Add("ABER", 'R');
			eventDictionary.Add("ADRS", 'R');
			eventDictionary.Add("AARM", 'R');
			eventDictionary.Add("ADAR", 'R');
			eventDictionary.Add("AODO", 'I');
			eventDictionary.Add("AODC", 'I');
			eventDictionary.Add("AFDO", 'I');
			eventDictionary.Add("AFDC", 'I');
			eventDictionary.Add("AISO", 'I');
			eventDictionary.Add("AISR", 'I');
			eventDictionary.Add("ETMM", 'R');
			eventDictionary.Add("ETMV", 'R');
			eventDictionary.Add("ATMT", 'R');
			eventDictionary.Add("EDUM", 'R');
			eventDictionary.Add("ASSO", 'I');
			eventDictionary.Add("ASSR", 'I');
			eventDictionary.Add("ALOC", 'R');
			eventDictionary.Add("AARD", 'R');
			eventDictionary.Add("ASTM", 'R');
			eventDictionary.Add("AIDC", 'I');
			eventDictionary.Add("ASMO", 'I');

			return eventDictionary;
		}
	}
}
