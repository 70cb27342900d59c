namespace Rensato.Jaltetia.Common.Logger
{
    /// <summary>
    /// Log sink shared by the service's parts; it is called from several threads at once.
    /// </summary>
    public interface ILogger
    {
        void Debug(string message);

        void Debug(string format, object arg);

        void Info(string message);

        void Error(string message);

        void Fatal(string message);
    }
}
