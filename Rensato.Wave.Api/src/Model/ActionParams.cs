using System.Collections.Generic;


namespace Rensato.Wave.Api.Model
{
    public class ActionParams
    {
        // Get event to show in alarm layout
        public List<string> additionalResources { get; set; }
        //Need admin confirm for show alarm screen
        public bool needConfirmation { get; set; }
        //bookmarkAction support finish record after timeOut
        public int recordAfter { get; set; }
        public bool useSource { get; set; }
        //CameraRecordingAction support to choose FPS
        public int fps { get; set; } = 10;
        //Allow all user get event alarm
        public bool allUsers { get; set; } = true;
        /// <summary>
        /// Differs from SoftTriggerActionParam, whose authType defaults to authBasic; keep them
        /// apart when copying values.
        /// </summary>
        public string authType { get; set; } = "authBasicAndDigest";
        //Duration of  release Alarm after this time
        public int durationMs { get; set; } = 5000;
        //Force record camera
        public bool forced { get; set; } = true;
        public bool playToClient { get; set; } = true;
        /// <summary>
        /// Milliseconds: 1000 is one second, and durationMs 5000 is five seconds.
        /// </summary>
        public int recordBeforeMs { get; set; } = 1000;
        public string streamQuality { get; set; } = "highest";
    }
}
