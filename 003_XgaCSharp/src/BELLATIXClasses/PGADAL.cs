using System;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace XgaCSharp.BELLATIXClasses
{
    /// <summary>
    /// The PGADAL class handles the retreiving and sending
    /// of information to the database
    /// </summary>
    /// <remarks></remarks>
    public class PGADAL
    {

        #region Private Members
        #region Equipment Private Members
        private Dictionary<int, Equipment> _equipment;

        /// <summary>
        /// Dictionary that holds Equipment classes.
        /// this is cached in the Equipment property.
        /// </summary>
        /// <remarks></remarks>
        #endregion

        #region Equipment Types Private Members
        private Dictionary<int, EquipmentType> _equipmentTypes;


        /// <summary>
        /// Dictionary that holds Equipment Type classes.
        /// this is cached in the EquipmentTypes property.
        /// </summary>
        /// <remarks></remarks>
        #endregion

        #region Operator Private Members
        private Dictionary<int, Operator> _operators;

        /// <summary>
        /// An operator of the system
        /// </summary>
        /// <remarks></remarks>
        public class Operator
        {
            public int id;
            public string strUserName = "Operator";
            public string strPassword = "";
            public int iPrivileges = 0;
            public bool bActive = true;
            public OperatorEmailOptions strEmailOptions = new OperatorEmailOptions();

            public override string ToString()
            {
                // Anything that turns an Operator into text shows its user name.
                return this.strUserName;
            }

        }
        #endregion  //Operator private members
        #endregion  //Private Members

        /// <summary>
        /// Holds the generic database connection string
        /// so that we can easily change where the database is
        /// </summary>
        /// <remarks></remarks>
        ///
        #region Protected variables
        private string _bellatixDB = "";

        private string _connectionString = "";

        #endregion

        #region Constructors
        public PGADAL(string connectionString)
        {
            // The constructor only stores the string; no connection is opened until a method runs.
            this.ConnectionString = connectionString;
        }

        #endregion

        #region Connection String
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        #endregion

        #region Equipment

        /// <summary>
        /// Dictionary that holds Equipment classes.
        /// This property will cache the Equipment dictionary
        /// upon insertion and retrieval so we don't pound the DB
        /// Dictionary key is Equipment ID.
        /// </summary>
        /// <returns></returns>
        /// <value></value>
        /// <remarks></remarks>
        public Dictionary<int, Equipment> Equipment
        {
            get
            {
                //If need be, cache the Equipment
                if (_equipment == null)
                {
                    CacheEquipment();
                }

                return _equipment;
            }
        }

        /// <summary>
        /// Caches all equipments into the _equipment Dictionary
        /// The Private Member - _equipment is being used
        /// instead of the Property - Equipment to access
        /// the Dictionary. This is being done to prevent a
        /// recursive property read and starvation.
        /// </summary>
        /// <remarks></remarks>
        private void CacheEquipment()
        {
            //Make sure equipment is not null
            _equipment = new Dictionary<int, Equipment>();

            // The field is replaced before the query runs. After a failure the property therefore
            // sees a non-null empty or partial dictionary and does not reload it until a later
            // add, update or delete succeeds.
            string selectSql = "SELECT * FROM TEquipment ORDER BY strName";

            //Create the connection, command and reader to grab the values
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);
            SqlCeDataReader reader = null;

            try
            {
                //Open the connection and execute the reader
                conn.Open();
                reader = cmd.ExecuteReader();

                //Read in all of the file Equipment
                while (reader.Read())
                {
                    Equipment readInEquipment = new Equipment();

                    // The ordinals follow the table's column order because the query uses SELECT
                    // *: id, strName, iEquipmentType, bActive. A null name, type or active flag
                    // keeps the Equipment default.
                    readInEquipment.ID = reader.GetInt32(0);

                    if ((reader.IsDBNull(1) == false))
                    {
                        readInEquipment.Name = reader.GetString(1);
                    }

                    if ((reader.IsDBNull(2) == false))
                    {
                        readInEquipment.Type = reader.GetInt32(2);
                    }

                    if ((reader.IsDBNull(3) == false))
                    {
                        readInEquipment.Active = reader.GetBoolean(3);
                    }

                    //Add the readin Equipment item to our dictionary
                    _equipment.Add(readInEquipment.ID, readInEquipment);
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else 
                {
                    // Non-SQL errors are rethrown with the cache left partly filled. One example
                    // is an ArgumentException from Dictionary.Add when two rows share an id.
                    throw;
                }
                
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Close();
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Adds a new equipment to the database
        /// </summary>
        /// <param name="NewEquipment"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AddEquipment(Equipment NewEquipment)
        {
            bool success = false;

            //Grab the next ID to use as the primary key
            int newID = GetNewestEquipmentID() + 1;

            //Generate the SQL string
            string insertSql = "INSERT INTO TEquipment (id, strName, iEquipmentType, bActive) VALUES (@id, @strName, @iEquipmentType, @bActive)";

            //Create the connection/command
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(insertSql, conn);

            //Add the parameters to the SQL command
            cmd.Parameters.AddWithValue("@id", newID);
            cmd.Parameters.AddWithValue("@strName", NewEquipment.Name);
            cmd.Parameters.AddWithValue("@iEquipmentType", NewEquipment.Type);
            cmd.Parameters.AddWithValue("@bActive", NewEquipment.Active);

            try
            {
                //Run the query
                conn.Open();
                // ExecuteNonQuery returns the number of rows affected. The cache is reloaded only
                // when at least one row was inserted.
                success = (cmd.ExecuteNonQuery() > 0);

                //Refresh our dictionary
                if (success)
                {
                    this.CacheEquipment();
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else 
                {
                    // A non-SQL failure is shown in a message box here and the method returns
                    // false. A SQL failure is thrown as described in SqlCeExceptionHandling.
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }                
            }
            finally
            {
                conn.Close();
            }

            return success;
        }

        /// <summary>
        /// Updates a particular equipment in the database
        /// </summary>
        /// <param name="UpdatedEquipment"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool UpdateEquipment(Equipment UpdatedEquipment)
        {
            bool success = false;

            //Only run if we have the Equipment
            if (this.Equipment.ContainsKey(UpdatedEquipment.ID))
            {
                string updateSql = "UPDATE TEquipment SET strName = @strName, iEquipmentType = @iEquipmentType, bActive = @bActive WHERE id = @id";
                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand(updateSql, conn);

                //Add the parameters
                cmd.Parameters.AddWithValue("@strName", UpdatedEquipment.Name);
                cmd.Parameters.AddWithValue("@iEquipmentType", UpdatedEquipment.Type);
                cmd.Parameters.AddWithValue("@bActive", UpdatedEquipment.Active);
                cmd.Parameters.AddWithValue("@id", UpdatedEquipment.ID);

                try
                {
                    //Run the query
                    conn.Open();
                    success = (cmd.ExecuteNonQuery() > 0);

                    //Refresh the Equipment
                    if (success)
                    {
                        this.CacheEquipment();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is SqlCeException)
                    {
                        this.SqlCeExceptionHandling((SqlCeException)ex);
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    conn.Close();
                }
            }

            return success;
        }

        /// <summary>
        /// Deletes a particular Equipment item in the Equipment database
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool DeleteEquipment(int ID)
        {
            bool success = false;

            //Only run if we have the Equipment item
            if (this.Equipment.ContainsKey(ID))
            {
                string deleteSql = "DELETE FROM TEquipment WHERE ID = @ID";

                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand deleteCommand = new SqlCeCommand(deleteSql, conn);

                deleteCommand.Parameters.AddWithValue("@ID", ID);

                // Any exception here, SQL or not, ends with the method returning false and the
                // cache untouched.
                try
                {
                    conn.Open();
                    success = (deleteCommand.ExecuteNonQuery() > 0);

                    //Refresh the Equipment
                    if (success)
                    {
                        this.CacheEquipment();
                    }
                }
                catch
                {
                }
                finally
                {
                    conn.Close();
                }

            }

            return success;
        }

        /// <summary>
        /// Gets the newest equipment id. This is used when generating the primary
        /// key for new rows in the db
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetNewestEquipmentID()
        {
            //The SQL string to grab the newest equipment ID
            string selectSql = "SELECT MAX(id) FROM TEquipment";

            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);

            int id = 0;

            try
            {
                conn.Open();
                // On an empty table MAX(id) yields DBNull, whose ToString is empty, so int.Parse
                // throws FormatException. That is caught below and id stays 0, which makes the
                // first new key 0 + 1 = 1.
                id = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else 
                {
                    // Reading the property loads the equipment cache if it is still null. On this
                    // path id stays 0.
                    int cacheCount = this.Equipment.Count;
                }
            }
            finally
            {
                conn.Close();
            }

            return id;
        }




        /// <summary>
        /// Checks to see if an equipment name already exists
        /// </summary>
        /// <param name="equipmentName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool EquipmentExists(string equipmentName)
        {
            foreach (Equipment equipment in this.Equipment.Values)
            {
                //If our equipment name is found
                if (equipment.Name == equipmentName)
                {
                    return true;
                }
            }

            //If we didn't return earlier
            //we don't have that name
            return false;
        }

        /// <summary>
        /// Gets an equipment from the name
        /// </summary>
        /// <param name="equipmentName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public Equipment GetEquipmentFromEquipmentName(string equipmentName)
        {

            foreach (Equipment equipment in this.Equipment.Values)
            {
                //If we found a match
                if (equipment.Name == equipmentName)
                {
                    // The first match wins. The == comparison is ordinal and case-sensitive.
                    return equipment;
                }
            }

            //We didn't find it return nothing
            return new Equipment();
        }
        #endregion   //Equipment region

        #region Equipment Type Region

        public bool EquipmentTypeExists(string equipmentTypeName)
        {

            foreach (EquipmentType equipmentType in this.EquipmentTypes.Values)
            {
                //If our equipment name is found
                if (equipmentType.Description == equipmentTypeName)
                {
                    return true;
                }
            }

            //If we didn't return earlier
            //we don't have that name
            return false;
        }

        /// <summary>
        /// Gets an equipment type from the name
        /// </summary>
        /// <param name="equipmentTypeName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public EquipmentType GetEquipmentTypeFromTypeName(string equipmentTypeName)
        {

            foreach (EquipmentType equipmentType in this.EquipmentTypes.Values)
            {
                //If we found a match
                if (equipmentType.Description == equipmentTypeName)
                {
                    return equipmentType;
                }
            }

            //We didn't find it return nothing
            return new EquipmentType();
        }

        /// <summary>
        /// Gets an equipment type from the equipment
        /// name
        /// </summary>
        /// <param name="equipmentName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public EquipmentType GetEquipmentTypeFromEquipmentName(string equipmentName)
        {
            Equipment currentEquipment = null;

            //Find the equipment
            foreach (Equipment equipment in this.Equipment.Values)
            {
                // The loop has no break, so with duplicate names the last match in dictionary
                // order decides the type.
                if (equipment.Name == equipmentName)
                {
                    currentEquipment = equipment;
                }
            }

            if (currentEquipment != null)
            {
                // If the equipment type exists
                if (EquipmentTypes.ContainsKey(currentEquipment.Type))
                {
                    return EquipmentTypes[currentEquipment.Type];
                }

            }

            //We didn't find anything or nothing existed
            return new EquipmentType();
        }
        #endregion //Equipment Type Region

        #region Equipment Type Region

        /// <summary>
        /// Dictionary that holds Equipment Type classes.
        /// This property will cache the Equipment Type dictionary
        /// upon insertion and retrieval so we don't pound the DB
        /// Dictionary key is Equipment Type ID.
        /// </summary>
        /// <returns></returns>
        /// <value></value>
        /// <remarks></remarks>
        public Dictionary<int, EquipmentType> EquipmentTypes
        {
            get
            {
                //If need be, cache the Equipment
                if (_equipmentTypes == null)
                {
                    this.CacheEquipmentTypes();
                }


                return _equipmentTypes;
            }
        }

        /// <summary>
        /// Caches all equipment types into the _equipmentTypes Dictionary
        /// The Private Member - _equipmentTypes is being used
        /// instead of the Property - EquipmentTypes to access
        /// the Dictionary. This is being done to prevent a
        /// recursive property read and starvation.
        /// </summary>
        /// <remarks></remarks>
        private void CacheEquipmentTypes()
        {
            //Make sure equipment is not null
            _equipmentTypes = new Dictionary<int, EquipmentType>();

            // The same rule applies as for equipment: the field is non-null before the query. A
            // failed load is not retried by the EquipmentTypes property.
            string selectSql = "SELECT * FROM TEquipmentTypes ORDER BY strName";

            //Create the connection, command and reader to grab the values
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);
            SqlCeDataReader reader = null;

            try
            {
                //Open the connection and execute the reader
                conn.Open();
                reader = cmd.ExecuteReader();

                //Read in all of the file Equipment
                while (reader.Read())
                {
                    EquipmentType readInEquipment = new EquipmentType();

                    // The ordinals are id, strName, bActive. Active is read only when strName is
                    // not null, so a row with a null name keeps the EquipmentType default for
                    // Active.
                    readInEquipment.ID = reader.GetInt32(0);

                    if ((reader.IsDBNull(1) == false))
                    {
                        readInEquipment.Description = reader.GetString(1);
                        if ((reader.IsDBNull(2) == false))
                        {
                            readInEquipment.Active = reader.GetBoolean(2);
                        }
                    }

                    //Add the readin Equipment item to our dictionary
                    _equipmentTypes.Add(readInEquipment.ID, readInEquipment);
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Close();
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Adds a new equipment type to the database
        /// </summary>
        /// <param name="NewEquipmentType"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AddEquipmentType(EquipmentType NewEquipmentType)
        {
            bool success = false;

            //Grab the next ID to use as the primary key
            int newID = this.GetNewestEquipmentTypeID() + 1;

            //Generate the SQL string
            string insertSql = "INSERT INTO TEquipmentTypes (id, strName, bActive) VALUES (@id, @strName, @bActive)";

            //Create the connection/command
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(insertSql, conn);

            //Add the parameters to the SQL command
            cmd.Parameters.AddWithValue("@id", newID);
            cmd.Parameters.AddWithValue("@strName", NewEquipmentType.Description);
            cmd.Parameters.AddWithValue("@bActive", NewEquipmentType.Active);

            try
            {
                //Run the query
                conn.Open();
                success = (cmd.ExecuteNonQuery() > 0);

                //Refresh the dictionary
                if (success)
                {
                    this.CacheEquipmentTypes();
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                conn.Close();
            }

            return success;
        }

        /// <summary>
        /// Updates a particular equipment type in the database
        /// </summary>
        /// <param name="UpdatedEquipmentType"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool UpdateEquipmentType(EquipmentType UpdatedEquipmentType)
        {
            bool success = false;

            //Only run if we have the equipmentType
            if (EquipmentTypes.ContainsKey(UpdatedEquipmentType.ID))
            {
                string updateSql = "UPDATE TEquipmentTypes SET strName = @strName, bActive = @bActive WHERE id = @id";
                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand(updateSql, conn);

                //Add the parameters
                cmd.Parameters.AddWithValue("@strName", UpdatedEquipmentType.Description);
                cmd.Parameters.AddWithValue("@bActive", UpdatedEquipmentType.Active);
                cmd.Parameters.AddWithValue("@id", UpdatedEquipmentType.ID);

                // All exceptions are absorbed here, so a failed update only shows as a false
                // return.
                try
                {
                    //Run the query
                    conn.Open();
                    success = (cmd.ExecuteNonQuery() > 0);

                    //Refresh the dictionary
                    if (success)
                    {
                        this.CacheEquipmentTypes();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    conn.Close();
                }
            }

            return success;
        }

        /// <summary>
        /// Deletes a particular EquipmentType item in the Equipment database
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool DeleteEquipmentType(int ID)
        {
            bool success = false;

            //Only run if we have the EquipmentType item
            if (EquipmentTypes.ContainsKey(ID))
            {
                string deleteSql = "DELETE FROM TEquipmentTypes WHERE id = @id";

                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand deleteCommand = new SqlCeCommand(deleteSql, conn);

                deleteCommand.Parameters.AddWithValue("@id", ID);

                // Any exception here leaves success false and the type cache unchanged.
                try
                {
                    conn.Open();
                    success = (deleteCommand.ExecuteNonQuery() > 0);

                    //Refresh the dictionary
                    if (success)
                    {
                        this.CacheEquipmentTypes();
                    }
                }
                catch
                {
                }
                finally
                {
                    conn.Close();
                }

            }

            return success;
        }

        /// <summary>
        /// Gets the newest equipment type id. This is used when generating the primary
        /// key for new rows in the db
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetNewestEquipmentTypeID()
        {
            //The SQL string to grab the newest equipment type ID
            string selectSql = "SELECT MAX(id) FROM TEquipmentTypes";

            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);

            int id = 0;

            try
            {
                conn.Open();
                // The same empty-table rule applies as for equipment: DBNull fails to parse, id
                // stays 0, and the first type gets id 1.
                id = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else
                {
                    int cacheCount = this.EquipmentTypes.Count;
                }
            }
            finally
            {
                conn.Close();
            }

            return id;
        }


        #endregion //Equipment Types Region


        #region Test Methods

        /// <summary>
        /// Returns a list of Tests within the date range. 
        /// </summary>
        /// <param name="Start"></param>
        /// <param name="End"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<Test> GetTests(DateTime Start, DateTime End)
        {
            // TestSort.StartTime has no case of its own in the switch, so this overload returns
            // tests newest first.
            return this.GetTests(Start, End, TestSort.StartTime);
        }


        /// <summary>
        /// Returns a list of Tests within the date range. 
        /// Sorted based on the Sorting method given
        /// </summary>
        /// <param name="Start"></param>
        /// <param name="End"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<Test> GetTests(DateTime Start, DateTime End, TestSort Sort)
        {
            //Our list to hold our tests
            List<Test> tests = new List<Test>();

            //Cache our resources so we can decode our Test items
            this.CacheEquipment();
            this.CacheEquipmentTypes();
            this.CacheOperators();

            //The database connection we are using
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);

            //Grab from the start of the day to the last second
            //of the ending day
            string selectSql = "SELECT * FROM TTests WHERE dStart >= @dStart AND dStart <= @dEnd";


            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);

            SqlCeDataReader reader = null;

            // Both bounds are converted to UTC to match how dStart is stored, and both are
            // inclusive. End is used exactly as given, so a date with time 00:00 stops at that
            // instant.
            cmd.Parameters.AddWithValue("@dStart", ConvertToUtc(Start));
            cmd.Parameters.AddWithValue("@dEnd", ConvertToUtc(End));

            try
            {
                //Open up the connection and run the SQL query
                conn.Open();
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    //Read in the test and add it to the list
                    tests.Add(this.ReadInTest(reader));
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                //Cleanup
                if (reader != null)
                {
                    reader.Close();
                }

                conn.Close();
            }


            //Sort our tests
            if (tests.Count > 0)
            {
                Sorter<Test> sorter = new Sorter<Test>();
                //Set our sorting method
                switch (Sort)
                {
                    case TestSort.StartTimeAscending:
                        sorter.SortString = "Start";
                        break;
                    case TestSort.EndTime:
                        sorter.SortString = "End DESC";
                        break;
                    case TestSort.EndTimeAscending:
                        sorter.SortString = "End";
                        break;
                    case TestSort.EquipmentName:
                        sorter.SortString = "EquipmentName, Start";
                        break;
                    case TestSort.EquipmentNameDescending:
                        sorter.SortString = "EquipmentName DESC, Start";
                        break;
                    case TestSort.Operator:
                        sorter.SortString = "Operator, Start";
                        break;
                    case TestSort.OperatorDescending:
                        sorter.SortString = "Operator DESC, Start";
                        break;
                    default:
                        sorter.SortString = "Start DESC";
                        break;
                }

                tests.Sort(sorter);
            }


            //Return our list
            return tests;
        }


        /// <summary>
        /// Returns a list of all currently active tests
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<Test> GetActiveTests()
        {
            //Our list to hold our tests
            List<Test> tests = new List<Test>();

            SqlCeConnection conn = new SqlCeConnection(ConnectionString);

            //Our string selecting only the active tests
            string activeTestSql = "SELECT * FROM TTests WHERE bActive = 1";

            SqlCeCommand cmd = new SqlCeCommand(activeTestSql, conn);

            SqlCeDataReader reader = null;

            try
            {
                //Open up the connection and run the SQL query
                conn.Open();
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    //Read in the test and add it to the list
                    tests.Add(this.ReadInTest(reader));
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                //Cleanup
                if (reader != null)
                {
                    reader.Close();
                }

                conn.Close();
            }

            //Return our list
            return tests;
        }

        /// <summary>
        /// Checks to see if a test is active with an equipment
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool TestActive()
        {
            // This runs the full active-test query and resolves the names for every row, only to
            // test the count.
            return (this.GetActiveTests().Count > 0);
        }

        /// <summary>
        /// Gets the newest test from our database
        /// </summary>
        /// <param name="NewestTest"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool GetLastTest(out Test NewestTest)
        {
            //The success of the function
            bool success = false;

            //The database connection
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM TTests WHERE id = @id", conn);
            SqlCeDataReader reader = null;

            // The newest id is read on a separate connection before this one opens. With an empty
            // table it is 0, no row matches, and the method returns false with an empty Test.
            cmd.Parameters.AddWithValue("@id", this.GetNewestTestID());

            //Initialize the empty test
            NewestTest = new Test();

            try
            {
                //Open up the connection and run the SQL query
                conn.Open();
                reader = cmd.ExecuteReader();

                //The query should only return 1 row
                if (reader.Read())
                {
                    NewestTest = this.ReadInTest(reader);
                    success = true;
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                //Cleanup
                if (reader != null)
                {
                    reader.Close();
                }

                conn.Close();
            }

            return success;
        }

        /// <summary>
        /// Gets the newest test id. This is used when generating the primary
        /// key for new rows in the db
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetNewestTestID()
        {
            //The SQL string to grab the newest test ID
            string selectSql = "SELECT MAX(id) FROM TTests";

            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);

            int id = 0;

            try
            {
                conn.Open();
                // Any non-SQL failure leaves id at 0, including the FormatException from an empty
                // table. GetLastTest then looks up id 0 and AddTest uses 1.
                id = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
            }
            finally
            {
                conn.Close();
            }

            return id;
        }

        /// <summary>
        /// Reads in a row for the TTest table
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private Test ReadInTest(SqlCeDataReader Reader)
        {
            //The test we are going to return
            Test test = new Test();

            try
            {
                // These stay -1 only when the column is null. They are not copied into the Test.
                int currentOperatorID = -1;
                int currentEquipmentID = -1;

                //Grab our basic info
                test.ID = Reader.GetInt32(0);

                if ((Reader.IsDBNull(1) == false))
                {
                    //We read in from UTC so we convert to local
                    test.Start = this.ConvertToLocal(Reader.GetDateTime(1));
                }

                if ((Reader.IsDBNull(2) == false))
                {
                    //We read in from UTC so we convert to local
                    test.End = this.ConvertToLocal(Reader.GetDateTime(2));
                }

                //Now we read in our cached ids. If the cached id doesn't exist 
                //nothing will happen to our Test object
                if ((Reader.IsDBNull(3) == false))
                {
                    currentOperatorID = Reader.GetInt32(3);

                    // An operator, equipment or type id missing from the caches leaves the
                    // matching Test field at its default instead of failing.
                    if (this.Operators.ContainsKey(currentOperatorID))
                    {
                        test.Operator = this.Operators[currentOperatorID].strUserName;
                    }
                }

                if ((Reader.IsDBNull(4) == false))
                {
                    //Get our equipment id
                    currentEquipmentID = Reader.GetInt32(4);

                    //See if a equipment and then a equipment type with that 
                    //id exist
                    if (this.Equipment.ContainsKey(currentEquipmentID))
                    {
                        Equipment currentEquipment = this.Equipment[currentEquipmentID];
                        test.EquipmentName = currentEquipment.Name;

                        // The type name is looked up only when the equipment itself is found. A
                        // test whose equipment row is gone gets neither a name nor a type.
                        if (this.EquipmentTypes.ContainsKey(currentEquipment.Type))
                        {
                            test.EquipmentType = this.EquipmentTypes[currentEquipment.Type].Description;
                        }
                    }
                }

                if ((Reader.IsDBNull(5) == false))
                {
                    test.LogInterval = Reader.GetInt32(5);
                }
            }
            catch (Exception)
            {
                throw;
            }

            //Return the new test
            return test;
        }

        /// <summary>
        /// Converts to local
        /// </summary>
        /// <param name="MyDateTime"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private DateTime ConvertToLocal(DateTime MyDateTime)
        {
            // ToLocalTime treats a value with Kind Unspecified as UTC and returns a Local value
            // unchanged. This matches the convention that dStart and dEnd are stored in UTC.
            return MyDateTime.ToLocalTime();
        }

        /// <summary>
        /// Converts to Utc
        /// </summary>
        /// <param name="MyDateTime"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private DateTime ConvertToUtc(DateTime MyDateTime)
        {
            // ToUniversalTime treats Kind Unspecified as local time and leaves Kind Utc unchanged.
            // Callers may pass local or UTC values, but an Unspecified value is always shifted.
            return MyDateTime.ToUniversalTime();
        }

        /// <summary>
        /// Adds a new test to the database
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="EquipmentID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AddTest(int OperatorID, int EquipmentID)
        {
            return this.AddTest(OperatorID, EquipmentID, 0);
        }


        /// <summary>
        /// Adds a new test to the database
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="EquipmentID"></param>
        /// <param name="LogInterval"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AddTest(int OperatorID, int EquipmentID, int LogInterval)
        {
            //Grab the next ID to use as the primary key
            int newID = GetNewestTestID() + 1;

            bool success = false;

            //Make sure any test currently running is ended
            this.EndActiveTests();

            //Generate the SQL string
            string insertSql = "INSERT INTO TTests (id, dStart, iOperator, iEquipment, iLogInterval) VALUES (@id, @dStart, @iOperator, @iEquipment, @iLogInterval)";

            //Create the connection/command
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(insertSql, conn);

            // We always save in Utc
            DateTime startDate = this.ConvertToUtc(DateTime.Now);


            cmd.Parameters.AddWithValue("@id", newID);
            cmd.Parameters.AddWithValue("@dStart", startDate);
            cmd.Parameters.AddWithValue("@iOperator", OperatorID);
            cmd.Parameters.AddWithValue("@iEquipment", EquipmentID);
            cmd.Parameters.AddWithValue("@iLogInterval", LogInterval);

            try
            {
                //Run the query
                conn.Open();
                success = (cmd.ExecuteNonQuery() > 0);

            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    // A SQL error leaves as a thrown Exception. Any other error leaves success
                    // false.
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
            }
            finally
            {
                conn.Close();
            }

            return success;
        }


        /// <summary>
        /// Ends all currently running tests. It does this
        /// by setting the end time and setting the active flag
        /// to be 0/false
        /// </summary>
        /// <remarks></remarks>
        public void EndActiveTests()
        {
            //Get all of the tests active,
            //There should be only 1, but just in case
            //other tests get through
            List<Test> activeTests = this.GetActiveTests();

            // An empty list means no update runs at all.
            for (int i = 0; i < activeTests.Count; i++)
            {

                //Our update sql
                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand("UPDATE TTests SET dEnd = @dEnd, bActive = 0 WHERE id = @id", conn);

                // Each row gets its own end time, taken just before its own update, in UTC.
                cmd.Parameters.AddWithValue("@dEnd", this.ConvertToUtc(DateTime.Now));
                cmd.Parameters.AddWithValue("@id", activeTests[i].ID);

                try
                {
                    //Run the query
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    if (ex is SqlCeException)
                    {
                        this.SqlCeExceptionHandling((SqlCeException)ex);
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }


        /// <summary>
        /// Deletes old test items
        /// </summary>
        /// <param name="OlderThan"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DeleteTests(DateTime OlderThan)
        {
            int result = 0;
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            // Only finished tests (bActive = 0) started strictly before the cutoff are removed.
            // The cutoff is converted to UTC to match dStart, and the count of deleted rows is
            // returned.
            SqlCeCommand cmd = new SqlCeCommand("DELETE FROM TTests WHERE dStart < @OlderThan AND bActive = 0", conn);

            cmd.Parameters.AddWithValue("@OlderThan", this.ConvertToUtc(OlderThan));

            // Errors of any kind are absorbed, so 0 means either nothing matched or the delete
            // failed.
            try
            {
                conn.Open();

                result = cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                conn.Close();
            }

            return result;
        }


        #endregion


        #region Operator Methods
        /// <summary>
        /// Checks to see if an operator name already exists
        /// </summary>
        /// <param name="operatorName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool OperatorExists(string operatorName)
        {
            foreach (Operator tempOperator in this.Operators.Values)
            {
                //If our operator name is found
                if (tempOperator.strUserName == operatorName)
                {
                    return true;
                }
            }

            //If we didn't return earlier
            //we don't have that name
            return false;
        }

        /// <summary>
        /// Gets an operator from the name
        /// </summary>
        /// <param name="operatorName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public Operator GetOperatorFromOperatorName(string operatorName)
        {

            foreach (Operator tOperator in this.Operators.Values)
            {
                //If we found a match
                if (tOperator.strUserName == operatorName)
                {
                    // The first match wins, compared case-sensitively. When nothing matches, a new
                    // Operator is returned with id 0 and the name "Operator", never null. Use
                    // OperatorExists to test whether a name is present.
                    return tOperator;
                }
            }

            //We didn't find it return nothing
            return new Operator();
        }


        /// <summary>
        /// Dictionary that holds operators.
        /// This property will cache the Operator dictionary
        /// upon insertion, update, delete, and retrieval
        /// so we don't pound the DB
        /// Dictionary key is the Operator ID
        /// </summary>
        /// <returns></returns>
        /// <value></value>
        /// <remarks></remarks>
        public Dictionary<int, Operator> Operators
        {
            get
            {
                //If need be, cache the operators
                if (_operators == null)
                {
                    this.CacheOperators();
                }

                return _operators;
            }
        }

        private void CacheOperators()
        {
            //Make sure our dictionary is not null
            _operators = new Dictionary<int, Operator>();

            // The columns are listed explicitly, so the ordinals below stay fixed whatever the
            // table's physical column order is.
            string selectSql = "SELECT id, strUserName, strPassword, iPrivileges, bActive, strEmailOptions FROM TUsers";

            //Create the connection, command and reader to grab the values
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);
            SqlCeDataReader reader = null;

            try
            {
                //Open the connection and execute the reader
                conn.Open();
                reader = cmd.ExecuteReader();

                //Read in all of the operators
                while (reader.Read())
                {
                    Operator tempOperator = new Operator();

                    // The direct casts from GetValue need the stored values to be exactly int. A
                    // null in any of the first five columns throws, and that exception reaches the
                    // rethrow below.
                    tempOperator.id = (int)reader.GetValue(0);
                    tempOperator.strUserName = reader.GetString(1);
                    tempOperator.strPassword = reader.GetString(2);
                    tempOperator.iPrivileges = (int)reader.GetValue(3);
                    tempOperator.bActive = reader.GetBoolean(4);

                    // If we have email options
                    if (!reader.IsDBNull(5) && !(string.IsNullOrEmpty(reader.GetString(5))))
                    {
                        // A null or empty strEmailOptions column falls back to default options, so
                        // every loaded operator has non-null email options. The stored text is the
                        // XML that AddOperator and UpdateOperator write with SerializationHelper.
                        tempOperator.strEmailOptions = (OperatorEmailOptions)SerializationHelper.DeSerialize(typeof(OperatorEmailOptions), reader.GetString(5));
                    }
                    else
                    {
                        // Create new options
                        tempOperator.strEmailOptions = new OperatorEmailOptions();
                    }

                    //Add the readin operator to our dictionary
                    _operators.Add(tempOperator.id, tempOperator);
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else 
                {
                    throw;
                }
                
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Close();
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Deletes a particular Operator item in the Operator dictionary
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool DeleteOperator(int OperatorID)
        {
            bool success = false;

            //We return true if the operator doesn't exist
            //since the end goal of deleting is to make sure the operator no longer persists
            if (Operators.ContainsKey(OperatorID))
            {
                //Only run if we have the Operator item
                string deleteSql = "DELETE FROM TUsers WHERE id = @id";

                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand deleteCommand = new SqlCeCommand(deleteSql, conn);

                deleteCommand.Parameters.AddWithValue("@id", OperatorID);

                // Any exception here returns false. Only the not-found case above returns true
                // without a query.
                try
                {
                    conn.Open();
                    success = (deleteCommand.ExecuteNonQuery() > 0);

                    //Refresh the dictionary
                    if (success)
                    {
                        this.CacheOperators();
                    }
                }
                catch
                {
                }
                finally
                {
                    conn.Close();
                }
            }
            else
            {
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Adds an operator to the operator table
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool AddOperator(Operator o)
        {
            bool success = false;

            //Grab the next ID to use as the primary key
            int newID = GetNewestOperatorID() + 1;

            //Generate the SQL string
            string insertSql = "INSERT INTO TUsers (id, strUserName, strPassword, iPrivileges, bActive, strEmailOptions) VALUES (@id, @strUserName, @strPassword, @iPrivileges, @bActive, @strEmailOptions)";

            //Create the connection/command
            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(insertSql, conn);

            //Add the parameters to the SQL command
            cmd.Parameters.AddWithValue("@id", newID);
            cmd.Parameters.AddWithValue("@strUserName", o.strUserName);
            cmd.Parameters.AddWithValue("@strPassword", o.strPassword);
            cmd.Parameters.AddWithValue("@iPrivileges", o.iPrivileges);
            cmd.Parameters.AddWithValue("@bActive", o.bActive);
            cmd.Parameters.AddWithValue("@strEmailOptions", SerializationHelper.GetSerializedXML(o.strEmailOptions));

            try
            {
                //Run the query
                conn.Open();
                success = (cmd.ExecuteNonQuery() > 0);

                //Refresh our dictionary
                if (success)
                {
                    this.CacheOperators();
                }
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
            }
            finally
            {
                conn.Close();
            }

            return success;
        }

        /// <summary>
        /// Updates an existing operator in the TUsers table
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool UpdateOperator(Operator o)
        {
            bool success = false;

            //Only run if we have the operator
            if (this.Operators.ContainsKey(o.id))
            {
                string updateSql = "UPDATE TUsers SET strUserName = @strUserName, strPassword = @strPassword, iPrivileges = @iPrivileges, bActive = @bActive, strEmailOptions = @strEmailOptions WHERE id = @id";
                SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand(updateSql, conn);

                //Add the parameters
                cmd.Parameters.AddWithValue("@strUserName", o.strUserName);
                cmd.Parameters.AddWithValue("@strPassword", o.strPassword);
                cmd.Parameters.AddWithValue("@iPrivileges", o.iPrivileges);
                cmd.Parameters.AddWithValue("@bActive", o.bActive);
                cmd.Parameters.AddWithValue("@strEmailOptions", SerializationHelper.GetSerializedXML(o.strEmailOptions));
                cmd.Parameters.AddWithValue("@id", o.id);

                try
                {
                    //Run the query
                    conn.Open();
                    success = (cmd.ExecuteNonQuery() > 0);

                    //Refresh the dictionary
                    if (success)
                    {
                        this.CacheOperators();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is SqlCeException)
                    {
                        this.SqlCeExceptionHandling((SqlCeException)ex);
                    }
                }
                finally
                {
                    conn.Close();
                }
            }

            return success;
        }

        /// <summary>
        /// Gets the newest operator id. This is used when generating the primary
        /// key for new rows in the db
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetNewestOperatorID()
        {
            //The SQL string to grab the newest operator ID
            string selectSql = "SELECT MAX(id) FROM TUsers";

            SqlCeConnection conn = new SqlCeConnection(this.ConnectionString);
            SqlCeCommand cmd = new SqlCeCommand(selectSql, conn);

            int id = 0;

            try
            {
                conn.Open();
                // An empty TUsers table gives 0 here, so the first operator gets id 1.
                id = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
                if (ex is SqlCeException)
                {
                    this.SqlCeExceptionHandling((SqlCeException)ex);
                }
                else 
                {
                    int cacheCount = this.Operators.Count;
                }
            }
            finally
            {
                conn.Close();
            }

            return id;
        }
        #endregion

        #region Create Database Methods
        /// <summary>
        /// Creates a database for the BELLATIX at a specified path.
        /// </summary>
        /// <param name="CreationPath"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CreateDatabase(string CreationPath)
        {
            // Overwrite defaults to true, so this overload deletes an existing database file at
            // that path.
            return CreateDatabase(CreationPath, true);
        }

        /// <summary>
        /// Creates a database for the BELLATIX at a specified path
        /// </summary>
        /// <param name="CreationPath"></param>
        /// <param name="Overwrite"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool CreateDatabase(string CreationPath, bool Overwrite)
        {

            //Create the directory if it doesn't exist
            if ((Directory.Exists(CreationPath) == false))
            {
                // Only a directory failure becomes false. Errors from the engine, the file delete
                // or the schema script propagate to the caller.
                try
                {
                    Directory.CreateDirectory(CreationPath);
                }
                catch
                {
                    return false;
                }
            }

            //Generate the paths
            this._bellatixDB = System.IO.Path.Combine(CreationPath, "BELLATIX3510.sdf");
            // From here on, this instance uses the new file for every later call instead of the
            // constructor's string. Caches already loaded are kept.
            this._connectionString = "DataSource=" + this._bellatixDB;


            //Keep the file if it already exists, unless it is to be overwritten
            if (File.Exists(_bellatixDB))
            {
                // With Overwrite false, an existing file is kept as it is, no schema is run, and
                // the call still returns true.
                if (Overwrite == false)
                {
                    return true;
                }

                File.Delete(_bellatixDB);
            }

            //Create the SQL engine and create our database
            using (SqlCeEngine DBEngine = new SqlCeEngine(this._connectionString))
                DBEngine.CreateDatabase();

            //Lay the touchscreen tables into the new database, one statement per command
            string schema;
            // The name must match the script's manifest resource name. If it is absent,
            // GetManifestResourceStream returns null and the StreamReader constructor throws.
            using (StreamReader schemaReader = new StreamReader(typeof(PGADAL).Assembly.GetManifestResourceStream("XgaCSharp.BELLATIX3510.sql")))
            {
                schema = schemaReader.ReadToEnd();
            }
            SqlCeConnection conn = new SqlCeConnection(this._connectionString);
            try
            {
                conn.Open();
                // The script is split on every ';', so a semicolon inside a string literal would
                // cut that statement in two. Blank pieces are skipped, such as the one after the
                // final ';'.
                foreach (string statement in schema.Split(';'))
                {
                    if (statement.Trim().Length > 0)
                    {
                        new SqlCeCommand(statement, conn).ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                conn.Close();
            }

            return true;
        }

        /// <summary>
        /// Add the default furnace description
        /// </summary>
        /// <remarks></remarks>
        public void SetDefaultDatabaseEquipment()
        {
            //Add all of the equipment types
            this.AddEquipmentType(new EquipmentType("Endothermic Generator"));
            // On an empty table each call takes MAX(id) + 1, so these thirteen types get ids 1 to
            // 13 in the order listed. Reordering the calls changes their ids.
            this.AddEquipmentType(new EquipmentType("Batch Furnace"));
            this.AddEquipmentType(new EquipmentType("Continuous Furnace"));
            this.AddEquipmentType(new EquipmentType("Pit Furnace"));
            this.AddEquipmentType(new EquipmentType("Mesh Belt Furnace"));
            this.AddEquipmentType(new EquipmentType("Car Bottom Furnace"));
            this.AddEquipmentType(new EquipmentType("Bell Furnace"));

            this.AddEquipmentType(new EquipmentType("Tempering Furnace"));
            this.AddEquipmentType(new EquipmentType("Hardening Furnace"));
            this.AddEquipmentType(new EquipmentType("Annealing Furnace"));
            this.AddEquipmentType(new EquipmentType("Nitriding Furnace"));
            this.AddEquipmentType(new EquipmentType("Salt Furnace"));
            this.AddEquipmentType(new EquipmentType("Brazing Furnace"));

            //Add the furnace equipment
            this.AddEquipment(new Equipment("Furnace", 1));
        }
        #endregion

        /// <summary>
        /// Checks to see if we have the Description already in the list
        /// </summary>
        /// <param name="types"></param>
        /// <param name="Description"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool IsInTypeList(List<EquipmentType> types, string Description)
        {

            foreach (EquipmentType t in types)
            {
                // The comparison is ordinal and case-sensitive. An empty list returns false.
                if (t.Description == Description)
                {
                    return true;
                }
            }

            //We aren't in the list
            return false;
        }



        #region SQL CE Exception Handling
        /// <summary>
        /// Dynamically handle SQL Ce Exceptions
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        internal void SqlCeExceptionHandling(SqlCeException e)
        {
            //Cycle through and print all the errors  
            SqlCeErrorCollection errorCollection = e.Errors;

            StringBuilder bld = new StringBuilder();

            //Just in case we have an inner exception
            Exception innerException = e.InnerException;

            // An exception with an empty Errors collection produces an Exception with an empty
            // message.
            foreach (SqlCeError err in errorCollection)
            {
                bld.Append("\n Error Code: " + err.HResult.ToString("X"));
                bld.Append("\n Message : " + err.Message);
                bld.Append("\n Minor Err.: " + err.NativeError);
                bld.Append("\n Source : " + err.Source);

                foreach (int numPar in err.NumericErrorParameters)
                {
                    if (0 != numPar) bld.Append("\n Num. Par. : " + numPar);
                }

                foreach (string errPar in err.ErrorParameters)
                {
                    if (string.Empty != errPar) bld.Append("\n Err. Par. : " + errPar);
                }
            }

            // Every call site ends up here, so this method never returns normally. A
            // SqlCeException caught elsewhere always leaves as a plain Exception whose message
            // lists each error. The callers' finally blocks still close their connections, but
            // their return statements are not reached on this path.
            throw new Exception(bld.ToString());
        }

        #endregion


    }
}
