/*
 * Builds the home window around a list box, adds one toolbar button per search key and sends every
 * custom tool click to OpenSearch. OpenSearch opens the dialog that matches the clicked key and
 * passes it the tree key that dialog returned last time. When the user confirms, it stores the
 * dialog's new tree key and replaces the list with a caption line followed by the picked names.
 * Tree keys live in memory for the window's lifetime only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.App.Common.Action;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.CommonForms.Search;

namespace Rensato.Jaltetia.App.Common
{
    /// <summary>
    /// The home window. Its toolbar opens the six search dialogs with the logged-in data provider
    /// and each dialog's previous choice; the items picked with OK are listed in the window.
    /// </summary>
    public class MainFrame : BaseChildForm
    {
        /// <summary>Tool keys: the dialogs' menu ids (the visitor card dialog shares the visitor one, so it has its own).</summary>
        public static readonly string[] SearchKeys = { "Cmn_DoorSearch", "Cmn_EmployeeSearch", "Cmn_EventSearch", "Cmn_LiftSearch", "Cmn_VisitorSearch", "Task_RegVisitor_3" };

        private readonly IJaltetiaDataProvider _dataProvider;
        /// <summary>
        /// Maps a tool key to the tree key its dialog returned on the last OK. A key has no entry
        /// until its dialog has been confirmed once.
        /// </summary>
        private readonly Dictionary<string, string> _treeKeys = new Dictionary<string, string>();
        private readonly ListBox lstPicked = new ListBox { Name = "lstPicked", Dock = DockStyle.Fill, IntegralHeight = false };

        public MainFrame(IJaltetiaDataProvider dataProvider)
        {
            Name = "MainFrame";
            Text = Application.ProductName;
            _dataProvider = dataProvider;
            // The list goes into the base form's panel and fills it.
            _pnlBase.Controls.Add(lstPicked);
            foreach (string key in SearchKeys)
            {
                AddToolInToolBar(key, ToolType.ImageAndTextButton, Properties.Resources.search);
            }
            // One handler serves all six tools and tells them apart by the ActionArgs key.
            CustomToolAction += new ActionHandlerHavingResult(OpenSearch);
        }

        private ActionResult OpenSearch(ActionArgs e)
        {
            // When there is no entry, TryGetValue leaves treeKey null, so each dialog gets null
            // the first time it opens.
            _treeKeys.TryGetValue(e.Key, out string treeKey);
            // picked stays null on Cancel or for an unknown key, and that null skips the list
            // update below.
            string[] picked = null;
            switch (e.Key)
            {
                case "Cmn_DoorSearch":
                    using (var dialog = new DoorTree(_dataProvider, treeKey))
                        if (dialog.ShowDialog(this) == DialogResult.OK) { picked = dialog.DoorData.Select(d => d.DoorName).ToArray(); treeKey = dialog._treeKey; }
                    break;
                case "Cmn_EmployeeSearch":
                    using (var dialog = new EmployeeTree(_dataProvider, treeKey))
                        if (dialog.ShowDialog(this) == DialogResult.OK) { picked = dialog.EmployeeData.Select(d => d.Name).ToArray(); treeKey = dialog._treeKey; }
                    break;
                case "Cmn_EventSearch":
                    // The event dialog is the only one that is not given the data provider.
                    using (var dialog = new EventTree(treeKey))
                        if (dialog.ShowDialog(this) == DialogResult.OK) { picked = dialog.EventData.Select(d => d.Name).ToArray(); treeKey = dialog._treeKey; }
                    break;
                case "Cmn_LiftSearch":
                    using (var dialog = new LiftTree(_dataProvider, treeKey))
                        if (dialog.ShowDialog(this) == DialogResult.OK) { picked = dialog.LiftData.Select(d => d.LiftName).ToArray(); treeKey = dialog._treeKey; }
                    break;
                case "Cmn_VisitorSearch":
                    // A visitor dialog yields at most one name. With no selected visitor the array
                    // is empty but not null, so the list is still cleared and shows only its
                    // caption.
                    using (var dialog = new VisitorTree(_dataProvider, treeKey))
                        if (dialog.ShowDialog(this) == DialogResult.OK) { picked = new[] { dialog.SelectedVisitor?.name }.Where(n => n != null).ToArray(); treeKey = dialog._treeKey; }
                    break;
                case "Task_RegVisitor_3":
                    using (var dialog = new VisitorCardTree(_dataProvider, treeKey))
                        if (dialog.ShowDialog(this) == DialogResult.OK) { picked = new[] { dialog.SelectedVisitor?.name }.Where(n => n != null).ToArray(); treeKey = dialog._treeKey; }
                    break;
            }
            // Example: after OK in the door dialog with two doors picked, the list holds three
            // lines. The first is the localized Cmn_DoorSearch caption with a colon, followed by
            // the two door names.
            if (picked != null)
            {
                // The tree key is remembered only on OK, so a cancelled dialog reopens with the
                // key from its last confirmed use.
                _treeKeys[e.Key] = treeKey;
                lstPicked.Items.Clear();
                lstPicked.Items.Add(SysVariable.Localizer.GetLocalizedForm(e.Key) + ":");
                lstPicked.Items.AddRange(picked);
            }
            return new ActionResult();
        }
    }
}
