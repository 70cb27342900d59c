/*
 * Lookup contract for the Jaltetia configuration cache, registered as a singleton by EventManager.
 * Lookups take hardware addresses of controller, board number and reader index, or plain ids.
 */
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;

namespace Rensato.Wave.TransactionServer.Util
{
    internal interface IJaltetiaCacheManager
    {
        /// <summary>
        /// With useCache false every list is fetched again and the maps are rebuilt.
        /// </summary>
        bool LoadData(bool useCache = true);

        Door GetDoor(int controllerId, int boardNumber, int readerIndex);
        Controller GetController(int controllerId);
        Board GetBoard(int controllerId, int boardNumber);
        Board GetBoard(int boardId);
        CardHolderCard GetCardHolderCard(string cardNumber);

        CardHolder GetCardHolder(int psnId);
        Input GetInput(int boardId, int hardwareIndex);
        string GetCompanyName(int companyId);
        string GetLocationName(int blfId);
        string GetBuildingName(int bldId);
        /// <summary>
        /// The implementation throws for codes absent from the name map, such as NONE.
        /// </summary>
        string GetEventName(JaltetiaEventCode jaltetiaEventCode);
        Lift GetElevator(int controllerIdx, int boardNumber, int readerIndex);
        void ResetCache();
        Visitor GetVisitorByPsnId(int id);
    }
}
