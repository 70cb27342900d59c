/*
 * Builds and keeps current an Infragistics UltraTree that shows an access-control system in one of
 * two layouts. The hardware layout shows sites, controllers and boards, and in Device trees also
 * each board's inputs, outputs and doors. The area layout shows buildings, floors and the doors,
 * inputs, outputs and, in Monitoring trees, graphic maps placed on them. MakeTree clears the tree,
 * adds one root node and fills it from the data provider; each node built by a Make*Node method
 * gets a NodeInformation tag and a string key so later updates can find it with GetNodeByKey.
 * Controller status messages and device events may arrive off the UI thread; they are marshalled
 * onto the tree's thread under one lock and redraw node icons by decoding per-board-model bit
 * tables into input, output and door states. A right-click menu refreshes status, reloads cached
 * data and rebuilds, or expands and collapses branches.
 */
using Rensato.Jaltetia.App.Common.Model;
using Rensato.Jaltetia.App.Common.Properties;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Functions.Form;
using Rensato.Jaltetia.Common.Util.Localization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Rensato.Jaltetia.App.Common.Util
{
    /// <summary>
    /// IDisposable lets the owner detach the tree, menu and status-provider handlers wired in the
    /// constructor; ILocalizable lets the host relocalize both context menus after a language
    /// change.
    /// </summary>
    public class SystemTreeManager : IDisposable, ILocalizable
    {
        /// <summary>
        /// Signature used with Control.Invoke so a ControllerStatus received on a worker thread can
        /// be handed to UpdateTree on the thread that owns the tree.
        /// </summary>
        private delegate void UpdateTreeDelegate(Rensato.Jaltetia.Api.Model.Status.ControllerStatus controllerStatus);

        /// <summary>
        /// Set once by the constructor and cleared by Dispose; every builder, menu handler and
        /// status updater reads it, so no method that touches nodes can run after Dispose.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTree _tree = null;

        /// <summary>
        /// Filled once by FillImageList in the constructor. Keys are a lowercased NodeType name
        /// plus a state suffix, such as "controller_c", "input_sc", "doorlc" or "door_fd_a", and
        /// the GetNodeImage overloads build the same strings to fetch icons.
        /// </summary>
        private ImageList deviceImageList;
        /// <summary>
        /// These lists are snapshots loaded by the tree builders and read later by the status
        /// updaters, which write Status, LockStatus and AlarmStatus straight into the model objects
        /// they hold. Which lists are filled depends on the tree type; for example,
        /// MakeControllerTree loads only sites, controllers and boards.
        /// </summary>
        private List<Rensato.Jaltetia.Api.Model.BuildingFloor> _buildingFloors;
        private List<Rensato.Jaltetia.Api.Model.Building> _buildings;
        private List<Rensato.Jaltetia.Api.Model.Floor> _floors;
        private List<Rensato.Jaltetia.Api.Model.Door> _doors;
        private List<Rensato.Jaltetia.Api.Model.Input> _inputs;
        private List<Rensato.Jaltetia.Api.Model.Output> _outputs;
        private List<Api.Model.Controller> _controllers;
        private List<Api.Model.Site> _sites;
        /// <summary>
        /// Fixed at construction; it picks the builder in MakeTree, the menu layout in
        /// InitializeContext, the root text in InitializeTree and whether maps count as children of
        /// buildings and floors.
        /// </summary>
        private JaltetiaTreeType _treeType;
        private List<Api.Model.Board> _boards;
        /// <summary>
        /// May be null; then WireEvents subscribes to nothing and RefreshStatus neither resets
        /// icons nor sends commands.
        /// </summary>
        private Rensato.Jaltetia.Api.IJaltetiaStatusProvider _statusManager;
        private Rensato.Jaltetia.Api.IJaltetiaEventProvider _eventManager;
        /// <summary>
        /// Optional; when present, MakeTree shows it over the tree while the tree is rebuilt and
        /// hides it afterwards.
        /// </summary>
        private Rensato.Jaltetia.Common.Controls.MessageBox.BusyIndicator.IBusyIndicator _busyIndicator;

        /// <summary>
        /// Loaded only by MakeAreaTree when the tree type is Monitoring. Because the type cannot
        /// change after construction, it stays null in other trees, and map nodes are then skipped.
        /// </summary>
        private List<Api.Model.GraphicMap> _maps;

        /// <summary>
        /// Maps an output's id, written as a decimal string, to the bit in BoardIOStatus that
        /// reports that output on boards routed to UpdateV100IOStatus (C3, I2, CHV100). Example:
        /// output id 2 reads ALARM_RELAY_NO; an output whose id has no entry makes
        /// GetOutputBitForV100 return false, and that output is skipped.
        /// </summary>
        private Dictionary<string, Api.Model.V100IOBits> v100OutputBitsDic = new Dictionary<string, Api.Model.V100IOBits>
        {
            {"1", Api.Model.V100IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.V100IOBits.ALARM_RELAY_NO},
            {"3", Api.Model.V100IOBits.READER_LED_RELAY_NC},
            {"4", Api.Model.V100IOBits.READER_BUZZER_RELAY_NO}
        };

        /// <summary>
        /// Each input id has a plain key for its on bit and an "A" key for its alarm bit: "3" gives
        /// SW3_ON and "3A" gives SW3_ALARM. GetInputBitForV100 needs both keys, so an input with id
        /// 8 gets no status from board bits.
        /// </summary>
        private Dictionary<string, Api.Model.V100IOBits> v100InputBitsDic = new Dictionary<string, Api.Model.V100IOBits>
        {
            {"1", Api.Model.V100IOBits.SW1_ON},
            {"1A", Api.Model.V100IOBits.SW1_ALARM},
            {"2", Api.Model.V100IOBits.SW2_ON},
            {"2A", Api.Model.V100IOBits.SW2_ALARM},
            {"3", Api.Model.V100IOBits.SW3_ON},
            {"3A", Api.Model.V100IOBits.SW3_ALARM},
            {"4", Api.Model.V100IOBits.INPUT4_ON},
            {"4A", Api.Model.V100IOBits.INPUT4_A_ON},
            {"5", Api.Model.V100IOBits.INPUT5_ON},
            {"5A", Api.Model.V100IOBits.INPUT5_A_ON},
            {"6", Api.Model.V100IOBits.INPUT6_ON},
            {"6A", Api.Model.V100IOBits.INPUT6_A_ON},
            {"7", Api.Model.V100IOBits.INPUT7_ON},
            {"7A", Api.Model.V100IOBits.INPUT7_A_ON}
        };

        /// <summary>
        /// The V1000 input table covers ids 1 to 5, each with an on bit and an "A" alarm bit, and
        /// is read by GetInputBitForV1000 for BRD_CHV1000 boards.
        /// </summary>
        private Dictionary<string, Api.Model.V1000IOBits> v1000InputBitsDic = new Dictionary<string, Api.Model.V1000IOBits>
        {
            {"1", Api.Model.V1000IOBits.SW1_ON},
            {"1A", Api.Model.V1000IOBits.SW1_ALARM},
            {"2", Api.Model.V1000IOBits.SW2_ON},
            {"2A", Api.Model.V1000IOBits.SW2_ALARM},
            {"3", Api.Model.V1000IOBits.SW3_ON},
            {"3A", Api.Model.V1000IOBits.SW3_ALARM},
            {"4", Api.Model.V1000IOBits.INPUT4_ON},
            {"4A", Api.Model.V1000IOBits.INPUT4_A_ON},
            {"5", Api.Model.V1000IOBits.INPUT5_ON},
            {"5A", Api.Model.V1000IOBits.INPUT5_A_ON}
        };

        /// <summary>
        /// V1000 boards have only outputs 1 and 2 in this table; any other output id is skipped by
        /// UpdateV1000IOStatus.
        /// </summary>
        private Dictionary<string, Api.Model.V1000IOBits> v1000OutputBitsDic = new Dictionary<string, Api.Model.V1000IOBits>
        {
            {"1", Api.Model.V1000IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.V1000IOBits.ALARM_RELAY_NO}
        };

        /// <summary>
        /// The V200 input table covers ids 1 to 19, each with an on bit and an "A" alarm bit; ids 1
        /// to 4 use SW bits and the rest use INPUT bits.
        /// </summary>
        private Dictionary<string, Api.Model.V200IOBits> v200InputBitsDic = new Dictionary<string, Api.Model.V200IOBits>
        {
            {"1", Api.Model.V200IOBits.SW1_ON},
            {"1A", Api.Model.V200IOBits.SW1_ALARM},
            {"2", Api.Model.V200IOBits.SW2_ON},
            {"2A", Api.Model.V200IOBits.SW2_ALARM},
            {"3", Api.Model.V200IOBits.SW3_ON},
            {"3A", Api.Model.V200IOBits.SW3_ALARM},
            {"4", Api.Model.V200IOBits.SW4_ON},
            {"4A", Api.Model.V200IOBits.SW4_ALARM},
            {"5", Api.Model.V200IOBits.INPUT5_ON},
            {"5A", Api.Model.V200IOBits.INPUT5_A_ON},
            {"6", Api.Model.V200IOBits.INPUT6_ON},
            {"6A", Api.Model.V200IOBits.INPUT6_A_ON},
            {"7", Api.Model.V200IOBits.INPUT7_ON},
            {"7A", Api.Model.V200IOBits.INPUT7_A_ON},
            {"8", Api.Model.V200IOBits.INPUT8_ON},
            {"8A", Api.Model.V200IOBits.INPUT8_A_ON},
            {"9", Api.Model.V200IOBits.INPUT9_ON},
            {"9A", Api.Model.V200IOBits.INPUT9_A_ON},
            {"10", Api.Model.V200IOBits.INPUT10_ON},
            {"10A", Api.Model.V200IOBits.INPUT10_A_ON},
            {"11", Api.Model.V200IOBits.INPUT11_ON},
            {"11A", Api.Model.V200IOBits.INPUT11_A_ON},
            {"12", Api.Model.V200IOBits.INPUT12_ON},
            {"12A", Api.Model.V200IOBits.INPUT12_A_ON},
            {"13", Api.Model.V200IOBits.INPUT13_ON},
            {"13A", Api.Model.V200IOBits.INPUT13_A_ON},
            {"14", Api.Model.V200IOBits.INPUT14_ON},
            {"14A", Api.Model.V200IOBits.INPUT14_A_ON},
            {"15", Api.Model.V200IOBits.INPUT15_ON},
            {"15A", Api.Model.V200IOBits.INPUT15_A_ON},
            {"16", Api.Model.V200IOBits.INPUT16_ON},
            {"16A", Api.Model.V200IOBits.INPUT16_A_ON},
            {"17", Api.Model.V200IOBits.INPUT17_ON},
            {"17A", Api.Model.V200IOBits.INPUT17_A_ON},
            {"18", Api.Model.V200IOBits.INPUT18_ON},
            {"18A", Api.Model.V200IOBits.INPUT18_A_ON},
            {"19", Api.Model.V200IOBits.INPUT19_ON},
            {"19A", Api.Model.V200IOBits.INPUT19_A_ON},
        };

        /// <summary>
        /// Only output ids 1 and 2 are mapped for BRD_CHV200 boards.
        /// </summary>
        private Dictionary<string, Api.Model.V200IOBits> v200OutputBitsDic = new Dictionary<string, Api.Model.V200IOBits>
        {
            {"1", Api.Model.V200IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.V200IOBits.ALARM_RELAY_NO}
        };

        /// <summary>
        /// The V300 input table covers ids 1 to 5, with the same on and "A" alarm pairing as the
        /// other V tables.
        /// </summary>
        private Dictionary<string, Api.Model.V300IOBits> v300InputBitsDic = new Dictionary<string, Api.Model.V300IOBits>
        {
            {"1", Api.Model.V300IOBits.SW1_ON},
            {"1A", Api.Model.V300IOBits.SW1_ALARM},
            {"2", Api.Model.V300IOBits.SW2_ON},
            {"2A", Api.Model.V300IOBits.SW2_ALARM},
            {"3", Api.Model.V300IOBits.SW3_ON},
            {"3A", Api.Model.V300IOBits.SW3_ALARM},
            {"4", Api.Model.V300IOBits.INPUT4_ON},
            {"4A", Api.Model.V300IOBits.INPUT4_A_ON},
            {"5", Api.Model.V300IOBits.INPUT5_ON},
            {"5A", Api.Model.V300IOBits.INPUT5_A_ON}
        };

        /// <summary>
        /// Output ids 1 to 4 map to alarm relay bits and ids 5 to 12 to RELAY_CH1 through
        /// RELAY_CH8.
        /// </summary>
        private Dictionary<string, Api.Model.V300IOBits> v300OutputBitsDic = new Dictionary<string, Api.Model.V300IOBits>
        {
            {"1", Api.Model.V300IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.V300IOBits.ALARM_RELAY_NO},
            {"3", Api.Model.V300IOBits.ALARM_RELAY_NC},
            {"4", Api.Model.V300IOBits.ALARM_RELAY_NO},
            {"5", Api.Model.V300IOBits.RELAY_CH1},
            {"6", Api.Model.V300IOBits.RELAY_CH2},
            {"7", Api.Model.V300IOBits.RELAY_CH3},
            {"8", Api.Model.V300IOBits.RELAY_CH4},
            {"9", Api.Model.V300IOBits.RELAY_CH5},
            {"10", Api.Model.V300IOBits.RELAY_CH6},
            {"11", Api.Model.V300IOBits.RELAY_CH7},
            {"12", Api.Model.V300IOBits.RELAY_CH8}
        };

        /// <summary>
        /// FS2 boards map only input ids 1 and 2, each with an on bit and an "A" alarm bit.
        /// </summary>
        private Dictionary<string, Api.Model.FS2IOBits> FS2InputBitsDic = new Dictionary<string, Api.Model.FS2IOBits>
        {
            {"1", Api.Model.FS2IOBits.SW1_ON},
            {"1A", Api.Model.FS2IOBits.SW1_ALARM},
            {"2", Api.Model.FS2IOBits.SW2_ON},
            {"2A", Api.Model.FS2IOBits.SW2_ALARM}
        };

        /// <summary>
        /// FS2 output ids 1 to 4 map to the alarm relay and reader LED and buzzer relay bits.
        /// </summary>
        private Dictionary<string, Api.Model.FS2IOBits> FS2OutputBitsDic = new Dictionary<string, Api.Model.FS2IOBits>
        {
            {"1", Api.Model.FS2IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.FS2IOBits.ALARM_RELAY_NO},
            {"3", Api.Model.FS2IOBits.READER_LED_RELAY_NC},
            {"4", Api.Model.FS2IOBits.READER_BUZZER_RELAY_NO}
        };

        /// <summary>
        /// X-series input tables hold three keys per id: the plain key for the on bit, "A" for the
        /// alarm bit and "SC" for the short-circuit bit. Every id 1 to 7 here has all three, so
        /// once GetInputBitForX1100 has found the plain key, its direct "A" and "SC" indexers also
        /// find their keys.
        /// </summary>
        private Dictionary<string, Api.Model.X1100IOBits> x1100InputBitsDic = new Dictionary<string, Api.Model.X1100IOBits>
        {
            {"1", Api.Model.X1100IOBits.SW1_ON},
            {"1A", Api.Model.X1100IOBits.SW1_ALARM},
            {"1SC", Api.Model.X1100IOBits.SW1_SC_ON},
            {"2", Api.Model.X1100IOBits.SW2_ON},
            {"2A", Api.Model.X1100IOBits.SW2_ALARM},
            {"2SC", Api.Model.X1100IOBits.SW2_SC_ON},
            {"3", Api.Model.X1100IOBits.SW3_ON},
            {"3A", Api.Model.X1100IOBits.SW3_ALARM},
            {"3SC", Api.Model.X1100IOBits.SW3_SC_ON},
            {"4", Api.Model.X1100IOBits.INPUT4_ON},
            {"4A", Api.Model.X1100IOBits.INPUT4_ON_ALARM},
            {"4SC", Api.Model.X1100IOBits.INPUT4_SC_ON},
            {"5", Api.Model.X1100IOBits.INPUT5_ON},
            {"5A", Api.Model.X1100IOBits.INPUT5_ON_ALARM},
            {"5SC", Api.Model.X1100IOBits.INPUT5_SC_ON},
            {"6", Api.Model.X1100IOBits.INPUT6_ON},
            {"6A", Api.Model.X1100IOBits.INPUT6_ON_ALARM},
            {"6SC", Api.Model.X1100IOBits.INPUT6_SC_ON},
            {"7", Api.Model.X1100IOBits.INPUT7_ON},
            {"7A", Api.Model.X1100IOBits.INPUT7_ON_ALARM},
            {"7SC", Api.Model.X1100IOBits.INPUT7_SC_ON},
        };

        /// <summary>
        /// X1100 output ids 1 to 4, read by GetOutputBitForX1100.
        /// </summary>
        private Dictionary<string, Api.Model.X1100IOBits> x1100OutputBitsDic = new Dictionary<string, Api.Model.X1100IOBits>
        {
            {"1", Api.Model.X1100IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.X1100IOBits.ALARM_RELAY_NO},
            {"3", Api.Model.X1100IOBits.READER_LED_RELAY_NC},
            {"4", Api.Model.X1100IOBits.READER_BUZZER_RELAY_NO}
        };

        /// <summary>
        /// Same three-key layout as the X1100 table for ids 1 to 7. GetInputBitForX100 reads the
        /// live "A" bit and moves to the "SC" bit only when that bit is set.
        /// </summary>
        private Dictionary<string, Api.Model.X100IOBits> x100InputBitsDic = new Dictionary<string, Api.Model.X100IOBits>
        {
            {"1", Api.Model.X100IOBits.SW1_ON},
            {"1A", Api.Model.X100IOBits.SW1_ALARM},
            {"1SC", Api.Model.X100IOBits.SW1_SC_ON},
            {"2", Api.Model.X100IOBits.SW2_ON},
            {"2A", Api.Model.X100IOBits.SW2_ALARM},
            {"2SC", Api.Model.X100IOBits.SW2_SC_ON},
            {"3", Api.Model.X100IOBits.SW3_ON},
            {"3A", Api.Model.X100IOBits.SW3_ALARM},
            {"3SC", Api.Model.X100IOBits.SW3_SC_ON},
            {"4", Api.Model.X100IOBits.INPUT4_ON},
            {"4A", Api.Model.X100IOBits.INPUT4_ON_ALARM},
            {"4SC", Api.Model.X100IOBits.INPUT4_SC_ON},
            {"5", Api.Model.X100IOBits.INPUT5_ON},
            {"5A", Api.Model.X100IOBits.INPUT5_ON_ALARM},
            {"5SC", Api.Model.X100IOBits.INPUT5_SC_ON},
            {"6", Api.Model.X100IOBits.INPUT6_ON},
            {"6A", Api.Model.X100IOBits.INPUT6_ON_ALARM},
            {"6SC", Api.Model.X100IOBits.INPUT6_SC_ON},
            {"7", Api.Model.X100IOBits.INPUT7_ON},
            {"7A", Api.Model.X100IOBits.INPUT7_ON_ALARM},
            {"7SC", Api.Model.X100IOBits.INPUT7_SC_ON},
        };

        /// <summary>
        /// X100 output ids 1 to 4.
        /// </summary>
        private Dictionary<string, Api.Model.X100IOBits> x100OutputBitsDic = new Dictionary<string, Api.Model.X100IOBits>
        {
            {"1", Api.Model.X100IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.X100IOBits.ALARM_RELAY_NO},
            {"3", Api.Model.X100IOBits.READER_LED_RELAY_NC},
            {"4", Api.Model.X100IOBits.READER_BUZZER_RELAY_NO}
        };

        /// <summary>
        /// X200 inputs 1 to 19, each with plain, "A" and "SC" keys; ids 1 to 4 use SW bits and the
        /// rest use INPUT bits.
        /// </summary>
        private Dictionary<string, Api.Model.X200IOBits> x200InputBitsDic = new Dictionary<string, Api.Model.X200IOBits>
        {
            {"1", Api.Model.X200IOBits.SW1_ON},
            {"1A", Api.Model.X200IOBits.SW1_ALARM},
            {"1SC", Api.Model.X200IOBits.SW1_SC_ON},
            {"2", Api.Model.X200IOBits.SW2_ON},
            {"2A", Api.Model.X200IOBits.SW2_ALARM},
            {"2SC", Api.Model.X200IOBits.SW2_SC_ON},
            {"3", Api.Model.X200IOBits.SW3_ON},
            {"3A", Api.Model.X200IOBits.SW3_ALARM},
            {"3SC", Api.Model.X200IOBits.SW3_SC_ON},
            {"4", Api.Model.X200IOBits.SW4_ON},
            {"4A", Api.Model.X200IOBits.SW4_ALARM},
            {"4SC", Api.Model.X200IOBits.SW4_SC_ON},
            {"5", Api.Model.X200IOBits.INPUT5_ON},
            {"5A", Api.Model.X200IOBits.INPUT5_ON_ALARM},
            {"5SC", Api.Model.X200IOBits.INPUT5_SC_ON},
            {"6", Api.Model.X200IOBits.INPUT6_ON},
            {"6A", Api.Model.X200IOBits.INPUT6_ON_ALARM},
            {"6SC", Api.Model.X200IOBits.INPUT6_SC_ON},
            {"7", Api.Model.X200IOBits.INPUT7_ON},
            {"7A", Api.Model.X200IOBits.INPUT7_ON_ALARM},
            {"7SC", Api.Model.X200IOBits.INPUT7_SC_ON},
            {"8", Api.Model.X200IOBits.INPUT8_ON},
            {"8A", Api.Model.X200IOBits.INPUT8_ON_ALARM},
            {"8SC", Api.Model.X200IOBits.INPUT8_SC_ON},
            {"9", Api.Model.X200IOBits.INPUT9_ON},
            {"9A", Api.Model.X200IOBits.INPUT9_ON_ALARM},
            {"9SC", Api.Model.X200IOBits.INPUT9_SC_ON},
            {"10", Api.Model.X200IOBits.INPUT10_ON},
            {"10A", Api.Model.X200IOBits.INPUT10_ON_ALARM},
            {"10SC", Api.Model.X200IOBits.INPUT10_SC_ON},
            {"11", Api.Model.X200IOBits.INPUT11_ON},
            {"11A", Api.Model.X200IOBits.INPUT11_ON_ALARM},
            {"11SC", Api.Model.X200IOBits.INPUT11_SC_ON},
            {"12", Api.Model.X200IOBits.INPUT12_ON},
            {"12A", Api.Model.X200IOBits.INPUT12_ON_ALARM},
            {"12SC", Api.Model.X200IOBits.INPUT12_SC_ON},
            {"13", Api.Model.X200IOBits.INPUT13_ON},
            {"13A", Api.Model.X200IOBits.INPUT13_ON_ALARM},
            {"13SC", Api.Model.X200IOBits.INPUT13_SC_ON},
            {"14", Api.Model.X200IOBits.INPUT14_ON},
            {"14A", Api.Model.X200IOBits.INPUT14_ON_ALARM},
            {"14SC", Api.Model.X200IOBits.INPUT14_SC_ON},
            {"15", Api.Model.X200IOBits.INPUT15_ON},
            {"15A", Api.Model.X200IOBits.INPUT15_ON_ALARM},
            {"15SC", Api.Model.X200IOBits.INPUT15_SC_ON},
            {"16", Api.Model.X200IOBits.INPUT16_ON},
            {"16A", Api.Model.X200IOBits.INPUT16_ON_ALARM},
            {"16SC", Api.Model.X200IOBits.INPUT16_SC_ON},
            {"17", Api.Model.X200IOBits.INPUT17_ON},
            {"17A", Api.Model.X200IOBits.INPUT17_ON_ALARM},
            {"17SC", Api.Model.X200IOBits.INPUT17_SC_ON},
            {"18", Api.Model.X200IOBits.INPUT18_ON},
            {"18A", Api.Model.X200IOBits.INPUT18_ON_ALARM},
            {"18SC", Api.Model.X200IOBits.INPUT18_SC_ON},
            {"19", Api.Model.X200IOBits.INPUT19_ON},
            {"19A", Api.Model.X200IOBits.INPUT19_ON_ALARM},
            {"19SC", Api.Model.X200IOBits.INPUT19_SC_ON},
        };

        /// <summary>
        /// Only outputs 1 and 2 are mapped for X200 boards.
        /// </summary>
        private Dictionary<string, Api.Model.X200IOBits> x200OutputBitsDic = new Dictionary<string, Api.Model.X200IOBits>
        {
            {"1", Api.Model.X200IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.X200IOBits.ALARM_RELAY_NO}
        };

        /// <summary>
        /// X300 inputs 1 to 5 with plain, "A" and "SC" keys; here the "SC" entries use INPUTn_SC_ON
        /// bits even for ids 1 to 3.
        /// </summary>
        private Dictionary<string, Api.Model.X300IOBits> x300InputBitsDic = new Dictionary<string, Api.Model.X300IOBits>
        {
            {"1", Api.Model.X300IOBits.SW1_ON},
            {"1A", Api.Model.X300IOBits.SW1_ALARM},
            {"1SC", Api.Model.X300IOBits.INPUT1_SC_ON},
            {"2", Api.Model.X300IOBits.SW2_ON},
            {"2A", Api.Model.X300IOBits.SW2_ALARM},
            {"2SC", Api.Model.X300IOBits.INPUT2_SC_ON},
            {"3", Api.Model.X300IOBits.SW3_ON},
            {"3A", Api.Model.X300IOBits.SW3_ALARM},
            {"3SC", Api.Model.X300IOBits.INPUT3_SC_ON},
            {"4", Api.Model.X300IOBits.INPUT4_ON},
            {"4A", Api.Model.X300IOBits.INPUT4_ON_ALARM},
            {"4SC", Api.Model.X300IOBits.INPUT4_SC_ON},
            {"5", Api.Model.X300IOBits.INPUT5_ON},
            {"5A", Api.Model.X300IOBits.INPUT5_ON_ALARM},
            {"5SC", Api.Model.X300IOBits.INPUT5_SC_ON},
        };

        /// <summary>
        /// X300 outputs: ids 1 to 4 are alarm and reader relays, and ids 5 to 12 are RELAY_CH1 to
        /// RELAY_CH8.
        /// </summary>
        private Dictionary<string, Api.Model.X300IOBits> x300OutputBitsDic = new Dictionary<string, Api.Model.X300IOBits>
        {
            {"1", Api.Model.X300IOBits.ALARM_RELAY_NC},
            {"2", Api.Model.X300IOBits.ALARM_RELAY_NO},
            {"3", Api.Model.X300IOBits.READER_LED_RELAY_NC},
            {"4", Api.Model.X300IOBits.READER_BUZZER_RELAY_NO},
            {"5", Api.Model.X300IOBits.RELAY_CH1},
            {"6", Api.Model.X300IOBits.RELAY_CH2},
            {"7", Api.Model.X300IOBits.RELAY_CH3},
            {"8", Api.Model.X300IOBits.RELAY_CH4},
            {"9", Api.Model.X300IOBits.RELAY_CH5},
            {"10", Api.Model.X300IOBits.RELAY_CH6},
            {"11", Api.Model.X300IOBits.RELAY_CH7},
            {"12", Api.Model.X300IOBits.RELAY_CH8},
        };

        /// <summary>
        /// Key of the single root node added by InitializeTree. Builders attach top-level nodes by
        /// looking this key up, and the menu handlers compare against it to recognise the root,
        /// whose Tag is null.
        /// </summary>
        private readonly string _rooNodeKey = "|AccessControl|";
        private readonly Color ConnectedColor = Color.Black;
        private readonly Color DisconnectedColor = Color.Gray;
        /// <summary>
        /// NormalColor is applied to the root node's fore color in InitializeTree.
        /// </summary>
        private readonly Color NormalColor = Color.Black;

        /// <summary>
        /// Data provider. Builders call GetAll with a cache flag, and event handling uses it to
        /// resolve controllers, boards, doors and inputs by id.
        /// </summary>
        private Rensato.Jaltetia.Api.IJaltetiaDataProvider _jaltetiaClient = null;
        /// <summary>
        /// Command sender. When it is null, RequestControllerStatus, ChangeOutputStatus and
        /// ChangeDoorStatus do nothing.
        /// </summary>
        private Rensato.Jaltetia.Api.IJaltetiaControlProvider _jaltetiaController = null;
        /// <summary>
        /// Both handler entry points take this lock around their Invoke. Because Control.Invoke
        /// waits until the UI thread has run the delegate, the lock is held for the whole update,
        /// so a status message and an event never redraw nodes at the same time.
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// Called from the constructor before the providers are stored; it needs only _tree. With a
        /// null tree it wires nothing, and Dispose would then fail when it dereferences _tree.
        /// </summary>
        private void InitializeEvents()
        {
            if (_tree == null)
            {
                return;
            }

            // Both handlers are removed again in Dispose.
            _tree.AfterActivate += new AfterNodeChangedEventHandler(TreeAfterActivate);
            _tree.MouseUp += new MouseEventHandler(TreeMouseUp);
        }

        /// <summary>
        /// Activating a node, by keyboard or click, also selects it. This keeps
        /// _tree.SelectedNodes[0], which the menu click handler reads, in step with the active
        /// node.
        /// </summary>
        private void TreeAfterActivate(object sender, NodeEventArgs e)
        {
            e.TreeNode.Selected = true;
        }

        /// <summary>
        /// Only right-clicks on a node's text or image open the refresh menu; right-clicks on blank
        /// space, expansion indicators or other elements fall through the type test and do nothing.
        /// </summary>
        private void TreeMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // ElementFromPoint tells which part of the tree is under the cursor, and
            // GetNodeFromPoint then resolves which node owns that point.
            UIElement element = _tree.UIElement.ElementFromPoint(e.Location);

            if (element is NodeTextUIElement || element is ImageUIElement)
            {
                UltraTreeNode node = _tree.GetNodeFromPoint(e.Location);

                if (node == null)
                {
                    return;
                }

                // Device, Area and Monitoring trees get the four-item menu from InitializeContext,
                // and Controller trees get only Refresh. Items[1] may therefore be touched only
                // when fullMenu is true, or the index would be out of range.
                bool fullMenu = _treeType == JaltetiaTreeType.Device || _treeType == JaltetiaTreeType.Area || _treeType == JaltetiaTreeType.Monitoring;

                // A null Tag marks the root and the Inputs, Outputs and Doors group nodes made by
                // AddNode. Only the root key passes the test below, so group nodes get no menu.
                if (node.Tag == null)
                {
                    if (node.Key.Equals(_rooNodeKey))
                    {
                        node.Selected = true;
                        // The root shows Refresh and, in full menus, Reload. Expand and Collapse
                        // keep whatever visibility they already had.
                        refreshContextMenu.Items[0].Visible = true;

                        if (fullMenu)
                        {
                            refreshContextMenu.Items[1].Visible = true;
                        }

                        refreshContextMenu.Show(_tree, e.Location);
                    }
                }
                else
                {
                    // Every node from a Make*Node method carries a NodeInformation, so a non-null
                    // tag is cast directly. ValidateContextMenu then limits the menu to
                    // Controller, Site, Board, Floor and Building nodes.
                    NodeType type = ((NodeInformation)node.Tag).Type;

                    if (ValidateContextMenu(type))
                    {
                        node.Selected = true;

                        // Board, Building and Floor nodes hide Refresh while Controller and Site
                        // nodes show it; Reload is hidden for every non-root node. Example:
                        // right-clicking a board in a Device tree shows only Expand and Collapse.
                        if (type == NodeType.Board || type == NodeType.Building || type == NodeType.Floor)
                        {
                            refreshContextMenu.Items[0].Visible = false;
                        }
                        else
                        {
                            refreshContextMenu.Items[0].Visible = true;
                        }

                        if (fullMenu)
                        {
                            refreshContextMenu.Items[1].Visible = false;
                        }

                        refreshContextMenu.Show(_tree, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Forms the image key from the lowercased enum name; Controller, Board and Site add "_c"
        /// or "_d" by the connected flag, and every other type uses the bare name. Examples:
        /// (Board, true) gives "board_c" and (Floor, false) gives "floor". A key missing from
        /// deviceImageList yields null.
        /// </summary>
        private System.Drawing.Image GetNodeImage(NodeType type, bool connected = false)
        {
            System.Drawing.Image img = null;
            string conn = string.Empty;

            switch (type)
            {
                case NodeType.Controller:
                case NodeType.Board:
                case NodeType.Site:
                    conn = connected ? "_c" : "_d";
                    break;
                case NodeType.Door:
                case NodeType.Input:
                case NodeType.Output:
                case NodeType.Reader:
                case NodeType.GraphicMap:
                case NodeType.Building:
                case NodeType.Floor:
                default:
                    break;
            }

            img = deviceImageList.Images.ContainsKey(type.ToString().ToLower() + conn) ? deviceImageList.Images[type.ToString().ToLower() + conn] : null;
            return img;
        }

        /// <summary>
        /// A fake door is drawn with a door image: connected gives "doorlc" and otherwise "dooruo",
        /// fetched by indexer without a ContainsKey test. For inputs and outputs the suffix follows
        /// this precedence: short, then open circuit, then alarm, then connected or disconnected.
        /// Example: isShort and alarm both true give "input_sc". Other types use the bare name.
        /// </summary>
        private System.Drawing.Image GetNodeImage(NodeType type, bool alarm, bool connected, bool fakeDoor = false, bool isShort = false, bool isOpenCircuit = false)
        {
            System.Drawing.Image img = null;
            string conn = string.Empty;

            if (fakeDoor)
            {
                // Lock-state door keys join "door" with no underscore, matching the keys added in
                // FillImageList.
                conn = connected ? "lc" : "uo";

                img = deviceImageList.Images[NodeType.Door.ToString().ToLower() + conn];
            }
            else
            {
                switch (type)
                {
                    case NodeType.Input:
                    case NodeType.Output:
                        if (isShort)
                        {
                            conn = "_sc";
                        }
                        else if(isOpenCircuit)
                        {
                            conn = "_oc";
                        }
                        else if (alarm)
                        {
                            conn = "_a";
                        }
                        else
                        {
                            conn = connected ? "_c" : "_d";
                        }
                        break;
                    case NodeType.Door:
                    case NodeType.GraphicMap:
                    default:
                        break;
                }

                img = deviceImageList.Images.ContainsKey(type.ToString().ToLower() + conn) ? deviceImageList.Images[type.ToString().ToLower() + conn] : null;
            }

            return img;
        }

        /// <summary>
        /// The alarm state wins: DOOR_FORCED gives "door_fd_a" and DOOR_HELD gives "door_hd_a".
        /// Otherwise the lock state picks "doorlc", "doorlo", "dooruc" or "dooruo", and a door with
        /// neither a listed alarm nor a listed lock state gets the plain "door" image. Example:
        /// AlarmStatus NONE with DOOR_UNLOCK_CLOSE_OPEN gives "dooruo".
        /// </summary>
        private System.Drawing.Image GetNodeImage(Api.Model.Door obj)
        {
            string conn = string.Empty;
            System.Drawing.Image img = null;

            switch (obj.AlarmStatus)
            {
                case Api.Model.DoorAlarmStatus.DOOR_FORCED:
                    conn = "_fd_a";
                    break;
                case Api.Model.DoorAlarmStatus.DOOR_HELD:
                    conn = "_hd_a";
                    break;
                default:
                    break;
            }

            // An alarm suffix is never blank, so the lock state is consulted only when no alarm
            // case matched.
            if (string.IsNullOrWhiteSpace(conn))
            {
                switch (obj.LockStatus)
                {
                    case Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE:
                        conn = "lc";
                        break;
                    case Api.Model.DoorLockStatus.DOOR_LOCK_OPEN:
                        conn = "lo";
                        break;
                    case Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_CLOSE:
                        conn = "uc";
                        break;
                    case Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_OPEN:
                        conn = "uo";
                        break;
                    default:
                        break;
                }
            }

            img = deviceImageList.Images.ContainsKey(NodeType.Door.ToString().ToLower() + conn) ? deviceImageList.Images[NodeType.Door.ToString().ToLower() + conn] : null;
            return img;
        }

        /// <summary>
        /// Fetches the board list (cached) on each call to find the input's board. An input whose
        /// Type is RELAY, whose OriginalType is DOORSWITCH and whose board type string differs from
        /// BRD_X1100's name is drawn as a door: INPUT_ON gives "doorlc" and any other status gives
        /// "dooruo". Otherwise INPUT_SHORT gives "input_sc", INPUT_OPENCIRCUIT gives "input_oc",
        /// INPUT_ALARM gives "input_a", INPUT_ON gives "input_c" and the rest give "input_d".
        /// </summary>
        private System.Drawing.Image GetNodeImage(Api.Model.Input obj)
        {
            var boards = this._jaltetiaClient.GetAll<Api.Model.Board>(true);
            var board = boards.Find(x=>x.id == obj.boardId);

            return GetNodeImage(NodeType.Input, (obj.Status == Api.Model.InputStatus.INPUT_ALARM), (obj.Status == Api.Model.InputStatus.INPUT_ON), obj.Type == Api.Model.InputType.RELAY && obj.OriginalType == Api.Model.InputType.DOORSWITCH && board.type != Api.Model.DeviceType.BoardType.BRD_X1100.ToString(), (obj.Status == Api.Model.InputStatus.INPUT_SHORT), (obj.Status == Api.Model.InputStatus.INPUT_OPENCIRCUIT));
        }

        /// <summary>
        /// Outputs have only two icons: OUTPUT_ON gives "output_c" and any other status gives
        /// "output_d". No alarm or fault state is passed.
        /// </summary>
        private System.Drawing.Image GetNodeImage(Api.Model.Output obj)
        {
            return GetNodeImage(NodeType.Output, false, obj.Status == Api.Model.OutputStatus.OUTPUT_ON);
        }

        /// <summary>
        /// Building and floor keys are the enum name joined to the model's Key property, not the
        /// underscore scheme of the device nodes, so no status updater looks them up.
        /// </summary>
        private UltraTreeNode MakeBuildingNode(Api.Model.Building obj)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode buildingNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Building);
            info.Id = Func.ConvInt(obj.id);

            buildingNode.Tag = info;
            buildingNode.Key = NodeType.Building.ToString() + obj.Key;
            buildingNode.Text = obj.name;
            info.Item = obj;

            buildingNode.Tag = info;

            buildingNode.CheckedState = CheckState.Checked;

            System.Drawing.Image img = GetNodeImage(NodeType.Building, false);
            if (img != null)
            {
                buildingNode.LeftImages.Add(img);
            }

            return buildingNode;
        }

        /// <summary>
        /// Floor nodes are built from BuildingFloor records; MakeAreaTree later attaches doors,
        /// inputs, outputs and maps with matching floor ids under them.
        /// </summary>
        private UltraTreeNode MakeFloorNode(Api.Model.BuildingFloor obj)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode floorNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Floor);
            info.Id = Func.ConvInt(obj.id);

            floorNode.Tag = info;
            floorNode.Key = NodeType.Floor.ToString() + obj.Key;
            floorNode.Text = obj.name;
            info.Item = obj;

            floorNode.Tag = info;

            floorNode.CheckedState = CheckState.Checked;

            System.Drawing.Image img = GetNodeImage(NodeType.Floor, false);
            if (img != null)
            {
                floorNode.LeftImages.Add(img);
            }

            return floorNode;
        }

        /// <summary>
        /// The key's last field is the reader number of readerIn for ENTER and ENTER_EXIT doors
        /// that have one, and 0 otherwise. Example: site 3, controller 12, board 40 and an ENTER
        /// door whose readerIn is number 1 give "D_3_12_40_1"; an EXIT door gives "D_3_12_40_0".
        /// UpdateDoorStatus, UpdateFSDoorStatus and UpdateEvent rebuild this key to find the node.
        /// </summary>
        private UltraTreeNode MakeDoorNode(Api.Model.Door obj, Api.Model.Board board, Api.Model.Controller controller, bool includeReaders = true)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode doorNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Door);
            info.Id = Func.ConvInt(obj.id);
            info.Item = obj;

            int readerNumber = 0;

            if (obj.Type == Api.Model.DoorType.ENTER || obj.Type == Api.Model.DoorType.ENTER_EXIT)
            {
                if (obj.readerIn != null)
                {
                    readerNumber = obj.readerIn.readerNumber;
                }
            }

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_DOOR, controller.siteId, controller.id, board.id, readerNumber);

            doorNode.Key = key;
            doorNode.Text = obj.name;
            doorNode.CheckedState = CheckState.Checked;
            doorNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(obj);
            if (img != null)
            {
                doorNode.LeftImages.Add(img);
            }

            // Both callers in this class pass the default true, so readerIn and then readerOut
            // appear as children of the door node.
            if (includeReaders)
            {
                if (obj.readerIn != null)
                {
                    doorNode.Nodes.Add(MakeReaderNode(obj.readerIn, board, controller));
                }

                if (obj.readerOut != null)
                {
                    doorNode.Nodes.Add(MakeReaderNode(obj.readerOut, board, controller));
                }
            }

            return doorNode;
        }

        /// <summary>
        /// Map keys carry zeros for site, controller and board and end with the map id, for example
        /// "G_0_0_0_5". No status updater builds this key.
        /// </summary>
        private UltraTreeNode MakeMapNode(Api.Model.GraphicMap floorMap)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode graphicMapNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.GraphicMap);
            info.Id = Func.ConvInt(floorMap.id);
            info.Item = floorMap;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_GRAPHIC_MAP, 0, 0, 0, floorMap.id);

            graphicMapNode.Key = key;
            graphicMapNode.Text = floorMap.name;
            graphicMapNode.CheckedState = CheckState.Checked;
            graphicMapNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(NodeType.GraphicMap, false);
            if (img != null)
            {
                graphicMapNode.LeftImages.Add(img);
            }


            return graphicMapNode;
        }

        /// <summary>
        /// The reader key ends with the reader number, for example "R_3_12_40_1", so a door and its
        /// entry reader differ only in the prefix letter.
        /// </summary>
        private UltraTreeNode MakeReaderNode(Api.Model.Reader obj, Api.Model.Board board, Api.Model.Controller controller)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode readerNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Reader);
            info.Id = Func.ConvInt(obj.id);
            info.Item = obj;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_READER, controller.siteId, controller.id, board.id, obj.readerNumber);

            readerNode.Key = key;
            readerNode.Text = obj.name;
            readerNode.CheckedState = CheckState.Checked;
            readerNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(NodeType.Reader, false);
            if (img != null)
            {
                readerNode.LeftImages.Add(img);
            }

            return readerNode;
        }

        /// <summary>
        /// The last key field is the input's id, not its hardwareId; for example, site 3,
        /// controller 12, board 40 and input 7 give "I_3_12_40_7". UpdateInputStatus formats the
        /// same key, and the icon reflects whatever Status the model holds at build time.
        /// </summary>
        private UltraTreeNode MakeInputNode(Api.Model.Input obj, Api.Model.Board board, Api.Model.Controller controller)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode inputNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Input);
            info.Id = Func.ConvInt(obj.id);
            info.Item = obj;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_INPUT, controller.siteId, controller.id, board.id, obj.id);

            inputNode.Key = key;
            inputNode.Text = obj.name;
            inputNode.CheckedState = CheckState.Checked;
            inputNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(obj);
            if (img != null)
            {
                inputNode.LeftImages.Add(img);
            }

            return inputNode;
        }

        /// <summary>
        /// Same key layout as inputs with prefix 'O', ending in the output's id; UpdateOutputStatus
        /// rebuilds it to redraw the node.
        /// </summary>
        private UltraTreeNode MakeOutputNode(Api.Model.Output obj, Api.Model.Board board, Api.Model.Controller controller)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode outputNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Output);
            info.Id = Func.ConvInt(obj.id);
            info.Item = obj;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_OUTPUT, controller.siteId, controller.id, board.id, obj.id);

            outputNode.Key = key;
            outputNode.Text = obj.name;
            outputNode.CheckedState = CheckState.Checked;
            outputNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(obj);
            if (img != null)
            {
                outputNode.LeftImages.Add(img);
            }

            return outputNode;
        }

        /// <summary>
        /// The controller key is "L_&lt;siteId&gt;_&lt;controllerId&gt;_0_0". The node starts with
        /// the disconnected icon until UpdateControllerStatus redraws it from a status message.
        /// </summary>
        private UltraTreeNode MakeControllerNode(Api.Model.Controller controller)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode controllerNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Controller);
            info.Id = Func.ConvInt(controller.id);
            info.Item = controller;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_CONTROLLER, controller.siteId, controller.id, 0, 0);

            controllerNode.Key = key;
            controllerNode.Text = controller.name;
            controllerNode.CheckedState = CheckState.Checked;
            controllerNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(NodeType.Controller, false);
            if (img != null)
            {
                controllerNode.LeftImages.Add(img);
            }

            return controllerNode;
        }

        /// <summary>
        /// The board key is "C_&lt;siteId&gt;_&lt;controllerId&gt;_&lt;boardId&gt;_0"; the node
        /// starts disconnected and UpdateBoardStatus redraws it with the same key.
        /// </summary>
        private UltraTreeNode MakeBoardNode(Api.Model.Board board, Api.Model.Controller controller)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode boardNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Board);
            info.Id = Func.ConvInt(board.id);
            info.Item = board;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_BOARD, controller.siteId, controller.id, board.id, 0);

            boardNode.Key = key;
            boardNode.Text = board.name;
            boardNode.CheckedState = CheckState.Checked;
            boardNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(NodeType.Board, false);
            if (img != null)
            {
                boardNode.LeftImages.Add(img);
            }
            return boardNode;
        }

        /// <summary>
        /// The site key is "S_&lt;siteId&gt;_0_0_0", looked up by UpdateSiteNodeStatus.
        /// </summary>
        private UltraTreeNode MakeSiteNode(Api.Model.Site site)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode siteNode = new UltraTreeNode();

            NodeInformation info = new NodeInformation(NodeType.Site);
            info.Id = Func.ConvInt(site.id);
            info.Item = site;

            string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_SITE, site.id, 0, 0, 0);

            siteNode.Key = key;
            siteNode.Text = site.name;
            siteNode.CheckedState = CheckState.Checked;
            siteNode.Tag = info;

            System.Drawing.Image img = GetNodeImage(NodeType.Site, false);
            if (img != null)
            {
                siteNode.LeftImages.Add(img);
            }

            return siteNode;
        }

        private ContextMenuStrip deviceContextMenu = new ContextMenuStrip();
        /// <summary>
        /// Filled by InitializeContext; the click handler tells the commands apart by item position
        /// (0 Refresh, 1 Reload, 2 Expand, 3 Collapse).
        /// </summary>
        private ContextMenuStrip refreshContextMenu = new ContextMenuStrip();
        private Dictionary<string, bool> deviceStatusList = new Dictionary<string, bool>();

        /// <summary>
        /// Device, Area and Monitoring trees get four items in the fixed order Refresh, Reload,
        /// Expand, Collapse, and Controller trees get Refresh alone. The Tag array holds one string
        /// per item in the same order. Reordering the items means updating the index tests in
        /// TreeMouseUp and OnRefreshContextMenuItemClick.
        /// </summary>
        private void InitializeContext()
        {
            if (_treeType == JaltetiaTreeType.Device || _treeType == JaltetiaTreeType.Area || _treeType == JaltetiaTreeType.Monitoring)
            {
                refreshContextMenu.Tag = new string[] {"Tool_Refresh", "Cmn_Reload", "Cmn_Expand", "Cmn_Collapse"};
                refreshContextMenu.Items.AddRange(new ToolStripItem[] {new ToolStripMenuItem("Tool_Refresh"), new ToolStripMenuItem("Tool_Reload"), new ToolStripMenuItem("Tool_Expand"), new ToolStripMenuItem("Tool_Collapse")});

                refreshContextMenu.Items[0].Image = Resources.refresh;
                refreshContextMenu.Items[1].Image = Resources.reload;
                refreshContextMenu.Items[2].Image = Resources.down;
                refreshContextMenu.Items[3].Image = Resources.up;
            }
            else
            {
                refreshContextMenu.Tag = new string[] {"Tool_Refresh"};
                refreshContextMenu.Items.AddRange(new ToolStripItem[] {new ToolStripMenuItem("Tool_Refresh")});

                refreshContextMenu.Items[0].Image = Resources.refresh;
            }

            // Runs once from the constructor; a second call would append another set of items and
            // attach the handlers again.
            refreshContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(OnRefreshContextMenuItemClick);
            refreshContextMenu.LostFocus += new EventHandler(OnContextMenuLostFocus);
        }

        /// <summary>
        /// Closes the menu with reason AppFocusChange when it loses focus, so it does not stay open
        /// after the user moves elsewhere.
        /// </summary>
        private void OnContextMenuLostFocus(object sender, EventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;

            if (menu is ContextMenuStrip)
            {
                menu.Close(ToolStripDropDownCloseReason.AppFocusChange);
            }
        }

        private void OnDeviceContextMenuItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Reads SelectedNodes[0], which TreeMouseUp selected just before showing the menu. The
        /// menu is closed before any action runs, so a long rebuild does not happen with the menu
        /// still open.
        /// </summary>
        private void OnRefreshContextMenuItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            string root = _tree.SelectedNodes[0].Key;

            refreshContextMenu.Close(ToolStripDropDownCloseReason.ItemClicked);

            // The root test comes first because the root's Tag is null: the as-cast would give
            // null and reading Type would throw, so the || short-circuit keeps the root from
            // reaching ValidateContextMenu.
            if (root.Equals(_rooNodeKey) || ValidateContextMenu((_tree.SelectedNodes[0].Tag as NodeInformation).Type))
            {
                if (refreshContextMenu.Items.IndexOf(e.ClickedItem) == 0)
                {
                    // Refresh resets icons under the selected node and requests fresh status for
                    // the controllers it covers.
                    RefreshStatus(_tree.SelectedNodes[0]);
                }
                else if (refreshContextMenu.Items.IndexOf(e.ClickedItem) == 1)
                {
                    // Reload drops the provider's cached data, rebuilds the tree and refreshes
                    // status for every site. The rebuild resets each icon to its creation state,
                    // so the full refresh is needed to bring states back. MakeTree passes useCache
                    // only to the Monitoring builder.
                    _jaltetiaClient.ReloadCachedData();
                    MakeTree(false);
                    RefreshStatus();
                }
                else if (refreshContextMenu.Items.IndexOf(e.ClickedItem) == 2)
                {
                    // Expand and Collapse work on the whole subtree below the selected node.
                    _tree.SelectedNodes[0].ExpandAll();
                }
                else if (refreshContextMenu.Items.IndexOf(e.ClickedItem) == 3)
                {
                    _tree.SelectedNodes[0].CollapseAll();
                }
            }
        }

        /// <summary>
        /// Returns true only for Controller, Site, Board, Floor and Building nodes; doors, inputs,
        /// outputs, readers and maps get no menu.
        /// </summary>
        private bool ValidateContextMenu(NodeType type)
        {
            bool check = false;

            switch (type)
            {
                case NodeType.Controller:
                case NodeType.Site:
                case NodeType.Board:
                case NodeType.Floor:
                case NodeType.Building:
                    check = true;
                    break;
                default:
                    break;
            }

            return check;
        }

        /// <summary>
        /// Maps an input-related event code to an input status. Numbered door-switch ON codes give
        /// INPUT_ON, their _A forms give INPUT_ALARM, and every DOORSWITCH_OFF variant, including
        /// the _A ones, gives INPUT_OFF. All INPUT_SHORT and INPUT_OPEN_CIRCUIT codes give
        /// INPUT_SHORT and INPUT_OPENCIRCUIT. Any unlisted code keeps the initial INPUT_OFF.
        /// </summary>
        private Api.Model.InputStatus GetInputStatus(Api.Model.Events.JaltetiaEventCode eventCode)
        {
            Api.Model.InputStatus status = Api.Model.InputStatus.INPUT_OFF;

            switch (eventCode)
            {
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_2:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_3:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_4:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_5:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_6:
                    status = Api.Model.InputStatus.INPUT_ON;
                    break;
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_2_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_3_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_4_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_5_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_6_A:
                    status = Api.Model.InputStatus.INPUT_ALARM;
                    break;
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_2:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_2_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_3:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_3_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_4:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_4_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_5:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_5_A:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_6:
                case Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_6_A:
                    status = Api.Model.InputStatus.INPUT_OFF;
                    break;
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_7:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_6:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_5:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_4:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_3:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_2:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_1:
                case Api.Model.Events.JaltetiaEventCode.INPUT_SHORT_0:
                    status = Api.Model.InputStatus.INPUT_SHORT;
                    break;
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_7:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_6:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_5:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_4:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_3:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_2:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_1:
                case Api.Model.Events.JaltetiaEventCode.INPUT_OPEN_CIRCUIT_0:
                    status = Api.Model.InputStatus.INPUT_OPENCIRCUIT;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Used with Control.Invoke to run UpdateEvent on the tree's thread.
        /// </summary>
        private delegate void UpdateEventDelegate(Api.Model.Events.JaltetiaEvent jaltetiaEvent);

        /// <summary>
        /// Runs on the tree's thread and applies one event in up to three independent checks, so an
        /// event can match more than one block: a device status event, an input status event and a
        /// door state event. It writes the new state into the cached models and redraws the
        /// matching node icons.
        /// </summary>
        private void UpdateEvent(Api.Model.Events.JaltetiaEvent jaltetiaEvent)
        {
            if (Api.Model.JaltetiaModelExtenions.IsDeviceStatusEvent(jaltetiaEvent.eventCode))
            {
                UpdateTreeStatus(jaltetiaEvent);
            }

            if (Api.Model.JaltetiaModelExtenions.IsInputStatusEvent(jaltetiaEvent.eventCode))
            {
                // The event's source.id is the controller id, and the board is matched by its
                // boardNo against source.boardNumber, not by board id.
                Api.Model.Controller controller = this._jaltetiaClient.GetById<Api.Model.Controller>(jaltetiaEvent.source.id);

                if (controller != null)
                {
                    Api.Model.Board board = this._jaltetiaClient.GetBoardsByController(controller.id).Find(item => item.boardNo == jaltetiaEvent.source.boardNumber);

                    if (board != null)
                    {
                        // This index is shared by the door-switch block and the input lookup
                        // further down, so the +2 applied below also changes which input is found
                        // for door-switch events.
                        uint hardwareIndex = jaltetiaEvent.source.ioIndex;

                        if (Api.Model.JaltetiaModelExtenions.IsDoorSwitchStatusEvent(jaltetiaEvent.eventCode))
                        {
                            if (controller.Model != Api.Model.DeviceType.ControllerType.XPAK4)
                            {
                                // Worked example for a non-XPAK4 controller: ioIndex 0 becomes
                                // hardwareIndex 2, which selects the door with doorNumber 1,
                                // builds a key ending in 0 and later matches the input with
                                // hardwareId 2. On XPAK4, ioIndex 2 stays 2, selecting door 1.
                                hardwareIndex += 2;
                            }

                            Api.Model.Door door = this._jaltetiaClient.GetAll<Api.Model.Door>(true).Find(item => item.boardId == board.id && item.doorNumber == hardwareIndex - 1);

                            if (door != null)
                            {
                                string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_DOOR, controller.siteId, controller.id, board.id, door.doorNumber - 1);

                                var node = _tree.GetNodeByKey(key);

                                if (node != null)
                                {
                                    // A door currently marked DOOR_FORCED keeps that state and
                                    // icon; a door-switch event does not clear it.
                                    if (door.AlarmStatus != Api.Model.DoorAlarmStatus.DOOR_FORCED)
                                    {
                                        // DOORSWITCH_ON and ON_A both set NONE with
                                        // DOOR_UNLOCK_CLOSE_OPEN, and DOORSWITCH_OFF and OFF_A
                                        // both set NONE with DOOR_LOCK_CLOSE. Other door-switch
                                        // codes, such as the numbered variants, leave the statuses
                                        // as they were, but the icon is still redrawn from them.
                                        if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON_A)
                                        {
                                            door.AlarmStatus = Api.Model.DoorAlarmStatus.NONE;
                                            door.LockStatus = Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_OPEN;
                                        }
                                        else if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOORSWITCH_ON)
                                        {
                                            door.AlarmStatus = Api.Model.DoorAlarmStatus.NONE;
                                            door.LockStatus = Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_OPEN;
                                        }
                                        else if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF_A)
                                        {
                                            door.AlarmStatus = Api.Model.DoorAlarmStatus.NONE;
                                            door.LockStatus = Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE;
                                        }
                                        else if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOORSWITCH_OFF)
                                        {
                                            door.AlarmStatus = Api.Model.DoorAlarmStatus.NONE;
                                            door.LockStatus = Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE;
                                        }

                                        // The old icon is cleared first so the node shows exactly
                                        // one image.
                                        node.LeftImages.Clear();
                                        node.LeftImages.Add(GetNodeImage(door));
                                    }
                                }
                            }
                        }

                        // The input is matched by hardwareId on the resolved board, using the
                        // possibly adjusted hardwareIndex.
                        var input = this._jaltetiaClient.GetInputsByBoard(board.id).Find(item => item.hardwareId == hardwareIndex);

                        if (input != null)
                        {
                            // On XPAK4 controllers, door-switch and relay inputs are left alone.
                            // The return exits UpdateEvent entirely, so the door-event block below
                            // is also skipped for this event.
                            if ((input.Type == Api.Model.InputType.DOORSWITCH || input.Type == Api.Model.InputType.RELAY)  && controller.Model == Api.Model.DeviceType.ControllerType.XPAK4)
                            {
                                return;
                            }
                            else
                            {
                                // Passes input.boardId as the board field of the key, matching
                                // MakeInputNode, which used board.id of the same board.
                                UpdateInputStatus(controller.siteId, controller.id, input.boardId, input, GetInputStatus(jaltetiaEvent.eventCode));
                            }
                        }
                    }
                }
            }

            // Door state events are forced, held, unlock-close-close and lock-close; XPAK4 and
            // other controllers locate the door differently below.
            if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_UNLOCK_CLOSE_CLOSE ||
                jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_LOCK_CLOSE ||
                jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_FORCED ||
                jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_HELD)
            {
                var controller = this._jaltetiaClient.GetById<Api.Model.Controller>(jaltetiaEvent.source.id);

                if (controller != null)
                {
                    var board = this._jaltetiaClient.GetBoardsByController(controller.id).Find(item => item.boardNo == jaltetiaEvent.source.boardNumber);

                    if (board != null)
                    {
                        Api.Model.Door door = null;
                        Infragistics.Win.UltraWinTree.UltraTreeNode node = null;

                        if (controller.Model == Api.Model.DeviceType.ControllerType.XPAK4)
                        {
                            // On XPAK4 the event's ioIndex is a reader number. The code gathers
                            // the entry and exit readers of the controller's doors (Union drops
                            // duplicates), discards nulls, picks the reader whose number equals
                            // ioIndex and takes its door on this board. The node key ends with
                            // that reader number.
                            var readers = _jaltetiaClient.GetDoorsByController(controller.id).Select(item => item.readerIn).Union(_jaltetiaClient.GetDoorsByController(controller.id).Select(item => item.readerOut).ToList());

                            if (readers != null && readers.Count() > 0)
                            {
                                var reader = readers.Where(item => item != null && item.readerNumber == jaltetiaEvent.source.ioIndex).FirstOrDefault();

                                if (reader != null)
                                {
                                    door = this._jaltetiaClient.GetAll<Api.Model.Door>(true).Find(item => item.boardId == board.id && item.id == reader.doorId);

                                    if (door != null)
                                    {
                                        string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_DOOR, controller.siteId, controller.id, board.id, reader.readerNumber);

                                        node = _tree.GetNodeByKey(key);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On other controllers the door number is ioIndex + 1 and the key ends
                            // with doorNumber − 1, which equals ioIndex. Example: ioIndex 1 finds
                            // door 2 and builds a key ending in 1.
                            door = this._jaltetiaClient.GetAll<Api.Model.Door>(true).Find(item => item.boardId == board.id && item.doorNumber == (jaltetiaEvent.source.ioIndex + 1));

                            if (door != null)
                            {
                                string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_DOOR, controller.siteId, controller.id, board.id, door.doorNumber - 1);

                                node = _tree.GetNodeByKey(key);
                            }
                        }

                        if (door != null && node != null)
                        {
                            // DOOR_FORCED gives FORCED with DOOR_LOCK_OPEN and the "door_fd_a"
                            // icon, and DOOR_HELD gives HELD with DOOR_UNLOCK_CLOSE_OPEN and
                            // "door_hd_a". Both DOOR_UNLOCK_CLOSE_CLOSE and DOOR_LOCK_CLOSE set
                            // NONE with DOOR_LOCK_CLOSE, so the icon becomes "doorlc".
                            if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_FORCED)
                            {
                                door.AlarmStatus = Api.Model.DoorAlarmStatus.DOOR_FORCED;
                                door.LockStatus = Api.Model.DoorLockStatus.DOOR_LOCK_OPEN;
                            }
                            else if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_HELD)
                            {
                                door.AlarmStatus = Api.Model.DoorAlarmStatus.DOOR_HELD;
                                door.LockStatus = Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_OPEN;
                            }
                            else if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_UNLOCK_CLOSE_CLOSE)
                            {
                                door.AlarmStatus = Api.Model.DoorAlarmStatus.NONE;
                                door.LockStatus = Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE;
                            }
                            else if (jaltetiaEvent.eventCode == Api.Model.Events.JaltetiaEventCode.DOOR_LOCK_CLOSE)
                            {
                                door.AlarmStatus = Api.Model.DoorAlarmStatus.NONE;
                                door.LockStatus = Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE;
                            }

                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(door));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for device events, callable from any thread. Off the UI thread it blocks in
        /// Invoke until UpdateEvent has finished; on the UI thread it runs directly. In both cases
        /// it runs inside the shared lock.
        /// </summary>
        private void _eventManager_JaltetiaEventReceived(object sender, Api.Model.Events.JaltetiaEvent jaltetiaEvent)
        {
            lock (_lockObject)
            {
                if (_tree.InvokeRequired)
                {
                    _tree.Invoke(new UpdateEventDelegate(UpdateEvent), new object[] { jaltetiaEvent });
                }
                else
                {
                    UpdateEvent(jaltetiaEvent);
                }
            }
        }

        /// <summary>
        /// Used for device status events. It resets and re-requests status for the controller's own
        /// node subtree; when the controller is unknown, or its node is absent (area trees have no
        /// controller nodes), it refreshes the whole tree instead.
        /// </summary>
        private void UpdateTreeStatus(Api.Model.Events.JaltetiaEvent jaltetiaEvent)
        {
            var controller = this._jaltetiaClient.GetById<Api.Model.Controller>(jaltetiaEvent.source.id);

            if (controller != null)
            {
                string key = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_CONTROLLER, controller.siteId, controller.id, 0, 0);

                var node = _tree.GetNodeByKey(key);

                if (node != null)
                {
                    RefreshStatus(node);
                }
                else
                {
                    RefreshStatus();
                }
            }
            else
            {
                RefreshStatus();
            }
        }

        /// <summary>
        /// Subscribed in WireEvents and removed in Dispose. It marshals each ControllerStatus to
        /// UpdateTree under the same lock used for device events.
        /// </summary>
        private void _statusManager_ControllerStatusReceived(object sender, Rensato.Jaltetia.Api.Model.Status.ControllerStatus controllerStatus)
        {
            lock (_lockObject)
            {
                if (_tree.InvokeRequired)
                {
                    _tree.Invoke(new UpdateTreeDelegate(UpdateTree), new object[] {controllerStatus});
                }
                else
                {
                    UpdateTree(controllerStatus);
                }
            }
        }

        /// <summary>
        /// A null status is ignored. Any status marks its site connected. Controller and board
        /// nodes are touched only when controllerId is above zero, and for each board the
        /// connection icon is drawn before the I/O bits are decoded.
        /// </summary>
        private void UpdateTree(Rensato.Jaltetia.Api.Model.Status.ControllerStatus controllerStatus)
        {
            if (controllerStatus != null)
            {
                var siteId = controllerStatus.siteId;
                var controllerId = controllerStatus.controllerId;

                UpdateSiteNodeStatus(siteId, true);

                if (controllerId > 0)
                {
                    UpdateControllerStatus(siteId, controllerId, controllerStatus.connected);

                    foreach (var item in controllerStatus.BoardIOStatusList)
                    {
                        UpdateBoardStatus(siteId, controllerId, item.boardId, item.connected);
                        UpdateBoardIOStatus(siteId, controllerId, item);
                    }
                }
            }
        }

        /// <summary>
        /// Device node keys have the form
        /// "&lt;letter&gt;_&lt;siteId&gt;_&lt;controllerId&gt;_&lt;boardId&gt;_&lt;last&gt;".
        /// Builders and updaters must format them identically, or GetNodeByKey finds nothing and
        /// the icon is not redrawn. Examples: board 40 on controller 12 at site 3 is "C_3_12_40_0",
        /// and its input 7 is "I_3_12_40_7".
        /// </summary>
        private const char CONST_READER = 'R';
        private const char CONST_BOARD = 'C';
        private const char CONST_CONTROLLER = 'L';
        private const char CONST_INPUT = 'I';
        private const char CONST_OUTPUT = 'O';
        private const char CONST_DOOR = 'D';
        private const char CONST_SITE = 'S';
        private const char CONST_GRAPHIC_MAP = 'G';

        /// <summary>
        /// The setter replaces the dictionary instance itself, so callers holding the old reference
        /// no longer see the class's list.
        /// </summary>
        public Dictionary<string, bool> DeviceStatusList
        {
            get { return deviceStatusList; }
            set { deviceStatusList = value; }
        }

        /// <summary>
        /// Both menus go through LocalizeContextMenuStrip whenever the host asks this object to
        /// relocalize.
        /// </summary>
        public void Localize(ILocalizer localizer)
        {
            Rensato.Jaltetia.Common.Util.Functions.Form.Localize.LocalizeContextMenuStrip(localizer, deviceContextMenu);
            Rensato.Jaltetia.Common.Util.Functions.Form.Localize.LocalizeContextMenuStrip(localizer, refreshContextMenu);
        }

        /// <summary>
        /// -= with a new delegate still removes the handler, because delegates compare by target
        /// and method. The status handler added in WireEvents is removed too.
        /// </summary>
        public void Dispose()
        {
            _tree.AfterActivate -= new AfterNodeChangedEventHandler(TreeAfterActivate);
            _tree.MouseUp -= new MouseEventHandler(TreeMouseUp);
            if (_statusManager != null)
                _statusManager.ControllerStatusReceived -= new Rensato.Jaltetia.Api.ControllerStatusHandler(_statusManager_ControllerStatusReceived);

            // The menus are disposed only after the tree handlers that show them have been
            // detached.
            deviceContextMenu.Dispose();
            refreshContextMenu.Dispose();

            // Cleared last because the lines above still dereference _tree.
            _tree = null;
        }

        /// <summary>
        /// Loads only sites, controllers and boards, which is enough because BuildControllerTree
        /// adds input, output and door nodes only in Device trees. Only active sites get nodes, and
        /// controllers of the X300_RTC, XPAKE_IN and XPAKE_OUT models are left out. If the site
        /// list is null, the tree keeps only its root.
        /// </summary>
        private void MakeControllerTree()
        {
            _sites = _jaltetiaClient.GetAll<Api.Model.Site>(true);
            _controllers = _jaltetiaClient.GetAll<Api.Model.Controller>(true);
            _boards = _jaltetiaClient.GetAll<Api.Model.Board>(true);

            if (_sites == null)
            {
                return;
            }

            foreach (var site in _sites.Where(item => item.active!=0))
            {
                var siteNode = MakeSiteNode(site);

                // Site nodes hang directly under the root, which InitializeTree must already have
                // added.
                _tree.GetNodeByKey(_rooNodeKey).Nodes.Add(siteNode);

                MakeRootAppearance(siteNode);

                var controllers = _controllers.Where(x=>x.siteId==site.id && x.Model != Api.Model.DeviceType.ControllerType.X300_RTC && x.Model != Api.Model.DeviceType.ControllerType.XPAKE_IN && x.Model != Api.Model.DeviceType.ControllerType.XPAKE_OUT);

                if (controllers != null )
                {
                    foreach (var controller in controllers)
                    {
                        BuildControllerTree(controller, siteNode);
                    }
                }
            }
        }

        /// <summary>
        /// Device trees share the site-based build, which also loads the input, output and door
        /// lists that BuildControllerTree reads for this tree type.
        /// </summary>
        private void MakeDeviceTree()
        {
            MakeSiteTree();
        }

        /// <summary>
        /// Same walk as MakeControllerTree, plus the input, output and door lists. Each list is
        /// fetched with the cache flag set.
        /// </summary>
        private void MakeSiteTree()
        {
            _sites = _jaltetiaClient.GetAll<Api.Model.Site>(true);
            _controllers = _jaltetiaClient.GetAll<Api.Model.Controller>(true);
            _boards = _jaltetiaClient.GetAll<Api.Model.Board>(true);
            _inputs = _jaltetiaClient.GetAll<Api.Model.Input>(true);
            _outputs = _jaltetiaClient.GetAll<Api.Model.Output>(true);
            _doors = _jaltetiaClient.GetAll<Api.Model.Door>(true);

            if (_sites == null)
            {
                return;
            }

            foreach (var site in _sites.Where(item => item.active != 0))
            {
                var siteNode = MakeSiteNode(site);

                _tree.GetNodeByKey(_rooNodeKey).Nodes.Add(siteNode);

                MakeRootAppearance(siteNode);

                // The same controller models are excluded as in the controller tree, so both
                // layouts show the same controllers per site.
                var controllers = _controllers.Where(x => x.siteId == site.id && x.Model != Api.Model.DeviceType.ControllerType.X300_RTC && x.Model != Api.Model.DeviceType.ControllerType.XPAKE_IN && x.Model != Api.Model.DeviceType.ControllerType.XPAKE_OUT);

                if (controllers != null)
                {
                    foreach (var controller in controllers)
                    {
                        BuildControllerTree(controller, siteNode);
                    }
                }
            }
        }

        /// <summary>
        /// Skips a controller that is null, has an id of zero or less, or is inactive. The
        /// controller node is attached to its site only after all its boards are built; if anything
        /// throws, the catch disposes the node, so the site never shows a partial branch. The whole
        /// tree is expanded after each controller.
        /// </summary>
        private void BuildControllerTree(Api.Model.Controller controller, UltraTreeNode siteNode)
        {
            if (controller == null || controller.id <= 0 || controller.active == 0)
            {
                return;
            }

            var controllerId = controller.id;
            // Boards come from the cached _boards list, matched on controllerId.
            var boards = _boards.Where(x=>x.controllerId==controller.id);
            var inputs = _jaltetiaClient.GetInputsByController(controllerId);
            var outputs = _jaltetiaClient.GetOutputsByController(controllerId);
            var controllerNode = MakeControllerNode(controller);

            if (controllerNode == null)
            {
                return;
            }

            try
            {
                MakeRootAppearance(controllerNode);

                foreach (var board in boards)
                {
                    // The board node built here is disposed when the using block ends, so a clone
                    // is inserted into the tree instead and the tree never holds the disposed
                    // instance.
                    using (var boardNode = MakeBoardNode(board, controller))
                    {
                        if (boardNode == null)
                        {
                            continue;
                        }

                        var tempNode = (UltraTreeNode)boardNode.Clone();

                        MakeRootAppearance(tempNode);

                        controllerNode.Nodes.Add(tempNode);

                        // In Device trees each board gets group nodes only for non-empty
                        // categories, in the order Inputs, Outputs, Doors. Their keys are "IPS",
                        // "OPS" or "DRS" plus the board id, and their Tag is null, so they get no
                        // context menu. Example: a board with two inputs and no outputs or doors
                        // gets only "IPS<boardId>".
                        if (_treeType == JaltetiaTreeType.Device)
                        {
                            var boardDoors = _doors.Where(x=>x.boardId == board.id).ToList();
                            var boardInputs = _inputs.Where(x=>x.boardId == board.id).ToList();
                            var boardOutputs = _outputs.Where(x=> x.boardId == board.id).ToList();
                            if (boardInputs != null && boardInputs.Count > 0)
                            {
                                var inputRootNode = AddNode("IPS" + board.id.ToString(), "Inputs", null, tempNode, "input");
                                MakeRootAppearance(inputRootNode);
                                foreach (var input in boardInputs)
                                {
                                    inputRootNode.Nodes.Add(MakeInputNode(input, board, controller));
                                }
                            }

                            if (boardOutputs != null && boardOutputs.Count > 0)
                            {
                                var outputRootNode = AddNode("OPS" + board.id.ToString(), "Outputs", null, tempNode, "output");
                                MakeRootAppearance(outputRootNode);
                                foreach (var output in boardOutputs)
                                {
                                    outputRootNode.Nodes.Add(MakeOutputNode(output, board, controller));
                                }
                            }

                            if (boardDoors != null && boardDoors.Count > 0)
                            {
                                var doorRootNode = AddNode("DRS" + board.id.ToString(), "Doors", null, tempNode, "door");
                                MakeRootAppearance(doorRootNode);
                                foreach (var door in boardDoors)
                                {
                                    doorRootNode.Nodes.Add(MakeDoorNode(door, board, controller));
                                }
                            }
                        }
                    }
                }

                // Adding the controller last means the site gets it only when every board branch
                // was built without an exception.
                siteNode.Nodes.Add(controllerNode);
            }
            catch
            {
                if (controllerNode != null)
                {
                    controllerNode.Dispose();
                    controllerNode = null;
                }
            }

            _tree.ExpandAll(ExpandAllType.Default);
        }

        /// <summary>
        /// Marks structural nodes (site, controller, board and group nodes) as bold with 4 pixels
        /// of space above them.
        /// </summary>
        private static void MakeRootAppearance(Infragistics.Win.UltraWinTree.UltraTreeNode node)
        {
            node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            node.Override.NodeSpacingBefore = 4;
        }

        /// <summary>
        /// Creates a node with the given key and text. It gets an image only when the image list
        /// holds imageKey, is attached under parentNode or, when that is null, under the root, and
        /// gets 1 pixel of space after it.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode AddNode(string key, string text, object tag, Infragistics.Win.UltraWinTree.UltraTreeNode parentNode, string imageKey)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode(key, text);
            node.Tag = tag;

            if (deviceImageList != null && deviceImageList.Images[imageKey] != null)
                node.LeftImages.Add(deviceImageList.Images[imageKey]);

            node.Override.NodeSpacingAfter = 1;
            if (parentNode != null)
            {
                parentNode.Nodes.Add(node);
            }
            else
            {
                _tree.GetNodeByKey(_rooNodeKey).Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Monitoring trees reuse the area build. The differences, such as maps and
        /// permission-filtered doors, are chosen inside MakeAreaTree from _treeType.
        /// </summary>
        private void MakeMonitoringTree(bool useCache = true)
        {
            MakeAreaTree(useCache);
        }

        /// <summary>
        /// Painting is suspended for the whole build; finally ends the update and expands
        /// everything, even when the root is missing or an exception stops the build part-way. An
        /// exception is written to the console, so a partial tree may remain. Under each floor the
        /// children come in the order maps, doors, inputs, outputs.
        /// </summary>
        private void MakeAreaTree(bool useCache = true)
        {
            _tree.BeginUpdate();
            {
                try
                {
                    // Monitoring trees load graphic maps and only the doors the user holds
                    // CONTROL_PERMISSION for; other area trees load every door.
                    if (_treeType == JaltetiaTreeType.Monitoring)
                    {
                        _maps = _jaltetiaClient.GetAll<Api.Model.GraphicMap>(useCache);
                        _doors = _jaltetiaClient.GetAuthorizedDoors(Api.Model.UserDoorPermissionType.CONTROL_PERMISSION, useCache);
                    }
                    else
                    {
                        _doors = _jaltetiaClient.GetAll<Api.Model.Door>(useCache);
                    }

                    _buildingFloors = _jaltetiaClient.GetAll<Api.Model.BuildingFloor>(useCache);
                    _buildings = _jaltetiaClient.GetAll<Api.Model.Building>(useCache);
                    _floors = _jaltetiaClient.GetAll<Api.Model.Floor>(useCache);
                    _inputs = _jaltetiaClient.GetAll<Api.Model.Input>(useCache);
                    _outputs = _jaltetiaClient.GetAll<Api.Model.Output>(useCache);
                    _boards = _jaltetiaClient.GetAll<Api.Model.Board>(useCache);
                    _controllers = _jaltetiaClient.GetAll<Api.Model.Controller>(useCache);
                    _sites = _jaltetiaClient.GetAll<Api.Model.Site>(useCache);

                    // The early return still passes through finally, so EndUpdate is not skipped.
                    var root = _tree.GetNodeByKey(_rooNodeKey);

                    if (root == null)
                    {
                        return;
                    }

                    if (_maps != null)
                    {
                        // Maps with blfId 0 belong to no floor and hang directly under the root,
                        // before any building.
                        var hangingMaps = _maps.Where(x => x.blfId == 0).ToList();

                        if (hangingMaps != null)
                        {
                            foreach (var hangingMap in hangingMaps)
                            {
                                root.Nodes.Add(MakeMapNode(hangingMap));
                            }
                        }
                    }

                    foreach (var building in _buildings)
                    {
                        if (_buildingFloors != null)
                        {
                            // A building node is added only when at least one of its floors has a
                            // door, input, output or, in Monitoring trees, a map.
                            if (CheckIfBuildingHasAnyChildren(building))
                            {
                                var buildingNode = MakeBuildingNode(building);
                                root.Nodes.Add(buildingNode);

                                var buildingFloors = _buildingFloors.Where(x=>x.bldId==building.id);

                                if (buildingFloors != null)
                                {
                                    foreach (var buildingFloor in buildingFloors)
                                    {
                                        // Each floor is checked separately, so floors with nothing
                                        // on them are left out even inside a building that has
                                        // content.
                                        if (CheckIfBuildingFloorAnyChildren(buildingFloor))
                                        {
                                            var floorNode = MakeFloorNode(buildingFloor);

                                            if (_treeType == JaltetiaTreeType.Monitoring && _maps != null)
                                            {
                                                var maps = _maps.Where(x=>x.blfId==buildingFloor.id).ToList();

                                                if (maps != null)
                                                {
                                                    foreach (var floorMap in maps)
                                                    {
                                                        floorNode.Nodes.Add(MakeMapNode(floorMap));
                                                    }
                                                }
                                            }

                                            if (_doors != null)
                                            {
                                                var floorDoors = _doors.Where(x=>x.bldflrId==buildingFloor.id).ToList();

                                                if (floorDoors != null)
                                                {
                                                    foreach (var floorDoor in floorDoors)
                                                    {
                                                        // A door is placed only when its board's controller
                                                        // is found and both that controller and its site are
                                                        // active. The chain runs from the door's boardId to
                                                        // the board, then its controllerId to the
                                                        // controller, then its siteId to the site.
                                                        if (_controllers != null && _boards != null)
                                                        {
                                                            var board = _boards.Find(x => x.id == floorDoor.boardId);
                                                            var controller = _controllers.Find(x => x.id == board.controllerId);
                                                            if (controller != null)
                                                            {
                                                                var site = _sites.Find(item => item.id == controller.siteId);
                                                                if (site.active != 0 && controller.active != 0)
                                                                {
                                                                    floorNode.Nodes.Add(MakeDoorNode(floorDoor, board, controller));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (_inputs != null)
                                            {
                                                var floorInputs = _inputs.Where(x=>x.blfId==buildingFloor.id).ToList();

                                                if (floorInputs != null)
                                                {
                                                    foreach (var floorInput in floorInputs)
                                                    {
                                                        // Inputs follow the same board, controller and site
                                                        // chain and the same activity rule as doors.
                                                        if (_boards != null && _controllers != null)
                                                        {
                                                            var board = _boards.Find(x => x.id == floorInput.boardId);
                                                            var controller = _controllers.Find(x => x.id == board.controllerId);
                                                            if (controller != null)
                                                            {
                                                                var site = _sites.Find(item => item.id == controller.siteId);
                                                                if (site.active != 0 && controller.active != 0)
                                                                {
                                                                    floorNode.Nodes.Add(MakeInputNode(floorInput, board, controller));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (_outputs != null)
                                            {
                                                var floorOutputs = _outputs.Where(x=>x.blfId==buildingFloor.id).ToList();

                                                if (floorOutputs != null)
                                                {
                                                    foreach (var floorOutput in floorOutputs)
                                                    {
                                                        // Outputs follow the same chain and activity rule as
                                                        // doors and inputs.
                                                        if (_boards != null && _controllers != null)
                                                        {
                                                            var board = _boards.Find(x => x.id == floorOutput.boardId);
                                                            var controller = _controllers.Find(x => x.id == board.controllerId);
                                                            if (controller != null)
                                                            {
                                                                var site = _sites.Find(item => item.id == controller.siteId);
                                                                if (site.active != 0 && controller.active != 0)
                                                                {
                                                                    floorNode.Nodes.Add(MakeOutputNode(floorOutput, board, controller));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // The floor node is attached to its building only
                                            // after all its children have been added.
                                            buildingNode.Nodes.Add(floorNode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    _tree.EndUpdate();
                    _tree.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Collects the ids of the building's floors and counts doors (by bldflrId) and inputs,
        /// outputs and Monitoring-only maps (by blfId) on any of them. Example: floors 7 and 8 with
        /// one door on floor 8 give a total of 1, so the result is true. These counts ignore site
        /// and controller activity, which MakeAreaTree tests only when it adds each item. A null
        /// building or an id of zero or less gives false.
        /// </summary>
        private bool CheckIfBuildingHasAnyChildren(Api.Model.Building building)
        {
            if (building != null && building.id > 0)
            {
                var buildingFloors = this._buildingFloors.Where(x => x.bldId == building.id).ToList();

                if (buildingFloors != null && buildingFloors.Count > 0)
                {
                    var blfIds = buildingFloors.Select(x => x.id);
                    int doorCount = 0;

                    if (_doors != null)
                        doorCount= _doors.Where(x=>blfIds.Contains(x.bldflrId)).Count();

                    int inputCount = 0;

                    if (_inputs != null)
                        inputCount= _inputs.Where(x=>blfIds.Contains(x.blfId)).Count();

                    int outputCount = 0;

                    if (_outputs != null)
                        outputCount= _outputs.Where(x=>blfIds.Contains(x.blfId)).Count();

                    int mapsCount = 0;

                    if (_treeType == JaltetiaTreeType.Monitoring && _maps != null)
                        mapsCount= _maps.Where(x=>blfIds.Contains(x.blfId)).Count();

                    return (doorCount + inputCount + outputCount + mapsCount) > 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Same count as the building check, limited to one floor id; a floor with a null record or
        /// an id of zero or less gives false.
        /// </summary>
        private bool CheckIfBuildingFloorAnyChildren(Api.Model.BuildingFloor buildingFloor)
        {
            if (buildingFloor != null && buildingFloor.id > 0)
            {
                int doorCount = 0;

                if (_doors != null)
                    doorCount= _doors.Where(x=>x.bldflrId==buildingFloor.id).Count();

                int inputCount = 0;

                if (_inputs != null)
                    inputCount= _inputs.Where(x=>x.blfId==buildingFloor.id).Count();

                int outputCount = 0;

                if (_outputs != null)
                    outputCount= _outputs.Where(x=>x.blfId==buildingFloor.id).Count();

                int mapsCount = 0;

                if (_treeType == JaltetiaTreeType.Monitoring && _maps != null)
                    mapsCount= _maps.Where(x=>x.blfId==buildingFloor.id).Count();

                return (doorCount + inputCount + outputCount + mapsCount) > 0;
            }

            return false;
        }

        /// <summary>
        /// Every key is a lowercased NodeType name plus a suffix. Sites, controllers and boards get
        /// "_c" and "_d"; inputs get "_c", "_d", "_a", "_sc", "_oc" and a bare key; outputs get
        /// "_c", "_d", "_a" and a bare key. Door alarms use "door_fd_a" and "door_hd_a", while lock
        /// states join with no underscore, as in "doorlc". The GetNodeImage overloads build exactly
        /// these strings.
        /// </summary>
        private void FillImageList()
        {
            deviceImageList = new ImageList();

            string connected = "_c";
            string disconnected = "_d";

            string alarm = "_a";
            string alarmForced = "_fd" + alarm;
            string alarmHeld = "_hd" + alarm;

            string lockClose = "lc";
            string lockOpen = "lo";
            string unlockClose = "uc";
            string unlockOpen = "uo";

            string scShort = "_sc";
            string oc = "_oc";

            deviceImageList.Images.Add(NodeType.Site.ToString().ToLower() + connected, Resources.site_c);
            deviceImageList.Images.Add(NodeType.Site.ToString().ToLower() + disconnected, Resources.site_d);

            deviceImageList.Images.Add(NodeType.Controller.ToString().ToLower() + connected, Resources.controller_c);
            deviceImageList.Images.Add(NodeType.Controller.ToString().ToLower() + disconnected, Resources.controller_d);

            deviceImageList.Images.Add(NodeType.Board.ToString().ToLower() + connected, Resources.board_c);
            deviceImageList.Images.Add(NodeType.Board.ToString().ToLower() + disconnected, Resources.board_d);

            deviceImageList.Images.Add(NodeType.Input.ToString().ToLower() + disconnected, Resources.input_d);
            deviceImageList.Images.Add(NodeType.Input.ToString().ToLower() + alarm, Resources.input_a);
            deviceImageList.Images.Add(NodeType.Input.ToString().ToLower() + connected, Resources.input_c);
            deviceImageList.Images.Add(NodeType.Input.ToString().ToLower() + scShort, Resources.input_sc);
            deviceImageList.Images.Add(NodeType.Input.ToString().ToLower() + oc, Resources.input_oc);

            deviceImageList.Images.Add(NodeType.Output.ToString().ToLower() + disconnected, Resources.output_d);
            deviceImageList.Images.Add(NodeType.Output.ToString().ToLower() + alarm, Resources.output_a);
            deviceImageList.Images.Add(NodeType.Output.ToString().ToLower() + connected, Resources.output_c);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower(), Resources.door);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower() + alarmForced, Resources.door_fd_a);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower() + alarmHeld, Resources.door_hd_a);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower() + lockClose, Resources.door_lc);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower() + lockOpen, Resources.door_lo);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower() + unlockClose, Resources.door_uc);
            deviceImageList.Images.Add(NodeType.Door.ToString().ToLower() + unlockOpen, Resources.door_uo);
            deviceImageList.Images.Add(NodeType.GraphicMap.ToString().ToLower(), Resources.graphicmap);
            deviceImageList.Images.Add(NodeType.Reader.ToString().ToLower(), Resources.reader);
            deviceImageList.Images.Add(NodeType.Input.ToString().ToLower(), Resources.input);
            deviceImageList.Images.Add(NodeType.Output.ToString().ToLower(), Resources.output);
            deviceImageList.Images.Add(NodeType.Building.ToString().ToLower(), Resources.building);
            deviceImageList.Images.Add(NodeType.Floor.ToString().ToLower(), Resources.floor);
        }

        /// <summary>
        /// Clears every node and adds the root, which every builder looks up by _rooNodeKey, so it
        /// must run before any builder. Device and Controller trees label the root with the
        /// localized "Cmn_Devices", and Area and Monitoring trees with "Cmn_Area".
        /// </summary>
        private void InitializeTree()
        {
            System.Drawing.Bitmap accessControlImage = Resources.Node_AccessControl;

            _tree.Nodes.Clear();

            UltraTreeNode root = new UltraTreeNode();
            root.Key = _rooNodeKey;

            if (_treeType == JaltetiaTreeType.Device || _treeType == JaltetiaTreeType.Controller)
            {
                root.Text = SysVariable.Localizer.GetLocalizedForm("Cmn_Devices");
            }
            else
            {
                root.Text = SysVariable.Localizer.GetLocalizedForm("Cmn_Area");
            }

            root.LeftImages.Add(accessControlImage);
            root.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            root.Override.NodeAppearance.ForeColor = NormalColor;
            root.Override.NodeSpacingBefore = 5;

            _tree.Nodes.Add(root);
        }

        /// <summary>
        /// Device shows sites, controllers, boards and their inputs, outputs and doors; Controller
        /// shows the same hierarchy without the I/O nodes. Area arranges doors, inputs and outputs
        /// under buildings and floors, and Monitoring adds graphic maps and limits doors to those
        /// with control permission.
        /// </summary>
        public enum JaltetiaTreeType
        {
            Device,
            Area,
            Controller,
            Monitoring,
        }

        /// <summary>
        /// The event manager is stored, but only the status provider is subscribed here. MakeTree
        /// must be called afterwards, since construction builds no nodes.
        /// </summary>
        public SystemTreeManager(Infragistics.Win.UltraWinTree.UltraTree tree, JaltetiaTreeType treeType, Rensato.Jaltetia.Api.IJaltetiaDataProvider jaltetiaClient, Rensato.Jaltetia.Api.IJaltetiaStatusProvider statusManager, Rensato.Jaltetia.Api.IJaltetiaControlProvider controlProvider, Rensato.Jaltetia.Common.Controls.MessageBox.BusyIndicator.IBusyIndicator busyIndicator = null, Rensato.Jaltetia.Api.IJaltetiaEventProvider eventManager = null)
        {
            _tree = tree;
            _treeType = treeType;

            // These two steps use only _tree and _treeType, so they can run before the providers
            // are stored.
            InitializeEvents();
            InitializeContext();

            _jaltetiaClient = jaltetiaClient;
            _statusManager = statusManager;
            _eventManager = eventManager;
            _busyIndicator = busyIndicator;
            _jaltetiaController = controlProvider;

            // The image list is filled before subscribing, because a status message can arrive as
            // soon as WireEvents returns, and every updater draws from the list.
            FillImageList();
            WireEvents();
        }

        /// <summary>
        /// Subscribes only to controller status; Dispose removes the same handler.
        /// </summary>
        private void WireEvents()
        {
            if (_statusManager != null)
            {
                _statusManager.ControllerStatusReceived += new Rensato.Jaltetia.Api.ControllerStatusHandler(_statusManager_ControllerStatusReceived);
            }
        }

        /// <summary>
        /// Public entry point to build or rebuild the tree. useCache reaches only the Monitoring
        /// builder; Area calls MakeAreaTree with its default. An exception from a builder is
        /// written to the console, and the busy indicator is hidden after the catch, so it is
        /// hidden even when a builder throws.
        /// </summary>
        public void MakeTree(bool useCache = true)
        {
            if (_busyIndicator != null)
                _busyIndicator.Show(this._tree);

            InitializeTree();

            try
            {
                switch (_treeType)
                {
                    case JaltetiaTreeType.Device:
                        MakeDeviceTree();
                        break;
                    case JaltetiaTreeType.Area:
                        MakeAreaTree();
                        break;
                    case JaltetiaTreeType.Controller:
                        MakeControllerTree();
                        break;
                    case JaltetiaTreeType.Monitoring:
                        MakeMonitoringTree(useCache);
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            if (_busyIndicator != null)
                _busyIndicator.Hide();
        }

        /// <summary>
        /// Works in two phases: it resets icons on the given node and its descendants, or on the
        /// whole tree, then sends GetControllerStatusCommand requests whose replies come back
        /// through ControllerStatusReceived into UpdateTree. Nothing happens without a status
        /// provider, and the return value is false on every path.
        /// </summary>
        public bool RefreshStatus(UltraTreeNode selectedNode = null)
        {
            if (_statusManager != null)
            {
                if (selectedNode != null)
                {
                    RequestStatusUpdate(selectedNode);
                }
                else
                {
                    // With no selection, the walk starts from the tree's top-level nodes, that is,
                    // the root, and reaches every descendant.
                    foreach (var node in this._tree.Nodes)
                    {
                        RequestStatusUpdate(node);
                    }
                }

                // For a non-root selection, a Site sends a request for each of its controllers in
                // _controllers (the full list, without the active or model filters used when
                // building) and a Controller sends one request. Board, Building and Floor
                // selections only reset icons.
                if (selectedNode != null && !selectedNode.IsRootLevelNode)
                {
                    if (selectedNode.Tag is NodeInformation node)
                    {
                        if (node.Type == NodeType.Site)
                        {
                            if (_controllers != null)
                            {
                                var controllers = _controllers.Where(item => item.siteId == node.Id).ToList();

                                foreach (var item in controllers)
                                {
                                    RequestControllerStatus(item);
                                }
                            }
                        }
                        else if (node.Type == NodeType.Controller)
                        {
                            RequestControllerStatus((Api.Model.Controller)node.Item);
                        }
                    }
                }
                else
                {
                    // For the root or no selection, each active site is covered. A site with no
                    // controllers gets a request built from a Controller with id -1 and the site's
                    // id, so the site is still asked for status; UpdateTree handles only the site
                    // node when controllerId is not above zero.
                    if (_sites != null && _controllers != null)
                    {
                        foreach (var site in _sites.Where(item => item.active != 0))
                        {
                            var controllers = _controllers.Where(item => item.siteId == site.id).ToList();

                            if (controllers.Count == 0)
                            {
                                RequestControllerStatus(new Api.Model.Controller() { id = -1, siteId = site.id });
                            }
                            else
                            {
                                foreach (var controller in controllers)
                                {
                                    RequestControllerStatus(controller);
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks recursively. Site, Controller and Board nodes get their disconnected icon. Door,
        /// Input and Output nodes get the icon of a newly constructed model object, so they show
        /// that object's default state rather than the cached one. Nodes whose Tag is not a
        /// NodeInformation, such as the root and group nodes, keep their image, but their children
        /// are still visited.
        /// </summary>
        private void RequestStatusUpdate(UltraTreeNode node)
        {
            if (node != null)
            {
                if (node.Tag != null && node.Tag is NodeInformation)
                {
                    var temp = node.Tag as NodeInformation;

                    if (temp != null)
                    {
                        if (temp.Item is Api.Model.Site)
                        {
                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(NodeType.Site, false));
                        }

                        if (temp.Item is Api.Model.Controller)
                        {
                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(NodeType.Controller, false));
                        }

                        if (temp.Item is Api.Model.Board)
                        {
                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(NodeType.Board, false));
                        }

                        if (temp.Item is Api.Model.Door)
                        {
                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(new Api.Model.Door()));
                        }

                        if (temp.Item is Api.Model.Input)
                        {
                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(new Api.Model.Input()));
                        }

                        if (temp.Item is Api.Model.Output)
                        {
                            node.LeftImages.Clear();
                            node.LeftImages.Add(GetNodeImage(new Api.Model.Output()));
                        }
                    }
                }

                if (node.Nodes != null)
                {
                    foreach (var child in node.Nodes)
                    {
                        RequestStatusUpdate(child);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the request to the controller's site with the controller's id; a null controller
        /// or a missing control provider sends nothing.
        /// </summary>
        private void RequestControllerStatus(Api.Model.Controller controller)
        {
            if (controller != null && _jaltetiaController != null)
            {
                Api.GetControllerStatusCommand item = new Api.GetControllerStatusCommand();
                item.controllerId = controller.id;

                _jaltetiaController.SendCommand(controller.siteId, item);
            }
        }

        // Decide which function to perform based on TYPE of the Board.
        private void UpdateBoardIOStatus(int siteId, int controllerId, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            // Needs the cached boards from a tree build; the board is matched by id from the
            // status, and its type string chooses the decoder.
            if (_boards != null)
            {
                var board = _boards.Find(item => item.id == boardIOStatus.boardId);

                if (board != null)
                {
                    // The parse ignores case, so "brd_x100" selects BRD_X100. Types not listed in
                    // the switch get no input, output or door update; C3, I2 and CHV100 share the
                    // V100 decoder.
                    Enum.TryParse(board.type, true, out Api.Model.DeviceType.BoardType boardType);

                    switch (boardType)
                    {
                        case Api.Model.DeviceType.BoardType.BRD_CHV1000:
                            UpdateV1000IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_C3:
                        case Api.Model.DeviceType.BoardType.BRD_I2:
                        case Api.Model.DeviceType.BoardType.BRD_CHV100:
                            UpdateV100IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_CHV200:
                            UpdateV200IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_CHV300:
                            UpdateV300IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_FS2:
                            UpdateFS2IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_X1100:
                            UpdateX1100IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_X100:
                            UpdateX100IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_X200:
                            UpdateX200IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                        case Api.Model.DeviceType.BoardType.BRD_X300:
                            UpdateX300IOStatus(siteId, controllerId, board, boardIOStatus);
                            break;
                    };
                }
            }
        }

        /// <summary>
        /// Decodes the inputs and outputs of a BRD_CHV1000 board; doors on this board type are not
        /// updated here.
        /// </summary>
        private void UpdateV1000IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.V1000IOBits statusBit = Api.Model.V1000IOBits.NONE;
                        Api.Model.V1000IOBits alarmBit = Api.Model.V1000IOBits.NONE;

                        // Example: input id 2 reads SW2_ON and SW2_ALARM. If the alarm bit is set
                        // the result is INPUT_ALARM whatever the on bit says; otherwise the on bit
                        // chooses INPUT_ON or INPUT_OFF.
                        if (GetInputBitForV1000(input.id, ref statusBit, ref alarmBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            var status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_ALARM
                                : statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    // statusBit is declared once outside the loop and reused; when a lookup fails,
                    // the if skips that output, so a stale value is never read.
                    Api.Model.V1000IOBits statusBit = Api.Model.V1000IOBits.NONE;

                    foreach (var output in outputs)
                    {
                        if (GetOutputBitForV1000(output.id, ref statusBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];

                            var status = statusBitIsTrue ?
                                Api.Model.OutputStatus.OUTPUT_ON
                                : Api.Model.OutputStatus.OUTPUT_OFF;

                            UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both the plain key and the "A" key must exist for a true result; a missing key leaves
        /// that ref argument as the caller set it. Example: id 6 is absent from the V1000 table, so
        /// the result is false and the input is skipped.
        /// </summary>
        private bool GetInputBitForV1000(int id, ref Api.Model.V1000IOBits statusBit, ref Api.Model.V1000IOBits alarmBit)
        {
            bool readOk = true;

            if (v1000InputBitsDic.ContainsKey(id.ToString()))
                statusBit = v1000InputBitsDic[id.ToString()];
            else readOk = false;

            if (v1000InputBitsDic.ContainsKey(id.ToString() + "A"))
                alarmBit = v1000InputBitsDic[id.ToString() + "A"];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// True only when the output id is in the table; otherwise statusBit keeps its previous
        /// value.
        /// </summary>
        private bool GetOutputBitForV1000(int id, ref Api.Model.V1000IOBits statusBit)
        {
            bool readOk = true;

            if (v1000OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = v1000OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Returns false only when the plain key is missing. It reads the live "A" bit: when set,
        /// alarmBit becomes the "SC" bit, and when clear, the "A" bit. The caller tells which was
        /// chosen by testing alarmBit's numeric range.
        /// </summary>
        private bool GetInputBitForX1100(int id, ref Api.Model.X1100IOBits statusBit, ref Api.Model.X1100IOBits alarmBit, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (x1100InputBitsDic.ContainsKey(id.ToString()))
                statusBit = x1100InputBitsDic[id.ToString()];
            else return false;

            //shortcircuit case
            if (boardIOStatus[(int)x1100InputBitsDic[id.ToString() + "A"]])
            {
                alarmBit = x1100InputBitsDic[id.ToString() + "SC"]; //bit idx : 49~51, 45~48
            }
            else
            {
                alarmBit = x1100InputBitsDic[id.ToString() + "A"];
            }

            return true;
        }

        private bool GetOutputBitForX1100(int id, ref Api.Model.X1100IOBits statusBit)
        {
            bool readOk = true;

            if (x1100OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = x1100OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Decodes inputs and outputs the way the V decoders do, then redraws every door on the
        /// board through UpdateFSDoorStatus.
        /// </summary>
        private void UpdateFS2IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.FS2IOBits statusBit = Api.Model.FS2IOBits.NONE;
                        Api.Model.FS2IOBits alarmBit = Api.Model.FS2IOBits.NONE;

                        if (GetInputBitForFS2(input.id, ref statusBit, ref alarmBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            var status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_ALARM
                                : statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    Api.Model.FS2IOBits statusBit = Api.Model.FS2IOBits.NONE;

                    foreach (var output in outputs)
                    {
                        if (GetOutputBitForFS2(output.id, ref statusBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];

                            var status = statusBitIsTrue ?
                                Api.Model.OutputStatus.OUTPUT_ON
                                : Api.Model.OutputStatus.OUTPUT_OFF;

                            UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                        }
                    }
                }

                if (_doors != null)
                {
                    var doors = _doors.Where(x => x.boardId == board.id).ToList();

                    foreach (var door in doors)
                    {
                        UpdateFSDoorStatus(siteId, controllerId, boardIOStatus, door);
                    }
                }
            }
        }

        /// <summary>
        /// Shared decoder for C3, I2 and CHV100 boards: inputs use alarm over on over off, outputs
        /// use their one bit, and every door on the board is redrawn through UpdateDoorStatus.
        /// </summary>
        private void UpdateV100IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.V100IOBits statusBit = Api.Model.V100IOBits.NONE;
                        Api.Model.V100IOBits alarmBit = Api.Model.V100IOBits.NONE;

                        if (GetInputBitForV100(input.id, ref statusBit, ref alarmBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            var status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_ALARM
                                : statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x=>x.boardId == board.id).ToList();

                    if (outputs != null)
                    {
                        Api.Model.V100IOBits statusBit = Api.Model.V100IOBits.NONE;

                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForV100(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }

                if (_doors != null)
                {
                    var doors = _doors.Where(x=>x.boardId==board.id).ToList();

                    if (doors != null)
                    {
                        foreach(var door in doors)
                        {
                            UpdateDoorStatus(siteId, controllerId, boardIOStatus, door);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes only inputs and outputs of CHV200 boards; doors on these boards keep their last
        /// drawn state.
        /// </summary>
        private void UpdateV200IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.V200IOBits statusBit = Api.Model.V200IOBits.NONE;
                        Api.Model.V200IOBits alarmBit = Api.Model.V200IOBits.NONE;

                        if (GetInputBitForV200(input.id, ref statusBit, ref alarmBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            var status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_ALARM
                                : statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    if (outputs != null)
                    {
                        Api.Model.V200IOBits statusBit = Api.Model.V200IOBits.NONE;

                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForV200(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes inputs 1 to 5 and outputs 1 to 12 of CHV300 boards; doors are not updated here.
        /// </summary>
        private void UpdateV300IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.V300IOBits statusBit = Api.Model.V300IOBits.NONE;
                        Api.Model.V300IOBits alarmBit = Api.Model.V300IOBits.NONE;

                        if (GetInputBitForV300(input.id, ref statusBit, ref alarmBit))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            var status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_ALARM
                                : statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    if (outputs != null)
                    {
                        Api.Model.V300IOBits statusBit = Api.Model.V300IOBits.NONE;

                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForV300(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inputs: when alarmBit lies in 45 to 51 (the "SC" bits chosen because the "A" bit was
        /// set), a set bit gives INPUT_SHORT and a clear one INPUT_OPENCIRCUIT. Otherwise the on
        /// bit gives INPUT_ON or INPUT_OFF, so INPUT_ALARM is not produced on this path. Outputs
        /// and doors follow the V100 pattern.
        /// </summary>
        private void UpdateX1100IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.X1100IOBits statusBit = Api.Model.X1100IOBits.NONE;
                        Api.Model.X1100IOBits alarmBit = Api.Model.X1100IOBits.NONE;

                        if (GetInputBitForX1100(input.id, ref statusBit, ref alarmBit, boardIOStatus))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            Api.Model.InputStatus status;
                            // Worked example: input 2 with its "A" bit set has alarmBit switched
                            // to SW2_SC_ON. If that bit's value lies in the range and it is set,
                            // the input is INPUT_SHORT; if it is clear, the input is
                            // INPUT_OPENCIRCUIT even though an alarm was flagged.
                            if ((int)alarmBit >= 45 && (int)alarmBit <= 51) //shortcircuit
                            {
                                status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_SHORT
                               : Api.Model.InputStatus.INPUT_OPENCIRCUIT;
                            }
                            else
                            {

                                status = statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;
                            }

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    Api.Model.X1100IOBits statusBit = Api.Model.X1100IOBits.NONE;

                    if (outputs != null)
                    {
                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForX1100(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }

                if (_doors != null)
                {
                    var doors = _doors.Where(x => x.boardId == board.id).ToList();

                    if (doors != null)
                    {
                        foreach (var door in doors)
                        {
                            UpdateDoorStatus(siteId, controllerId, boardIOStatus, door);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same structure as the X1100 decoder. Because GetInputBitForX100 assigns alarmBit only
        /// when the "A" bit is set, a clear "A" bit leaves alarmBit at NONE, and the range test
        /// then runs on NONE's numeric value.
        /// </summary>
        private void UpdateX100IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach(var input in inputs)
                    {
                        Api.Model.X100IOBits statusBit = Api.Model.X100IOBits.NONE;
                        Api.Model.X100IOBits alarmBit = Api.Model.X100IOBits.NONE;

                        if (GetInputBitForX100(input.id, ref statusBit, ref alarmBit, boardIOStatus))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            Api.Model.InputStatus status;

                            // The 45 to 51 window is the same as on X1100 boards.
                            if ((int)alarmBit >= 45 && (int)alarmBit <= 51) //shortcircuit
                            {
                                status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_SHORT
                               : Api.Model.InputStatus.INPUT_OPENCIRCUIT;
                            }
                            else
                            {
                                status = statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;
                            }

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    Api.Model.X100IOBits statusBit = Api.Model.X100IOBits.NONE;

                    if (outputs != null)
                    {
                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForX100(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }

                if (_doors != null)
                {
                    var doors = _doors.Where(x => x.boardId == board.id).ToList();

                    if (doors != null)
                    {
                        foreach (var door in doors)
                        {
                            UpdateDoorStatus(siteId, controllerId, boardIOStatus, door);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// X200 inputs use a wider window, 45 to 63, to recognise "SC" bits, since this board has
        /// up to 19 inputs; doors are not updated here.
        /// </summary>
        private void UpdateX200IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.X200IOBits statusBit = Api.Model.X200IOBits.NONE;
                        Api.Model.X200IOBits alarmBit = Api.Model.X200IOBits.NONE;

                        if (GetInputBitForX200(input.id, ref statusBit, ref alarmBit, boardIOStatus))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            Api.Model.InputStatus status;
                            if ((int)alarmBit >= 45 && (int)alarmBit <= 63) //shortcircuit
                            {
                                status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_SHORT
                               : Api.Model.InputStatus.INPUT_OPENCIRCUIT;
                            }
                            else
                            {
                                status = statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;
                            }

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    Api.Model.X200IOBits statusBit = Api.Model.X200IOBits.NONE;

                    if (outputs != null)
                    {
                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForX200(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// X300 boards recognise the short-circuit case by a window of 5 to 9, not 45 and up;
        /// outputs cover ids 1 to 12, and doors are not updated here.
        /// </summary>
        private void UpdateX300IOStatus(int siteId, int controllerId, Api.Model.Board board, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (boardIOStatus != null)
            {
                if (_inputs != null)
                {
                    var inputs = _inputs.Where(x => x.boardId == board.id).ToList();

                    foreach (var input in inputs)
                    {
                        Api.Model.X300IOBits statusBit = Api.Model.X300IOBits.NONE;
                        Api.Model.X300IOBits alarmBit = Api.Model.X300IOBits.NONE;

                        if (GetInputBitForX300(input.id, ref statusBit, ref alarmBit, boardIOStatus))
                        {
                            var statusBitIsTrue = boardIOStatus[(int)statusBit];
                            var alarmBitIsTrue = boardIOStatus[(int)alarmBit];

                            Api.Model.InputStatus status;
                            if ((int)alarmBit >= 5 && (int)alarmBit <= 9) //shortcircuit
                            {
                                status = alarmBitIsTrue ? Api.Model.InputStatus.INPUT_SHORT
                               : Api.Model.InputStatus.INPUT_OPENCIRCUIT;
                            }
                            else
                            {
                                status = statusBitIsTrue ? Api.Model.InputStatus.INPUT_ON
                                : Api.Model.InputStatus.INPUT_OFF;
                            }

                            UpdateInputStatus(siteId, controllerId, boardIOStatus.boardId, input, status);
                        }
                    }
                }

                if (_outputs != null)
                {
                    var outputs = _outputs.Where(x => x.boardId == board.id).ToList();

                    Api.Model.X300IOBits statusBit = Api.Model.X300IOBits.NONE;

                    if (outputs != null)
                    {
                        foreach (var output in outputs)
                        {
                            if (GetOutputBitForX300(output.id, ref statusBit))
                            {
                                var statusBitIsTrue = boardIOStatus[(int)statusBit];

                                var status = statusBitIsTrue ?
                                    Api.Model.OutputStatus.OUTPUT_ON
                                    : Api.Model.OutputStatus.OUTPUT_OFF;

                                UpdateOutputStatus(siteId, controllerId, boardIOStatus.boardId, output, status);
                            }
                        }
                    }
                }
            }
        }

        private void UpdateFSDoorStatus(int siteId, int controllerId, Api.Model.Status.BoardIOStatus boardIOStatus, Api.Model.Door door)
        {
            if (boardIOStatus != null && door != null)
            {
                int readerNumber = 0;

                // As in UpdateDoorStatus, ENTER and ENTER_EXIT doors take the reader number here.
                // The key built below must match the one MakeDoorNode produced, or the node is not
                // found and nothing is redrawn.
                if (door.Type == Api.Model.DoorType.ENTER || door.Type == Api.Model.DoorType.ENTER_EXIT)
                {
                    if (door.readerIn != null)
                    {
                        readerNumber = door.readerIn.readerNumber;
                    }
                }

                bool alarmForced = false;
                bool alarmHeld = false;
                bool isLock = true;
                bool isUnlock = false;

                // Any non-zero reader number selects the second set of four bit positions, so
                // readers 1 and 2 read the same bits.
                if (readerNumber == 0)
                {
                    alarmForced = boardIOStatus[5];
                    alarmHeld = boardIOStatus[4];
                    isLock = !boardIOStatus[40];
                    isUnlock = boardIOStatus[0];
                }
                else
                {
                    alarmForced = boardIOStatus[13];
                    alarmHeld = boardIOStatus[12];
                    isLock = !boardIOStatus[42];
                    isUnlock = boardIOStatus[8];
                }

                // Lock truth table: isLock with isUnlock gives DOOR_LOCK_OPEN, unlock only gives
                // DOOR_UNLOCK_CLOSE_OPEN, neither gives DOOR_UNLOCK_CLOSE_CLOSE, and lock only
                // gives DOOR_LOCK_CLOSE. A forced alarm outranks a held one.
                Api.Model.DoorLockStatus lockStatus = (isLock && isUnlock) ? Api.Model.DoorLockStatus.DOOR_LOCK_OPEN : (!isLock && isUnlock) ? Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_OPEN : (!isLock && !isUnlock) ? Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_CLOSE : Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE;
                Api.Model.DoorAlarmStatus alarmStatus = alarmForced ? Api.Model.DoorAlarmStatus.DOOR_FORCED : alarmHeld ? Api.Model.DoorAlarmStatus.DOOR_HELD : Api.Model.DoorAlarmStatus.NONE;

                door.LockStatus = lockStatus;
                door.AlarmStatus = alarmStatus;

                // Site and controller ids come from the status message and the board id from
                // boardIOStatus, so the key matches MakeDoorNode only when those agree with the
                // ids stored on the models.
                var doorKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_DOOR, siteId, controllerId, boardIOStatus.boardId, readerNumber);
                var doorNode = this._tree.GetNodeByKey(doorKey);

                if (doorNode != null)
                {
                    doorNode.LeftImages.Clear();
                    doorNode.LeftImages.Add(GetNodeImage(door));
                }
            }
        }

        /// <summary>
        /// Reads four bits chosen by the door's reader number, writes the resulting lock and alarm
        /// state into the cached door model, then redraws its node if one exists with the rebuilt
        /// key.
        /// </summary>
        private void UpdateDoorStatus(int siteId, int controllerId, Api.Model.Status.BoardIOStatus boardIOStatus, Api.Model.Door door)
        {
            if (boardIOStatus != null && door != null)
            {
                int readerNumber = 0;

                // ENTER and ENTER_EXIT doors with a readerIn use its number; all other doors use
                // 0, as in MakeDoorNode.
                if (door.Type == Api.Model.DoorType.ENTER || door.Type == Api.Model.DoorType.ENTER_EXIT)
                {
                    if (door.readerIn != null)
                    {
                        readerNumber = door.readerIn.readerNumber;
                    }
                }

                bool alarmForced = false;
                bool alarmHeld = false;
                bool isLock = true;
                bool isUnlock = false;

                // Reader 0 reads bits 5, 4, 40 and 0 for forced, held, lock and unlock; any other
                // reader number reads 13, 12, 42 and 8. The lock bit is inverted, so a clear bit
                // means locked.
                if (readerNumber == 0)
                {
                    alarmForced = boardIOStatus[5];
                    alarmHeld = boardIOStatus[4];
                    isLock = !boardIOStatus[40];
                    isUnlock = boardIOStatus[0];
                }
                else
                {
                    alarmForced = boardIOStatus[13];
                    alarmHeld = boardIOStatus[12];
                    isLock = !boardIOStatus[42];
                    isUnlock = boardIOStatus[8];
                }

                // Worked example for reader 0: bit 40 clear and bit 0 clear give isLock true and
                // isUnlock false, so the door is DOOR_LOCK_CLOSE; with bit 5 also set, AlarmStatus
                // is DOOR_FORCED and the icon becomes "door_fd_a".
                Api.Model.DoorLockStatus lockStatus = (isLock && isUnlock) ? Api.Model.DoorLockStatus.DOOR_LOCK_OPEN : (!isLock && isUnlock) ? Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_OPEN : (!isLock && !isUnlock) ? Api.Model.DoorLockStatus.DOOR_UNLOCK_CLOSE_CLOSE : Api.Model.DoorLockStatus.DOOR_LOCK_CLOSE;
                Api.Model.DoorAlarmStatus alarmStatus = alarmForced ? Api.Model.DoorAlarmStatus.DOOR_FORCED : alarmHeld ? Api.Model.DoorAlarmStatus.DOOR_HELD : Api.Model.DoorAlarmStatus.NONE;

                door.LockStatus = lockStatus;
                door.AlarmStatus = alarmStatus;

                var doorKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_DOOR, siteId, controllerId, boardIOStatus.boardId, readerNumber);
                var doorNode = this._tree.GetNodeByKey(doorKey);

                if (doorNode != null)
                {
                    doorNode.LeftImages.Clear();
                    doorNode.LeftImages.Add(GetNodeImage(door));
                }
            }
        }

        /// <summary>
        /// True only when both the plain and the "A" key exist; a missing key leaves that ref
        /// argument unchanged.
        /// </summary>
        private bool GetInputBitForV100(int id, ref Api.Model.V100IOBits statusBit, ref Api.Model.V100IOBits alarmBit)
        {
            bool readOk = true;

            if (v100InputBitsDic.ContainsKey(id.ToString()))
                statusBit = v100InputBitsDic[id.ToString()];
            else readOk = false;

            if (v100InputBitsDic.ContainsKey(id.ToString() + "A"))
                alarmBit = v100InputBitsDic[id.ToString() + "A"];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// True only when the output id is a key in the V100 output table.
        /// </summary>
        private bool GetOutputBitForV100(int id, ref Api.Model.V100IOBits statusBit)
        {
            bool readOk = true;

            if (v100OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = v100OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Same two-key rule as the other V tables, for ids 1 to 19.
        /// </summary>
        private bool GetInputBitForV200(int id, ref Api.Model.V200IOBits statusBit, ref Api.Model.V200IOBits alarmBit)
        {
            bool readOk = true;

            if (v200InputBitsDic.ContainsKey(id.ToString()))
                statusBit = v200InputBitsDic[id.ToString()];
            else readOk = false;

            if (v200InputBitsDic.ContainsKey(id.ToString() + "A"))
                alarmBit = v200InputBitsDic[id.ToString() + "A"];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Only ids 1 and 2 succeed for CHV200 outputs.
        /// </summary>
        private bool GetOutputBitForV200(int id, ref Api.Model.V200IOBits statusBit)
        {
            bool readOk = true;

            if (v200OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = v200OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Ids 1 to 5 succeed; both keys are required.
        /// </summary>
        private bool GetInputBitForV300(int id, ref Api.Model.V300IOBits statusBit, ref Api.Model.V300IOBits alarmBit)
        {
            bool readOk = true;

            if (v300InputBitsDic.ContainsKey(id.ToString()))
                statusBit = v300InputBitsDic[id.ToString()];
            else readOk = false;

            if (v300InputBitsDic.ContainsKey(id.ToString() + "A"))
                alarmBit = v300InputBitsDic[id.ToString() + "A"];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Ids 1 to 12 succeed for CHV300 outputs.
        /// </summary>
        private bool GetOutputBitForV300(int id, ref Api.Model.V300IOBits statusBit)
        {
            bool readOk = true;

            if (v300OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = v300OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Fails only when the plain key is absent. The "A" key is then read without a test, which
        /// works because every id in the table has it. alarmBit is changed to the "SC" bit only
        /// when the live "A" bit is set and is otherwise left as passed in.
        /// </summary>
        private bool GetInputBitForX100(int id, ref Api.Model.X100IOBits statusBit, ref Api.Model.X100IOBits alarmBit, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (x100InputBitsDic.ContainsKey(id.ToString()))
                statusBit = x100InputBitsDic[id.ToString()];
            else return false;

            if (boardIOStatus[(int)(x100InputBitsDic[id.ToString() + "A"])])
            {
                alarmBit = x100InputBitsDic[id.ToString() + "SC"];
            }

            return true;
        }

        /// <summary>
        /// True only for X100 output ids 1 to 4.
        /// </summary>
        private bool GetOutputBitForX100(int id, ref Api.Model.X100IOBits statusBit)
        {
            bool readOk = true;

            if (x100OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = x100OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Same rule as the X100 lookup, over ids 1 to 19.
        /// </summary>
        private bool GetInputBitForX200(int id, ref Api.Model.X200IOBits statusBit, ref Api.Model.X200IOBits alarmBit, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (x200InputBitsDic.ContainsKey(id.ToString()))
                statusBit = x200InputBitsDic[id.ToString()];
            else return false;

            if (boardIOStatus[(int)(x200InputBitsDic[id.ToString() + "A"])])
            {
                alarmBit = x200InputBitsDic[id.ToString() + "SC"];
            }

            return true;
        }

        /// <summary>
        /// Only ids 1 and 2 succeed for X200 outputs.
        /// </summary>
        private bool GetOutputBitForX200(int id, ref Api.Model.X200IOBits statusBit)
        {
            bool readOk = true;

            if (x200OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = x200OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Same rule for ids 1 to 5; the "SC" bits here are the INPUTn_SC_ON values.
        /// </summary>
        private bool GetInputBitForX300(int id, ref Api.Model.X300IOBits statusBit, ref Api.Model.X300IOBits alarmBit, Api.Model.Status.BoardIOStatus boardIOStatus)
        {
            if (x300InputBitsDic.ContainsKey(id.ToString()))
                statusBit = x300InputBitsDic[id.ToString()];
            else return false;

            if (boardIOStatus[(int)x300InputBitsDic[id.ToString() + "A"]])
            {
                alarmBit = x300InputBitsDic[id.ToString() + "SC"];
            }

            return true;
        }

        /// <summary>
        /// X300 output ids 1 to 12 succeed.
        /// </summary>
        private bool GetOutputBitForX300(int id, ref Api.Model.X300IOBits statusBit)
        {
            bool readOk = true;

            if (x300OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = x300OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// FS2 inputs 1 and 2 succeed only when both the plain and the "A" key are present.
        /// </summary>
        private bool GetInputBitForFS2(int id, ref Api.Model.FS2IOBits statusBit, ref Api.Model.FS2IOBits alarmBit)
        {
            bool readOk = true;

            if (FS2InputBitsDic.ContainsKey(id.ToString()))
                statusBit = FS2InputBitsDic[id.ToString()];
            else readOk = false;

            if (FS2InputBitsDic.ContainsKey(id.ToString() + "A"))
                alarmBit = FS2InputBitsDic[id.ToString() + "A"];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// FS2 output ids 1 to 4 succeed.
        /// </summary>
        private bool GetOutputBitForFS2(int id, ref Api.Model.FS2IOBits statusBit)
        {
            bool readOk = true;

            if (FS2OutputBitsDic.ContainsKey(id.ToString()))
                statusBit = FS2OutputBitsDic[id.ToString()];
            else readOk = false;

            return readOk;
        }

        /// <summary>
        /// Writes the status into the cached input model first, so later icon builds see it even
        /// when no node exists, for example in a Controller tree. It then redraws the node whose
        /// key ends with the input's id, the same layout MakeInputNode used.
        /// </summary>
        private void UpdateInputStatus(int siteId, int controllerId, int boardId, Api.Model.Input ip, Api.Model.InputStatus status)
        {
            if (ip != null)
            {
                ip.Status = status;

                var inputKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_INPUT, siteId, controllerId, boardId, ip.id);
                var inputNode = this._tree.GetNodeByKey(inputKey);

                if (inputNode != null)
                {
                    inputNode.LeftImages.Clear();
                    inputNode.LeftImages.Add(GetNodeImage(ip));
                }
            }
        }

        /// <summary>
        /// Same as UpdateInputStatus for outputs: the model's status is updated, then the node
        /// keyed by the output's id is redrawn if present.
        /// </summary>
        private void UpdateOutputStatus(int siteId, int controllerId, int boardId, Api.Model.Output op, Api.Model.OutputStatus status)
        {
            if (op != null)
            {
                op.Status = status;

                var outputKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_OUTPUT, siteId, controllerId, boardId, op.id);
                var outputNode = this._tree.GetNodeByKey(outputKey);

                if (outputNode != null)
                {
                    outputNode.LeftImages.Clear();
                    outputNode.LeftImages.Add(GetNodeImage(op));
                }
            }
        }

        /// <summary>
        /// Redraws a board node with "board_c" or "board_d" according to the connected flag from
        /// the status message.
        /// </summary>
        private void UpdateBoardStatus(int siteId, int controllerId, int boardId, bool connected)
        {
            var boardKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_BOARD, siteId, controllerId, boardId, 0);
            var boardNode = this._tree.GetNodeByKey(boardKey);

            if (boardNode != null)
            {
                boardNode.LeftImages.Clear();
                boardNode.LeftImages.Add(GetNodeImage(NodeType.Board, connected));
            }
        }

        /// <summary>
        /// Redraws a controller node as connected or disconnected; a missing node, such as in area
        /// trees, is skipped.
        /// </summary>
        private void UpdateControllerStatus(int siteId, int controllerId, bool connected)
        {
            var controllerKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_CONTROLLER, siteId, controllerId, 0, 0);
            var controllerNode = this._tree.GetNodeByKey(controllerKey);

            if (controllerNode != null)
            {
                controllerNode.LeftImages.Clear();
                controllerNode.LeftImages.Add(GetNodeImage(NodeType.Controller, connected));
            }
        }

        /// <summary>
        /// UpdateTree passes true on every status message, so any reply for a site turns its icon
        /// to connected.
        /// </summary>
        private void UpdateSiteNodeStatus(int siteId, bool connected)
        {
            var siteKey = string.Format("{0}_{1}_{2}_{3}_{4}", CONST_SITE, siteId, 0, 0, 0);
            var siteNode = this._tree.GetNodeByKey(siteKey);

            if (siteNode != null)
            {
                siteNode.LeftImages.Clear();
                siteNode.LeftImages.Add(GetNodeImage(NodeType.Site, connected));
            }
        }

        /// <summary>
        /// Resolves the output's board and then the controller from the cached lists. It sends
        /// SetRelayOnOrOffCommand with the controller id, the board's boardNo and the output's
        /// hardwareId, not its id, to the controller's site. It returns without sending when the
        /// lists were not loaded or a lookup fails.
        /// </summary>
        private void ChangeOutputStatus(Api.Model.Output output, bool onOrOff)
        {
            if (_jaltetiaController != null && output != null)
            {
                if (_boards == null || _controllers == null)
                    return;

                var board = _boards.Find(item => item.id == output.boardId);

                if (board != null)
                {
                    var controller = _controllers.Find(item => item.id == board.controllerId);

                    if (controller != null)
                    {
                        Api.SetRelayOnOrOffCommand cmd = new Api.SetRelayOnOrOffCommand();

                        cmd.controllerId = controller.id;
                        cmd.boardNumber = board.boardNo;
                        cmd.outputNumber = output.hardwareId;
                        cmd.relayOnOrOff = onOrOff;

                        _jaltetiaController.SendCommand(controller.siteId, cmd);
                    }
                }
            }
        }

        /// <summary>
        /// True for lockUnlock sends UNLOCK and false sends LOCK, for one door per command. EXIT
        /// doors keep door number 0; other doors use readerIn's number, or -1 when there is no
        /// readerIn. Enum.Parse throws if door.type is not a DoorType name.
        /// </summary>
        private void ChangeDoorStatus(Api.Model.Door door, bool lockUnlock)
        {
            if (_jaltetiaController != null && door != null)
            {
                Api.LockUnlockDoorsCommand cmd = new Api.LockUnlockDoorsCommand();

                cmd.commandMode = lockUnlock == true ? Api.Model.DoorCommandMode.UNLOCK : Api.Model.DoorCommandMode.LOCK;
                cmd.doors = new List<Api.ControllerBoardDoorSet>();

                Api.ControllerBoardDoorSet cbd = new Api.ControllerBoardDoorSet();

                // The command object is built before this test, but nothing is sent when the board
                // or controller lists have not been loaded by a tree build.
                if (_boards == null || _controllers == null)
                    return;

                var board = _boards.Find(item => item.id == door.boardId);

                if (board != null)
                {
                    var controller = _controllers.Find(item => item.id == board.controllerId);

                    if (controller != null)
                    {
                        int doorNumber = 0;

                        var doorType = (Api.Model.DoorType)Enum.Parse(typeof(Api.Model.DoorType), door.type);

                        if (doorType != Api.Model.DoorType.EXIT)
                        {
                            if (door.readerIn != null)
                            {
                                doorNumber = door.readerIn.readerNumber;
                            }
                            else
                            {
                                doorNumber = -1; //pass activate mode doorlock
                            }
                        }

                        cbd.controllerId = controller.id;
                        cbd.boardNumber = board.boardNo;
                        cbd.doorNumber = doorNumber;

                        cmd.doors.Add(cbd);

                        _jaltetiaController.SendCommand(controller.siteId, cmd);
                    }
                }
            }
        }
    }
}
