/*
 * Per-message metadata copied to and from AMQP properties; Expiration is kept as a string.
 */
namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    public struct MessageProperties
    {
        public string CorrelationId { get; set; }

        public string ReplyToQueue { get; set; }

        public string Expiration {get; set;}
    }

}
