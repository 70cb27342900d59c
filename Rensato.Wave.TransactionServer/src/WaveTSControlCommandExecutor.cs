/*
 * Dispatches control commands by type to the TransactionService it was built with: connecting or
 * restarting WAVE and the listener, listing WAVE's server and cameras, and synchronizing event
 * rules. Synchronization reads WAVE's rule list once, then walks the stored generic event actions
 * and soft triggers. Rules marked for deletion are removed from WAVE, rules WAVE does not know are
 * saved there, and the rest are left alone, each step adding a result line. New WAVE ids and
 * removals are written to the data provider in one batch per pass, and then the EventManager's
 * routing patterns are reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Wave.Api;
using Rensato.Wave.Api.Model;

namespace Rensato.Wave.TransactionServer
{
    /// <summary>
    /// Runs the access-control server's commands on the service: connect, cameras, restart and
    /// rule synchronization with WAVE. Other commands get no response.
    /// </summary>
    internal class WaveTSControlCommandExecutor : IWaveTSControlCommandExecutor
    {
        /// <summary>
        /// Type labels written into each result line, telling generic event rules apart from soft
        /// triggers.
        /// </summary>
        private const string GenericEvent = "GenericEvent";
        private const string SoftTrigger = "SoftTrigger";
        /// <summary>
        /// Every command reads or replaces this service's current WAVE connection and
        /// configuration.
        /// </summary>
        private readonly TransactionService _service;

        public WaveTSControlCommandExecutor(TransactionService service)
        {
            _service = service;
        }

        public JaltetiaControlCommandResponse Execute(JaltetiaControlCommand command)
        {
            switch (command)
            {
                case ConnectWaveTSCommand connect:
                    // The command's configuration replaces the current one. The response reports
                    // the state after reconnecting, together with the listener's address and port
                    // from the local settings.
                    _service.Connect(connect.Configuration);
                    return new ConnectWaveTSCommandResponse
                    {
                        WaveIsConnected = _service.WaveConnected,
                        WaveTSIsConnected = _service.ListenerRunning,
                        WaveTSServerIP = _service.Settings.WaveTSAddress,
                        WaveTSServerPort = (int)_service.Settings.WaveTSPort
                    };
                case GetWaveCamerasTSCommand _:
                    // Both WAVE queries run even if the first fails. Success needs both answers to
                    // be non-null, and whatever came back is returned either way.
                    var server = _service.Wave.Execute<WaveServer>(WaveRestAPIConstant.Resource.GetServers, null, WaveRestAPIConstant.Method.GET);
                    var cameras = _service.Wave.Execute<List<WaveDevice>>(WaveRestAPIConstant.Resource.GetCameras, null, WaveRestAPIConstant.Method.GET);
                    return new GetWaveCamerasTSCommandResponse { Success = server != null && cameras != null, Server = server, Cameras = cameras };
                case RestarttWaveTSCommand _:
                    // Restart reconnects with the configuration already held, rebuilding the
                    // listener and EventManager. Success needs both WAVE and the listener to be
                    // up.
                    _service.Connect(_service.Configuration);
                    return new RestarttWaveTSCommandResponse
                    {
                        Success = _service.WaveConnected && _service.ListenerRunning,
                        WaveStatus = _service.WaveConnected,
                        TSStatus = _service.ListenerRunning
                    };
                case SynchronizeTSCommand synchronize:
                    return Synchronize(synchronize.SyncType);
            }
            // Any other command type gets null, which the consumer still wraps into a reply.
            return null;
        }

        /// <summary>
        /// Saves a WAVE rule for each rule WAVE lacks, removes the WAVE rules of deleted ones,
        /// writes the WAVE ids back and reloads the event routing patterns.
        /// </summary>
        private SynchronizeTSCommandResponse Synchronize(SynchWaveDataType syncType)
        {
            var response = new SynchronizeTSCommandResponse { SyncResults = new List<SynchronizeWaveCommandResult>() };
            var server = _service.Wave.Execute<WaveServer>(WaveRestAPIConstant.Resource.GetServers, null, WaveRestAPIConstant.Method.GET);
            // Without the server answer nothing is synchronized: the response has no result lines
            // and Success is never set.
            response.IsWaveConnected = server != null;
            if (server == null)
            {
                return response;
            }

            // A null rule list counts as empty, so every stored rule then looks missing from WAVE
            // and is saved again.
            var waveRules = _service.Wave.Execute<List<WaveEventRule>>(WaveRestAPIConstant.Resource.GetEventRule, null, WaveRestAPIConstant.Method.GET) ?? new List<WaveEventRule>();
            // Holds only WAVE's ids, against which the stored waveRuleId values are checked.
            var inWave = new HashSet<string>(waveRules.Select(rule => rule.id));
            // The two checks select the passes. SoftTrigger skips generic events, GenericEvent
            // skips soft triggers, and any other type runs both.
            if (syncType != SynchWaveDataType.SoftTrigger)
            {
                SynchronizeGenericEvents(inWave, response.SyncResults);
            }
            if (syncType != SynchWaveDataType.GenericEvent)
            {
                SynchronizeSoftTriggers(inWave, response.SyncResults);
            }

            // Routing patterns are reloaded with the WAVE server's id even when some steps failed.
            _service.EventManager.InitRoutingPatterns(server.id);
            // Success is true only when every result line succeeded, which includes the case of no
            // lines at all.
            response.Success = response.SyncResults.All(result => result.IsSuccess);
            return response;
        }

        private void SynchronizeGenericEvents(HashSet<string> inWave, List<SynchronizeWaveCommandResult> results)
        {
            var saved = new List<GenericEventRule>();
            var removed = new List<string>();
            // A null list at any level counts as empty. One result line is made for every action
            // of every source of every rule.
            foreach (var rule in _service.DataProvider.GetGenericEventSelect() ?? new List<GenericEventRule>())
            {
                foreach (var source in rule.sources ?? new List<GenericEventSource>())
                {
                    foreach (var action in source.actions ?? new List<GenericEventAction>())
                    {
                        // An action counts as existing only when its WAVE id is set and WAVE
                        // reports that id. A set id that WAVE lacks is treated as missing and
                        // saved again.
                        bool exists = action.waveRuleId != null && inWave.Contains(action.waveRuleId);
                        // The action type id is cast to the WAVE action enum. Its name serves as
                        // both the saved actionType and the result's subtype.
                        string actionType = ((WaveRestAPIConstant.ActionType)action.actionTypeId).ToString();
                        if (rule.deleted || action.needDelete)
                        {
                            // Because of the ||, Remove is called only when WAVE has the rule.
                            // Otherwise the step counts as a success with no WAVE call.
                            results.Add(Result(rule.name, GenericEvent, actionType, "Remove", !exists || Remove(action.waveRuleId), exists));
                            // Every non-null id is queued for deletion from the store, whether or
                            // not WAVE still had it.
                            if (action.waveRuleId != null) removed.Add(action.waveRuleId);
                        }
                        else if (!exists)
                        {
                            // The condition uses the GUID of the source's first event code, or
                            // null when the source has none.
                            var condition = new EventCondition { caption = rule.name, resourceName = source.eventCodes?.FirstOrDefault()?.codeGUID };
                            string id = Save(new WaveEventRule
                            {
                                idJaltetia = rule.id,
                                NameEventRule = rule.name,
                                comment = rule.name,
                                schedule = string.Empty,
                                eventType = WaveRestAPIConstant.EventType.UserDefinedEvent.ToString(),
                                eventResourceIds = new List<string>(),
                                eventCondition = JsonConvert.SerializeObject(condition),
                                eventState = WaveRestAPIConstant.EventState.Undefined.ToString(),
                                actionType = actionType,
                                actionResourceIds = source.deviceIds ?? new List<string>(),
                                actionParams = JsonConvert.SerializeObject(new ActionParams())
                            });
                            // Only a saved action gets its new id, written on the action object
                            // itself. The rule is added once even when several of its actions were
                            // saved.
                            if (id != null)
                            {
                                action.waveRuleId = id;
                                if (!saved.Contains(rule)) saved.Add(rule);
                            }
                            results.Add(Result(rule.name, GenericEvent, actionType, "Save", id != null, false));
                        }
                        else
                        {
                            results.Add(Result(rule.name, GenericEvent, actionType, "None", true, true));
                        }
                    }
                }
            }
            // Saved ids and removals go to the store in one call each, and only when there is
            // something to send.
            if (saved.Count > 0) _service.DataProvider.UpdateWaveId(saved);
            if (removed.Count > 0) _service.DataProvider.DeleteForceByWaveIds(removed);
        }

        private void SynchronizeSoftTriggers(HashSet<string> inWave, List<SynchronizeWaveCommandResult> results)
        {
            string actionType = WaveRestAPIConstant.ActionType.ExecHttpRequestAction.ToString();
            var saved = new List<SoftTriggerEventRule>();
            var removed = new List<int>();
            // A soft trigger maps to a single WAVE rule, so it gets exactly one result line.
            foreach (var trigger in _service.DataProvider.GetAllSoftTriggerDetail() ?? new List<SoftTriggerEventRule>())
            {
                bool exists = trigger.waveRuleId != null && inWave.Contains(trigger.waveRuleId);
                // Only needDelete leads to removal; soft triggers have no separate deleted flag
                // here.
                if (trigger.needDelete)
                {
                    results.Add(Result(trigger.name, SoftTrigger, actionType, "Remove", !exists || Remove(trigger.waveRuleId), exists));
                    // The trigger's own id is queued for deletion even when no WAVE rule existed.
                    removed.Add(trigger.id);
                }
                else if (!exists)
                {
                    // WAVE calls this service's listener with the trigger's parameter and login.
                    var configuration = _service.Configuration;
                    // Login, password and parameter are percent-escaped so characters such as @, :
                    // or & cannot split the URL. Example: the parameter "a b" becomes "a%20b" in
                    // the query.
                    var action = new SoftTriggerActionParam
                    {
                        text = trigger.name,
                        url = $"https://{Uri.EscapeDataString(configuration.tsLoginId)}:{Uri.EscapeDataString(configuration.tsPassword)}@{_service.Settings.WaveTSAddress}:{_service.Settings.WaveTSPort}/?param={Uri.EscapeDataString(trigger.parammeter)}"
                    };
                    // The rule carries the trigger's schedule and resource ids and is saved as
                    // active. It names no action resources because its action is the HTTP call.
                    string id = Save(new WaveEventRule
                    {
                        idJaltetia = trigger.id,
                        NameEventRule = trigger.name,
                        comment = trigger.comment,
                        schedule = trigger.schedule,
                        eventType = WaveRestAPIConstant.EventType.SoftwareTriggerEvent.ToString(),
                        eventResourceIds = trigger.resourceIds ?? new List<string>(),
                        eventCondition = JsonConvert.SerializeObject(new SoftTriggerEventCondition { caption = trigger.name }),
                        eventState = WaveRestAPIConstant.EventState.Active.ToString(),
                        actionType = actionType,
                        actionResourceIds = new List<string>(),
                        actionParams = JsonConvert.SerializeObject(action)
                    });
                    if (id != null)
                    {
                        trigger.waveRuleId = id;
                        saved.Add(trigger);
                    }
                    results.Add(Result(trigger.name, SoftTrigger, actionType, "Save", id != null, false));
                }
                else
                {
                    results.Add(Result(trigger.name, SoftTrigger, actionType, "None", true, true));
                }
            }
            // New WAVE ids and deletions are sent to the store in one batch each, only when
            // non-empty.
            if (saved.Count > 0) _service.DataProvider.UpdateMapperEventRules(saved);
            if (removed.Count > 0) _service.DataProvider.DeleteEventRules(removed);
        }

        /// <summary>The new WAVE rule's id, or null when WAVE refused it.</summary>
        private string Save(WaveEventRule rule)
        {
            var answer = _service.Wave.Execute<WaveTSSynchronizeWaveResponse>(WaveRestAPIConstant.Resource.SaveEventRule, rule, WaveRestAPIConstant.Method.POST);
            // Null means refused: no answer, a non-empty error, or an id equal to
            // Common.EventRule.IdError.
            return answer != null && string.IsNullOrEmpty(answer.error) && answer.id != Common.EventRule.IdError ? answer.id : null;
        }

        private bool Remove(string waveRuleId)
        {
            var answer = _service.Wave.Execute<WaveTSSynchronizeWaveResponse>(WaveRestAPIConstant.Resource.RemoveEventRule, new { id = waveRuleId }, WaveRestAPIConstant.Method.POST);
            // Removal succeeds on any answer without an error; no id is checked.
            return answer != null && string.IsNullOrEmpty(answer.error);
        }

        /// <summary>
        /// existSaveIdWave records whether WAVE already had the rule before the step: true for
        /// None, false for Save, and the lookup result for Remove.
        /// </summary>
        private static SynchronizeWaveCommandResult Result(string name, string type, string subType, string operation, bool success, bool existSaveIdWave) =>
            new SynchronizeWaveCommandResult { RuleName = name, Type = type, SubType = subType, Operation = operation, IsSuccess = success, ExistSaveIdWave = existSaveIdWave };
    }
}
