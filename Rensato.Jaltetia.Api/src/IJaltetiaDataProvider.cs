/*
 * Declares the contract for reading and changing access-control configuration and for learning who
 * is signed in. Entity access is mostly generic over the model types, with typed lookups that
 * return the children of one controller, board, site, company or user by id. Alongside these sit
 * bulk updates, database backup transfer, LDAP checks, event-rule and soft-trigger maintenance,
 * and two notifications, InvalidSession and ReloadData. The contract fixes no storage or caching
 * scheme; its only caching hint is the useCache flag.
 */
using System;
using System.Collections.Generic;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.EventRule;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// Contract for reading and changing the access-control configuration; every generic member is
    /// limited to JaltetiaBase types with a parameterless constructor.
    /// </summary>
    public interface IJaltetiaDataProvider
    {
        /// <summary>
        /// Uses the plain EventHandler signature, so subscribers get only the sender and an
        /// EventArgs, with no detail of why the session became invalid.
        /// </summary>
        event EventHandler InvalidSession;

        string UserName { get; }
        int UserRole { get; }
        int UserCompanyId { get; }
        bool IsCompanyAdmin { get; }
        bool IsAdminGroup { get; }

        string MessagingServerHost { get; }
        int MessagingServerPort { get; }
        string MessagingServerUsername { get; }
        string MessagingServerPassword { get; }
        /// <summary>
        /// The property shares its name with its enum type; C# resolves the bare name as the
        /// property or the type depending on context.
        /// </summary>
        JaltetiaLicenseType JaltetiaLicenseType { get; }
        int MaxDoorCount { get; }

        /// <summary>
        /// Create and Update return a T instead of void, so an implementation may hand back an
        /// instance other than the one passed in.
        /// </summary>
        T Create<T>(T obj) where T : JaltetiaBase, new();
        T Update<T>(T obj) where T : JaltetiaBase, new();
        /// <summary>
        /// Delete takes only an id and names the entity type through T; its result is a
        /// DeleteStatus, where Success is 0.
        /// </summary>
        DeleteStatus Delete<T>(int id) where T : JaltetiaBase, new();

        /// <summary>
        /// useCache defaults to true, so callers that want the uncached path must pass false
        /// explicitly.
        /// </summary>
        List<T> GetAll<T>(bool useCache = true) where T : JaltetiaBase, new();
        T GetById<T>(int id) where T : JaltetiaBase, new();

        Visitor GetVisitorByPsnId(int psnId);
        bool DeleteVisitHistory(int visitorId);

        List<GuardTourHistory> GetAllGuardTourHistory();

        List<Board> GetBoardsByController(int controllerId);
        CompanyAssets GetCompanyAssets(int companyId);
        List<Controller> GetControllersBySite(int siteId);
        List<Controller> GetPTPControllersByController(int controllerId);
        List<Door> GetDoorsByController(int controllerId);
        List<Door> GetGlobalDoorsByController(int controllerId);
        List<Lift> GetLiftsByController(int controllerId);
        /// <summary>
        /// Filters by UserDoorPermissionType (UNLOCK 1, MONITORING 2) and has the same useCache
        /// default as GetAll.
        /// </summary>
        List<Door> GetAuthorizedDoors(UserDoorPermissionType permissionType, bool useCache = true);
        List<Input> GetInputsByBoard(int boardId);
        List<Input> GetInputsByController(int controllerId);
        List<Output> GetOutputsByBoard(int boardId);
        List<Output> GetOutputsByController(int controllerId);
        List<IOLink> GetIOLinksByController(int controllerId);
        List<CardHolderCard> GetCardsByController(int controllerId);
        List<Board> GetBioReadersByController(int controllerId);
        List<FireGroup> GetFireGroupsByController(int controllerId);
        List<Interlock> GetInterlocksByController(int controllerId);
        UserAssetControl GetUserAssets(int userId);
        CompanyAssets SetCompanyAssets(CompanyAssets assets);
        UserAssetControl SetUserAssets(UserAssetControl assets);

        Input UpdateInput(Input ip);
        Output UpdateOutput(Output op);

        /// <summary>
        /// Conditions are a string-to-object map, so neither field names nor value types are
        /// checked at compile time.
        /// </summary>
        List<T> Search<T>(Dictionary<string, Object> searchConditions) where T : JaltetiaBase, new();

        DegradedModeOption GetDegradedModeByController();

        /// <summary>
        /// CreateBulk and UpdateBulk also require ISupportBatchOperations, while UpdateAllAck drops
        /// that constraint and accepts any JaltetiaBase type with a parameterless constructor.
        /// </summary>
        bool CreateBulk<T>(List<T> objects) where T : JaltetiaBase, ISupportBatchOperations, new();
        bool UpdateBulk<T>(List<T> objects, Dictionary<string, Object> updateFieldsAndValues) where T : JaltetiaBase, ISupportBatchOperations, new();
        bool UpdateAllAck<T>(List<T> objects, Dictionary<string, Object> updateFieldsAndValues) where T : JaltetiaBase, new();
        bool DownloadDatabaseBackupFile(string path);
        bool UploadDatabaseBackupFile(string path);
        bool DeleteEventLogManually(EventAutoDelete conf);

        System.Net.HttpStatusCode CheckLDAPStatus(LDAP ldap);
        List<LDAPGroup> GetGroupsByLDAPServer();
        LDAP SyncLDAP();
        Boolean UpdateWaveId(List<GenericEventRule> genEventRules);
        Boolean DeleteForceByWaveIds(List<String> ids);
        List<GenericEventCode> GetGenericEventCodeSynced(string id);
        void ReloadCachedData();
        event EventHandler ReloadData;

        List<GenericEventRule> GetGenericEventSelect();
        List<SoftTriggerEventRule> GetAllSoftTriggerDetail();
        List<SoftTriggerEventRule> GetAllSoftTrigger();
        /// <summary>
        /// ids and jsonContent are typed as Object, so any reference compiles here and the expected
        /// shape is left to the implementation.
        /// </summary>
        bool DeleteEventRules(Object ids);
        bool UpdateMapperEventRules(Object jsonContent);
        SoftTriggerEventRule CreateSoftTrigger(SoftTriggerEventRule obj);
        List<WAVESourceControllerJaltetia> GetEventRuleByParam(string paramKey);
        bool UpdateWAVETSConnectionStatus(bool status);
        List<AdditionalSetting> UpdateAdditionalSettings(List<AdditionalSetting> additionalSetting);
    }
}
