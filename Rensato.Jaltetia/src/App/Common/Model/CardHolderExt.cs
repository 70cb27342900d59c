/*
 * Maps a text option code to one field of a CardHolder through an extension method, so callers can
 * pick a holder attribute by code instead of naming the property.
 */
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Common.Util.Data;

namespace Rensato.Jaltetia.App.Common.Model
{
    public static class CardHolderExt
    {
        public static string getByOption(this CardHolder cardHolder, string option)
        {
            // The result is an empty string for a null holder, a null option, or any code not
            // listed below, since no case matches and nothing else is assigned.
            string item = "";
            if (cardHolder != null)
            {
                // Matching is exact and case-sensitive: "PSNEMAIL" returns the email field, while
                // "psnemail" falls through and returns the empty string.
                switch (option)
                {
                    case "PSNNO":
                        item = cardHolder.employeeNo;
                        break;

                    case "PSNNAME":
                        item = cardHolder.name;
                        break;
                    case "PSNJUMIN":
                        item = cardHolder.identificationNo;
                        break;
                    case "PSNNATIONALITY":
                        item = cardHolder.nationality;
                        break;
                    case "PSNPHONEHOME":
                        item = cardHolder.phoneHome;
                        break;
                    case "PSNPHONECMP":
                        item = cardHolder.phoneOffice;
                        break;
                    case "PSNPHONEMOBILE":
                        item = cardHolder.phoneMobile;
                        break;
                    case "PSNEMAIL":
                        item = cardHolder.email;
                        break;
                    case "PSNDESCRIPTION":
                        item = cardHolder.description;
                        break;
                }
            }
            return item;
        }
    }
}
