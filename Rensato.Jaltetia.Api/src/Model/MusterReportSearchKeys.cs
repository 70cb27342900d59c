/*
 * Supplies the fixed query parameter names for muster report searches by area, door, cardholder or
 * card number.
 */
namespace Rensato.Jaltetia.Api.Model
{
    public static class MusterReportSearchKeys
    {
        public static string Areaid
        {
            get { return "areaid"; }
        }

        public static string DoorIdList
        {
            get { return "doorid"; }
        }

        public static string CardHolderIdList
        {
            get { return "psnid"; }
        }

        public static string CardNumber
        {
            get { return "cardnumber"; }
        }
    }
}
