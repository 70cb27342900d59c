/*
 * Shared constants for the WAVE client: REST resource paths, enums for event types, action types,
 * event states, HTTP methods, device status and icons, a sourceSync tag and result strings.
 * Nothing here runs logic. The enums with explicit numbers keep those numbers if members are
 * reordered, which matters wherever a value is stored or cast as an integer.
 */
using System.ComponentModel;
using Rensato.Jaltetia.Api.Model;

namespace Rensato.Wave.Api.Model
{
    public class WaveRestAPIConstant
    {
        /// <summary>
        /// Paths are relative to the client's base URL; TokenResource serves twice, to log in by
        /// POST and, with the token appended, to check a session by GET.
        /// </summary>
        public class Resource
        {
            public const string TokenResource = "/rest/v2/login/sessions";
            public const string CreateEventResouce = "api/createEvent";
            public const string GetCameras = "/rest/v2/devices?deviceType=Camera";
            public const string SaveEventRule = "/ec2/saveEventRule";
            public const string RemoveEventRule = "/ec2/removeEventRule";
            public const string GetServers = "/rest/v2/servers/this";
            public const string GetEventRule = "/ec2/getEventRules";

        }


        public enum EventType
        {
            UndefinedEvent = 0,
            CameraMotionEvent = 1,
            CameraInputEvent = 2,
            CameraDisconnectEvent = 3,
            StorageFailureEvent = 4,
            NetworkIssueEvent = 5,
            CameraIpConflictEvent = 6,
            ServerFailureEvent = 7,
            ServerConflictEvent = 8,
            ServerStartEvent = 9,
            LicenseIssueEvent = 10,
            BackupFinishedEvent = 11,
            SoftwareTriggerEvent = 12,
            AnalyticsSdkEvent = 13,
            PluginDiagnosticEvent = 14,
            PoeOverBudgetEvent = 15,
            FanErrorEvent = 16,
            AnalyticsSdkObjectDetected = 17,
            DerverCertificateError = 18,
            DystemHealthEvent = 19,
            MaxSystemHealthEvent = 20,
            AnyCameraEvent = 21,
            AnyServerEvent = 22,
            AnyEvent = 23,
            UserDefinedEvent = 24,
            ServerCertificateError = 25
        }

        public enum ActionType
        {
            UndefinedAction = 0,
            CameraOutputAction = 1,
            bookmarkAction = 2,
            CameraRecordingAction = 3,
            PanicRecordingAction = 4,
            SendMailAction = 5,
            diagnosticsAction = 6,
            ShowPopupAction = 7,
            PlaySoundAction = 8,
            PlaySoundOnceAction = 9,
            SayTextAction = 10,
            ExecutePtzPresetAction = 11,
            showTextOverlayAction = 12,
            ShowOnAlarmLayoutAction = 13,
            ExecHttpRequestAction = 14,
            AcknowledgeAction = 15,
            FullscreenCameraAction = 16,
            ExitFullscreenAction = 17,
            OpenLayoutAction = 18,
            BuzzerAction = 19,
            PushNotificationAction = 20,
            ShowIntercomInformer = 21
        }

        public enum EventState
        {
            Inactive = 0,
            Active = 1,
            Undefined = 2,
        }

        /// <summary>
        /// WaveRestClient.Execute casts these values straight to RestSharp's Method enum, so each
        /// number must stay equal to the RestSharp member of the same name; renumbering would send
        /// a different HTTP verb without any error.
        /// </summary>
        public enum Method
        {
            GET = 0,
            POST = 1,
            PUT = 2,
            DELETE = 3,
            HEAD = 4,
            OPTIONS = 5,
            PATCH = 6,
            MERGE = 7
        }

        /// <summary>
        /// Each status carries its lowercase text in a Description attribute; Newtonsoft writes the
        /// enum's number by default, not that text, unless some code reads the attribute.
        /// </summary>
        public enum Status
        {
            [DescriptionAttribute("offline")]
            Offline = 0,
            [DescriptionAttribute("unauthorized")]
            Unauthorized = 1,
            [DescriptionAttribute("online")]
            Online = 2,
            [DescriptionAttribute("recording")]
            Recording = 3,
            [DescriptionAttribute("undefined")]
            Undefined = 4,
            [DescriptionAttribute("incompatible")]
            Incompatible = 5,
            [DescriptionAttribute("mismatchedCertificate")]
            MismatchedCertificate = 6
        }

        /// <summary>
        /// Matches the default sourceSync string in EventCondition and SoftTriggerEventCondition.
        /// </summary>
        public class SourceSync
        {
            public const string JALTETIA = "JALTETIA";
        }


        /// <summary>
        /// Member names begin with an underscore, the same form as the _bell_on default description
        /// in SoftTriggerEventCondition.
        /// </summary>
        public enum Icon
        {
            _door_closed,
            _door_opened,
            _lock_unlocked,
            _parking_gates_open,
            _lights_off,
            _lights_on
        }
    }

    /// <summary>
    /// SUCCESS and FAIL are static fields rather than constants, so their values are read at run
    /// time.
    /// </summary>
    public class Common
    {
        public static string SUCCESS = "Success";
        public static string FAIL = "Fail";

        public class EventRule
        {
            public static string IdError = "{00000000-0000-0000-0000-000000000000}";
        }
    }
}
