/*
 * Keeps a local journal of calibration actions in a SQLite file, base.sqlite, beside the
 * executable. Each public query or insert opens the single connection, runs one parameterized
 * command and closes the connection again in finally, so no connection stays open between calls.
 * The two read methods rebuild LogWorkData objects from Logs rows and replace the in-memory cache.
 * The lookup-by-id methods search only that cache, so they see only the rows returned by the
 * latest read. LogWorkData carries one row and turns the stored sensor text back into a sensor
 * object.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseSensor_ns;


namespace Oblador.AnalogCalibrator
{
    public class LogWorker
    {
        private readonly SQLiteConnection connection;

        private List<LogWorkData> cache = new List<LogWorkData>();
        private readonly string dbName = Path.Combine(Application.StartupPath, "base.sqlite");

        public LogWorker()
        {
            connection = new SQLiteConnection(string.Format("Data Source='{0}';", dbName));
        }

        /// <summary>
        /// Any open failure is rethrown as a plain Exception, with a local-database message
        /// prefixed to the original text.
        /// </summary>
        private void openDb()
        {
            try
            {
                connection.Open();
            }
            catch (Exception ex)
            {
                throw new Exception("Не удается подключиться к локальной БД: " + ex.Message);
            }
        }

        public void Add(LogWorkData lwd)
        {
            openDb();
            try
            {
                var com = new SQLiteCommand();
                com.Connection = connection;
                com.CommandText =
                    "INSERT INTO Logs (Date, DataSens, DataCal, isGroup, work, whoadded, tpNum, stateT) VALUES (@date, @dataSens, @dataCal, @isGroup, @work, @whoAdded, @tpNum, @stateT)";
                // The timestamp is stored as DateTime ticks, which the read methods restore
                // through longDate. whoadded is always written as 0, and the group state is
                // written as 1 for Group and 0 otherwise.
                com.Parameters.AddWithValue("@date", DateTime.Now.Ticks);
                com.Parameters.AddWithValue("@dataSens", lwd.dSens ?? "");
                com.Parameters.AddWithValue("@dataCal", lwd.dCal ?? "");
                com.Parameters.AddWithValue("@isGroup", lwd.sg == stateG.Group ? 1 : 0);
                com.Parameters.AddWithValue("@work", (int) lwd.w);
                com.Parameters.AddWithValue("@whoAdded", 0);
                com.Parameters.AddWithValue("@tpNum", lwd.tpNum);
                com.Parameters.AddWithValue("@stateT", (int) lwd.st);
                com.ExecuteNonQuery();
                com.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception("Не удается сохранить действие в локальную БД: " + ex.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        public List<LogWorkData> getActionsByNumTp(int numTp)
        {
            openDb();
            var lst1 = new List<LogWorkData>();
            try
            {
                var com = new SQLiteCommand();
                com.Connection = connection;
                // Rows come back in descending Id order.
                com.CommandText = "SELECT * FROM Logs WHERE tpNum = @tpNum ORDER BY Id DESC";
                com.Parameters.AddWithValue("@tpNum", numTp);
                SQLiteDataReader data = com.ExecuteReader();
                while (data.Read())
                {
                    var ld = new LogWorkData();
                    ld.w = (work) Convert.ToInt32(data["work"]);
                    ld.longDate = Convert.ToInt64(data["Date"]);
                    ld.id = Convert.ToInt32(data["Id"]);
                    ld.dSens = data["DataSens"].ToString();
                    ld.dCal = data["DataCal"].ToString();
                    // isGroup is read back as a boolean and mapped to 1 or 0 before the cast,
                    // mirroring how Add stores it.
                    ld.sg = (stateG) (Convert.ToBoolean(data["isGroup"]) ? 1 : 0);
                    ld.st = (stateT) Convert.ToInt32(data["stateT"]);
                    ld.whoA = (whoAdd) Convert.ToInt32(data["whoadded"]);
                    ld.tpNum = Convert.ToInt32(data["tpNum"]);
                    lst1.Add(ld);
                }
                data.Close();
                data.Dispose();
                com.Dispose();
                // Replacing the cache here means getActionById, viewAction and viewSensData
                // afterwards see only these rows.
                cache = lst1;
                return lst1;
            }
            catch (Exception ex)
            {
                throw new Exception("Не удается сохранить действие в локальную БД: " + ex.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        public List<LogWorkData> getLastActions(int count)
        {
            openDb();
            var lst1 = new List<LogWorkData>();
            try
            {
                var com = new SQLiteCommand();
                com.Connection = connection;
                // count is bound as the LIMIT value, so only the count rows with the highest Id
                // are returned.
                com.CommandText = "SELECT * FROM Logs ORDER BY Id DESC limit @count";
                com.Parameters.AddWithValue("@count", count);
                SQLiteDataReader data = com.ExecuteReader();
                while (data.Read())
                {
                    var ld = new LogWorkData();
                    ld.w = (work) Convert.ToInt32(data["work"]);
                    ld.longDate = Convert.ToInt64(data["Date"]);
                    ld.id = Convert.ToInt32(data["Id"]);
                    ld.dSens = data["DataSens"].ToString();
                    ld.dCal = data["DataCal"].ToString();
                    ld.sg = (stateG) (Convert.ToBoolean(data["isGroup"]) ? 1 : 0);
                    ld.st = (stateT) Convert.ToInt32(data["stateT"]);
                    ld.whoA = (whoAdd) Convert.ToInt32(data["whoadded"]);
                    ld.tpNum = Convert.ToInt32(data["tpNum"]);
                    lst1.Add(ld);
                }
                data.Close();
                data.Dispose();
                com.Dispose();
                cache = lst1;
                return lst1;
            }
            catch (Exception ex)
            {
                throw new Exception("Не удается сохранить действие в локальную БД: " + ex.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        public LogWorkData getActionById(int actionId)
        {
            // Returns null when the id is not in the cache.
            return cache.Where(ld => ld.id == actionId).FirstOrDefault();
        }

        public string viewAction(int actionId)
        {
            // Unlike getActionById, First throws InvalidOperationException when the id is missing
            // from the cache.
            var ld = cache.Where(x => x.id == actionId).First();
            return ld.dCal;
        }

        public string viewSensData(int actionId)
        {
            var ld = cache.Where(x => x.id == actionId).First();

            // Returns the restored sensor's text, or an empty string when the stored sensor data
            // could not be parsed.
            return ld.ToString();
        }
    }

    public class LogWorkData
    {
        public int id { get; set; }
        public work w { get; set; }
        public stateT st { get; set; }
        public stateG sg { get; set; }
        public whoAdd whoA { get; set; }
        public string dCal { get; set; }

        /// <summary>
        /// Holds the serialized sensor state. Setting it parses the text into a new PgaSensor, and
        /// any parse failure leaves sensor null, after which the getter returns an empty string
        /// rather than the original text.
        /// </summary>
        public string dSens
        {
            get
            {
                if (sensor != null)
                    return sensor.Serialize();
                return "";
            }
            set
            {
                try
                {
                    sensor = new PgaSensor(0);
                    sensor.RestoreFromString(value);
                }
                catch
                {
                    sensor = null;
                }
            }
        }

        /// <summary>
        /// Ticks form of date, matching the integer that Add writes to the Date column.
        /// </summary>
        public long longDate
        {
            get { return date.Ticks; }
            set { date = new DateTime(value); }
        }

        public int tpNum { get; set; }
        public DateTime date { get; private set; }
        public ISensor sensor { get; private set; }


        public override string ToString()
        {
            if (sensor != null) return sensor.ToString();
            return "";
        }
    }
}
