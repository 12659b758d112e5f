/*
 * Keeps one device's entities, properties, observations and events in a SQLite database file whose
 * base name comes from SetStorageId, which must run before any other database call. Every
 * operation opens its own short-lived connection through a provider factory chosen by runtime. The
 * tables IotEntity, IotProperty and VariableChanged are created on demand by helpers that Store,
 * Query and the save methods call first. Observations and events share VariableChanged, and events
 * are told apart only by a namespace built from the device name and event state. Store writes an
 * entity, its properties and each observation, then trims old rows using the storage windows kept
 * in IotProperty. Reads return IotEntity or IotEventItem lists, or XML documents assembled row by
 * row.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

namespace IoT
{
    /// <summary>
    /// Each instance is bound to one device id and one database file. The id given to SetStorageId
    /// becomes the DeviceName for overloads that take no device name. Methods that do take a device
    /// name can write rows for other devices into the same file.
    /// </summary>
    public class StorageManagerSqliteImplementation : ILocalStorageManager, IRemoteStorageManager, ITimeSeries
    {
        /// <summary>
        /// Raw device id as given to SetStorageId, without sanitising. It is written to the
        /// DeviceName columns and used to build event namespaces.
        /// </summary>
        string deviceId;
        /// <summary>
        /// Base path of the database file, without extension; every connection string appends
        /// ".db3" to it. No database path is set until SetStorageId runs.
        /// </summary>
        string m_storageid = "";
        /// <summary>
        /// Calls AssemblyResolver.HandleUnresolvedAssemblies before anything else, and the public
        /// constructor chains here so that call always runs first. An instance built with this
        /// constructor alone has no storage id until SetStorageId is called.
        /// </summary>
        internal StorageManagerSqliteImplementation() { 
            AssemblyResolver.HandleUnresolvedAssemblies();
        }
        /// <summary>
        /// Chains to the parameterless constructor, then derives the database path and deviceId
        /// from the given id.
        /// </summary>
        public StorageManagerSqliteImplementation(string deviceId)
            : this()
        {
            SetStorageId(deviceId);
        }

        /// <summary>
        /// Returns the provider invariant name passed to DbProviderFactories.GetFactory. It picks
        /// the Mono provider when the Mono.Runtime type can be loaded, and the System.Data.SQLite
        /// provider otherwise. GetFactory throws if the chosen provider is not registered, so every
        /// database method here depends on that registration.
        /// </summary>
        protected static string SelectDBDriver()
        {
            if( System.Type.GetType("Mono.Runtime") != null)
            { 
                return "Mono.Data.SQLite";
            }
            else
            { 
                return "System.Data.SQLite";
            }
        }

        /// <summary>
        /// Keeps the raw id in deviceId but builds the file name from a copy in which each
        /// character invalid in file names becomes '_', so "a/b" becomes "a_b". Call this before
        /// any read or write, since every connection string is built from m_storageid.
        /// </summary>
        public void SetStorageId(string id)
        {
            this.deviceId = id;
            var chars = Path.GetInvalidFileNameChars();
            foreach (char c in chars)
            {
                id = id.Replace(c, '_');
            }
            // When the DeviceDBPath app setting is present and non-empty, Path.Combine places the
            // sanitised id under that folder, so setting "data" with id "a/b" gives "a_b" inside
            // "data". Otherwise the file sits relative to the working directory.
            string path = ConfigurationSettings.AppSettings["DeviceDBPath"];
            if (path != null && path != "")
            {
                m_storageid = Path.Combine(path, id);
            }
            else
            {
                m_storageid = id;
            }
        }

        /// <summary>
        /// Get's the storage id of the connected database.
        /// </summary>
        /// <returns></returns>
        string GetStorageId()
        {
            // Returns the sanitised, folder-prefixed base name, without the ".db3" extension that
            // connection strings add.
            return m_storageid;
        }

        /// <summary>
        /// Retrieve the specified table.
        /// </summary>
        public XmlDocument RetrieveTable(string propertyName, string ns)
        {
            // Builds the XML as one string and parses it only at the end. The document therefore
            // stays empty unless every step, including the final LoadXml, succeeds, and callers
            // then get an XmlDocument with no DocumentElement.
            XmlDocument d = new XmlDocument();

            //Create pseudo xml for the device
            string r = "<devicetable>";
            //Open
            try
            {
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    // Each call opens its own connection to m_storageid plus ".db3". The using
                    // block closes it before the XML is parsed.
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();

                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        // Selects every VariableChanged column for rows whose Name and Namespace
                        // match exactly; both values are bound as parameters.
                        q.CommandText = "select * from VariableChanged where [Name]=@Name and  [Namespace]=@Namespace;";
                        AddParameter(ref q, "@Name", DbType.String, propertyName);
                        AddParameter(ref q, "@Namespace", DbType.String, ns);
                        DbDataReader reader = q.ExecuteReader();
                        int numerOfFields = reader.VisibleFieldCount;
                        String[] columns = new String[numerOfFields];
                        // Column names are read once, before any row, because they become the
                        // element names of every row.
                        for (int i = 0; i < numerOfFields; i++) columns[i] = reader.GetName(i);
                        while (reader.Read())
                        {
                            r += "<row>";
                            for (int i = 0; i < numerOfFields; i++)
                            {
                                // (..) swap with _
                                string c2 = columns[i];
                                // Element names cannot contain parentheses, so a column named
                                // "count(x)" becomes "count_x"; other characters pass through
                                // unchanged.
                                c2 = c2.Replace("(", "_");
                                c2 = c2.Replace(")", "");
                                // Each row becomes a row element with one child per column, in
                                // column order. The value goes through XmlContent, which either
                                // embeds an XML fragment as it is or escapes plain text.
                                r += "<" + c2 + ">" + XmlContent(reader[columns[i]]) + "</" + c2 + ">";
                            }
                            r += "</row>";
                        }

                    }
                }
                // XmlContent keeps stored XML values raw, including their UTF-8 XML declaration,
                // and a declaration inside the body would make LoadXml fail. Every such
                // declaration is therefore removed from the whole string before the root element
                // is closed.
                r = r.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                r += "</devicetable>";
                d.LoadXml(r);
            }
            catch (Exception e) { }
            // On any exception the empty catch leaves d unloaded. A missing database file, a
            // missing table and a malformed value all end in the same empty document.
            return d;

        }

        /// <summary>
        /// Retrieve the specified table.
        /// </summary>
        public virtual XmlDocument RetrieveTable(String query)
        {
            XmlDocument d = new XmlDocument();

            //Create pseudo xml for the device
            string r = "<devicetable>";
            //Open
            try
            {
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();

                    using (DbCommand q = c.CreateCommand())
                    {
                        // The caller's text runs unchanged as the command. Whatever result set it
                        // yields is turned into rows exactly as in the property overload, so
                        // column aliases decide the element names.
                        q.CommandText = query;
                        DbDataReader reader = q.ExecuteReader();
                        int numerOfFields = reader.VisibleFieldCount;
                        String[] columns = new String[numerOfFields];
                        for (int i = 0; i < numerOfFields; i++) columns[i] = reader.GetName(i);
                        while (reader.Read())
                        {
                            r += "<row>";
                            for (int i = 0; i < numerOfFields; i++)
                            {
                                // (..) swap with _
                                string c2 = columns[i];
                                c2 = c2.Replace("(", "_");
                                c2 = c2.Replace(")", "");
                                r += "<" + c2 + ">" + XmlContent(reader[columns[i]]) + "</" + c2 + ">";
                            }
                            r += "</row>";
                        }

                    }
                }
                r = r.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                r += "</devicetable>";
                d.LoadXml(r);
            }
            catch (Exception e) { }
            return d;

        }

        /// <summary>
        /// Save an event
        /// </summary>
        /// <param name="localEventState">PENIDNG or RECIEVED</param>
        /// <param name="subscription"></param>
        /// <param name="eventContent"></param>
        public void SaveEvent(string localEventState, string subscription, string eventContent)
        {
            // Uses this instance's deviceId as the device name and the current local time as the
            // event time.
            string localDeviceName = deviceId;
            SaveEventWithTime(localDeviceName, localEventState, subscription, eventContent, DateTime.Now);
        }

        /// <summary>
        /// Save an event
        /// </summary>
        /// <param name="localDeviceName">Valid device id</param>
        /// <param name="localEventState">PENIDNG or RECIEVED</param>
        /// <param name="subscription"></param>
        /// <param name="eventContent"></param>
        public void SaveEvent(string localDeviceName, string localEventState, string subscription, string eventContent)
        {
             // Same as the overload above, but for an explicit device name, stamped with the
             // current local time.
             SaveEventWithTime(localDeviceName, localEventState, subscription, eventContent, DateTime.Now);
        }
        /// <summary>
        /// Save an event
        /// </summary>
        /// <param name="localEventState">PENIDNG or RECIEVED</param>
        /// <param name="subscription"></param>
        /// <param name="eventContent"></param>
        public void SaveEventWithTime(string localEventState, string subscription, string eventContent, DateTime timestamp)
        {
            // Fills in this instance's deviceId and keeps the caller's timestamp.
            string localDeviceName = deviceId;
            SaveEventWithTime(localDeviceName, localEventState, subscription, eventContent, timestamp);
        }
        /// <summary>
        /// Save an event
        /// </summary>
        /// <param name="localDeviceName">Valid device id</param>
        /// <param name="localEventState">PENIDNG or RECIEVED</param>
        /// <param name="subscription"></param>
        /// <param name="eventContent"></param>
        public void SaveEventWithTime(string localDeviceName, string localEventState, string subscription, string eventContent, DateTime timestamp)
        {
            // Events live in VariableChanged under a namespace made of a fixed prefix, the device
            // name, "/events" and the lower-cased state, so state "PENDING" gives a namespace
            // ending in "/events/pending". The subscription is stored as the row's Name and the
            // content as its Value. QueryEvent and RetrieveEventLog rebuild the same namespace to
            // find these rows.
            string nspace = "http://iot.devices.example/" + localDeviceName + "/events";
            // A null or empty state is replaced by the default state literal before lower-casing,
            // so ToLower never runs on null.
            localEventState = string.IsNullOrEmpty(localEventState) ? "RECIEVED" : localEventState;
            nspace = nspace + "/" + localEventState.ToLower();
            // The timestamp lands in the Time column, and the overload chain sets ObservationTime
            // to the current time.
            SaveToVariableChangedWithTime(localDeviceName, subscription, nspace, eventContent, timestamp);
        }

        private void CreateVariableChangeTableIfNotExists()
        {
            // Runs on its own connection, which closes before the caller opens the one it writes
            // with. Every save or delete that touches VariableChanged calls this first.
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();
                using (DbCommand q = c.CreateCommand())
                {
                    // sqlite_master lists the schema objects, so a count of zero means the table
                    // is missing. The table is then created with the same command object.
                    q.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='VariableChanged';";

                    var size = Convert.ToInt32(q.ExecuteScalar());
                    if (0 == size)
                    {
                        // All time columns are text. Rows written here use the zero-padded
                        // "yyyy-MM-ddTHH:mm:ss" form, so comparing them as strings orders them in
                        // time. The autoincrement id grows with each insert, which
                        // DeleteFromVariableChangedWithElement relies on to find the newest rows.
                        q.CommandText = @" CREATE TABLE VariableChanged (
                   DeviceName nvarchar(500)
                , Time nvarchar(100)
                , ObservationTime nvarchar(100)
                , Name nvarchar(100)
                , Namespace nvarchar(100)
                , Value nvarchar(100)
                , id integer primary key  autoincrement);";
                        q.ExecuteNonQuery();
                    }
                }
                // Adds ObservationTime to a table that lacks it. When the column already exists,
                // including right after the CREATE above, the ALTER throws and the empty catch
                // ignores it, so this runs harmlessly on every save.
                try
                {
                    using (DbCommand q = c.CreateCommand())
                    {
                        q.CommandText = "ALTER TABLE VariableChanged ADD COLUMN [ObservationTime] nvarchar(100);";
                        q.ExecuteNonQuery();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Save a value in to the database.
        /// </summary>
        /// <param name="name">Name of variable</param>
        /// <param name="nspace">namespace of variable</param>
        /// <param name="value">Value as string.</param>
        public void SaveToVariableChanged(string name, string nspace, string value)
        {

            // All SaveToVariableChanged overloads end in the six-argument
            // SaveToVariableChangedWithTime. A missing device name becomes deviceId, and a missing
            // time becomes DateTime.Now.
            SaveToVariableChanged(deviceId, name, nspace, value);
        }
        public void SaveToVariableChangedWithTime(string name, string nspace, string value, DateTime timestamp)
        {
            SaveToVariableChangedWithTime(deviceId, name, nspace, value, timestamp);
        }
        public void SaveToVariableChanged(string devicename, string name, string nspace, string value)
        {
            SaveToVariableChangedWithTime(devicename, name, nspace, value, DateTime.Now);
        }
        public void SaveToVariableChangedWithTime(string devicename, string name, string nspace, string value, DateTime timestamp)
        {
            // The caller's timestamp becomes Time, and the moment of saving becomes
            // ObservationTime.
            SaveToVariableChangedWithTime(devicename, name, nspace, value,timestamp, DateTime.Now);
        }

        public void SaveToVariableChangedWithTime(string devicename, string name, string nspace, string value, DateTime timestamp, DateTime observationTime)
        {
            // Creates VariableChanged if needed, on a separate connection, before this one opens.
            // The INSERT therefore always finds the table with its ObservationTime column.
            CreateVariableChangeTableIfNotExists();
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                StringBuilder sb = new StringBuilder();
                sb.Append(@"INSERT INTO VariableChanged ([DeviceName], [Time], [ObservationTime], [Name], [Namespace], [Value]) 
                                    VALUES(@DeviceName,@Time,@ObservationTime,@Name,@Namespace,@Value); ");
                DbCommand q = c.CreateCommand();
                using (q)
                {
                    q.CommandText = sb.ToString();
                    AddParameter(ref q, "@DeviceName", DbType.String, devicename);
                    // Times are written as zero-padded text ordered from year down to second, so
                    // string comparisons in the delete and query methods order them
                    // chronologically. Fractions of a second and the time zone are dropped.
                    AddParameter(ref q, "@Time", DbType.String, timestamp.ToString("yyyy-MM-ddTHH:mm:ss"));
                    AddParameter(ref q, "@ObservationTime", DbType.String, observationTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                    AddParameter(ref q, "@Name", DbType.String, name);
                    AddParameter(ref q, "@Namespace", DbType.String, nspace);
                    AddParameter(ref q, "@Value", DbType.String,     value);
                    q.ExecuteNonQuery();
                }
            }
        }

        public void DeleteFromVariableChangedWithTime(string devicename, string name, string nspace, long timespanInMilliSeconds)
        {
            // The window is converted from milliseconds to ticks, at 10,000 ticks per millisecond,
            // and subtracted from now. For example, 60,000 ms gives 600,000,000 ticks, a cutoff 60
            // seconds back.
            DateTime startime = DateTime.Now.Subtract(new TimeSpan(timespanInMilliSeconds * TimeSpan.TicksPerMillisecond));

            CreateVariableChangeTableIfNotExists();
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + m_storageid + ".db3";
                connection.Open();

                StringBuilder sb = new StringBuilder();
                // Rows are matched on DeviceName and Name and compared on ObservationTime, which
                // defaults to the save time. The cutoff is inserted into the text in the same
                // format as stored times, so the string comparison is chronological.
                sb.Append(@"DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name AND [ObservationTime]<'" + startime.ToString("yyyy-MM-ddTHH:mm:ss") + "';");
                DbCommand q = connection.CreateCommand();
                using (q)
                {
                    q.CommandText = sb.ToString();
                    AddParameter(ref q, "@DeviceName", DbType.String, devicename);
                    AddParameter(ref q, "@Name", DbType.String, name);
                    q.ExecuteNonQuery();
                }
            }
         
        }
        /// <summary>
        /// Saves the value with its timestamp in the table of the variable
        /// </summary>
        /// <param name="variablename">The variable name</param>
        /// <param name="value">The variable value</param>
        /// <param name="theTime">The timestamp of the observation</param>
        public virtual void SaveToVarTable(string variablename, string value, DateTime theTime)
        {
            // Keeps a separate two-column table per variable, named after the variable and created
            // on first use. Its rows are independent of VariableChanged.
            CreateVarTableIfNotExists(variablename);

                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();

                    StringBuilder sb = new StringBuilder();
                    // Table names cannot be parameters, so the variable name is spliced in through
                    // QuoteIdentifier, while Time and Value are bound as parameters.
                    sb.Append(@"INSERT INTO " + QuoteIdentifier(variablename) + @" ([Time], [Value]) 
                                    VALUES(@Time,@Value); ");
                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        q.CommandText = sb.ToString();
                        AddParameter(ref q, "@Time", DbType.String, theTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                        AddParameter(ref q, "@Value", DbType.String, value);
                        q.ExecuteNonQuery();
                    }
                }
        }
        /// <summary>
        /// Create the variable table if it doesn't exist
        /// </summary>
        /// <param name="variablename">variable name</param>
        private void CreateVarTableIfNotExists(string variablename)
        {

            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                DbCommand q = c.CreateCommand();
                using (q)
                {
                    // The lookup compares tbl_name with the raw variable name as a parameter, and
                    // the CREATE below uses the quoted form of the same name. The created table's
                    // name is therefore what this lookup searches for next time.
                    q.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name=@TableName;";
                    AddParameter(ref q, "@TableName", DbType.String, variablename);

                    var size = Convert.ToInt32(q.ExecuteScalar());
                    if (0 == size)
                    {
                        // The CREATE statement has no placeholders, so the @TableName parameter
                        // from the lookup is removed before the command is reused.
                        q.Parameters.Clear();
                        q.CommandText = @" CREATE TABLE " + QuoteIdentifier(variablename)
                                      + @" (
                Time nvarchar(100)
                , Value nvarchar(500)
                , id integer primary key  autoincrement);";
                        q.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Quote a table name for use in a statement.
        /// </summary>
        /// <param name="name">table name</param>
        static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any embedded quote, so a"b becomes
            // "a""b". The identifier then cannot end early inside a statement.
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// A column value as element content: a value that is XML, as a saved state is, goes in
        /// as it is; other text is escaped.
        /// </summary>
        /// <param name="value">column value</param>
        static string XmlContent(object value)
        {
            // Convert.ToString turns DBNull and null into an empty string, so NULL columns produce
            // empty elements.
            string text = Convert.ToString(value);
            // The UTF-8 XML declaration is removed only for the fragment check, and the returned
            // text keeps it. The callers strip all declarations from the assembled document before
            // parsing.
            if (PhysicalResourceManager.PhysicalResourceManager.IsXmlFragment(text.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "")))
                return text;
            // Any other value is escaped: SecurityElement.Escape replaces <, >, &, quote and
            // apostrophe with entities, so text values cannot break the element structure.
            return System.Security.SecurityElement.Escape(text);
        }

        /// <summary>
        /// Create the property table if it doesn't exist
        /// </summary>
        private void CreatePropertyTableIfNotExists()
        {
            // Creates IotProperty on its own connection when sqlite_master shows it missing, then
            // runs the upgrade ALTERs on every call.
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();
                using (DbCommand q = c.CreateCommand())
                {
                    q.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='IotProperty';";

                    var size = Convert.ToInt32(q.ExecuteScalar());
                    if (0 == size)
                    {
                        // Holds one row per property per device. The Meta_ columns hold the
                        // storage windows, a time window in milliseconds and a row-count window,
                        // with -1 meaning no window.
                        q.CommandText = @" CREATE TABLE IotProperty (
                [DeviceName] nvarchar(500) ,
                [ValidTo] nvarchar(100),
                [ValidFrom] nvarchar(100),
                [PropertyId] nvarchar(500),
                [Namespace] nvarchar(500),
                [Description] nvarchar(500),
                [TypeReference] nvarchar(100),
                [DataType] nvarchar(100),
                [Unit] nvarchar(100),
                [Meta_DataStorageWindowInMilliseconds] integer,
                [Meta_DataStorageWindowInRows] integer,
                id integer primary key  autoincrement);";
                        q.ExecuteNonQuery();


                    }

                    // Each ALTER sits in its own try, so an existing column skips only that one
                    // step. Older tables gain DeviceName filled with NULLs and the two window
                    // columns with default -1, which GetPropertyConfiguration reads as no window.
                    try
                    {
                        q.CommandText = @"ALTER TABLE IotProperty ADD COLUMN [DeviceName] nvarchar(500);";
                        q.ExecuteNonQuery();
                    }
                    catch { }

                    try
                    {
                        q.CommandText = @"ALTER TABLE IotProperty ADD COLUMN [Meta_DataStorageWindowInMilliseconds] integer default -1;";
                        q.ExecuteNonQuery();
                    }
                    catch { }
                    try
                    {
                        q.CommandText = @"ALTER TABLE IotProperty ADD COLUMN [Meta_DataStorageWindowInRows] integer default -1;";
                        q.ExecuteNonQuery();
                    }
                    catch { }
                    
                }
            }
        }
        /// <summary>
        /// Create the entity table if it doesn't exist
        /// </summary>
        private void CreateEntityTableIfNotExists()
        {

            // Creates IotEntity when sqlite_master shows it missing: one row per device, with its
            // name, description, space-separated types and validity range.
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                using (DbCommand q = c.CreateCommand())
                {
                    q.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='IotEntity';";

                    var size = Convert.ToInt32(q.ExecuteScalar());
                    if (0 == size)
                    {
                        q.CommandText = @" CREATE TABLE IotEntity (
                [ValidTo] nvarchar(100),
                [ValidFrom] nvarchar(100),
                [DeviceName] nvarchar(500),
                [Name] nvarchar(500),
                [Description] nvarchar(500),
                [Type] nvarchar(500),
                id integer primary key  autoincrement);";
                        q.ExecuteNonQuery();
                    }
                }
            }
        }


        /// <summary>
        /// Add sqlite parameter. 
        /// </summary>
        /// <param name="paramenterName">parameter name</param>
        /// <param name="dbType">DBtype</param>
        /// <param name="value">value as object</param>
        protected void AddParameter(ref DbCommand dbcommand, string paramenterName, System.Data.DbType dbType, System.Object value)
        {
            // Creates the parameter through the command itself, so it matches the provider in use,
            // and adds it by name. Parameters therefore need not follow the order of the
            // placeholders in the SQL.
            var param = dbcommand.CreateParameter();
            param.ParameterName = paramenterName;
            param.DbType = dbType;
            param.Value = value;
            dbcommand.Parameters.Add(param);
        }

        /// <summary>
        /// Retrieve the event log items
        /// </summary>
        public XmlDocument RetrieveEventLog()
        {
            XmlDocument d = new XmlDocument();

            //Create pseudo xml for the device
            string r = "<devicetable>";
            //Open
            try
            {
                // Uses the same XML assembly as RetrieveTable, but over all events of this
                // instance's device, whatever their state.
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();

                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        q.CommandText = "select * from VariableChanged where [Namespace] like @Namespace;";
                        // LIKE with a trailing % matches every namespace under the device's events
                        // prefix, so pending and received events both come back. The query does
                        // not order the rows.
                        AddParameter(ref q, "@Namespace", DbType.String, "http://iot.devices.example/" + deviceId + "/events/%");
                       
                        DbDataReader reader = q.ExecuteReader();
                        int numerOfFields = reader.VisibleFieldCount;
                        String[] columns = new String[numerOfFields];
                        for (int i = 0; i < numerOfFields; i++) columns[i] = reader.GetName(i);
                        while (reader.Read())
                        {
                            r += "<row>";
                            for (int i = 0; i < numerOfFields; i++)
                            {
                                // (..) swap with _
                                string c2 = columns[i];
                                c2 = c2.Replace("(", "_");
                                c2 = c2.Replace(")", "");
                                r += "<" + c2 + ">" + XmlContent(reader[columns[i]]) + "</" + c2 + ">";
                            }
                            r += "</row>";
                        }

                    }
                }
                r = r.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
                r += "</devicetable>";
                d.LoadXml(r);
            }
            catch (Exception e) { }
            return d;
        }



        /// <summary>
        /// Get the list of all devices stored in this databse.
        /// </summary>
        /// <param name="observationQuery"></param>
        /// <returns></returns>
        public List<IotEntity> Query(DeviceQuery observationQuery )
        {
            // All three tables are created first, so querying a fresh database gives empty results
            // instead of a missing-table error.
            CreateEntityTableIfNotExists();
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();
            List<IotEntity> states = new List<IotEntity>();

            // A device id selects GetSpecificDevice, which returns observations. Without one,
            // ListDevices returns every device with its property list but no observations.
            if (!string.IsNullOrEmpty(observationQuery.DeviceId))
            {
                return GetSpecificDevice(observationQuery);
            }
            else
            {
                return ListDevices(observationQuery);
            }
        }

        public double ScalarQuery(DeviceQuery observationQuery, ScalarResult scalar)
        {
            CreateEntityTableIfNotExists();
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();

            List<IotEntity> states = new List<IotEntity>();
            // With a device id, only the first entity and its first property count, so the query
            // should narrow to one property. Observation values are stored as text and go through
            // AsDouble.
            if (!string.IsNullOrEmpty(observationQuery.DeviceId))
            {
                // Limit to a certain device
                states = GetSpecificDevice(observationQuery);
                var state = states.FirstOrDefault();
                if(null != state)
                {
                    // take the first property
                    var targetProperty = state.Properties.FirstOrDefault();
                    if (null != targetProperty)
                    {
                        // Apply our scalar function to the query return.
                        switch(scalar)
                        {
                            case ScalarResult.Count:
                                return targetProperty.Observations.Count;
                            case ScalarResult.Average:

                                // Non-numeric values count as 0 in the average, maximum and
                                // minimum. An empty observation list makes Average, Max and Min
                                // throw, as LINQ does for an empty sequence.
                                return targetProperty.Observations.Average(o => AsDouble(o.Value));
                            case ScalarResult.Max:

                                return targetProperty.Observations.Max(o => AsDouble(o.Value));
                            case ScalarResult.Min:

                                return targetProperty.Observations.Min(o => AsDouble(o.Value));
                            default:
                                return 0;
                        }
                    }
                }
            }
            else
            {
                // Without a device id only Count has meaning: it is the number of devices
                // ListDevices returns after its time filters and Take. Any other scalar gives 0.
                var devices = ListDevices(observationQuery);
                // Apply our scalar function to the query return.
                switch (scalar)
                {
                    case ScalarResult.Count:
                        return devices.Count;
                    default:
                        return 0;
                }
            }
            // Reached when no entity or no property came back, so an absent device reads as 0.
            return 0;
        }

        double AsDouble(string p)
        {
            // Parses with Double.TryParse under the current culture and maps anything unparseable
            // to 0, so "21" gives 21 and "on" gives 0.
            double d = 0;
            if (Double.TryParse(p, out d))
            {
                return d;
            }
            else
            {
                return 0;
            }
        }

        List<IotEntity> ListDevices(DeviceQuery observationQuery)
        {
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            List<IotEntity> e = new List<IotEntity>();

            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();
                using (DbCommand q = c.CreateCommand())
                {

                    // The SELECT is built by concatenation: a fixed column list, then "WHERE 1=1"
                    // so each optional filter can start with "and", then the ordering and an
                    // optional LIMIT.
                    q.CommandText = "SELECT ";
                    q.CommandText += @"  e.[ValidTo],
                e.[ValidFrom] ,
                e.[DeviceName] ,
                e.[Name] ,
                e.[Description] ,
                e.[Type] ";
                    q.CommandText += " FROM [IotEntity] e WHERE 1=1 "; 

                    // default(DateTime) means the bound is unset. With After set, an entity passes
                    // when its ValidFrom or its ValidTo is later. Entities written by SaveEntity
                    // carry a ValidTo a thousand years ahead, so they pass unless After lies
                    // beyond it.
                    if(!observationQuery.After.Equals(default(DateTime))){
                            q.CommandText+= " and (e.[ValidFrom]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                             q.CommandText+= " or e.[ValidTo]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "') ";
                    }
                    // With Before set, an entity passes when ValidFrom or ValidTo is earlier.
                    // Entities written by SaveEntity carry a ValidFrom a thousand years back, so
                    // any later Before lets them through.
                    if (!observationQuery.Before.Equals(default(DateTime)))
                    {
                        q.CommandText += " and (e.[ValidFrom]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                        q.CommandText += " or e.[ValidTo]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "') ";
                    }
                  
                    if(observationQuery.OrderByAscending)
                    {
                        q.CommandText += " order by e.[DeviceName] asc " ;
                    }
                    else
                    {
                        q.CommandText += " order by e.[DeviceName] desc ";
                    }
                    // Take limits the number of devices returned, and zero or a negative value
                    // means no limit.
                    if (observationQuery.Take > 0)
                    {
                        q.CommandText += " LIMIT " + observationQuery.Take.ToString() + " ";
                    }
                    DbDataReader reader = q.ExecuteReader();

                    while (reader.Read())
                    {

                        var DeviceName = reader["DeviceName"] as String;
                        var Name = reader["Name"] as String;
                        var Description = reader["Description"] as String;
                        var Type = reader["Type"] as string;

                        // Type holds the space-joined list that SaveEntity writes, so splitting on
                        // spaces restores it: "a b" becomes ["a", "b"]. A NULL Type makes the
                        // as-cast give null, and Split then throws.
                        IotEntity newDevice = (new IotEntity { Pid = DeviceName, Description = Description, Name = Name, TypeOf = Type.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList() });
                        // Properties come from a fresh query on another connection while this
                        // reader is still open. They carry metadata only, with no observations.
                        newDevice.Properties = ListIotPropertiesForDevice(DeviceName );
                        e.Add(newDevice);
                    }
                }

            }
            return e;
        }

        List<IotEntity> GetSpecificDevice(DeviceQuery observationQuery)
        {
            List<IotEntity> e = new List<IotEntity>();

            var factory = DbProviderFactories.GetFactory(SelectDBDriver());

            // get a specific property
            List<IotProperty> properties = new List<IotProperty>() { observationQuery.Property};
            
            // Get all properties
            if(null == observationQuery.Property)
            {
                // With no property in the query, every property known for the device, whether from
                // its observations or from IotProperty, is fetched one by one in the loop below.
                properties = ListIotPropertiesForDevice(observationQuery.DeviceId);                
            }

            // An empty property list takes the else branch, which returns the device row itself
            // with no properties.
            if (null != properties && 0 < properties.Count)
            {
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();
                    for (int i = 0; i < properties.Count; i++)
                    {
                        DbCommand q = c.CreateCommand();
                        using (q)
                        {

                            var p = properties[i];
                            // Observations are joined to IotProperty for unit, description, data
                            // type and type reference. The left join keeps observations whose
                            // property has no row there and leaves those fields null.
                            q.CommandText += "select o.[DeviceName] as [DeviceName], o.[Time] as [Time], o.[ObservationTime] as [ObservationTime], o.[Name] as [Name], o.[Namespace] as [Namespace], o.[Value] as [Value], p.[Unit] as [Unit], p.[Description] as [Description], p.[DataType] as [DataType], p.[TypeReference] as [TypeReference] from [VariableChanged] o ";
                            q.CommandText += " left outer join [IotProperty] p on  (o.[Name]=p.[PropertyId] and o.[Namespace]=p.[Namespace] and o.[DeviceName]=p.[DeviceName]) ";
                            q.CommandText += " where ";
                            q.CommandText += " o.[DeviceName]=@DeviceName ";
                            AddParameter(ref q, "@DeviceName", DbType.String, observationQuery.DeviceId);
                            q.CommandText += "and ";

                            //Query on the uri to the property, informal naming
                            q.CommandText+= "(o.[Name]=@Name and (o.[Namespace]=@Namespace or @Namespace='')) ";
                            AddParameter(ref q, "@Name", DbType.String, p.Id);
                            // A null namespace is sent as an empty string, and the @Namespace=''
                            // test then lets observations in any namespace match on Name alone.
                            AddParameter(ref q, "@Namespace", DbType.String, p.Nspace ?? string.Empty);

                            if (!observationQuery.After.Equals(default(DateTime)))
                            {
                                q.CommandText += " and o.[Time]>'" + observationQuery.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                            }
                            if (!observationQuery.Before.Equals(default(DateTime)))
                            {
                                q.CommandText += " and o.[Time]<'" + observationQuery.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' ";
                            }
                                
                            if(observationQuery.OrderByAscending)
                            {
                                q.CommandText += " order by o.[Time] asc " ;
                            }
                            else
                            {
                                q.CommandText += " order by o.[Time] desc ";
                            }
                            // Ordering, Take and the time filters apply to each property query
                            // separately, so Take 10 over three properties can return up to 30
                            // observations in all.
                            if (observationQuery.Take > 0)
                            {
                                q.CommandText += " LIMIT "+observationQuery.Take.ToString() +" ";
                            }

                            DbDataReader reader = q.ExecuteReader();

                            int numerOfFields = reader.VisibleFieldCount;
                            while (reader.Read())
                            {

                                var deviceId = reader["DeviceName"] as String;
                                // Rows are grouped into entities by DeviceName. Every query here
                                // filters on the same device, so e ends up holding at most one
                                // entity.
                                var entity = e.Where(s => s.Pid.Equals(deviceId)).FirstOrDefault();
                                if (null == entity)
                                {
                                    entity = new IotEntity() { Pid = deviceId };
                                    entity.Properties = new List<IotProperty>();
                                    e.Add(entity);
                                }

                                var propertyId = reader["Name"] as String;
                                var nspace = reader["Namespace"] as String;
                                var Unit = reader["Unit"] as String;
                                var Desc = reader["Description"] as String;
                                var dType = reader["DataType"] as String;
                                var type = reader["TypeReference"] as String;

                                    // Search for the property requested
                                    var p1 = entity.Properties.Where(prop => prop.Id.Equals(propertyId)).FirstOrDefault();
                                    // Properties are matched by Id alone, so observations of the
                                    // same Id in two namespaces merge into the property built from
                                    // the first row seen.
                                    if (null == p1)
                                    {
                                        p1 = new IotProperty { Id = propertyId, Nspace = nspace, UnitOfMeasure = new UnitOfMeasure { TypeId = Unit }, DataType = dType, Description = Desc, TypeOf = new List<string> { type } };
                                        p1.Observations = new List<IotStateObservation>();
                                        entity.Properties.Add(p1);
                                    }

                                    // ObservationTime becomes ResultTime and Time becomes
                                    // PhenomenonTime, matching how Store writes them.
                                    IotStateObservation o = new IotStateObservation();
                                    o.Value = reader["Value"] as String;
                                    o.ResultTime =  reader["ObservationTime"] as String;
                                    o.PhenomenonTime = reader["Time"] as String;
                                    p1.Observations.Add(o);

                             }

                        }
                    }
                }
                return e;
            }
            else
            {
                // return thet device, without any properties..
                using (DbConnection c = factory.CreateConnection())
                {
                    // Returns the IotEntity rows that match the device id, each with an empty
                    // property list; no match gives an empty list.
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();

                        DbCommand q = c.CreateCommand();
                        using (q)
                        {

                            // devices
                            q.CommandText = "SELECT ";
                            q.CommandText += @"[ValidTo],
                                            [ValidFrom] ,
                                            [DeviceName] ,
                                            [Name] ,
                                            [Description] ,
                                            [Type] ";
                            q.CommandText += " FROM [IotEntity] WHERE ";
                            q.CommandText += " [DeviceName]=@DeviceName ";
                            AddParameter(ref q, "@DeviceName", DbType.String, observationQuery.DeviceId);
                            
                            DbDataReader reader = q.ExecuteReader();

                            while (reader.Read())
                            {

                                var DeviceName = reader["DeviceName"] as String;
                                var Name = reader["Name"] as String;
                                var Description = reader["Description"] as String;
                                var Type = reader["Type"] as string;

                                // Uses the same Type splitting as ListDevices to restore the
                                // space-separated type list.
                                var newDevice = (new IotEntity { Pid = DeviceName, Description = Description, Name = Name, TypeOf = Type.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList() });
                                newDevice.Properties = new List<IotProperty>();
                                e.Add(newDevice);
                            }
                    }
                }
                return e;
            }

        }

        List<IotProperty> ListIotPropertiesForDevice(string deviceId)
        {
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());

            List<IotProperty> p = new List<IotProperty>();
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                DbCommand q = c.CreateCommand();
                using (q)
                {
                    q.CommandText = "";
                    // The first half lists properties seen in observations. It joins them to
                    // IotProperty by PropertyId only, so metadata can come from another device's
                    // row with the same property id.
                    q.CommandText += "select o.[DeviceName] as [DeviceName], o.[Name] as [Name], o.[Namespace] as [Namespace], p.[Unit] as [Unit], p.[Description] as [Description], p.[DataType] as [DataType], p.[TypeReference] as [TypeReference], p.[Meta_DataStorageWindowInMilliseconds] as [Meta_DataStorageWindowInMilliseconds], p.[Meta_DataStorageWindowInRows] as [Meta_DataStorageWindowInRows]  from [VariableChanged] o ";
                    q.CommandText += " left outer join [IotProperty] p on  (o.[Name]=p.[PropertyId]) ";
                    q.CommandText += " where ";
                    q.CommandText += " o.[DeviceName]=@DeviceName ";
                    //union with all the properties we have settings for.
                    q.CommandText += " union ";
                    // The second half adds properties registered in IotProperty for this device,
                    // even when they have no observations. UNION drops rows that are identical in
                    // every column.
                    q.CommandText += "select pr.[DeviceName] as [DeviceName], pr.[PropertyId]  as [Name], pr.[Namespace] as [Namespace], pr.[Unit] as [Unit], pr.[Description] as [Description],pr.[DataType] as [DataType], pr.[TypeReference] as [TypeReference], pr.[Meta_DataStorageWindowInMilliseconds] as [Meta_DataStorageWindowInMilliseconds], pr.[Meta_DataStorageWindowInRows] as [Meta_DataStorageWindowInRows]  from [IotProperty] pr ";
                    q.CommandText += " where ";
                    q.CommandText += " pr.[DeviceName]=@DeviceName ";
                    AddParameter(ref q, "@DeviceName", DbType.String, deviceId);
                    DbDataReader reader = q.ExecuteReader();
                    while (reader.Read())
                    {

                        var deviceIdx = reader["DeviceName"] as String;
                        var propertyId = reader["Name"] as String;
                        var nspace = reader["Namespace"] as String;
                        var Unit = reader["Unit"] as String;
                        var Desc = reader["Description"] as String;
                        var dType = reader["DataType"] as String;
                        var type = reader["TypeReference"] as String;

                        // The union can still return several rows per Name that differ in
                        // namespace or metadata. Only the first row read for each Id is kept.
                        if (!p.Where(p1 => p1.Id.Equals(propertyId)).Any())
                        {
                            // A null namespace becomes an empty string, which GetSpecificDevice
                            // treats as matching any namespace. No observations are loaded here.
                            IotProperty iproperty = new IotProperty { DataType =dType, Id = propertyId, Description = Desc, Nspace = nspace ?? "", TypeOf = new List<string> { type }, UnitOfMeasure = new UnitOfMeasure { TypeId = Unit } };
                            p.Add(iproperty);
                        }
                    }
                }
            }
            return p;
        }

        List<IotEntity> ListIotEntities()
        {
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());

            List<IotEntity> p = new List<IotEntity>();
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                using (DbCommand q = c.CreateCommand())
                {
                    q.CommandText = "";
                    // Reads every entity row in the file, whatever the device. SaveEntity uses the
                    // result only to test whether a Pid already exists.
                    q.CommandText += "select [ValidTo], [ValidFrom], [DeviceName], [Name], [Description],[Type] from [IotEntity]";
                    DbDataReader reader = q.ExecuteReader();
                    while (reader.Read())
                    {

                        var entityPid = reader["DeviceName"] as String;
                        var entityName = reader["Name"] as String;
                        var entityDesc = reader["Description"] as String;
                        var entityType = reader["Type"] as String;

                        // Duplicate DeviceName rows collapse to the first one read.
                        if (!p.Where(e => e.Pid.Equals(entityPid)).Any())
                        {
                            var iEntity = new IotEntity { Pid = entityPid, Name = entityName, Description = entityDesc, Properties = new List<IotProperty>() , TypeOf = new List<string>() {"inertia:Thingy","x:y"}  };
                            p.Add(iEntity);
                        }
                    }
                }
            }
            return p;
        }

        public void Store(IotEntity state)
        {

            // Creating all tables first lets SaveEntity, SaveProperty and the save loop assume the
            // schema is in place.
            CreateEntityTableIfNotExists();
            CreatePropertyTableIfNotExists();
            CreateVariableChangeTableIfNotExists();

            // The entity's Pid, not this instance's deviceId, names the device for every row
            // written here.
            string deviceId = state.Pid;

            // Inserts the entity only when no row with its Pid exists; existing entity rows are
            // never updated.
            SaveEntity(state);

            if (null != state.Properties)
            {
                foreach (var p in state.Properties)
                {

                    // Observations
                    string propertyId = p.Id;
                    string nspace = p.Nspace;

                    // Adds the property to IotProperty unless the device already knows it, either
                    // from IotProperty or from earlier observations.
                    var iProperty = SaveProperty(p, state);

                        // Observations must not be null. Each observation is written and trimmed
                        // in turn, so trimming runs once per observation, not once per property.
                        foreach (var observation in p.Observations)
                        {
                            // PhenomenonTime must parse with DateTime.Parse and is stored as Time.
                            // A non-empty ResultTime becomes ObservationTime; otherwise the save
                            // time is used.
                            if (!string.IsNullOrEmpty(observation.ResultTime))
                            {
                                SaveToVariableChangedWithTime(deviceId, propertyId, nspace, observation.Value, DateTime.Parse(observation.PhenomenonTime), DateTime.Parse(observation.ResultTime));
                            }
                            else
                            {
                                SaveToVariableChangedWithTime(deviceId, propertyId, nspace, observation.Value, DateTime.Parse(observation.PhenomenonTime));
                            }
                            //Get the  settings we have for this propertyt.

                            var propConfig = GetPropertyConfiguration(propertyId);

                            //// In case were supposed to restrict the observervations by a time window 
                            if (null != propConfig && null != propConfig.StorageWindows &&  propConfig.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Any())

                            {
                                // The configuration holds the time window in seconds, derived by
                                // dividing the milliseconds column, so here it is multiplied back.
                                // A 60-second window deletes this device's rows for the property
                                // whose ObservationTime is more than 60,000 ms before now.
                                DeleteFromVariableChangedWithTime(deviceId, propertyId, nspace, propConfig.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Select(w=>w.Window).FirstOrDefault() * 1000);

                            }

                            // In case were supposed to restrict the observervations by a element size window 
                            if (null != propConfig && null != propConfig.StorageWindows && propConfig.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Any())
                            {
                                // With a row-count window only the newest rows by id are kept, so
                                // a window of 100 leaves the latest 100 rows for this device and
                                // property.
                                DeleteFromVariableChangedWithElement(deviceId, propertyId, nspace, propConfig.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Select(w => w.Window).FirstOrDefault());

                            }
                        }
                }

            }
        }
        private void DeleteFromVariableChangedWithElement(string deviceId, string propertyId, string propertyNs, long count)
        {
                CreateVariableChangeTableIfNotExists();
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection connection = factory.CreateConnection())
                {
                    connection.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    connection.Open();

                    StringBuilder sb = new StringBuilder();
                    // The subquery picks the ids of the newest count rows for the device and name,
                    // and every other row of that pair is deleted; count is spliced in as a
                    // number. With count 3 and ids 1 to 5, ids 1 and 2 go, and a count of 0
                    // empties the pair.
                    sb.Append(@"DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name AND 
                ID NOT IN (SELECT ID FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name ORDER BY ID DESC LIMIT " + count + "); ");
                    DbCommand q = connection.CreateCommand();
                    using (q)
                    {
                        q.CommandText = sb.ToString();
                        AddParameter(ref q, "@DeviceName", DbType.String, deviceId);
                        AddParameter(ref q, "@Name", DbType.String, propertyId);
                        q.ExecuteNonQuery();
                    }
                }
        }

        private void SaveEntity(IotEntity state)
        {
            // Existence is checked against a full read of IotEntity, on a separate connection,
            // before this insert.
            var entities = ListIotEntities();
            //Insert if not exists
            if (!entities.Where(e => e.Pid.Equals(state.Pid)).Any())
            {
                // New entities are valid from a thousand years before today to a thousand years
                // after, and ListDevices' time filters compare against these bounds.
                DateTime validTo = DateTime.Today.AddYears(1000);
                DateTime validFrom = DateTime.Today.AddYears(-1000);
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();

                    StringBuilder sb = new StringBuilder();
                    sb.Append(@"INSERT INTO IotEntity ([ValidTo], [ValidFrom], [DeviceName], [Name], [Description],[Type]) 
                                    VALUES(@ValidTo,@ValidFrom,@DeviceName,@Name,@Description,@Type); ");

                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        // make sure nothing is null
                        state.TypeOf = state.TypeOf ?? new List<string>();

                        q.CommandText = sb.ToString();
                        AddParameter(ref q, "@ValidTo", System.Data.DbType.String, validTo.ToString("yyyy-MM-ddTHH:mm:ss"));
                        AddParameter(ref q, "@ValidFrom", System.Data.DbType.String, validFrom.ToString("yyyy-MM-ddTHH:mm:ss"));
                        AddParameter(ref q, "@DeviceName", System.Data.DbType.String, state.Pid);
                        AddParameter(ref q, "@Name", System.Data.DbType.String, state.Name);
                        AddParameter(ref q, "@Description", System.Data.DbType.String, state.Description);
                        // TypeOf is joined with single spaces, so ["a", "b"] gives "a b". The null
                        // check above also replaces a null list on the caller's object with an
                        // empty one.
                        AddParameter(ref q, "@Type", System.Data.DbType.String, state.TypeOf.Aggregate(string.Empty, (x, y) => (x.Length > 0 ? x + " " : x) + y));
                        q.ExecuteNonQuery();
                    }
                }

            }
        }

        private IotProperty SaveProperty(IotProperty p, IotEntity e)
        {
            // The lookup includes properties known only from VariableChanged. A property with
            // earlier observations but no IotProperty row is therefore treated as existing and
            // gets no row.
            var properties = ListIotPropertiesForDevice(e.Pid);
            var property = properties.Where(pr => pr.Id.Equals(p.Id)).FirstOrDefault();

            if (null == property)
            {
                DateTime validTo = DateTime.Today.AddYears(1000);
                DateTime validFrom = DateTime.Today.AddYears(-1000);
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();
                    StringBuilder sb = new StringBuilder();
                    sb.Append(@"INSERT INTO IotProperty ([ValidTo], [ValidFrom], [PropertyId], [Namespace], [Description],[TypeReference],[DataType],[Unit], [Meta_DataStorageWindowInMilliseconds],   [Meta_DataStorageWindowInRows] , [DeviceName]) 
                                    VALUES(@ValidTo,@ValidFrom,@PropertyId,@Namespace,@Description,@TypeReference,@DataType,@Unit,@Meta_DataStorageWindowInMilliseconds, @Meta_DataStorageWindowInRows, @DeviceName); ");

                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        q.CommandText = sb.ToString();
                        AddParameter(ref q, "@ValidTo", System.Data.DbType.String, validTo.ToString("yyyy-MM-ddTHH:mm:ss"));
                        AddParameter(ref q, "@ValidFrom", System.Data.DbType.String, validFrom.ToString("yyyy-MM-ddTHH:mm:ss"));
                        AddParameter(ref q, "@PropertyId", System.Data.DbType.String, p.Id);
                        AddParameter(ref q, "@Namespace", System.Data.DbType.String, p.Nspace);
                        AddParameter(ref q, "@Description", System.Data.DbType.String, p.Description);
                        AddParameter(ref q, "@TypeReference", System.Data.DbType.String, (p.TypeOf ?? new List<string>()).FirstOrDefault());
                        AddParameter(ref q, "@DataType", System.Data.DbType.String,p.DataType );
                        if(null != p.UnitOfMeasure)
                            AddParameter(ref q, "@Unit", System.Data.DbType.String, p.UnitOfMeasure.TypeId);
                        else
                            AddParameter(ref q, "@Unit", System.Data.DbType.String, string.Empty);

                        // New properties start with both storage windows at -1, meaning none,
                        // until SetPropertyConfiguration changes them.
                        AddParameter(ref q, "@Meta_DataStorageWindowInMilliseconds", System.Data.DbType.Int32, -1);
                        AddParameter(ref q, "@Meta_DataStorageWindowInRows", System.Data.DbType.Int32, -1);
                        AddParameter(ref q, "@DeviceName", System.Data.DbType.String, e.Pid);

                        q.ExecuteNonQuery();
                    }
                }
                // Returns the stored version when one is found, and otherwise the caller's
                // property as inserted.
                property = p;
            }
            return property;

        }




        /// <summary>
        /// Store an event
        /// </summary>
        /// <param name="eventItem"></param>
        public void StoreEvent( IotEventItem eventItem  )
        {
            // Routes through SaveEventWithTime, so the event's state picks the namespace. Its
            // Timestamp must parse with DateTime.Parse and becomes Time.
            SaveEventWithTime(eventItem.DeviceId, eventItem.State, eventItem.Topic, eventItem.Content, DateTime.Parse(eventItem.Timestamp));
        }


        /// <summary>
        /// Query for events
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public List<IotEventItem> QueryEvent(EventQuery query )
        {
            List<IotEventItem> queryResult = new List<IotEventItem>();
            try
            {
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();
                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        // Unlike RetrieveEventLog, the query's own DeviceId selects both the
                        // DeviceName and the events namespace.
                        string localDeviceName = query.DeviceId;
                        q.CommandText = "select [DeviceName], [Time], [ObservationTime], [Name], [Namespace], [Value] from VariableChanged where ";
                        q.CommandText += " [DeviceName]=@DeviceName and ";
                        AddParameter(ref q, "@DeviceName", DbType.String, query.DeviceId);
                        string nspace = "http://iot.devices.example/" + localDeviceName + "/events";
                        // A missing state is defaulted on the query object itself, so the caller's
                        // query keeps the default after the call. Only events of that one state
                        // match.
                        query.State = string.IsNullOrEmpty(query.State) ? "RECIEVED" : query.State;
                        nspace = nspace + "/" + query.State.ToLower();
                        q.CommandText += "[Namespace]=@Namespace ";
                        AddParameter(ref q, "@Namespace", DbType.String, nspace);
                        // Both bounds are exclusive string comparisons on Time, the event
                        // timestamp, and default(DateTime) leaves a bound out.
                        if (!query.After.Equals(default(DateTime))) { q.CommandText += " and [Time]>'" + query.After.ToString("yyyy-MM-ddTHH:mm:ss") + "' "; }
                        if (!query.Before.Equals(default(DateTime))) { q.CommandText += " and [Time]<'" + query.Before.ToString("yyyy-MM-ddTHH:mm:ss") + "' "; }

                        if (query.OrderByAscending) {
                            q.CommandText += "order by [Time] asc ";
                        }
                        else{
                            q.CommandText += "order by [Time] desc ";
                        }

                        // A Take above zero appends LIMIT after the ordering.
                        if (query.Take > 0) {
                            q.CommandText += "LIMIT " + query.Take.ToString();
                        }
                        DbDataReader reader = q.ExecuteReader();
                        int numerOfFields = reader.VisibleFieldCount;
                        String[] columns = new String[numerOfFields];
                        for (int i = 0; i < numerOfFields; i++) columns[i] = reader.GetName(i);
                        while (reader.Read())
                        {
                            var deviceId = reader["DeviceName"] as String;
                            var topic = reader["Name"] as String;
                            var Namespace = reader["Namespace"] as String;
                            var Value = reader["Value"] as String;
                            var ObservationTime = reader["ObservationTime"] as String;
                            var Time = reader["Time"] as String;

                            // State is not read back from the namespace, and Timestamp holds the
                            // stored text form of Time.
                            var newEvent = new IotEventItem { DeviceId = deviceId, Topic = topic, Content = Value, Timestamp = Time };
                            queryResult.Add(newEvent);
                        }
                    }
                }
            }
             catch (Exception e) { }
            // Any failure ends in the empty catch, which returns the events read before the
            // failure, or none.
            return queryResult;
        }



        /// <summary>
        /// Delete the device from the database.
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(IotEntity entity)
        {
            // A non-null entity without properties removes the whole device: its entity rows, its
            // property rows, and its observations and events, since events also sit in
            // VariableChanged under the same DeviceName.
            if(null != entity && (null == entity.Properties || entity.Properties.Count == 0))
            {
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();
                    StringBuilder sb = new StringBuilder();
                    // The three DELETE statements share one command text and the single
                    // @DeviceName parameter.
                    sb.Append(@"DELETE FROM IotEntity WHERE [DeviceName]=@DeviceName; ");
                    sb.Append(@"DELETE FROM IotProperty WHERE [DeviceName]=@DeviceName; ");
                    sb.Append(@"DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName; ");

                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        q.CommandText = sb.ToString();
                        AddParameter(ref q, "@DeviceName", System.Data.DbType.String, entity.Pid);
                        q.ExecuteNonQuery();
                    }
                }
            }else if ((null != entity) && (null != entity.Properties) && (entity.Properties.Count >0))
            {
                // With properties listed, only those property ids are removed for the device, each
                // on its own connection, and the entity row stays. A null entity does nothing.
                foreach (IotProperty p in entity.Properties) {
                    var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                    using (DbConnection c = factory.CreateConnection())
                    {
                        c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                        c.Open();
                        StringBuilder sb = new StringBuilder();
                        // Matches on property id and device only, so observations of that id in
                        // every namespace are removed.
                        sb.Append(@"DELETE FROM IotProperty WHERE [PropertyId]=@PropertyId AND [DeviceName]=@DeviceName; ");
                        sb.Append(@"DELETE FROM VariableChanged WHERE [Name]=@PropertyId AND [DeviceName]=@DeviceName; ");

                        DbCommand q = c.CreateCommand();
                        using (q)
                        {
                            q.CommandText = sb.ToString();
                            AddParameter(ref q, "@PropertyId", System.Data.DbType.String, p.Id);
                            AddParameter(ref q, "@DeviceName", System.Data.DbType.String, entity.Pid);
                            q.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        #region "iOBSERVEimplementation"

        public void StoreObservations(IotEntity state)
        {
            // Delegates to Store, which uses the entity's own Pid rather than this instance's
            // deviceId.
            Store(state);
        }

        public void StorePropertyObservations(string propertyId, IotStateObservation[] observations)
        {
            // Builds an entity for this instance's deviceId holding the one property, then passes
            // it to Store.
            IotEntity entity = new IotEntity();
            entity = entity.SetId(this.deviceId);
            entity = entity.AddProperty(propertyId);

            var property = entity.Properties.Where(p => p.Id.Equals(propertyId)).FirstOrDefault();
            // A property without an observation list gets a new list copied from the array; an
            // existing list is extended.
            if (null == property.Observations)
            {
                property.Observations = new List<IotStateObservation>(observations);
            }
            else
            {
                property.Observations.AddRange(observations);
            }

            Store(entity);
        }

        public IotProperty StoreProperty(IotProperty property)
        {
            // Registers the property for this instance's deviceId unless the device already knows
            // it, and returns the stored or the given property.
            return SaveProperty(property, new IotEntity().SetId(deviceId));
        }


        public void SetPropertyConfiguration(string propertyId,IotPropertyConfiguration propertyConfiguration)
        {
            // Takes effect only when the property is already known for this instance's device.
            SavePropertyConfiguration(propertyId,propertyConfiguration);
        }
        public IotPropertyConfiguration GetPropertyConfiguration(string propertyId)
        {
            // Reads the configuration for this instance's deviceId.
            return GetPropertyConfiguration(propertyId, deviceId);
        }
        private IotPropertyConfiguration GetPropertyConfiguration(string property, string deviceName)
        {

            // Stays null when no IotProperty row matches the id and device, and Store takes null
            // as no windows. When several rows match, the last one read wins.
            IotPropertyConfiguration retV = null;
            
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());

            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                DbCommand q = c.CreateCommand();
                using (q)
                {
                    q.CommandText = "";
                    q.CommandText += "select  pr.[PropertyId] as [Id], pr.[Meta_DataStorageWindowInMilliseconds] as [Meta_DataStorageWindowInMilliseconds], pr.[Meta_DataStorageWindowInRows] as [Meta_DataStorageWindowInRows]  from [IotProperty] pr ";
                    q.CommandText += " where ";
                    q.CommandText += " pr.[PropertyId]=@PropertyId and pr.[DeviceName]=@DeviceName";
                    AddParameter(ref q, "@PropertyId", DbType.String, property);
                    AddParameter(ref q, "@DeviceName", DbType.String, deviceName);

                    DbDataReader reader = q.ExecuteReader();

                    while (reader.Read())
                    {
                        var propertyId = reader["Id"] as String;
                        // null values are -1
                        var meta_DataStorageWindowInMilliseconds = Convert.ToInt64( DBNull.Value.Equals(reader["Meta_DataStorageWindowInMilliseconds"]) ? "-1" : reader["Meta_DataStorageWindowInMilliseconds"]);
                        // NULL window columns read as -1. The Int64 and Int32 conversions accept
                        // either the stored integer or the "-1" text.
                        var meta_DataStorageWindowInRows = Convert.ToInt32(DBNull.Value.Equals(reader["Meta_DataStorageWindowInRows"]) ? "-1" : reader["Meta_DataStorageWindowInRows"]);

                        retV = new IotPropertyConfiguration() ;
                        List<StorageWindow> storageWindows = new List<StorageWindow>();

                        // The milliseconds column becomes a TimeSpan window in whole seconds by
                        // integer division, so 90,000 gives 90 and 1,500 gives 1.
                        if (-1 != meta_DataStorageWindowInMilliseconds)
                        {
                            storageWindows.Add(new StorageWindow() { Type = WindowTypeEnum.TimeSpan, Window = meta_DataStorageWindowInMilliseconds / 1000 });
                        }
                        // A row window is copied unchanged as an Element window.
                        if (-1 != meta_DataStorageWindowInRows)
                        {
                            storageWindows.Add(new StorageWindow() { Type = WindowTypeEnum.Element, Window = meta_DataStorageWindowInRows });
                        }
                        // A row with no windows set gives a configuration with an empty array, not
                        // null.
                        retV.StorageWindows = storageWindows.ToArray();
                    }
                }
            }
            return retV;
        }

        private void SavePropertyConfiguration(string propertyId, IotPropertyConfiguration propertyConfiguration)
        {
            // The property must already be known for the device, through IotProperty or through
            // observations; otherwise nothing is written.
            var properties = ListIotPropertiesForDevice(deviceId);
            if (null != properties && properties.Where(p => p.Id.Equals(propertyId)).Any())
            {
                var factory = DbProviderFactories.GetFactory(SelectDBDriver());
                using (DbConnection c = factory.CreateConnection())
                {
                    c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                    c.Open();
                    StringBuilder sb = new StringBuilder();
                    // The UPDATE matches PropertyId only, so every IotProperty row with that id
                    // changes, whatever its DeviceName. When the property is known only from
                    // observations, no row matches.
                    sb.Append(@"UPDATE IotProperty SET [Meta_DataStorageWindowInMilliseconds]=@Meta_DataStorageWindowInMilliseconds,   
[Meta_DataStorageWindowInRows]=@Meta_DataStorageWindowInRows 
WHERE  [PropertyId]=@PropertyId; ");

                    DbCommand q = c.CreateCommand();
                    using (q)
                    {
                        q.CommandText = sb.ToString();
                        AddParameter(ref q, "@PropertyId", System.Data.DbType.String, propertyId);

                        //If no conf is set, use the default values
                        if(null == propertyConfiguration|| null == propertyConfiguration.StorageWindows || 0 == propertyConfiguration.StorageWindows.Count())
                        {
                            // A null configuration, a null array or an empty array resets both
                            // windows to -1.
                            AddParameter(ref q, "@Meta_DataStorageWindowInMilliseconds", System.Data.DbType.Int32, -1);
                            AddParameter(ref q, "@Meta_DataStorageWindowInRows", System.Data.DbType.Int32, -1);
                        }else
                        {
                          // There's at least one storageWindow.
                            if(propertyConfiguration.StorageWindows.Where(w=>w.Type.Equals( WindowTypeEnum.Element)).Any())
                            {
                                // The first Element window gives the row count. Without one, the
                                // row window goes back to -1.
                                AddParameter(ref q, "@Meta_DataStorageWindowInRows", System.Data.DbType.Int32, propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.Element)).Select(w=>w.Window).FirstOrDefault());
                            }
                            else
                            {
                                AddParameter(ref q, "@Meta_DataStorageWindowInRows", System.Data.DbType.Int32, -1);
                            }
                            if (propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Any())
                            {
                                // The first TimeSpan window is in seconds and is stored as
                                // milliseconds: 60 becomes 60,000, which GetPropertyConfiguration
                                // divides back to 60.
                                AddParameter(ref q, "@Meta_DataStorageWindowInMilliseconds", System.Data.DbType.Int64, (propertyConfiguration.StorageWindows.Where(w => w.Type.Equals(WindowTypeEnum.TimeSpan)).Select(w => w.Window).FirstOrDefault())*1000);
                            }
                            else
                            {
                                AddParameter(ref q, "@Meta_DataStorageWindowInMilliseconds", System.Data.DbType.Int32, -1);
                            }
                        }
                        q.ExecuteNonQuery();
                    }
                }
            }
        }

        public void DeleteFromVariableChangedBetween(string devicename, string name, DateTime after, DateTime before)
        {
            CreateVariableChangeTableIfNotExists();
            var factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection c = factory.CreateConnection())
            {
                c.ConnectionString = "Data Source=" + m_storageid + ".db3";
                c.Open();

                StringBuilder sb = new StringBuilder();
                // Both bounds are optional and exclusive, and they apply to Time, not
                // ObservationTime. With neither set, every row for the device and name is deleted.
                sb.Append(@"DELETE FROM VariableChanged WHERE [DeviceName]=@DeviceName AND [Name]=@Name ");
                DbCommand q = c.CreateCommand();
                using (q)
                {
                    q.CommandText = sb.ToString();
                    AddParameter(ref q, "@DeviceName", System.Data.DbType.String, devicename);
                    AddParameter(ref q, "@Name", System.Data.DbType.String, name);

                    // The parameters are already attached, so appending filters afterwards changes
                    // only CommandText.
                    if (!after.Equals(default(DateTime))) {  q.CommandText += " and [Time]>'" + after.ToString("yyyy-MM-ddTHH:mm:ss") + "' "; }
                    if (!before.Equals(default(DateTime))) { q.CommandText += " and [Time]<'" + before.ToString("yyyy-MM-ddTHH:mm:ss") + "' "; }

                    q.ExecuteNonQuery();
                }
            }
            
        }

        public void DeleteObservations(StorageManager.IoTStateObservationsQuery query)
        {
            // Deletes rows for this instance's deviceId, using the query's property id and bounds.
            DeleteFromVariableChangedBetween(deviceId, query.PropertyId, query.After, query.Before);
        }
        #endregion
    }
}
