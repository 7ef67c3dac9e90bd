/*
 * Gives the application one object for reaching the database: typed LINQ queries over tables and
 * views, SubSonic builders for select, insert, update, delete and aggregate queries, and helpers
 * for batching and transactions. A constructor picks the IDataProvider in one of three ways: the
 * static connection string plus the configured provider name, a connection string name, or an
 * explicit string and provider name. Init then builds one DbQueryProvider that all the stored
 * table queries share, and fills the provider's schema with table definitions. FindTable,
 * FindByPrimaryKey and the aggregate helpers rely on those definitions. Queries added through
 * Queue collect in one lazily created batch until ExecuteBatch runs them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
using System.Security.Cryptography;
using System.Configuration;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;
using System.Linq;
using SubSonic.Linq.Structure;

namespace DataAccess.Entities {
    #region Databases
    /// <summary>
    /// Typed query surface over the database: one Query&lt;T&gt; per table or view, all sharing the
    /// single DbQueryProvider built in Init, plus batch, transaction and SubSonic query builders.
    /// </summary>
    public class ROTOR_DB_dboDB : IQuerySurface {

        #region Private members
        /// <summary>
        /// Set by every constructor and read by TestMode, FindTable, FindByPrimaryKey, Init and the
        /// query builders. Because it is a public field, it can also be reassigned directly, with
        /// the same limits as the Provider setter.
        /// </summary>
        public IDataProvider DataProvider;
        /// <summary>
        /// Shared by all Query&lt;T&gt; properties, GetQuery&lt;T&gt; and any BatchQuery that Queue
        /// creates. It stays null until Init runs, so every constructor must reach Init before any
        /// of these members is used.
        /// </summary>
        public DbQueryProvider provider;
        /// <summary>
        /// True only when the whole connection string equals "test", ignoring case. It turns off
        /// ExecuteTransaction and makes ExecuteBatch return null.
        /// </summary>
        public bool TestMode => DataProvider.ConnectionString.Equals("test", StringComparison.InvariantCultureIgnoreCase);
        /// <summary>
        /// Static, so one value serves the whole process. The type initializer fills it from
        /// configuration, and every later parameterless construction reads it.
        /// </summary>
        private static string connectionString;
        /// <summary>
        /// Assigning here affects only instances created afterwards by the parameterless
        /// constructor. Existing instances already hold a DataProvider built from the older value,
        /// and the other two constructors never read this property.
        /// </summary>
        public static string ConnectionString {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// Runs once per process before the first use of this type. The static field starts null,
        /// so on that first run the string is always read from the "RotorCS" entry. Every instance
        /// made by the parameterless constructor then shares it.
        /// </summary>
        static ROTOR_DB_dboDB() {
            if (string.IsNullOrEmpty(connectionString)) {
                // The parameterless constructor reads this same configuration key again to get the
                // provider name, so the connection string and its provider name must both sit
                // under this one entry.
                string configName = "RotorCS";                
                // A missing "RotorCS" entry fails here, inside the type initializer. Any later use
                // of the type then throws TypeInitializationException.
                if (System.Configuration.ConfigurationManager.ConnectionStrings[configName]==null) {
                    throw new ApplicationException(string.Format("Connection string '{0}' does not exist", configName));
                } else {
                    // The value is read a second time here. The null test just above guarantees
                    // that this access finds the entry.
                    connectionString = System.Configuration.ConfigurationManager.ConnectionStrings[configName].ConnectionString;
                    // The pattern is case-sensitive. It needs a Pwd key, optional spaces around
                    // '=', a run of non-space characters, and then a semicolon. A string that
                    // names its password with another key, such as Password=, does not match.
                    // Neither does one whose Pwd entry is last with no trailing semicolon, for
                    // example "Server=s;Pwd=x".
                    var reg = new System.Text.RegularExpressions.Regex(@"Pwd\s*=\s*\S*;");
                    var reg2 = new System.Text.RegularExpressions.Regex(@"=\s*\S*[^;]");
                    var m = reg.Match(connectionString);
                    if (m.Success) {
                        var m2 = reg2.Match(m.Value);
                        if (m2.Success) {
                            var p = m2.Value.Substring(1);
                            var outStr = reg.Replace(connectionString, "Pwd=" + p);
                        }
                    } else {
                        // Reached only when no Pwd segment matched. TrimEnd removes every trailing
                        // semicolon before one separator and the Pwd entry are added. For example,
                        // "Server=s;Database=d;;" becomes "Server=s;Database=d;Pwd=" followed by
                        // the fixed value.
                        connectionString = connectionString.TrimEnd(';') + ";Pwd=1";
                    }

                }
            }
        }

        #endregion
        #region ctor
        
        
        /// <summary>
        /// Per instance, and null until the first Queue call. No member sets it back to null, so
        /// starting a separate batch means using a separate instance.
        /// </summary>
        BatchQuery _batch = null;
        /// <summary>
        /// Needs the RotorCS configuration entry both here and in the type initializer. If the
        /// entry is missing, construction fails before any provider is created.
        /// </summary>
        public ROTOR_DB_dboDB() {
            string configName = "RotorCS";
            
            if (System.Configuration.ConfigurationManager.ConnectionStrings[configName]==null) {
                throw new ApplicationException(string.Format("Connection string '{0}' does not exist", configName));
            } else {
                // This local shadows the field named provider. It holds only the provider name
                // string; the field itself is assigned later, by Init.
                string provider = System.Configuration.ConfigurationManager.ConnectionStrings[configName].ProviderName;
                // This takes the static ConnectionString together with the provider name from
                // configuration. A value assigned to ConnectionString before construction is what
                // this instance connects with.
                DataProvider = ProviderFactory.GetProvider(ConnectionString, provider);
                // Init builds the query provider and table queries from the DataProvider assigned
                // just above, so that assignment must come first.
                Init();
            }
            Init();
        }
        
        /// <summary>
        /// The argument is a connection string name handed to SubSonic's ProviderFactory, not a
        /// connection string. This path ignores both the static ConnectionString and the RotorCS
        /// entry.
        /// </summary>
        public ROTOR_DB_dboDB(string connectionStringName) {
            DataProvider = ProviderFactory.GetProvider(connectionStringName);
            Init();
        }

        /// <summary>
        /// Uses the given string and provider name as they are. It makes no configuration lookup
        /// and leaves the static ConnectionString unchanged.
        /// </summary>
        public ROTOR_DB_dboDB(string connectionString, string providerName) {
            DataProvider = ProviderFactory.GetProvider(connectionString, providerName);
            Init();
        }
        
        #endregion
        
        /// <summary>
        /// Null when no table has a primary key with this name, compared ignoring case.
        /// SingleOrDefault throws when more than one table does.
        /// </summary>
        public SubSonic.Schema.ITable FindByPrimaryKey(string pkName) {
            // Only tables in DataProvider.Schema are searched. Init fills that list, and the
            // search includes the ReportBySample, ResultList, SampleResult_ByTask and
            // Sample_Patient tables registered there.
            return DataProvider.Schema.Tables.SingleOrDefault(x => x.PrimaryKey.Name.Equals(pkName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Uses the shared query provider, so the query runs against this instance's database.
        /// </summary>
        public SubSonic.Linq.Structure.Query<T> GetQuery<T>() {
            // A new Query<T> is made on each call and is not stored. Unlike the table properties,
            // T need not be one of the types listed in this class.
            return new Query<T>(provider);
        }

        public SubSonic.Schema.ITable FindTable(string tableName) {
            // Delegates to the current DataProvider. After Provider is replaced, this lookup
            // searches the new provider's schema, while the stored table queries still run through
            // the query provider built in Init.
            return DataProvider.FindTable(tableName);
        }
        
        
        /// <summary>
        /// Replacing the data provider does not rebuild the query provider or the table queries
        /// made in Init; those keep the provider they were created with.
        /// </summary>
        public IDataProvider Provider {
            get { return DataProvider; }
            set { DataProvider = value; }
            
        }
        
        /// <summary>
        /// Set by Init. Every table property and GetQuery&lt;T&gt; uses this same instance.
        /// </summary>
        public DbQueryProvider QueryProvider {
            get { return provider; }
        }

        #region Batch Query Crap
        
        /// <summary>
        /// The batch is created on first use and shared by both Queue overloads, so LINQ and
        /// SqlQuery queries end up in one batch in the order they were queued.
        /// </summary>
        public void Queue<T>(IQueryable<T> qry) {
            // The BatchQuery is built from whatever Provider and QueryProvider hold at the first
            // Queue call. Replacing Provider later does not change a batch that already exists.
            if(_batch == null)
                _batch = new BatchQuery(Provider, QueryProvider);
            _batch.Queue<T>(qry);
        }
        
        public void Queue(ISqlQuery qry) {
            if(_batch == null)
                _batch = new BatchQuery(Provider, QueryProvider);
            _batch.Queue(qry);
		}

        /// <summary>
        /// Supply a collection of DbCommand objects, that will be committed inside a transaction
        /// </summary>
        public void ExecuteTransaction(IList<DbCommand> commands) {
            //don't execute in a transaction in test mode, as we'll either end up with deadlock
            //or locked rows (which were created in the transaction)
            if (!TestMode) {
                // The first command's connection is used for every command in the list. An empty
                // list throws before anything runs. The using block disposes that connection, so
                // callers must not reuse it afterwards.
                using (DbConnection conn = commands[0].Connection) {
                    // Only a Closed connection is opened here. One that is already open is used as
                    // it is, and the transaction begins on it.
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();

                    // If any command throws, the transaction is disposed without Commit, which
                    // rolls back every command already run in it. Either all commands take effect
                    // or none do.
                    using (DbTransaction trans = conn.BeginTransaction()) {
                        // Commands run one at a time in list order, so a later command can rely on
                        // rows written by an earlier one in the same transaction.
                        foreach (DbCommand cmd in commands) {
                            // Each command is rebound to the shared connection and transaction.
                            // Commands built on other connections still run inside this one
                            // transaction.
                            cmd.Transaction = trans;
                            cmd.Connection = conn;
                            // Any rows returned are discarded, and the affected-row count is not
                            // checked. A command that changes nothing therefore does not stop the
                            // transaction.
                            cmd.ExecuteNonQuery();
                        }
                        // Commit is reached only after every command in the list has run without
                        // an exception.
                        trans.Commit();
                    }
                    // The connection is closed after the commit; the enclosing using then disposes
                    // it as well.
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Executes a built-up batch query - error is thrown if the _batch doesn't exist
        /// </summary>
        public IDataReader ExecuteBatch() {
            if(_batch == null)
                throw new InvalidOperationException("There's nothing in the queue");
            
            // In test mode nothing runs and null is returned, so callers must allow for a null
            // reader. _batch is not reset here; it keeps every query queued so far.
            return TestMode ? null : _batch.ExecuteReader();
        }
        #endregion
        
        #region Table Methods
        
          
        /// <summary>
        /// Each table query below is a field with a property whose getter and setter touch only
        /// that field. Init assigns all of them. A caller may assign a different Query&lt;T&gt;;
        /// that affects only this instance, and the replacement carries whatever provider it was
        /// built with.
        /// </summary>
        SubSonic.Linq.Structure.Query<AnalisysTemplate> analisysTemplates;
        public SubSonic.Linq.Structure.Query<AnalisysTemplate> AnalisysTemplates { get => analisysTemplates; set => analisysTemplates = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedDeviceTaskMethodicPosition> archivedDeviceTaskMethodicPositions;
        public SubSonic.Linq.Structure.Query<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions { get => archivedDeviceTaskMethodicPositions; set => archivedDeviceTaskMethodicPositions = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedDeviceTaskMethodic> archivedDeviceTaskMethodics;
        public SubSonic.Linq.Structure.Query<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics { get => archivedDeviceTaskMethodics; set => archivedDeviceTaskMethodics = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedDeviceTask> archivedDeviceTasks;
        public SubSonic.Linq.Structure.Query<ArchivedDeviceTask> ArchivedDeviceTasks { get => archivedDeviceTasks; set => archivedDeviceTasks = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedGraphComponentValue> archivedGraphComponentValues;
        public SubSonic.Linq.Structure.Query<ArchivedGraphComponentValue> ArchivedGraphComponentValues { get => archivedGraphComponentValues; set => archivedGraphComponentValues = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedResultFunctionParameterValue> archivedResultFunctionParameterValues;
        public SubSonic.Linq.Structure.Query<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues { get => archivedResultFunctionParameterValues; set => archivedResultFunctionParameterValues = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedRunResultSet> archivedRunResultSets;
        public SubSonic.Linq.Structure.Query<ArchivedRunResultSet> ArchivedRunResultSets { get => archivedRunResultSets; set => archivedRunResultSets = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedRunResult> archivedRunResults;
        public SubSonic.Linq.Structure.Query<ArchivedRunResult> ArchivedRunResults { get => archivedRunResults; set => archivedRunResults = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedSampleOrder> archivedSampleOrders;
        public SubSonic.Linq.Structure.Query<ArchivedSampleOrder> ArchivedSampleOrders { get => archivedSampleOrders; set => archivedSampleOrders = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedSampleResultSet> archivedSampleResultSets;
        public SubSonic.Linq.Structure.Query<ArchivedSampleResultSet> ArchivedSampleResultSets { get => archivedSampleResultSets; set => archivedSampleResultSets = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedSampleResult> archivedSampleResults;
        public SubSonic.Linq.Structure.Query<ArchivedSampleResult> ArchivedSampleResults { get => archivedSampleResults; set => archivedSampleResults = value; }
        
          
        SubSonic.Linq.Structure.Query<ArchivedSample> archivedSamples;
        public SubSonic.Linq.Structure.Query<ArchivedSample> ArchivedSamples { get => archivedSamples; set => archivedSamples = value; }
        
          
        SubSonic.Linq.Structure.Query<Biomaterial> biomaterials;
        public SubSonic.Linq.Structure.Query<Biomaterial> Biomaterials { get => biomaterials; set => biomaterials = value; }
        
          
        SubSonic.Linq.Structure.Query<ChannelSetting> channelSettings;
        public SubSonic.Linq.Structure.Query<ChannelSetting> ChannelSettings { get => channelSettings; set => channelSettings = value; }
        
          
        SubSonic.Linq.Structure.Query<Channel> channels;
        public SubSonic.Linq.Structure.Query<Channel> Channels { get => channels; set => channels = value; }
        
          
        SubSonic.Linq.Structure.Query<ConfigurableParameter> configurableParameters;
        public SubSonic.Linq.Structure.Query<ConfigurableParameter> ConfigurableParameters { get => configurableParameters; set => configurableParameters = value; }
        
          
        SubSonic.Linq.Structure.Query<DBVersion> dBVersions;
        public SubSonic.Linq.Structure.Query<DBVersion> DBVersions { get => dBVersions; set => dBVersions = value; }
        
          
        SubSonic.Linq.Structure.Query<DeviceModel> deviceModels;
        public SubSonic.Linq.Structure.Query<DeviceModel> DeviceModels { get => deviceModels; set => deviceModels = value; }
        
          
        SubSonic.Linq.Structure.Query<DeviceTaskMethodicPosition> deviceTaskMethodicPositions;
        public SubSonic.Linq.Structure.Query<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions { get => deviceTaskMethodicPositions; set => deviceTaskMethodicPositions = value; }
        
          
        SubSonic.Linq.Structure.Query<DeviceTaskMethodic> deviceTaskMethodics;
        public SubSonic.Linq.Structure.Query<DeviceTaskMethodic> DeviceTaskMethodics { get => deviceTaskMethodics; set => deviceTaskMethodics = value; }
        
          
        SubSonic.Linq.Structure.Query<DeviceTask> deviceTasks;
        public SubSonic.Linq.Structure.Query<DeviceTask> DeviceTasks { get => deviceTasks; set => deviceTasks = value; }
        
          
        SubSonic.Linq.Structure.Query<Device> devices;
        public SubSonic.Linq.Structure.Query<Device> Devices { get => devices; set => devices = value; }
        
          
        SubSonic.Linq.Structure.Query<EnumerableValue> enumerableValues;
        public SubSonic.Linq.Structure.Query<EnumerableValue> EnumerableValues { get => enumerableValues; set => enumerableValues = value; }
        
          
        SubSonic.Linq.Structure.Query<FilterFunctionParameterValue> filterFunctionParameterValues;
        public SubSonic.Linq.Structure.Query<FilterFunctionParameterValue> FilterFunctionParameterValues { get => filterFunctionParameterValues; set => filterFunctionParameterValues = value; }
        
          
        SubSonic.Linq.Structure.Query<FilterFunctionParameter> filterFunctionParameters;
        public SubSonic.Linq.Structure.Query<FilterFunctionParameter> FilterFunctionParameters { get => filterFunctionParameters; set => filterFunctionParameters = value; }
        
          
        SubSonic.Linq.Structure.Query<FilterFunction> filterFunctions;
        public SubSonic.Linq.Structure.Query<FilterFunction> FilterFunctions { get => filterFunctions; set => filterFunctions = value; }
        
          
        SubSonic.Linq.Structure.Query<GraphComponentValue> graphComponentValues;
        public SubSonic.Linq.Structure.Query<GraphComponentValue> GraphComponentValues { get => graphComponentValues; set => graphComponentValues = value; }
        
          
        SubSonic.Linq.Structure.Query<GraphComponent> graphComponents;
        public SubSonic.Linq.Structure.Query<GraphComponent> GraphComponents { get => graphComponents; set => graphComponents = value; }
        
          
        SubSonic.Linq.Structure.Query<Graph> graphs;
        public SubSonic.Linq.Structure.Query<Graph> Graphs { get => graphs; set => graphs = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixBiomaterial> matrixBiomaterials;
        public SubSonic.Linq.Structure.Query<MatrixBiomaterial> MatrixBiomaterials { get => matrixBiomaterials; set => matrixBiomaterials = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixClauseColumnThreasholdValue> matrixClauseColumnThreasholdValues;
        public SubSonic.Linq.Structure.Query<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValues { get => matrixClauseColumnThreasholdValues; set => matrixClauseColumnThreasholdValues = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixClauseColumn> matrixClauseColumns;
        public SubSonic.Linq.Structure.Query<MatrixClauseColumn> MatrixClauseColumns { get => matrixClauseColumns; set => matrixClauseColumns = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixClauseValue> matrixClauseValues;
        public SubSonic.Linq.Structure.Query<MatrixClauseValue> MatrixClauseValues { get => matrixClauseValues; set => matrixClauseValues = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixRecord> matrixRecords;
        public SubSonic.Linq.Structure.Query<MatrixRecord> MatrixRecords { get => matrixRecords; set => matrixRecords = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixResultColumn> matrixResultColumns;
        public SubSonic.Linq.Structure.Query<MatrixResultColumn> MatrixResultColumns { get => matrixResultColumns; set => matrixResultColumns = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixResultValue> matrixResultValues;
        public SubSonic.Linq.Structure.Query<MatrixResultValue> MatrixResultValues { get => matrixResultValues; set => matrixResultValues = value; }
        
          
        SubSonic.Linq.Structure.Query<MatrixSource> matrixSources;
        public SubSonic.Linq.Structure.Query<MatrixSource> MatrixSources { get => matrixSources; set => matrixSources = value; }
        
          
        SubSonic.Linq.Structure.Query<MethodicBiomaterial> methodicBiomaterials;
        public SubSonic.Linq.Structure.Query<MethodicBiomaterial> MethodicBiomaterials { get => methodicBiomaterials; set => methodicBiomaterials = value; }
        
          
        SubSonic.Linq.Structure.Query<MethodicCompatibility> methodicCompatibilities;
        public SubSonic.Linq.Structure.Query<MethodicCompatibility> MethodicCompatibilities { get => methodicCompatibilities; set => methodicCompatibilities = value; }
        
          
        SubSonic.Linq.Structure.Query<MethodicGroup> methodicGroups;
        public SubSonic.Linq.Structure.Query<MethodicGroup> MethodicGroups { get => methodicGroups; set => methodicGroups = value; }
        
          
        SubSonic.Linq.Structure.Query<Methodic> methodics;
        public SubSonic.Linq.Structure.Query<Methodic> Methodics { get => methodics; set => methodics = value; }
        
          
        SubSonic.Linq.Structure.Query<Patient> patients;
        public SubSonic.Linq.Structure.Query<Patient> Patients { get => patients; set => patients = value; }
        
          
        SubSonic.Linq.Structure.Query<ReactionMix> reactionMixes;
        public SubSonic.Linq.Structure.Query<ReactionMix> ReactionMixes { get => reactionMixes; set => reactionMixes = value; }
        
          
        SubSonic.Linq.Structure.Query<ReagentSerie> reagentSeries;
        public SubSonic.Linq.Structure.Query<ReagentSerie> ReagentSeries { get => reagentSeries; set => reagentSeries = value; }
        
          
        SubSonic.Linq.Structure.Query<Reagent> reagents;
        public SubSonic.Linq.Structure.Query<Reagent> Reagents { get => reagents; set => reagents = value; }
        
          
        SubSonic.Linq.Structure.Query<Resource> resources;
        public SubSonic.Linq.Structure.Query<Resource> Resources { get => resources; set => resources = value; }
        
          
        SubSonic.Linq.Structure.Query<ResultCalculationFunction> resultCalculationFunctions;
        public SubSonic.Linq.Structure.Query<ResultCalculationFunction> ResultCalculationFunctions { get => resultCalculationFunctions; set => resultCalculationFunctions = value; }
        
          
        SubSonic.Linq.Structure.Query<ResultFunctionParameterValue> resultFunctionParameterValues;
        public SubSonic.Linq.Structure.Query<ResultFunctionParameterValue> ResultFunctionParameterValues { get => resultFunctionParameterValues; set => resultFunctionParameterValues = value; }
        
          
        SubSonic.Linq.Structure.Query<ResultFunctionParameter> resultFunctionParameters;
        public SubSonic.Linq.Structure.Query<ResultFunctionParameter> ResultFunctionParameters { get => resultFunctionParameters; set => resultFunctionParameters = value; }
        
          
        SubSonic.Linq.Structure.Query<ResultInterpretationMatrix> resultInterpretationMatrices;
        public SubSonic.Linq.Structure.Query<ResultInterpretationMatrix> ResultInterpretationMatrices { get => resultInterpretationMatrices; set => resultInterpretationMatrices = value; }
        
          
        SubSonic.Linq.Structure.Query<RunResultSet> runResultSets;
        public SubSonic.Linq.Structure.Query<RunResultSet> RunResultSets { get => runResultSets; set => runResultSets = value; }
        
          
        SubSonic.Linq.Structure.Query<RunResult> runResults;
        public SubSonic.Linq.Structure.Query<RunResult> RunResults { get => runResults; set => runResults = value; }
        
          
        SubSonic.Linq.Structure.Query<SampleOrder> sampleOrders;
        public SubSonic.Linq.Structure.Query<SampleOrder> SampleOrders { get => sampleOrders; set => sampleOrders = value; }
        
          
        SubSonic.Linq.Structure.Query<SampleResultSet> sampleResultSets;
        public SubSonic.Linq.Structure.Query<SampleResultSet> SampleResultSets { get => sampleResultSets; set => sampleResultSets = value; }
        
          
        SubSonic.Linq.Structure.Query<SampleResult> sampleResults;
        public SubSonic.Linq.Structure.Query<SampleResult> SampleResults { get => sampleResults; set => sampleResults = value; }
        
          
        SubSonic.Linq.Structure.Query<Sample> samples;
        public SubSonic.Linq.Structure.Query<Sample> Samples { get => samples; set => samples = value; }
        
          
        SubSonic.Linq.Structure.Query<SerieValue> serieValues;
        public SubSonic.Linq.Structure.Query<SerieValue> SerieValues { get => serieValues; set => serieValues = value; }
        
          
        SubSonic.Linq.Structure.Query<Test> tests;
        public SubSonic.Linq.Structure.Query<Test> Tests { get => tests; set => tests = value; }
        
          
        SubSonic.Linq.Structure.Query<UserAction> userActions;
        public SubSonic.Linq.Structure.Query<UserAction> UserActions { get => userActions; set => userActions = value; }
        
          
        SubSonic.Linq.Structure.Query<User> users;
        public SubSonic.Linq.Structure.Query<User> Users { get => users; set => users = value; }
        
          
        /// <summary>
        /// The last four properties follow the same pattern. Init assigns them using the short
        /// Query&lt;T&gt; name, which is the same SubSonic.Linq.Structure.Query&lt;T&gt; through
        /// the using directive.
        /// </summary>
        SubSonic.Linq.Structure.Query<ReportBySample> reportBySamples;
        public SubSonic.Linq.Structure.Query<ReportBySample> ReportBySamples { get => reportBySamples; set => reportBySamples = value; }
        
          
        SubSonic.Linq.Structure.Query<ResultList> resultLists;
        public SubSonic.Linq.Structure.Query<ResultList> ResultLists { get => resultLists; set => resultLists = value; }
        
          
        SubSonic.Linq.Structure.Query<SampleResult_ByTask> sampleResult_ByTasks;
        public SubSonic.Linq.Structure.Query<SampleResult_ByTask> SampleResult_ByTasks { get => sampleResult_ByTasks; set => sampleResult_ByTasks = value; }
        
          
        SubSonic.Linq.Structure.Query<Sample_Patient> sample_Patients;
        public SubSonic.Linq.Structure.Query<Sample_Patient> Sample_Patients { get => sample_Patients; set => sample_Patients = value; }
        

        #endregion
        
        
        
        #region Aggregates and SubSonic Queries
        /// <summary>
        /// The column names pass through as given. They are not checked against the schema here.
        /// </summary>
        public Select SelectColumns(params string[] columns) {
            //wrap this so we don't have to add a reference in code
            return new Select(DataProvider, columns);
        }
        
        /// <summary>
        /// A new Select is built on every access, so state from one query never carries into the
        /// next.
        /// </summary>
        public Select Select {
            // Bound to Provider as it is at each access, so a replaced provider takes effect for
            // the next Select. The stored table queries do not follow such a replacement.
            get {return new Select(Provider);}
        }
        
        /// <summary>
        /// A new Insert is built on every access.
        /// </summary>
        public Insert Insert {
            // Each read binds to the current Provider. Two reads of this property give two
            // independent Insert builders, so columns set on one never appear in the other.
            get {return new Insert(Provider);}
        }
        
        /// <summary>
        /// The constraint requires T to have a parameterless constructor. A new Update&lt;T&gt;
        /// bound to the current Provider is returned on every call, so chained settings stay on the
        /// returned object only.
        /// </summary>
        public Update<T> Update<T>() where T : new() {
            return new Update<T>(Provider);
        }

        #region Deletes
        /// <summary>
        /// The lambda becomes exactly one constraint, for example x =&gt; x.Id == 5 gives a WHERE
        /// on that single comparison. The query is only built here, and nothing runs until the
        /// caller executes it.
        /// </summary>
        public SqlQuery Delete<T>(Expression<Func<T, bool>> column) where T : new() {
            LambdaExpression exp = column;
            SqlQuery result = new Delete<T>(Provider);
            // From<T> names T's table as the target. The query it returns is the one kept, which
            // is why the result is reassigned.
            result = result.From<T>();
            // The constraint is parsed from the whole lambda. Because the Delete was just created,
            // it becomes the only entry in Constraints.
            SubSonic.Query.Constraint c = exp.ParseConstraint();
            result.Constraints.Add(c);
            return result;
        }
        #endregion
        
        #region Aggregates
        /// <summary>
        /// The table is looked up by the CLR type name of T, so T needs a schema table that
        /// FindTable can match by that name. The column comes from the member in the lambda; for
        /// example, a lambda picking Id gives a MAX over the Id column of that table. The query is
        /// built but not executed.
        /// </summary>
        public SqlQuery Max<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            // The column name is taken from the lambda, and the table from T below. A lambda that
            // names no single member gives no usable column for the aggregate.
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            // The schema table's Name, not the CLR type name, goes into FROM. A table whose
            // database name differs from T's name is still addressed, as long as FindTable matches
            // T's name.
            string name = Provider.FindTable(tableName).Name;
            // Max builds its Select on DataProvider, while the other aggregates use Provider. Both
            // refer to the same field, so the result is the same.
            return new Select(DataProvider, new Aggregate(colName, AggregateFunction.Max)).From(name);
        }
        
        /// <summary>
        /// Same lookup as Max: the table comes from the name of T and the column from the lambda.
        /// Only the aggregate function differs.
        /// </summary>
        public SqlQuery Min<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            string name = Provider.FindTable(tableName).Name;
            // Identical to Max except for AggregateFunction.Min. A change to the lookup steps in
            // one of the seven aggregate methods has to be repeated in the other six.
            return new Select(Provider, new Aggregate(colName, AggregateFunction.Min)).From(name);
        }
        
        /// <summary>
        /// Same lookup as Max, using SUM.
        /// </summary>
        public SqlQuery Sum<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            // FindTable receives the bare class name; for T = Sample it is asked for "Sample". The
            // returned table's Name then goes into FROM.
            string name = Provider.FindTable(tableName).Name;
            return new Select(Provider, new Aggregate(colName, AggregateFunction.Sum)).From(name);
        }
        /// <summary>
        /// Same lookup as Max, using AVG.
        /// </summary>
        public SqlQuery Avg<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            string name = Provider.FindTable(tableName).Name;
            // Nothing here adds grouping. Without further clauses from the caller, the query
            // yields one average over the whole table.
            return new Select(Provider, new Aggregate(colName, AggregateFunction.Avg)).From(name);
        }
        /// <summary>
        /// Same lookup as Max. This counts values in the chosen column, not rows.
        /// </summary>
        public SqlQuery Count<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            string name = Provider.FindTable(tableName).Name;
            // Because the aggregate is on a named column, SQL COUNT of a column skips NULL values.
            // Rows whose value in that column is NULL are not counted.
            return new Select(Provider, new Aggregate(colName, AggregateFunction.Count)).From(name);
        }
        /// <summary>
        /// Same lookup as Max, using the variance aggregate.
        /// </summary>
        public SqlQuery Variance<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            string name = Provider.FindTable(tableName).Name;
            // Built the same way, with AggregateFunction.Var. The SUM, AVG and variance functions
            // in the generated SQL come from the SubSonic provider, not from this class.
            return new Select(Provider, new Aggregate(colName, AggregateFunction.Var )).From(name);
        }
        /// <summary>
        /// Same lookup as Max, using the standard deviation aggregate.
        /// </summary>
        public SqlQuery StandardDeviation<T>(Expression<Func<T, object>> column) {
            LambdaExpression exp = column;
            
            string colName = exp.ParseObjectValue();
            // Setup the query.
            string tableName = typeof(T).Name;
            string name = Provider.FindTable(tableName).Name;
            // Built the same way, with AggregateFunction.StDev. The query is returned unexecuted,
            // like the other aggregates.
            return new Select(Provider, new Aggregate(colName, AggregateFunction.StDev)).From(name);
        }

        #endregion
        #endregion
        
        #region Init
        /// <summary>
        /// The query provider must be created first, because each Query&lt;T&gt; below is bound to
        /// it when it is constructed.
        /// </summary>
        void Init() {
            provider = new DbQueryProvider(Provider);
            
            // The assignments go through the public setters, so each property ends up holding a
            // query bound to the provider just built. The order of these lines among themselves
            // does not matter.
            AnalisysTemplates = new SubSonic.Linq.Structure.Query<AnalisysTemplate>(provider);
              
            ArchivedDeviceTaskMethodicPositions = new SubSonic.Linq.Structure.Query<ArchivedDeviceTaskMethodicPosition>(provider);
              
            ArchivedDeviceTaskMethodics = new SubSonic.Linq.Structure.Query<ArchivedDeviceTaskMethodic>(provider);
              
            ArchivedDeviceTasks = new SubSonic.Linq.Structure.Query<ArchivedDeviceTask>(provider);
              
            ArchivedGraphComponentValues = new SubSonic.Linq.Structure.Query<ArchivedGraphComponentValue>(provider);
              
            ArchivedResultFunctionParameterValues = new SubSonic.Linq.Structure.Query<ArchivedResultFunctionParameterValue>(provider);
              
            ArchivedRunResultSets = new SubSonic.Linq.Structure.Query<ArchivedRunResultSet>(provider);
              
            ArchivedRunResults = new SubSonic.Linq.Structure.Query<ArchivedRunResult>(provider);
              
            ArchivedSampleOrders = new SubSonic.Linq.Structure.Query<ArchivedSampleOrder>(provider);
              
            ArchivedSampleResultSets = new SubSonic.Linq.Structure.Query<ArchivedSampleResultSet>(provider);
              
            ArchivedSampleResults = new SubSonic.Linq.Structure.Query<ArchivedSampleResult>(provider);
              
            ArchivedSamples = new SubSonic.Linq.Structure.Query<ArchivedSample>(provider);
              
            Biomaterials = new SubSonic.Linq.Structure.Query<Biomaterial>(provider);
              
            ChannelSettings = new SubSonic.Linq.Structure.Query<ChannelSetting>(provider);
              
            Channels = new SubSonic.Linq.Structure.Query<Channel>(provider);
              
            ConfigurableParameters = new SubSonic.Linq.Structure.Query<ConfigurableParameter>(provider);
              
            DBVersions = new SubSonic.Linq.Structure.Query<DBVersion>(provider);
              
            DeviceModels = new SubSonic.Linq.Structure.Query<DeviceModel>(provider);
              
            DeviceTaskMethodicPositions = new SubSonic.Linq.Structure.Query<DeviceTaskMethodicPosition>(provider);
              
            DeviceTaskMethodics = new SubSonic.Linq.Structure.Query<DeviceTaskMethodic>(provider);
              
            DeviceTasks = new SubSonic.Linq.Structure.Query<DeviceTask>(provider);
              
            Devices = new SubSonic.Linq.Structure.Query<Device>(provider);
              
            EnumerableValues = new SubSonic.Linq.Structure.Query<EnumerableValue>(provider);
              
            FilterFunctionParameterValues = new SubSonic.Linq.Structure.Query<FilterFunctionParameterValue>(provider);
              
            FilterFunctionParameters = new SubSonic.Linq.Structure.Query<FilterFunctionParameter>(provider);
              
            FilterFunctions = new SubSonic.Linq.Structure.Query<FilterFunction>(provider);
              
            GraphComponentValues = new SubSonic.Linq.Structure.Query<GraphComponentValue>(provider);
              
            GraphComponents = new SubSonic.Linq.Structure.Query<GraphComponent>(provider);
              
            Graphs = new SubSonic.Linq.Structure.Query<Graph>(provider);
              
            // The property and entity names here match the properties declared above one to one.
            // Adding a table means adding a field, a property, a line here and a schema entry
            // below.
            MatrixBiomaterials = new SubSonic.Linq.Structure.Query<MatrixBiomaterial>(provider);
              
            MatrixClauseColumnThreasholdValues = new SubSonic.Linq.Structure.Query<MatrixClauseColumnThreasholdValue>(provider);
              
            MatrixClauseColumns = new SubSonic.Linq.Structure.Query<MatrixClauseColumn>(provider);
              
            MatrixClauseValues = new SubSonic.Linq.Structure.Query<MatrixClauseValue>(provider);
              
            MatrixRecords = new SubSonic.Linq.Structure.Query<MatrixRecord>(provider);
              
            MatrixResultColumns = new SubSonic.Linq.Structure.Query<MatrixResultColumn>(provider);
              
            MatrixResultValues = new SubSonic.Linq.Structure.Query<MatrixResultValue>(provider);
              
            MatrixSources = new SubSonic.Linq.Structure.Query<MatrixSource>(provider);
              
            MethodicBiomaterials = new SubSonic.Linq.Structure.Query<MethodicBiomaterial>(provider);
              
            MethodicCompatibilities = new SubSonic.Linq.Structure.Query<MethodicCompatibility>(provider);
              
            MethodicGroups = new SubSonic.Linq.Structure.Query<MethodicGroup>(provider);
              
            Methodics = new SubSonic.Linq.Structure.Query<Methodic>(provider);
              
            Patients = new SubSonic.Linq.Structure.Query<Patient>(provider);
              
            ReactionMixes = new SubSonic.Linq.Structure.Query<ReactionMix>(provider);
              
            ReagentSeries = new SubSonic.Linq.Structure.Query<ReagentSerie>(provider);
              
            Reagents = new SubSonic.Linq.Structure.Query<Reagent>(provider);
              
            Resources = new SubSonic.Linq.Structure.Query<Resource>(provider);
              
            ResultCalculationFunctions = new SubSonic.Linq.Structure.Query<ResultCalculationFunction>(provider);
              
            ResultFunctionParameterValues = new SubSonic.Linq.Structure.Query<ResultFunctionParameterValue>(provider);
              
            ResultFunctionParameters = new SubSonic.Linq.Structure.Query<ResultFunctionParameter>(provider);
              
            ResultInterpretationMatrices = new SubSonic.Linq.Structure.Query<ResultInterpretationMatrix>(provider);
              
            RunResultSets = new SubSonic.Linq.Structure.Query<RunResultSet>(provider);
              
            RunResults = new SubSonic.Linq.Structure.Query<RunResult>(provider);
              
            SampleOrders = new SubSonic.Linq.Structure.Query<SampleOrder>(provider);
              
            SampleResultSets = new SubSonic.Linq.Structure.Query<SampleResultSet>(provider);
              
            SampleResults = new SubSonic.Linq.Structure.Query<SampleResult>(provider);
              
            Samples = new SubSonic.Linq.Structure.Query<Sample>(provider);
              
            SerieValues = new SubSonic.Linq.Structure.Query<SerieValue>(provider);
              
            Tests = new SubSonic.Linq.Structure.Query<Test>(provider);
              
            UserActions = new SubSonic.Linq.Structure.Query<UserAction>(provider);
              
            Users = new SubSonic.Linq.Structure.Query<User>(provider);
                          
            // The views are set up the same way as the tables, all on the shared provider.
            ReportBySamples = new Query<ReportBySample>(provider);
            ResultLists = new Query<ResultList>(provider);
            SampleResult_ByTasks = new Query<SampleResult_ByTask>(provider);
            Sample_Patients = new Query<Sample_Patient>(provider);
						

                        // Tables are registered only while the schema is empty. Running Init
                        // again, or sharing a provider that already holds a schema, adds no
                        // duplicates; FindTable and FindByPrimaryKey search this list.
                        if(DataProvider.Schema.Tables.Count==0){
                            // Each Add builds a table definition over DataProvider, in the same
                            // order as the properties, with the four trailing ones last. These
                            // definitions are what FindTable, FindByPrimaryKey and the aggregate
                            // methods resolve.
                            DataProvider.Schema.Tables.Add(new AnalisysTemplatesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedDeviceTaskMethodicPositionsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedDeviceTaskMethodicsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedDeviceTasksTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedGraphComponentValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedResultFunctionParameterValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedRunResultSetsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedRunResultsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedSampleOrdersTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedSampleResultSetsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedSampleResultsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ArchivedSamplesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new BiomaterialsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ChannelSettingsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ChannelsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ConfigurableParametersTable(DataProvider));                            DataProvider.Schema.Tables.Add(new DBVersionsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new DeviceModelsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new DeviceTaskMethodicPositionsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new DeviceTaskMethodicsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new DeviceTasksTable(DataProvider));                            DataProvider.Schema.Tables.Add(new DevicesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new EnumerableValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new FilterFunctionParameterValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new FilterFunctionParametersTable(DataProvider));                            DataProvider.Schema.Tables.Add(new FilterFunctionsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new GraphComponentValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new GraphComponentsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new GraphsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixBiomaterialTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixClauseColumnThreasholdValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixClauseColumnsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixClauseValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixRecordsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixResultColumnsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixResultValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MatrixSourcesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MethodicBiomaterialsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MethodicCompatibilitiesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MethodicGroupsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new MethodicsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new PatientsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ReactionMixesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ReagentSeriesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ReagentsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ResourcesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ResultCalculationFunctionsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ResultFunctionParameterValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ResultFunctionParametersTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ResultInterpretationMatricesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new RunResultSetsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new RunResultsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new SampleOrdersTable(DataProvider));                            DataProvider.Schema.Tables.Add(new SampleResultSetsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new SampleResultsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new SamplesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new SerieValuesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new TestsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new UserActionsTable(DataProvider));                            DataProvider.Schema.Tables.Add(new UsersTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ReportBySamplesTable(DataProvider));                            DataProvider.Schema.Tables.Add(new ResultListTable(DataProvider));                            DataProvider.Schema.Tables.Add(new SampleResult_ByTaskTable(DataProvider));                            DataProvider.Schema.Tables.Add(new Sample_PatientTable(DataProvider));                        }
        }
        
        #endregion
        


    }
    #endregion

}
