/*
 * Wraps a CaldemexMessage in an exception, either given directly or fetched from a localizer by
 * language code, and reports that message's text as the exception's Message.
 */
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.Localization;
using System;

namespace Rensato.Jaltetia.Common
{
  public class CaldemexException : ApplicationException
  {
    private CaldemexMessage caldemexMessage;

    /// <summary>
    /// Delegates with a null inner exception.
    /// </summary>
    public CaldemexException(CaldemexMessage caldemexMessage)
      : this(caldemexMessage, null)
    {
    }

    /// <summary>
    /// Uses the parameterless base constructor, so only the stored message holds the text, not the
    /// base.
    /// </summary>
    public CaldemexException(ILocalizer localizer, string languageCode)
    {
      caldemexMessage = localizer.GetLocalizedMessage(languageCode);
    }

    /// <summary>
    /// A null caldemexMessage throws here, before the base constructor runs.
    /// </summary>
    public CaldemexException(CaldemexMessage caldemexMessage, Exception innerException)
      : base(caldemexMessage.Message, innerException)
    {
      this.caldemexMessage = caldemexMessage;
    }

    /// <summary>
    /// Reading from the stored message lets the localizer constructor report its localized text.
    /// </summary>
    public override string Message
    {
      get { return caldemexMessage.Message; }
    }

    public CaldemexMessage CaldemexMessage
    {
      get { return caldemexMessage; }
    }

    byte _errorLevel = 0;
    public Byte ErrorLevel { get { return _errorLevel; } }
  }
}
