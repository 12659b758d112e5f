/*
 * Keeps a local SQLite cache of power readings in a Reading table, one database file per storage
 * id, opened as GetStorageId() plus ".db3". UpDateConsumption turns one reading string into a
 * ConsumptionInfo and saves it. GetMeasurementsFromCache returns every cached row with its row id,
 * and RemoveMeasurementsFromCache deletes rows by those ids. Each of these data methods opens its
 * own connection and calls CreateReadingTableIfNotExists first, so the table appears on first use.
 * SetIoTDevice must be called before any database work, because the insert and table-check code
 * write console output through the device. ConsumptionInfo is the data contract exchanged with
 * callers.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Configuration;

namespace IoT
{
    public class MeterDataStorageManager : StorageManagerSqliteImplementation
    {
        private IoTDevice m_IoTdevice = null;                       
        public string m_storageid = ""; 

        /// <summary>
        /// Derives the database path from the same id the base receives, so the file is fixed at
        /// construction unless SetStorageId is called again.
        /// </summary>
        public MeterDataStorageManager(string deviceid) : base(deviceid)
        {
            SetStorageId(deviceid);
        }

        public void SetStorageId(string id)
        {
            // DeviceDBPath D:\db and id sw1 give D:\db\sw1, so the file opened is D:\db\sw1.db3;
            // with no setting it is sw1.db3 relative to the working directory.
            string dbpath = ConfigurationSettings.AppSettings["DeviceDBPath"];
            if (dbpath != null && dbpath != "")
            {
                m_storageid = System.IO.Path.Combine(dbpath, id);
            }
            else m_storageid = id;
        }
        
        public string GetStorageId()
        {
            return m_storageid;
        }

        public void SetIoTDevice(IoTDevice theDevice)
        {
            m_IoTdevice = theDevice;
        }

        public IoTDevice GetIoTDevice()
        {
            return m_IoTdevice;
        }

        public void UpDateConsumption(string currentconsumption, string name,string GatewayHID, DateTime theTime)
        {      
            try
            {
                if (currentconsumption != "")
                {
                    // Parses with the current culture; text that doesn't parse throws and is
                    // caught below.
                    double watt = Convert.ToDouble(currentconsumption);
                    // DeltaWattSeconds and TotalWattSeconds stay null, and DeviceStatus keeps its
                    // default of 1.
                    ConsumptionInfo info = new ConsumptionInfo() { gatewayHid = GatewayHID, DeviceName = name, Time = theTime, Watt = watt };
                    List<ConsumptionInfo> Consumptions = new List<ConsumptionInfo>();
                    Consumptions.Add(info);
                    SaveConsumption(Consumptions);
                }      
            }
            catch(Exception ex)
            {
                // Parse and database errors are swallowed here and are only reported when a device
                // is attached.
                if(m_IoTdevice!=null)m_IoTdevice.ReportError("Update consumption error Switch "+m_IoTdevice.FriendlyName+":"+ex.Message);
            }}

        public void SaveConsumption(List<ConsumptionInfo> consumption)
        {
            // The table check opens and closes its own connection before the insert connection is
            // opened.
            CreateReadingTableIfNotExists();
            DbProviderFactory factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source="+GetStorageId()+".db3";
                m_IoTdevice.OutputToConsole("Saving consumption:" + connection.ConnectionString); 
                connection.Open();
                StringBuilder sqlBuilder = new StringBuilder();
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                int index = 0;
                foreach (ConsumptionInfo info in consumption)
                {
                    // Builds one INSERT per reading into a single command text. Names and HIDs go
                    // in as numbered parameters such as @DeviceName0, while time and numbers are
                    // written into the SQL. Replace(',', '.') turns a culture's comma decimal into
                    // a point, so 12,5 becomes 12.5, and a missing value becomes NULL. Time is
                    // stored as yyyy-MM-dd HH:mm:ss text.
                    sqlBuilder.Append(@"INSERT INTO Reading ([DeviceName], [GatewayHID], [Time], [Watt], [DeltaWattSeconds],[TotalWattSeconds],[DeviceStatus]) 
                                    VALUES(@DeviceName" + index + ", @GatewayHID" + index + ", '" + info.Time.ToString("yyyy-MM-dd HH:mm:ss") + "', " + (info.Watt.HasValue ? info.Watt.Value.ToString("G").Replace(',', '.') : "NULL") + ", " + (info.DeltaWattSeconds.HasValue ? info.DeltaWattSeconds.Value.ToString("G").Replace(',', '.') : "NULL") + ", " + (info.TotalWattSeconds.HasValue ? info.TotalWattSeconds.Value.ToString("G").Replace(',', '.') : "NULL") + ", " + info.DeviceStatus.ToString()+" ); ");
                    // A missing name or HID is stored as an empty string, not NULL.
                    parameters.Add(new KeyValuePair<string, string>("@DeviceName" + index, info.DeviceName ?? ""));
                    parameters.Add(new KeyValuePair<string, string>("@GatewayHID" + index, info.gatewayHid ?? ""));
                    index++;
                }
                // All inserts run through one ExecuteNonQuery call with every parameter attached.
                using (DbCommand command = connection.CreateCommand())
                {
                    m_IoTdevice.OutputToConsole("Executing:" + sqlBuilder.ToString()); 
                    command.CommandText = sqlBuilder.ToString(); 
                    foreach (KeyValuePair<string, string> pair in parameters)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = pair.Key;
                        parameter.Value = pair.Value;
                        command.Parameters.Add(parameter);
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        public List<ConsumptionInfo> GetMeasurementsFromCache()
        {
            CreateReadingTableIfNotExists();
            List<ConsumptionInfo> consumptions = new List<ConsumptionInfo>();
            DbProviderFactory factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + GetStorageId() + ".db3";
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    // No WHERE or ORDER BY, so every cached row comes back, in the order the
                    // database yields.
                    command.CommandText = "SELECT [id],[DeviceName], [GatewayHID], [Time], [Watt], [DeltaWattSeconds],[TotalWattSeconds],[DeviceStatus] FROM Reading "; 	                                    
                    using (DbDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        ConsumptionInfo c = new ConsumptionInfo();
                        // The row id is kept so RemoveMeasurementsFromCache can delete exactly
                        // these rows.
                        c.databaseId = Convert.ToInt32(reader["id"]);
                        c.DeviceName = reader["DeviceName"] as string;
                        c.gatewayHid = reader["GatewayHID"] as string;
                        // Time was stored as text, so it is parsed back with the current culture's
                        // date rules.
                        c.Time = Convert.ToDateTime(reader["Time"] as string);
                        // A NULL column reads as DBNull, which as double? turns into null.
                        c.Watt = reader["Watt"] as double?;
                        c.DeltaWattSeconds = reader["DeltaWattSeconds"] as double?;
                        c.TotalWattSeconds = reader["TotalWattSeconds"] as double?;
                        c.DeviceStatus = Convert.ToInt32(reader["DeviceStatus"]);
                        consumptions.Add(c);
                        }
                }
            }
            return consumptions;
        }

        public void RemoveMeasurementsFromCache(List<ConsumptionInfo> consumptions)
        {
            CreateReadingTableIfNotExists();
            DbProviderFactory factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source="+GetStorageId()+".db3";
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = @"DELETE FROM Reading WHERE 
                                            [id] in (" + string.Join(",", consumptions.Select(x => x.databaseId).ToArray()) + ");";
                    command.ExecuteNonQuery();
                }
            }
        }

        public void CreateReadingTableIfNotExists()
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory(SelectDBDriver());
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source="+GetStorageId()+".db3";
                m_IoTdevice.OutputToConsole("If Not Exist ConnectionString:" + connection.ConnectionString);
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    // Looks the table up in sqlite_master; a count of 0 means it still has to be
                    // created.
                    command.CommandText = "SELECT count(name) FROM sqlite_master WHERE type='table' AND tbl_name='Reading';";
                    int count = Convert.ToInt32(command.ExecuteScalar());
                    if (0 == count)
                    {
                        // id is an autoincrement primary key and the source of databaseId, and
                        // Time is text, matching how the insert writes it.
                        command.CommandText = @" CREATE TABLE Reading (
    DeviceName nvarchar(100)
    ,GatewayHID nvarchar(100)
, Time nvarchar(100)
, Watt float
,DeltaWattSeconds float
,TotalWattSeconds float
,DeviceStatus integer
, id integer primary key  autoincrement);";
                        command.ExecuteNonQuery();
                        m_IoTdevice.OutputToConsole("Created Reading Table in:" + connection.ConnectionString); 
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only DataMember members are serialized, so DeltaSeconds and databaseId are left out.
    /// </summary>
    [DataContract]
    public class ConsumptionInfo
    {
        private string _gatewayHid;
        [DataMember]
        public string gatewayHid
        {
            get { return _gatewayHid; }
            set { _gatewayHid = value; }
        }

        private string _DeviceName;
        [DataMember]
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; }
        }
        private DateTime _Time;
        [DataMember]
        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        private double? _Watt;
        [DataMember]
        public double? Watt
        {
            get { return _Watt; }
            set { _Watt = value; }
        }

        private double? _DeltaWattSeconds;
        [DataMember]
        public double? DeltaWattSeconds
        {
            get { return _DeltaWattSeconds; }
            set { _DeltaWattSeconds = value; }
        }
        private double? _TotalWattSeconds;

        [DataMember]
        public double? TotalWattSeconds
        {
            get { return _TotalWattSeconds; }
            set { _TotalWattSeconds = value; }
        }
        private double? _DeltaSeconds;

        public double? DeltaSeconds
        {
            get { return _DeltaSeconds; }
            set { _DeltaSeconds = value; }
        }

        /// <summary>
        /// Stays -1 until GetMeasurementsFromCache fills it with the row id.
        /// </summary>
        public int databaseId = -1;
        [DataMember]
        public int DeviceStatus = 1;
    }
    
}
