/*
 * A Reader subtype for lift readers. It changes only the resource path and adds lift settings,
 * linked to a Lift by liftId.
 */
namespace Rensato.Jaltetia.Api.Model
{
    public class LiftReader : Reader
    {
        private readonly string RESOURCE_URI = "lifts/readers/";

        public LiftReader()
        {
            // Defaults are relayTime 3, pollDelay 10, liftCommunicationType 1 and the other two 0.
            // Reader's own initialization runs before these assignments.
            relayTime = 3;
            pollDelay = 10;
            liftCommunicationType = 1;
            liftReaderCommunicationType = 0;
            liftOffState = 0;
        }

        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        public int liftId { get; set; }
        public int relayTime { get; set; }
        public int pollDelay { get; set; }
        public int liftCommunicationType { get; set; }
        public int liftReaderCommunicationType { get; set; }
        public int liftOffState { get; set; }

    }
}
