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
		/// throws on a duplicate code, so each code may appear only once; each value is
		/// DeviceTypeCodes.Reader or DeviceTypeCodes.Input.
		/// </summary>
		public static Dictionary<string, char> EventDictionary()
		{
			Dictionary<string, char> eventDictionary = new Dictionary<string, char>();

			eventDictionary.Add("EAGR", DeviceTypeCodes.Reader);
			eventDictionary.Add("AAND", DeviceTypeCodes.Reader);
			eventDictionary.Add("AITS", DeviceTypeCodes.Reader);
			eventDictionary.Add("AAPI", DeviceTypeCodes.Reader);
			eventDictionary.Add("AAPO", DeviceTypeCodes.Reader);
			eventDictionary.Add("APER", DeviceTypeCodes.Reader);
			eventDictionary.Add("AADE", DeviceTypeCodes.Reader);
			eventDictionary.Add("ABER", DeviceTypeCodes.Reader);
			eventDictionary.Add("ADRS", DeviceTypeCodes.Reader);
			eventDictionary.Add("AARM", DeviceTypeCodes.Reader);
			eventDictionary.Add("ADAR", DeviceTypeCodes.Reader);
			eventDictionary.Add("AODO", DeviceTypeCodes.Input);
			eventDictionary.Add("AODC", DeviceTypeCodes.Input);
			eventDictionary.Add("AFDO", DeviceTypeCodes.Input);
			eventDictionary.Add("AFDC", DeviceTypeCodes.Input);
			eventDictionary.Add("AISO", DeviceTypeCodes.Input);
			eventDictionary.Add("AISR", DeviceTypeCodes.Input);
			eventDictionary.Add("ETMM", DeviceTypeCodes.Reader);
			eventDictionary.Add("ETMV", DeviceTypeCodes.Reader);
			eventDictionary.Add("ATMT", DeviceTypeCodes.Reader);
			eventDictionary.Add("EDUM", DeviceTypeCodes.Reader);
			eventDictionary.Add("ASSO", DeviceTypeCodes.Input);
			eventDictionary.Add("ASSR", DeviceTypeCodes.Input);
			eventDictionary.Add("ALOC", DeviceTypeCodes.Reader);
			eventDictionary.Add("AARD", DeviceTypeCodes.Reader);
			eventDictionary.Add("ASTM", DeviceTypeCodes.Reader);
			eventDictionary.Add("AIDC", DeviceTypeCodes.Input);
			eventDictionary.Add("ASMO", DeviceTypeCodes.Input);

			return eventDictionary;
		}
	}
}
