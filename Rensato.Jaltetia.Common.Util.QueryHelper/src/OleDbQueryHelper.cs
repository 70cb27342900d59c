/*
 * Runs SQL text or stored procedures through OLE DB and returns affected-row counts, single
 * values, readers, tables or data sets, reporting failures in a modal localized dialog and in the
 * Windows event log. Each overload family narrows to one worker that builds the command with
 * GetPreparedCommand, executes it and disposes what it owns. Transaction workers leave the
 * connection open and roll the transaction back as they report a failure. Non-query workers
 * rethrow after reporting, while the others return null or a partly filled result. Per-instance
 * state flags, cleared by native error codes, and the process-wide ErrorMSG.Open flag decide which
 * dialog, if any, appears.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace Rensato.Jaltetia.Common.Util.QueryHelper
{
    /// <summary>
    /// A process-wide flag shared by every helper instance. The OleDbException report without a
    /// transaction sets it when it reports, and both OleDbException reports return at once while it
    /// is true. Outside code can clear it through the setter.
    /// </summary>
    public static class ErrorMSG
    {
        private static bool gOpen = false;

        public static bool Open
        {
            get { return gOpen; }
            set { gOpen = value; }
        }
    }

    /// <summary>
    /// Keeps a default connection string for the overloads that take no connection, plus a
    /// per-instance message lookup and per-instance state flags. Each such overload makes a new
    /// OleDbConnection from the string, so no connection is kept between calls.
    /// </summary>
    public class OleDbQueryHelper
    {
        private readonly string _defaultConnectionString;

        /// <summary>
        /// A null string throws at once. Anything else, even an empty string, is accepted and
        /// trimmed, and a bad string only surfaces on the first query, when GetPreparedCommand
        /// opens the connection.
        /// </summary>
        public OleDbQueryHelper(string defaultConnectionString)
        {
            if (defaultConnectionString == null)
                throw new ArgumentNullException("defaultConnectionString");

            _defaultConnectionString = defaultConnectionString.Trim();
            LEMSG = new LocalizedExceptionMessage();
        }

        #region - Execute Command -

        #region ExecuteNonQuery

        public int ExecuteNonQuery(string commandText)
        {
            return this.ExecuteNonQuery(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null);
        }

        public int ExecuteNonQuery(string commandText, Int32 commandTimeout)
        {
            return this.ExecuteNonQuery(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null, commandTimeout);
        }

        public int ExecuteNonQuery(string commandText, OleDbParamList paramList)
        {
            return this.ExecuteNonQuery(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, paramList);
        }

        public int ExecuteNonQuery(OleDbConnection connection, string commandText, OleDbParamList paramList)
        {
            return this.ExecuteNonQuery(connection, CommandType.Text, commandText, paramList);
        }

        public int ExecuteNonQuery(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            // Thirty is the timeout used when none is given; CommandTimeout counts seconds, and
            // zero means no limit.
            return this.ExecuteNonQuery(connection, commandType, commandText, paramList, 30);
        }

        /// <summary>
        /// Worker for connection-based non-queries: it prepares the command, applies the timeout
        /// and returns the row count reported by the provider. It owns the connection and disposes
        /// it in finally, even one passed in by the caller, so that connection cannot be used again
        /// afterward. Unlike the scalar, reader and fill workers, it rethrows after reporting, so
        /// the caller sees the failure.
        /// </summary>
        public int ExecuteNonQuery(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList, Int32 commandTimeout)
        {
            int result = -1;
            OleDbCommand cmd = null;

            try
            {
                cmd = GetPreparedCommand(connection, null, commandType, commandText, paramList);
                cmd.CommandTimeout = commandTimeout;
                result = cmd.ExecuteNonQuery();
                // Clearing detaches the parameters from this command. An OleDbParameter can belong
                // to only one parameter collection at a time, so this lets the same OleDbParamList
                // be passed to a later call.
                cmd.Parameters.Clear();
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(e);
                throw e;
            }
            catch (Exception e)
            {
                if (!e.Message.Contains("SQLNCLI")) // SsqlConnection 사용 시 발생하는 오류 표기 제거.
                    ErrorMessageShow(e);
                throw e;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Dispose();
            }
        }

        public int ExecuteNonQuery(OleDbTransaction transaction, string commandText)
        {
            return this.ExecuteNonQuery(transaction, CommandType.Text, commandText, null);
        }

        public int ExecuteNonQuery(OleDbTransaction transaction, string commandText, Int32 commandTimeout)
        {
            return this.ExecuteNonQuery(transaction, CommandType.Text, commandText, null, commandTimeout);
        }

        public int ExecuteNonQuery(OleDbTransaction transaction, string commandText, OleDbParamList paramList)
        {
            return this.ExecuteNonQuery(transaction, CommandType.Text, commandText, paramList);
        }

        public int ExecuteNonQuery(OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            return this.ExecuteNonQuery(transaction, commandType, commandText, paramList, 30);
        }

        /// <summary>
        /// Runs on the transaction's own connection, with the command enlisted in the transaction;
        /// the connection is not disposed here because the transaction still needs it. On failure
        /// the error handlers roll the transaction back before the exception is rethrown (for an
        /// OleDbException, only when the product-name check lets reporting run), so a caller must
        /// not commit after catching it.
        /// </summary>
        public int ExecuteNonQuery(OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList, Int32 commandTimeout)
        {
            int result = -1;
            OleDbCommand cmd = null;

            try
            {
                cmd = GetPreparedCommand(transaction.Connection, transaction, commandType, commandText, paramList);
                cmd.CommandTimeout = commandTimeout;
                result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(transaction, e);
                throw e;
            }
            catch (Exception e)
            {
                ErrorMessageShow(transaction, e);
                throw e;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        #endregion

        #region ExecuteScalar

        public object ExecuteScalar(string commandText)
        {
            return ExecuteScalar(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null);
        }

        public object ExecuteScalar(string commandText, OleDbParamList paramList)
        {
            return ExecuteScalar(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, paramList);
        }

        public object ExecuteScalar(OleDbConnection connection, string commandText, OleDbParamList paramList)
        {
            return ExecuteScalar(connection, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows; a
        /// database NULL comes back as DBNull. A failure is reported and also returns null, so null
        /// alone does not tell an empty result from an error. The connection is disposed here, as
        /// in ExecuteNonQuery.
        /// </summary>
        public object ExecuteScalar(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            object result = null;
            OleDbCommand cmd = null;

            try
            {
                cmd = GetPreparedCommand(connection, null, commandType, commandText, paramList);
                result = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(e);
                return result;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Dispose();
            }
        }

        public object ExecuteScalar(OleDbTransaction transaction, string commandText)
        {
            return ExecuteScalar(transaction, commandText, null);
        }

        public object ExecuteScalar(OleDbTransaction transaction, string commandText, OleDbParamList paramList)
        {
            return ExecuteScalar(transaction, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// Follows the same result rules as the connection overload. The transaction's connection
        /// stays open, and after a failure the transaction may already be rolled back even though
        /// no exception reaches the caller.
        /// </summary>
        public object ExecuteScalar(OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            object result = null;
            OleDbCommand cmd = null;

            try
            {
                cmd = cmd = GetPreparedCommand(transaction.Connection, transaction, commandType, commandText, paramList);
                result = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return result;

            }
            catch (OleDbException e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        #endregion

        #region ExecuteReader

        public OleDbDataReader ExecuteReader(string commandText)
        {
            return ExecuteReader(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null);
        }

        public OleDbDataReader ImportExecuteReader(string commandText)
        {
            return ImportExecuteReader(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null);
        }

        public OleDbDataReader ExecuteReader(string commandText, OleDbParamList paramList)
        {
            return ExecuteReader(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, paramList);
        }

        public OleDbDataReader ExecuteReader(OleDbConnection connection, string commandText, OleDbParamList paramList)
        {
            return ExecuteReader(connection, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// Through CommandBehavior.CloseConnection the returned reader owns the connection: closing
        /// or disposing the reader closes the connection, so the caller must do one of them. On
        /// failure null is returned after the dialog.
        /// </summary>
        public OleDbDataReader ExecuteReader(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            OleDbDataReader result = null;
            OleDbCommand cmd = null;

            try
            {
                cmd = GetPreparedCommand(connection, null, commandType, commandText, paramList);
                result = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(e);
                return result;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // Without a reader to close it, the connection is closed here
                if (result == null) connection.Close();
            }
        }

        /// <summary>
        /// Has the same contract as ExecuteReader; the only difference is a one-millisecond pause
        /// before the command is disposed.
        /// </summary>
        public OleDbDataReader ImportExecuteReader(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            OleDbDataReader result = null;
            OleDbCommand cmd = null;

            try
            {
                cmd = GetPreparedCommand(connection, null, commandType, commandText, paramList);
                result = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                cmd.Parameters.Clear();
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(e);
                return result;
            }
            finally
            {
                if (cmd != null)
                {
                    Thread.Sleep(1);
                    cmd.Dispose();
                    cmd = null;
                }
                // Without a reader to close it, the connection is closed here
                if (result == null) connection.Close();
            }
        }

        public OleDbDataReader ExecuteReader(OleDbTransaction transaction, string commandText)
        {
            return ExecuteReader(transaction, commandText, null);
        }

        public OleDbDataReader ExecuteReader(OleDbTransaction transaction, string commandText, OleDbParamList paramList)
        {
            return ExecuteReader(transaction, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// The command is enlisted in the transaction, and the finally block leaves the connection
        /// alone whether or not a reader was made.
        /// </summary>
        public OleDbDataReader ExecuteReader(OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            OleDbDataReader result = null;
            OleDbCommand cmd = null;

            try
            {
                cmd = GetPreparedCommand(transaction.Connection, transaction, commandType, commandText, paramList);
                result = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        #endregion

        #region ExecuteDataTable

        public DataTable FillDataTable(string commandText)
        {
            return FillDataTable(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null);
        }

        public DataTable FillDataTable(string commandText, OleDbParamList paramList)
        {
            return FillDataTable(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, paramList);
        }

        public DataTable FillDataTable(OleDbConnection connection, string commandText, OleDbParamList paramList)
        {
            return FillDataTable(connection, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// Fills one DataTable from the first result set. If the adapter or command cannot be
        /// built, null is returned. If Fill itself fails, the table created just before it is
        /// returned, possibly holding some rows. The connection is disposed either way.
        /// </summary>
        public DataTable FillDataTable(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            DataTable result = null;
            OleDbDataAdapter adapter = null;

            try
            {
                // The adapter finds the connection already opened by GetPreparedCommand, so it
                // leaves it open after filling; the finally block is what closes it.
                adapter = new OleDbDataAdapter(this.GetPreparedCommand(connection, null, commandType, commandText, paramList));
                result = new DataTable();
                adapter.Fill(result);
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(e);
                return result;
            }
            finally
            {
                if (adapter != null) adapter.Dispose();
                if (connection != null) connection.Dispose();
            }
        }

        public DataTable FillDataTable(OleDbTransaction transaction, string commandText)
        {
            return this.FillDataTable(transaction, CommandType.Text, commandText, null);
        }

        public DataTable FillDataTable(OleDbTransaction transaction, string commandText, OleDbParamList paramList)
        {
            return this.FillDataTable(transaction, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// Follows the same result rules as the connection overload, but the connection belongs to
        /// the transaction and stays open.
        /// </summary>
        public DataTable FillDataTable(OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            DataTable result = null;
            OleDbDataAdapter adapter = null;

            try
            {
                adapter = new OleDbDataAdapter(this.GetPreparedCommand(transaction.Connection, transaction, commandType, commandText, paramList));
                result = new DataTable();
                adapter.Fill(result);
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            finally
            {
                if (adapter != null) adapter.Dispose();
            }
        }


        #endregion

        #region ExecuteDataSet

        public DataSet FillDataSet(string commandText)
        {
            return FillDataSet(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, null);
        }

        public DataSet FillDataSet(string commandText, OleDbParamList paramList)
        {
            return FillDataSet(new OleDbConnection(_defaultConnectionString), CommandType.Text, commandText, paramList);
        }

        public DataSet FillDataSet(OleDbConnection connection, string commandText, OleDbParamList paramList)
        {
            return FillDataSet(connection, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// Unlike FillDataTable, each result set the batch returns becomes its own table in the
        /// DataSet (Table, Table1 and so on). The other rules, including the partly filled result
        /// on failure and disposing the connection, match FillDataTable.
        /// </summary>
        public DataSet FillDataSet(OleDbConnection connection, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            DataSet result = null;
            OleDbDataAdapter adapter = null;

            try
            {
                adapter = new OleDbDataAdapter(this.GetPreparedCommand(connection, null, commandType, commandText, paramList));
                result = new DataSet();
                adapter.Fill(result);
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(e);
                return result;
            }
            finally
            {
                if (adapter != null) adapter.Dispose();
                if (connection != null) connection.Dispose();
            }
        }

        public DataSet FillDataSet(OleDbTransaction transaction, string commandText)
        {
            return FillDataSet(transaction, CommandType.Text, commandText, null);
        }

        public DataSet FillDataSet(OleDbTransaction transaction, string commandText, OleDbParamList paramList)
        {
            return FillDataSet(transaction, CommandType.Text, commandText, paramList);
        }

        /// <summary>
        /// The result rules match the connection overload; the transaction's connection is not
        /// disposed.
        /// </summary>
        public DataSet FillDataSet(OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            DataSet result = null;
            OleDbDataAdapter adapter = null;

            try
            {
                adapter = new OleDbDataAdapter(this.GetPreparedCommand(transaction.Connection, transaction, commandType, commandText, paramList));
                result = new DataSet();
                adapter.Fill(result);
                return result;
            }
            catch (OleDbException e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            catch (Exception e)
            {
                ErrorMessageShow(transaction, e);
                return result;
            }
            finally
            {
                if (adapter != null) adapter.Dispose();
            }
        }

        #endregion 

        #endregion

        #region - Date Formatter -
        /// <summary>
        /// 주어진 "System.DateTime" 클래스 인스턴스를 Access에서 인식가능한
        /// 규격의 문자를 반환한다.
        /// </summary>
        /// <param name="dateTime">"System.DateTime" 클래스의 인스턴스</param>
        /// <returns>Database에서 인식하는 DateTime Format의 문자</returns>
        public string FormatDateTime(DateTime dateTime)
        {
            // Month and day without leading zeros, a four-digit year and a 24-hour clock. The
            // fixed en-US culture keeps the separators from following the current culture, and the
            // month-first order matches the MDY prefix that GetPreparedCommand adds.
            string format = "M/d/yyyy HH:mm:ss";
            try
            {
                return dateTime.ToString(format, CultureInfo.CreateSpecificCulture("en-us"));
            }
            catch (FormatException)
            {
                return "01/01/1999 00:00:00";
            }
            catch (NullReferenceException)
            {
                return "01/02/1999 00:00:00";
            }
        }
        #endregion 

        #region - Support method for this class -
        /// <summary>
        /// Returns the trimmed string stored by the constructor, not the exact string that was
        /// passed in.
        /// </summary>
        public string DefaultConnectionString
        {
            get { return _defaultConnectionString; }
        }

        /// <summary>
        /// Opens the connection only when its state is Closed, so a connection in any other state
        /// is used as given. It then builds the command, enlists it in the transaction (null for
        /// none) and copies in the list's parameters. It is virtual so a subclass can change how
        /// the command text is prepared, as OleDbQueryHelperEx does.
        /// </summary>
        protected virtual OleDbCommand GetPreparedCommand(OleDbConnection connection, OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }

            OleDbCommand cmd = new OleDbCommand();
            // Every text command is prefixed so the server reads date literals as month/day/year,
            // matching FormatDateTime. A stored procedure is called by its name alone.
            cmd.CommandText = commandType == CommandType.Text ? "SET DATEFORMAT MDY; " + commandText : commandText;
            cmd.CommandType = commandType;
            cmd.Connection = connection;
            cmd.Transaction = transaction;

            // An empty or null list adds nothing. OLE DB binds parameters by position, so the
            // order of the list must match the order of the ? markers in the text.
            if (paramList != null && paramList.Count > 0)
            {
                cmd.Parameters.AddRange(paramList.ToArray());
            }

            return cmd;
        }
        #endregion



        #region EventLog Writer
        /// <summary>
        /// Builds one block of text: the location, the language setting and the six state flags as
        /// they stand now, then the index, message, native code, source and SQLSTATE of each
        /// provider error. The event source is named after the location, so each distinct location
        /// string becomes its own source. The text is returned whether or not the write succeeds,
        /// and the dialogs use it as their detail.
        /// </summary>
        public string WriteWinEvtlog(OleDbException e, string location)
        {
            string eventlogMsg = string.Empty;

            eventlogMsg += string.Format("{0}\r\nLanguageType : {1}\r\nstateFormLoading : {2}\r\nstateFormOpen : {3}\r\nstateDatabase : {4}\r\nstateNetwork : {5}\r\nstateConfigXML : {6}\r\nstateStoringSpace : {7}", location, _defaultLanguageType, stateFormLoading, stateFormOpen, stateDatabase, stateNetwork, stateConfigXML, stateStoringSpace);

            for (int i = 0; i < e.Errors.Count; i++)
            {

                eventlogMsg += string.Format("\r\n\r\nIndex #OleDbException{0}\r\nMessage: {1}\r\nNativeError: {2}\r\nSource: {3}\r\nSQLState: {4}", i, e.Errors[i].Message, e.Errors[i].NativeError, e.Errors[i].Source, e.Errors[i].SQLState);
            }

            EventLog eventLog1 = new EventLog();
            eventLog1.Source = "OleDbException / " + location;
            try
            {
                eventLog1.WriteEntry(eventlogMsg, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                // Without the rights to register the source nothing is logged; the text still
                // goes to the error dialog, and the error being reported is not masked.
            }
            return eventlogMsg;
        }

        /// <summary>
        /// Uses the same header as the OleDbException overload. The message, source, stack trace
        /// and failing method are added only when the message is non-empty, so an exception with an
        /// empty message logs the header alone.
        /// </summary>
        public string WriteWinEvtlog(Exception e, string location)
        {
            string eventlogMsg = string.Empty;

            eventlogMsg += string.Format("{0}\r\nLanguageType : {1}\r\nstateFormLoading : {2}\r\nstateFormOpen : {3}\r\nstateDatabase : {4}\r\nstateNetwork : {5}\r\nstateConfigXML : {6}\r\nstateStoringSpace : {7}", location, _defaultLanguageType, stateFormLoading, stateFormOpen, stateDatabase, stateNetwork, stateConfigXML, stateStoringSpace);

            if (e.Message.Length > 0)
            {
                eventlogMsg += string.Format("\r\n\r\nIndex #Exception\r\nMessage: {0}\r\nSource: {1}\r\nStackTrace: {2}\r\nTargetSite: {3}", e.Message, e.Source, e.StackTrace, e.TargetSite);
            }

            EventLog eventLog1 = new EventLog();
            eventLog1.Source = "Exception / " + location;
            try
            {
                eventLog1.WriteEntry(eventlogMsg, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                // As above: an unregistered source does not mask the error being reported.
            }
            return eventlogMsg;
        }
        #endregion

        #region Getting a LocalizedExceptionMessage using ErrorCode
        /// <summary>
        /// Per-instance lookup that answers two questions here: whether a native error code belongs
        /// to an ErrorGroup, and which message text goes with a language and a group.
        /// </summary>
        private LocalizedExceptionMessage LEMSG;
        /// <summary>
        /// Static, so one language applies to every helper instance. It stays null until
        /// LanguageType is assigned, and that null is what getMessage then receives.
        /// </summary>
        private static string _defaultLanguageType;

        /// <summary>
        /// Write-only: a null value selects ENG_LANG, and any other object is stored through
        /// ToString.
        /// </summary>
        public static object LanguageType
        {
            set
            {
                if (value == null)
                    _defaultLanguageType = "ENG_LANG";
                else
                    _defaultLanguageType = value.ToString();
            }
        }

        /// <summary>
        /// Read but never written by this class. ErrorMessageShow uses them to choose between the
        /// [Loading Error] and [Internal Code Error] dialogs.
        /// </summary>
        public bool stateFormLoading = false;
        public bool stateFormOpen = false;

        /// <summary>
        /// Health flags that start true. ErrorCodeCheck clears one whenever a native error code
        /// belongs to the matching ErrorGroup, and nothing in this class sets them back to true.
        /// </summary>
        public bool stateConfigXML = true;
        public bool stateDatabase = true;
        public bool stateNetwork = true;
        public bool stateStoringSpace = true;

        #region stateCheck
        /// <summary>
        /// Checks every provider error against all four groups and does not stop at the first
        /// match, so one exception can clear several flags. The event log records the flags once
        /// before and once after the update, so the log shows which flags this exception cleared.
        /// </summary>
        private void ErrorCodeCheck(OleDbException ex)
        {
            WriteWinEvtlog(ex, "## State Check - Before ##");
            for (int i = 0; i < ex.Errors.Count; i++)
            {
                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.ConfigXMLFile)) { stateConfigXML = false; }
                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.Database)) { stateDatabase = false; }
                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.Network)) { stateNetwork = false; }
                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.StoringSpace)) { stateStoringSpace = false; }


            }
            WriteWinEvtlog(ex, "## State Check - After ##");
        }
        #endregion

        /// <summary>
        /// Starts from the Default message, walks the errors in order and stops at the first error
        /// that belongs to any group; that error's group is picked in the order ConfigXMLFile,
        /// Database, Network, StoringSpace. Example: if the first error matches no group and the
        /// second matches both Network and Database, the Database message is returned. An exception
        /// with no errors keeps Default.
        /// </summary>
        public string getLocalizedExceptionMessage(OleDbException ex)
        {
            string errorMessage = LEMSG.getMessage(_defaultLanguageType, ErrorGroup.Default);

            for (int i = 0; i < ex.Errors.Count; i++)
            {
                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.ConfigXMLFile))
                {
                    errorMessage = LEMSG.getMessage(_defaultLanguageType, ErrorGroup.ConfigXMLFile);
                    break;
                }

                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.Database))
                {
                    errorMessage = LEMSG.getMessage(_defaultLanguageType, ErrorGroup.Database);
                    break;
                }

                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.Network))
                {
                    errorMessage = LEMSG.getMessage(_defaultLanguageType, ErrorGroup.Network);
                    break;
                }

                if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.StoringSpace))
                {
                    errorMessage = LEMSG.getMessage(_defaultLanguageType, ErrorGroup.StoringSpace);
                    break;
                }
            }

            return errorMessage;
        }

        /// <summary>
        /// Exceptions other than OleDbException carry no native code, so they always get the
        /// Default group's message.
        /// </summary>
        public string getLocalizedExceptionMessage(Exception ex)
        {
            string errorMessage = LEMSG.getMessage(_defaultLanguageType, ErrorGroup.Default);

            return errorMessage;
        }

        /// <summary>
        /// Shows at most one dialog per call, because each branch sets ErrorMSG.Open before its
        /// dialog and every later branch requires it to be false. Example: with all flags at their
        /// defaults and no form loading or open, the [Loading Error] dialog appears and sets
        /// ErrorMSG.Open. Every later OleDbException report then returns early until the flag is
        /// cleared.
        /// </summary>
        private void ErrorMessageShow(OleDbException ex)
        {
            // When the application's product name equals the fixed name, the whole body is
            // skipped: no dialog, no log entry and no flag update.
            if (Application.ProductName != "Wisenet Access")
            {
                if (ErrorMSG.Open) return;
                bool stateStoringSpaceFlag = true;

                // The time stamp added to the dialog text uses the current culture's short date
                // and long time formats.
                string dt = " (" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ") ";

                #region stateCheckStart
                if (!ErrorMSG.Open && !this.stateFormLoading && !this.stateFormOpen && stateDatabase && stateNetwork)
                {
                    ErrorMSG.Open = true;

                    // ShowDialog blocks this thread until the user closes the form, so the query
                    // call neither returns nor rethrows until then.
                    new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[Loading Error]")).ShowDialog();
                }
                #endregion

                #region stateCheckGoing
                if (!ErrorMSG.Open && (this.stateFormLoading || this.stateFormOpen) && stateDatabase && stateNetwork)
                {
                    ErrorMSG.Open = true;
                    new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[Internal Code Error]")).ShowDialog();
                    for (int i = 0; i < ex.Errors.Count; i++)
                    {
                        if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.StoringSpace))
                        {
                            stateStoringSpaceFlag = false;
                            break;
                        }
                    }
                }
                #endregion

                // Runs even right after a dialog, so the flags are updated, and two more event log
                // entries are written, for every OleDbException that gets past the early return.
                ErrorCodeCheck(ex);

                #region stateCheckEnd
                // Reached with no dialog yet shown only when Database or Network was already
                // unhealthy before this call, since otherwise one of the first two branches has
                // opened a dialog. It then reports a configuration or storage-space problem.
                if (!ErrorMSG.Open && (!this.stateConfigXML || (!this.stateStoringSpace && stateStoringSpaceFlag)))
                {
                    ErrorMSG.Open = true;
                    new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[ConfigXML Error || StoringSpace Error]")).ShowDialog();
                }
                #endregion

                #region stateCheckForDB
                // When a form is loading or open and the database or network is unhealthy, the
                // error is only logged, with no dialog. ErrorMSG.Open is still set, which also
                // stops later OleDbException dialogs.
                if (!ErrorMSG.Open && (this.stateFormLoading || this.stateFormOpen) && !(stateDatabase && stateNetwork))
                {
                    ErrorMSG.Open = true;
                    WriteWinEvtlog(ex, "[External State Error]");
                }
                #endregion
            }
        }

        /// <summary>
        /// Rolls the transaction back before any reporting, so the rollback happens even when
        /// ErrorMSG.Open suppresses the dialog. When the product name matches, the rollback is
        /// skipped along with everything else.
        /// </summary>
        private void ErrorMessageShow(OleDbTransaction transaction, OleDbException ex)
        {
            if (Application.ProductName != "Wisenet Access")
            {
                transaction.Rollback();

                if (ErrorMSG.Open) return;
                bool stateStoringSpaceFlag = true;

                string dt = " (" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ") ";

                #region stateCheckStart
                if (!ErrorMSG.Open && !this.stateFormLoading && !this.stateFormOpen && stateDatabase && stateNetwork)
                {
                    new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[Loading Error]")).ShowDialog();
                }
                #endregion

                #region stateCheckGoing
                if (!ErrorMSG.Open && (this.stateFormLoading || this.stateFormOpen) && stateDatabase && stateNetwork)
                {
                    new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[Internal Code Error]")).ShowDialog();
                    for (int i = 0; i < ex.Errors.Count; i++)
                    {
                        if (LEMSG.ErrorCodeExists(ex.Errors[i].NativeError, ErrorGroup.StoringSpace))
                        {
                            stateStoringSpaceFlag = false;
                            break;
                        }
                    }
                }
                #endregion

                ErrorCodeCheck(ex);

                #region stateCheckEnd
                if (!ErrorMSG.Open && (!this.stateConfigXML || (!this.stateStoringSpace && stateStoringSpaceFlag)))
                {
                    new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[ConfigXML Error || StoringSpace Error]")).ShowDialog();
                }
                #endregion

                #region stateCheckForDB
                if (!ErrorMSG.Open && (this.stateFormLoading || this.stateFormOpen) && !(stateDatabase && stateNetwork))
                {
                    WriteWinEvtlog(ex, "[External State Error]");
                }
                #endregion

            }
        }

        /// <summary>
        /// Shown for each non-OleDb failure that reaches it, with no check of ErrorMSG.Open or the
        /// state flags; it always uses the Default message and the [Unknown Error] log text.
        /// </summary>
        private void ErrorMessageShow(Exception ex)
        {
            string dt = " (" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ") ";

            new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[Unknown Error]")).ShowDialog();
        }

        /// <summary>
        /// Rolls back, then reports as the overload above does. Unlike the OleDbException variant,
        /// this rollback has no product-name condition.
        /// </summary>
        private void ErrorMessageShow(OleDbTransaction transaction, Exception ex)
        {
            transaction.Rollback();
            string dt = " (" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ") ";

            new LocalizedExceptionMessageForm(getLocalizedExceptionMessage(ex) + dt, WriteWinEvtlog(ex, "[Unknown Error]")).ShowDialog();
        }

        #endregion
    }

    #region cs
    /// <summary>
    /// Same helper, except that commands are sent exactly as given, without the date-format prefix;
    /// every other behaviour is inherited.
    /// </summary>
    public sealed class OleDbQueryHelperEx : OleDbQueryHelper
    {
        public OleDbQueryHelperEx(String defaultConnectionString) : base(defaultConnectionString) { }

        protected override OleDbCommand GetPreparedCommand(OleDbConnection connection, OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParamList paramList)
        {
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            OleDbCommand cmd = new OleDbCommand();

            // Text goes out unchanged, so dates written by FormatDateTime are read under the
            // server's own date-format setting rather than MDY.
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;
            cmd.Connection = connection;
            cmd.Transaction = transaction;

            if (paramList != null)
            {
                if (paramList.Count > 0)
                    cmd.Parameters.AddRange(paramList.ToArray());
            }

            return cmd;
        }
    }

    /// <summary>
    /// An ordered list of parameters; once GetPreparedCommand copies it into a command, its order
    /// becomes the binding order.
    /// </summary>
    public class OleDbParamList : List<OleDbParameter>
    {
        public OleDbParamList() { }

        /// <summary>
        /// Each array entry is added in order. Calling with no arguments gives an empty list, while
        /// passing a null array throws from AddRange.
        /// </summary>
        public OleDbParamList(params OleDbParameter[] oleDbParameterArray)
        {
            base.AddRange(oleDbParameterArray);
        }

        /// <summary>
        /// Hides List.Add and returns the added parameter, so a caller can add it and keep a
        /// reference in one expression. Through a List&lt;OleDbParameter&gt; reference, the base
        /// Add is called instead.
        /// </summary>
        public OleDbParameter Add(OleDbParameter parameter)
        {
            base.Add(parameter);
            return parameter;
        }
    }
    #endregion
}
