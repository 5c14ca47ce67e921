/*
 * The program's typed data set, written by hand with only the tables, columns and members that its
 * callers use. DataFile saves it with WriteXml and loads it with ReadXml.
 */
using System;
using System.Collections;
using System.Data;

namespace ProcessManager2.Backend
{
    /// <summary>
    /// Four typed tables are created as fields and added to the set in the constructor, so a new
    /// DataModel always holds all four, empty. TypedTable gives every table a row count, a casting
    /// indexer and foreach over its rows. Three tables override NewRowFromBuilder so that the rows
    /// Rows.Add and ReadXml create are their own row classes, which is what lets the casts in their
    /// Add methods and indexers hold. Versions keeps plain DataRow rows. Row properties read and
    /// write cells by column name, so each name in a table's constructor must match the one its
    /// property uses.
    /// </summary>
    public class DataModel : DataSet
    {
        public readonly ProgramDataTable Program = new ProgramDataTable();
        public readonly VersionsDataTable Versions = new VersionsDataTable();
        public readonly RegistrationDataTable Registration = new RegistrationDataTable();
        public readonly ProcessSettingsDataTable ProcessSettings = new ProcessSettingsDataTable();

        /// <summary>
        /// The names passed to the table constructors become TableName, which names each row's
        /// element when the set is written as XML, so rows saved under an old name no longer match
        /// a renamed table.
        /// </summary>
        public DataModel()
        {
            DataSetName = "DataModel";
            Tables.Add(Program);
            Tables.Add(Versions);
            Tables.Add(Registration);
            Tables.Add(ProcessSettings);
        }

        /// <summary>
        /// What every table shares: typed rows by index, a count, and foreach over the rows.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable, IEnumerable where TRow : DataRow
        {
            protected TypedTable(string tableName) : base(tableName)
            {
            }

            /// <summary>
            /// Rows.Count counts every row still in the collection, including one marked Deleted
            /// whose change has not been accepted.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            /// <summary>
            /// The cast holds only when the table creates rows of TRow, as the NewRowFromBuilder
            /// overrides ensure; an index outside 0 to Count-1 throws from Rows.
            /// </summary>
            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            /// <summary>
            /// Lets foreach walk the rows with whatever element type the loop declares, as the main
            /// form does with ProcessSettingsRow; each row is cast at that point.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            /// <summary>
            /// Reports TRow to DataTable as the row type; the rows themselves are still built by
            /// NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        public class ProgramDataTable : TypedTable<ProgramRow>
        {
            public ProgramDataTable() : base("Program")
            {
                Columns.Add("StartMinimized", typeof(bool));
            }

            /// <summary>
            /// Rows.Add matches values to columns by position, so the argument order must follow
            /// the Columns.Add order in the constructor.
            /// </summary>
            public ProgramRow AddProgramRow(bool startMinimized)
            {
                return (ProgramRow)Rows.Add(startMinimized);
            }

            /// <summary>
            /// Every row this table creates, through Rows.Add or ReadXml, is a ProgramRow, so the
            /// cast in AddProgramRow and in the indexer succeeds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProgramRow(builder);
            }
        }

        public class ProgramRow : DataRow
        {
            internal ProgramRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Casting throws InvalidCastException when the cell holds DBNull, as it does for a row
            /// added without a value for this column.
            /// </summary>
            public bool StartMinimized
            {
                get { return (bool)this["StartMinimized"]; }
                set { this["StartMinimized"] = value; }
            }
        }

        /// <summary>
        /// No row class and no NewRowFromBuilder override: TRow is DataRow, so the indexer's cast
        /// always holds.
        /// </summary>
        public class VersionsDataTable : TypedTable<DataRow>
        {
            public VersionsDataTable() : base("Versions")
            {
                Columns.Add("Version", typeof(int));
            }

            /// <summary>
            /// Returns the plain DataRow that Rows.Add builds; its value is read back through the
            /// "Version" column name.
            /// </summary>
            public DataRow AddVersionsRow(int version)
            {
                return Rows.Add(version);
            }
        }

        public class RegistrationDataTable : TypedTable<RegistrationRow>
        {
            public RegistrationDataTable() : base("Registration")
            {
                Columns.Add("Email", typeof(string));
                Columns.Add("Key", typeof(string));
            }

            /// <summary>
            /// Email comes first and Key second, in column order; a null argument is stored as
            /// DBNull.
            /// </summary>
            public RegistrationRow AddRegistrationRow(string email, string key)
            {
                return (RegistrationRow)Rows.Add(email, key);
            }

            /// <summary>
            /// Makes every row of this table a RegistrationRow, as ProgramDataTable does for its
            /// own rows.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RegistrationRow(builder);
            }
        }

        public class RegistrationRow : DataRow
        {
            internal RegistrationRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Read-only: the values are set only when the row is added. A DBNull cell makes the
            /// cast throw.
            /// </summary>
            public string Email
            {
                get { return (string)this["Email"]; }
            }

            public string Key
            {
                get { return (string)this["Key"]; }
            }
        }

        public class ProcessSettingsDataTable : TypedTable<ProcessSettingsRow>
        {
            public ProcessSettingsDataTable() : base("ProcessSettings")
            {
                Columns.Add("Name", typeof(string));
                Columns.Add("ClassificationString", typeof(string));
            }

            /// <summary>
            /// The main form finds rows by comparing Name with ordinal, case-sensitive equality;
            /// ClassificationString holds a ProcessClassification's ToString text.
            /// </summary>
            public ProcessSettingsRow AddProcessSettingsRow(string name, string classificationString)
            {
                return (ProcessSettingsRow)Rows.Add(name, classificationString);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProcessSettingsRow(builder);
            }
        }

        public class ProcessSettingsRow : DataRow
        {
            internal ProcessSettingsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Name
            {
                get { return (string)this["Name"]; }
            }

            /// <summary>
            /// The only writable column of this row; the main form changes it while holding a lock
            /// on the DataModel.
            /// </summary>
            public string ClassificationString
            {
                get { return (string)this["ClassificationString"]; }
                set { this["ClassificationString"] = value; }
            }
        }
    }
}
