/*
 * Declares one contract for running SQL text in five result shapes: an affected-row count, a
 * single value, a forward-only reader, one DataTable or a DataSet. Each shape has the same seven
 * overloads. A caller picks the result first, then how the command is scoped: no scope argument,
 * an existing DbTransaction, or an existing DbConnection. Parameters are passed as an
 * OleDbParamList, and only the four-argument overloads take an explicit CommandType.
 */
using System.Data;
using System.Data.Common;

namespace Rensato.Jaltetia.Common.Util.QueryHelper {
    /// <summary>
    /// QueryHelper 提供統一的Query, NonQuery, Scalar, Command介面，可處理 Transaction
    /// </summary>

    #region QueryHelper class

    public interface IQueryHelper {
        /// <summary>
        /// Takes neither a connection nor a transaction; DefaultConnectionString is the only
        /// connection source the interface itself exposes.
        /// </summary>
        int ExecuteNonQuery(string cmdText);
        int ExecuteNonQuery(string cmdText, OleDbParamList cmdParams);
        /// <summary>
        /// Transaction overloads exist with and without parameters, while the connection overloads
        /// below always require a parameter list.
        /// </summary>
        int ExecuteNonQuery(DbTransaction transaction, string cmdText);
        int ExecuteNonQuery(DbTransaction transaction, string cmdText, OleDbParamList cmdParams);
        int ExecuteNonQuery(DbConnection connection, string cmdText, OleDbParamList cmdParams);
        /// <summary>
        /// The two CommandType overloads are the only way to state a command type; the shorter
        /// forms leave it to the implementation.
        /// </summary>
        int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, OleDbParamList cmdParams);
        int ExecuteNonQuery(DbTransaction transaction, CommandType cmdType, string cmdText, OleDbParamList cmdParams);

        /// <summary>
        /// Returns object, so callers must cast the result and check it for null or DBNull
        /// themselves.
        /// </summary>
        object ExecuteScalar(string cmdText);
        object ExecuteScalar(string cmdText, OleDbParamList cmdParams);
        object ExecuteScalar(DbTransaction transaction, string cmdText);
        object ExecuteScalar(DbTransaction transaction, string cmdText, OleDbParamList cmdParams);
        object ExecuteScalar(DbConnection connection, string cmdText, OleDbParamList cmdParams);
        object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, OleDbParamList cmdParams);
        object ExecuteScalar(DbTransaction transaction, CommandType cmdType, string cmdText, OleDbParamList cmdParams);

        /// <summary>
        /// IDataReader is IDisposable, so whoever receives a reader should dispose it.
        /// </summary>
        IDataReader ExecuteReader(string cmdText);
        IDataReader ExecuteReader(string cmdText, OleDbParamList cmdParams);
        IDataReader ExecuteReader(DbTransaction transaction, string cmdText);
        IDataReader ExecuteReader(DbTransaction transaction, string cmdText, OleDbParamList cmdParams);
        IDataReader ExecuteReader(DbConnection connection, string cmdText, OleDbParamList cmdParams);
        IDataReader ExecuteReader(DbConnection connection, CommandType cmdType, string cmdText, OleDbParamList cmdParams);
        IDataReader ExecuteReader(DbTransaction transaction, CommandType cmdType, string cmdText, OleDbParamList cmdParams);

        DataTable FillDataTable(string cmdText);
        DataTable FillDataTable(string cmdText, OleDbParamList cmdParams);
        DataTable FillDataTable(DbTransaction transaction, string cmdText);
        DataTable FillDataTable(DbTransaction transaction, string cmdText, OleDbParamList cmdParams);
        DataTable FillDataTable(DbConnection connection, string cmdText, OleDbParamList cmdParams);
        DataTable FillDataTable(DbConnection connection, CommandType cmdType, string cmdText, OleDbParamList cmdParams);
        DataTable FillDataTable(DbTransaction transaction, CommandType cmdType, string cmdText, OleDbParamList cmdParams);

        DataSet FillDataSet(string cmdText);
        DataSet FillDataSet(string cmdText, OleDbParamList cmdParams);
        DataSet FillDataSet(DbTransaction transaction, string cmdText);
        DataSet FillDataSet(DbTransaction transaction, string cmdText, OleDbParamList cmdParams);
        DataSet FillDataSet(DbConnection connection, string cmdText, OleDbParamList cmdParams);
        DataSet FillDataSet(DbConnection connection, CommandType cmdType, string cmdText, OleDbParamList cmdParams);
        DataSet FillDataSet(DbTransaction transaction, CommandType cmdType, string cmdText, OleDbParamList cmdParams);

        /// <summary>
        /// Read-only, with no setter in the interface, so the value comes from the implementing
        /// class.
        /// </summary>
        string DefaultConnectionString { get; }
    }
    #endregion
}
