/*
 * Caches Jaltetia configuration in dictionaries so event processing can resolve hardware addresses
 * to doors, lifts, boards, inputs and names without a remote call. LoadData fetches every list
 * first and only then fills the maps; boards are mapped before doors and lifts, which find their
 * board in the fetched board list to build keys of controller id, board number and reader number.
 * Most getters use TryGetValue and return null on a miss, while card holders and visitors are
 * fetched from the data provider on every call. ResetCache reloads everything without the
 * provider's cache.
 */
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Wave.TransactionServer.Util;
using Unity;
using System;
using System.Collections.Generic;


namespace Rensato.Wave.TransactionServer.Manager
{
    public class JaltetiaCacheManager : IJaltetiaCacheManager
    {
        private IJaltetiaDataProvider _jaltetiaClient = null;
        /// <summary>
        /// Keyed by (controllerId, boardNo, readerNumber); a door with an out-reader appears under
        /// two keys.
        /// </summary>
        private Dictionary<Tuple<int, int, int>, Door> _doorMap;
        private Dictionary<int, Controller> _controllerMap;
        private Dictionary<int, Board> _boardMap;
        /// <summary>
        /// Keyed by (controllerId, boardNo), so boards can be found by address as well as by id in
        /// _boardMap.
        /// </summary>
        private Dictionary<Tuple<int, int>, Board> _boardNumberMap;
        private Dictionary<int, string> _buildingFloorMap;
        private Dictionary<int, string> _buildingMap;
        private Dictionary<Tuple<int, int, int>, Lift> _liftMap;
        /// <summary>
        /// Keyed by the card id in string form, as written by LoadCards.
        /// </summary>
        private Dictionary<string, CardHolderCard> _cardsMap;
        /// <summary>
        /// Keyed by (boardId, hardwareId), using the board's id rather than its board number.
        /// </summary>
        private Dictionary<Tuple<int, int>, Input> _inputMap;
        private Dictionary<int, string> _companyNameMap;
        /// <summary>
        /// Shared instance from EventManager, not a copy.
        /// </summary>
        private Dictionary<JaltetiaEventCode, string> _eventNameMap;

        public JaltetiaCacheManager(IUnityContainer container, Dictionary<JaltetiaEventCode, string> eventNameMap)
        {
            _jaltetiaClient = container.Resolve<IJaltetiaDataProvider>();
            _doorMap = new Dictionary<Tuple<int, int, int>, Door>();
            _controllerMap = new Dictionary<int, Controller>();
            _boardMap = new Dictionary<int, Board>();
            _boardNumberMap = new Dictionary<Tuple<int, int>, Board>();
            _buildingFloorMap = new Dictionary<int, string>();
            _buildingMap = new Dictionary<int, string>();
            _cardsMap = new Dictionary<string, CardHolderCard>();
            _inputMap = new Dictionary<Tuple<int, int>, Input>();
            _liftMap = new Dictionary<Tuple<int, int, int>, Lift>();
            _companyNameMap = new Dictionary<int, string>();
            _eventNameMap = eventNameMap;
        }

        /// <summary>
        /// With useCache false, the maps below are recreated before refilling; the card map is not
        /// recreated here, since cards are cleared by LoadCards.
        /// </summary>
        public bool LoadData(bool useCache = true)
        {
            // Every fetch runs before any map is replaced, so if one throws, the maps from the
            // previous load stay as they were.
            var doors = _jaltetiaClient.GetAll<Door>(useCache);
            var boards = _jaltetiaClient.GetAll<Board>(useCache);
            var controllers = _jaltetiaClient.GetAll<Controller>(useCache);
            var floors = _jaltetiaClient.GetAll<BuildingFloor>(useCache);
            var buildings = _jaltetiaClient.GetAll<Building>(useCache);
            var lifts = _jaltetiaClient.GetAll<Lift>(useCache);
            var inputs = _jaltetiaClient.GetAll<Input>(useCache);
            var companies = _jaltetiaClient.GetAll<Company>(useCache);
            // Only the uncached path recreates the maps; door, lift, input and company maps are
            // filled with Add, which throws on a key already present, so they must be empty when
            // filling starts.
            if (!useCache)
            {
                _doorMap = new Dictionary<Tuple<int, int, int>, Door>();
                _boardMap = new Dictionary<int, Board>();
                _boardNumberMap = new Dictionary<Tuple<int, int>, Board>();
                _controllerMap = new Dictionary<int, Controller>();
                _buildingFloorMap = new Dictionary<int, string>();
                _buildingMap = new Dictionary<int, string>();
                _liftMap = new Dictionary<Tuple<int, int, int>, Lift>();
                _inputMap = new Dictionary<Tuple<int, int>, Input>();
                _companyNameMap = new Dictionary<int, string>();
            }
            if (buildings != null)
            {
                foreach (var building in buildings)
                {
                    // Indexer assignment lets a later item with the same id overwrite an earlier
                    // one instead of throwing.
                    _buildingMap[building.id] = building.name;
                }
            }

            if (floors != null)
            {
                foreach (var floor in floors)
                {
                    _buildingFloorMap[floor.id] = floor.name;
                }
            }

            if (controllers != null)
            {
                foreach (var controller in controllers)
                {
                    _controllerMap[controller.id] = controller;
                }
            }

            if (boards != null)
            {
                foreach (var board in boards)
                {
                    _boardMap[board.id] = board;
                    // A board with controllerId 3 and boardNo 2 is stored under (3, 2) as well as
                    // under its id.
                    _boardNumberMap[Tuple.Create(board.controllerId, board.boardNo)] = board;
                }
            }

            if ((doors != null) && (boards != null))
            {
                foreach (var door in doors)
                {
                    // Linear search of the fetched board list for the door's board; doors whose
                    // board is not found are left out of the map.
                    var board = boards.Find(x => x.id == door.boardId);
                    if (board != null)
                    {
                        // For controller 3, board 2 and in- and out-readers 1 and 2, the door goes
                        // in under (3, 2, 1) and (3, 2, 2), so GetDoor finds it from either
                        // reader; two doors on the same key make Add throw and end the load.
                        _doorMap.Add(Tuple.Create(board.controllerId, board.boardNo, door.readerIn.readerNumber), door);

                        if (door.readerOut != null)
                        {
                            _doorMap.Add(Tuple.Create(board.controllerId, board.boardNo, door.readerOut.readerNumber), door);
                        }
                    }
                }
            }

            if ((lifts != null) && (boards != null))
            {
                foreach (var lift in lifts)
                {
                    // Each lift reader is mapped on its own, so one lift can sit under several
                    // keys on different boards.
                    foreach (var reader in lift.readers)
                    {
                        var board = boards.Find(x => x.id == reader.boardId);
                        if (board != null)
                        {
                            _liftMap.Add(Tuple.Create(board.controllerId, board.boardNo, reader.readerNumber), lift);
                        }
                    }
                }
            }

            // Cards are reloaded with the provider's cache enabled whatever useCache was.
            LoadCards();

            if (inputs != null)
            {
                foreach (var input in inputs)
                {
                    _inputMap.Add(Tuple.Create(input.boardId, input.hardwareId), input);
                }
            }

            if (companies != null)
            {
                foreach (var company in companies)
                {
                    _companyNameMap.Add(company.id, company.name);
                }
            }

            // Returns true whenever the load finishes; failures come out as exceptions instead.
            return true;
        }

        public Door GetDoor(int controllerId, int boardNumber, int readerIndex)
        {
            Door door;
            _doorMap.TryGetValue(Tuple.Create(controllerId, boardNumber, readerIndex), out door);
            return door;
        }

        public Controller GetController(int controllerId)
        {
            Controller controller;
            _controllerMap.TryGetValue(controllerId, out controller);
            return controller;
        }

        public Board GetBoard(int controllerId, int boardNumber)
        {
            Board board;
            _boardNumberMap.TryGetValue(Tuple.Create(controllerId, boardNumber), out board);
            return board;
        }

        public Board GetBoard(int boardId)
        {
            Board board;
            _boardMap.TryGetValue(boardId, out board);
            return board;
        }

        public CardHolderCard GetCardHolderCard(string cardNumber)
        {
            CardHolderCard card; ;
            _cardsMap.TryGetValue(cardNumber, out card);
            return card;
        }

        private void LoadCards()
        {
            // Clears the existing dictionary in place, which is why LoadData does not recreate the
            // card map.
            _cardsMap.Clear();

            List<CardHolderCard> cards = _jaltetiaClient.GetAll<CardHolderCard>(true);
            if (cards != null)
            {
                foreach (var item in cards)
                {
                    // A repeated card id makes Add throw and stops loading the remaining cards.
                    _cardsMap.Add(item.id.ToString(), item);
                }
            }
        }

        public CardHolder GetCardHolder(int psnId)
        {
            // Not cached here; each call goes to the data provider.
            var cardHolder = _jaltetiaClient.GetById<CardHolder>(psnId);
            return cardHolder;
        }

        public Input GetInput(int boardId, int hardwareIndex)
        {
            Input input = null;
            _inputMap.TryGetValue(Tuple.Create(boardId, hardwareIndex), out input);
            return input;
        }

        public string GetCompanyName(int companyId)
        {
            // TryGetValue sets the out value to null on a miss, so an unknown id returns null
            // rather than the empty string; the same holds for the two name getters below.
            string companyName = string.Empty;
            _companyNameMap.TryGetValue(companyId, out companyName);
            return companyName;
        }

        public string GetLocationName(int blfId)
        {
            string floor = string.Empty;
            _buildingFloorMap.TryGetValue(blfId, out floor);
            return floor;
        }

        public string GetBuildingName(int bldId)
        {
            string building = string.Empty;
            _buildingMap.TryGetValue(bldId, out building);
            return building;
        }

        public string GetEventName(JaltetiaEventCode jaltetiaEventCode)
        {
            // Uses the indexer, so a code missing from the map, such as NONE, throws
            // KeyNotFoundException.
            return _eventNameMap[jaltetiaEventCode];
        }

        public Lift GetElevator(int controllerIdx, int boardNumber, int readerIndex)
        {
            Lift lift = null;
            _liftMap.TryGetValue(Tuple.Create(controllerIdx, boardNumber, readerIndex), out lift);
            return lift;
        }

        public void ResetCache()
        {
            // Forces every list to be fetched again without the provider's cache and recreates the
            // maps before refilling.
            LoadData(false);
        }

        public Visitor GetVisitorByPsnId(int id)
        {
            // Not cached here; each call goes to the data provider.
            var result = _jaltetiaClient.GetVisitorByPsnId(id);
            return result;
        }
    }
}
