/*
 * Runs stored procedures and SQL text against a tenant's MariaDB databases through MySqlConnector.
 * A helper is built either from a connection string or from a tenant and a database kind. The
 * tenant constructor reads the timeout from the tenant's local configuration and picks the
 * matching connection string. Each execute method opens a connection with GetConnection and builds
 * the command with GetCommand. It then appends the caller's parameters and fills any procedure
 * parameters left out with NULL before running. Parameter objects come from GetParameter and
 * GetParameterOut.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using Microsoft.EntityFrameworkCore;
using eService.Model.Common;
namespace eService.Data.Common
{
    /// <summary>
    /// Runs commands against one tenant database chosen by connection string. Each call opens its
    /// own MySqlConnection.
    /// </summary>
    public class DBHelper
    {
        /// <summary>
        /// Every execute method opens its connection with this string, so it must be set before the
        /// first call; the parameterless constructor leaves it null.
        /// </summary>
        public string ConnectionString { get; set; }
        /// <summary>
        /// Measured in seconds and applied only by GetDataReader and GetDataSet. It stays 0 unless
        /// the tenant constructor sets it, and 0 on a command means no time limit.
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Chooses which tenant connection string the tenant constructor uses. DatabaseType.local,
        /// and any value without its own branch, uses the eServicePlus string.
        /// </summary>
        public enum DatabaseType
        {
            ERP,
            local,
            eservicetech,
            etools,
            escheduler,
            XI,
            nlog
        }
        public DBHelper()
        {
             
        }
        public DBHelper(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>A helper for the tenant's ERP database.</summary>
        public DBHelper(TenantData tenant) : this(tenant, DatabaseType.ERP)
        {
        }

        /// <summary>
        /// Reads the three suffix settings and the timeout from the tenant's local configuration
        /// before choosing a kind, so a reachable local database is needed for every kind. A
        /// timeout value that is not a whole number makes Convert.ToInt32 throw and the constructor
        /// fail; a null value gives 0.
        /// </summary>
        public DBHelper(TenantData tenant, DatabaseType type)
        {
            ConnectionSetting connectionSetting = new ConnectionSetting();
            LocalRepository localRepository = new LocalRepository(connectionSetting.SetContext(tenant.TenantCode));

            MstApplicationConfiguration eServicePlusSuffix = localRepository.GetAppConfigDetails("eServicePlusSuffix", tenant.TenantCode);
            MstApplicationConfiguration eServiceTechSuffix = localRepository.GetAppConfigDetails("eServiceTechSuffix", tenant.TenantCode);
            MstApplicationConfiguration eSchedulerSuffix = localRepository.GetAppConfigDetails("eSchedulerSuffix", tenant.TenantCode);
            CommandTimeout = Convert.ToInt32(localRepository.GetAppConfigDetails("ConnectionTimeOut", tenant.TenantCode).Value);
            if (type == DatabaseType.ERP)
            {
                ConnectionString = tenant.ERPConnString;
                DBProperty dbProperty = new DBProperty(tenant.ExtendDbOwner, tenant.ExtendDbProvider, eServicePlusSuffix.Value, eServiceTechSuffix.Value, eSchedulerSuffix.Value);
                 
            }
            else if (type == DatabaseType.eservicetech)
            {
                ConnectionString = tenant.eServiceTechConnString;
                DBProperty dbProperty = new DBProperty(tenant.ExtendDbOwner, tenant.ExtendDbProvider, eServicePlusSuffix.Value, eServiceTechSuffix.Value, eSchedulerSuffix.Value);
            }
            else if (type == DatabaseType.etools)
            {
                ConnectionString = tenant.eServiceJobConnString;
                DBProperty dbProperty = new DBProperty(tenant.ExtendDbOwner, tenant.ExtendDbProvider, eServicePlusSuffix.Value, eServiceTechSuffix.Value, eSchedulerSuffix.Value);
            }
            else if (type == DatabaseType.escheduler)
            {
                ConnectionString = tenant.eSchedulerConnString;
                DBProperty dbProperty = new DBProperty(tenant.ExtendDbOwner, tenant.ExtendDbProvider, eServicePlusSuffix.Value, eServiceTechSuffix.Value, eSchedulerSuffix.Value);
            }
            else if(type == DatabaseType.XI)
            {
                ConnectionString = tenant.XIConnString;
                // XI passes the IDM owner where the other non-local kinds pass the extend owner.
                DBProperty dbProperty = new DBProperty(tenant.IDMDbOwner, tenant.ExtendDbProvider, eServicePlusSuffix.Value, eServiceTechSuffix.Value, eSchedulerSuffix.Value);
            }
            else if (type == DatabaseType.nlog)
            {
                ConnectionString = tenant.eServicePlusNLogConnString;
                // nlog builds only the local property type, with only the eServicePlus suffix.
                DBPropertyLocal dbProperty = new DBPropertyLocal(tenant.LocalDbOwner, tenant.LocalDbProvider, eServicePlusSuffix.Value);
            }
            else
            {
                // DatabaseType.local lands here with the eServicePlus connection string and builds
                // both property types from the local owner and provider.
                ConnectionString = tenant.eServicePlusConnString;
                DBProperty dbProperty = new DBProperty(tenant.LocalDbOwner, tenant.LocalDbProvider, eServicePlusSuffix.Value, eServiceTechSuffix.Value, eSchedulerSuffix.Value);
                DBPropertyLocal dbPropertylocal = new DBPropertyLocal(tenant.LocalDbOwner, tenant.LocalDbProvider, eServicePlusSuffix.Value);
            }
        }
        
        #region Database Connection
        /// <summary>
        /// A new MySqlConnection starts closed, so the check always opens it; the caller owns the
        /// returned connection and must dispose it.
        /// </summary>
        MySqlConnection GetConnection()
        {
            MySqlConnection connection = new MySqlConnection(this.ConnectionString);

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            return connection;
        }
        #endregion

        #region Database operations
        public DbCommand GetCommand(DbConnection connection, string commandText, CommandType commandType)
        {
            DbCommand dbCommand = null;
            // Procedure names come as "[owner].[name]"; MariaDB quotes names with backticks.
            if (commandType == CommandType.StoredProcedure)
            {
                // Every bracket is replaced, so "[dbo].[GetJobs]" becomes "`dbo`.`GetJobs`"; text
                // commands keep their brackets.
                commandText = commandText.Replace('[', '`').Replace(']', '`');
            }
            // The as-cast yields null for a connection that is not a MySqlConnection, leaving the
            // command without a connection.
            dbCommand = new MySqlCommand(commandText, connection as MySqlConnection);
            dbCommand.CommandType = commandType;
            return dbCommand;
        }

        /// <summary>
        /// A SQL Server procedure gives the parameters a caller leaves out their defaults, but a
        /// MariaDB procedure must get all of them: the ones left out are sent as NULL, and the
        /// procedure applies its default.
        /// </summary>
        void AddOmittedParameters(DbCommand dbCommand)
        {
            if (dbCommand.CommandType != CommandType.StoredProcedure)
            {
                return;
            }
            // A second command on the same open connection lets DeriveParameters read the
            // procedure's declared parameters from the server, without touching the caller's
            // command.
            MySqlCommand declared = new MySqlCommand(dbCommand.CommandText, dbCommand.Connection as MySqlConnection) { CommandType = CommandType.StoredProcedure };
            MySqlCommandBuilder.DeriveParameters(declared);
            foreach (MySqlParameter parameter in declared.Parameters)
            {
                // Matching is by exact ParameterName, so a caller's parameter named differently
                // from the declared one is not recognised, and the declared one is still added as
                // NULL. Output and InputOutput parameters are never filled in here; callers must
                // supply them.
                if (parameter.Direction == ParameterDirection.Input && !dbCommand.Parameters.Contains(parameter.ParameterName))
                {
                    dbCommand.Parameters.Add(GetParameter(parameter.ParameterName, null));
                }
            }
        }

        /// <summary>
        /// Always builds an Input parameter; output values need GetParameterOut.
        /// </summary>
        public MySqlParameter GetParameter(string parameter, object value)
        {
            MySqlParameter parameterObject = null;
            if (value == null)
            {
                // ADO.NET sends SQL NULL only for DBNull.Value, so a null value is converted here.
                parameterObject = new MySqlParameter(parameter, System.DBNull.Value);
            }
            else
            {
                parameterObject = new MySqlParameter(parameter, value);
            }
            parameterObject.Direction = ParameterDirection.Input;
            return parameterObject;
        }
        /// <summary>
        /// Character types get size -1, which the client treats as max length, so output strings are
        /// not cut to a default size.
        /// </summary>
        public MySqlParameter GetParameterOut(string parameter, MySqlDbType type, object value = null, ParameterDirection parameterDirection = ParameterDirection.InputOutput)
        {
            MySqlParameter parameterObject;
            parameterObject = new MySqlParameter(parameter, type);
            switch (type)
            {
                case MySqlDbType.VarChar:
                case MySqlDbType.VarString:
                case MySqlDbType.Text:
                case MySqlDbType.LongText:
                    {
                        //Set max length
                        parameterObject.Size = -1;
                        break;
                    }
            }
            // The default is InputOutput, so the value is also sent in; pass Output for a
            // parameter that only returns a value.
            parameterObject.Direction = parameterDirection;
            if (value != null)
            {
                parameterObject.Value = value;
            }else
            {
                // A null value is sent as DBNull.Value, the same as in GetParameter.
                parameterObject.Value = DBNull.Value;
            }
            return parameterObject;
        }

        /// <summary>
        /// Returns the rows-affected count from the client, or -1 where the command reports none.
        /// This call and ExecuteScalar leave CommandTimeout unset, so they use the command's
        /// default instead of the tenant timeout.
        /// </summary>
        public int ExecuteNonQuery(string procedureName, List<DbParameter> parameters, CommandType commandType = CommandType.StoredProcedure)
        {
            int resultId = -1;
            try
            {
                // The using disposes the connection on return and on any exception.
                using (MySqlConnection connection = GetConnection())
                { 
                    DbCommand dbCommand = GetCommand(connection, procedureName, commandType);
                    if (parameters != null && parameters.Count > 0)
                    {
                        dbCommand.Parameters.AddRange(parameters.ToArray());
                    }
                    // Runs after AddRange, so only the parameters still absent are filled with
                    // NULL.
                    AddOmittedParameters(dbCommand);
                    resultId = dbCommand.ExecuteNonQuery();
                }
            }catch(Exception)
            {
                // The rethrow keeps the original stack trace; nothing is logged here.
                throw;
            }
            return resultId;
        }
        /// <summary>
        /// Always runs as a stored procedure. It returns the first column of the first row, null
        /// when there is no row, or DBNull.Value when that cell is NULL.
        /// </summary>
        public object ExecuteScalar(string procedureName, List<DbParameter> parameters)
        {
            object resultId = null;
            try
            {
                using (DbConnection connection = GetConnection())
                {
                    DbCommand dbCommand = GetCommand(connection, procedureName, CommandType.StoredProcedure);
                    if (parameters != null && parameters.Count > 0)
                    {
                        dbCommand.Parameters.AddRange(parameters.ToArray());
                    }
                    AddOmittedParameters(dbCommand);
                    resultId = dbCommand.ExecuteScalar();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return resultId;
        }
        /// <summary>
        /// The connection is not disposed here unless the command throws; CloseConnection closes it
        /// when the caller disposes the reader, so the caller must always dispose it.
        /// </summary>
        public DbDataReader GetDataReader(string procedureName, List<DbParameter> parameters, CommandType commandType = CommandType.StoredProcedure)
        {
            DbDataReader dataReader;
            DbConnection readerconnection = null;
            try
            {
                readerconnection = GetConnection();
                DbCommand dbCommand = GetCommand(readerconnection, procedureName, commandType);
                dbCommand.CommandTimeout = this.CommandTimeout;
                if (parameters != null && parameters.Count > 0)
                {
                    dbCommand.Parameters.AddRange(parameters.ToArray());
                }
                AddOmittedParameters(dbCommand);
                dataReader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);
              
            }
            catch (Exception)
            {
                // Reached only when opening, building or executing fails; the connection is still
                // null if GetConnection itself threw.
                readerconnection?.Dispose();
                throw;
            }
            return dataReader;
        }

        /// <summary>
        /// Loads every result set, the first into a table named "Table1", each next into a table
        /// after it. The reader and its connection are disposed on return, also when the command
        /// or a load throws.
        /// </summary>
        public DataSet GetDataSet(string procedureName, List<DbParameter> parameters, CommandType commandType = CommandType.StoredProcedure)
        {
            DataSet dt = new DataSet();
            try
            {
                using DbConnection readerconnection = GetConnection();
                DbCommand dbCommand = GetCommand(readerconnection, procedureName, commandType);
                dbCommand.CommandTimeout = this.CommandTimeout;
                if (parameters != null && parameters.Count > 0)
                {
                    dbCommand.Parameters.AddRange(parameters.ToArray());
                }
                AddOmittedParameters(dbCommand);
                using DbDataReader dataReader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);
                dt.Tables.Add("Table1");
                // DataTable.Load reads one result set and moves the reader to the next. After the
                // last set it closes the reader, which ends the loop below. A procedure with three
                // SELECTs gives three tables.
                dt.Tables[0].Load(dataReader);
                while (!dataReader.IsClosed) dt.Tables.Add().Load(dataReader);
            }
            catch (Exception)
            {
                throw;
            }
            return dt;
        }

        #endregion

    }
}
