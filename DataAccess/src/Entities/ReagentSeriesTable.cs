/*
 * Describes the ReagentSeries table to SubSonic through eleven column registrations made in the
 * constructor. The properties that follow expose each column three ways: as the IColumn fetched by
 * name from the base table, as a static bare name, and as a static backtick-quoted
 * schema.table.column string. Unlike the mix and reagent tables, the Id here is auto-increment.
 * The table also holds the only nullable column among its foreign keys, plus an Int16 flag with a
 * default of 0. The literal names in Columns.Add, the getters and the qualified strings must all
 * match, since lookup is purely by string.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace  DataAccess.Entities {
    /// <summary>
    /// Table: ReagentSeries
    /// Primary Key: Id
    /// </summary>
    
    public class ReagentSeriesTable: DatabaseTable {
        /// <summary>
        /// Delegates with a null provider, so both construction paths register the same column
        /// list.
        /// </summary>
        public ReagentSeriesTable() :this(null){}
    
        /// <summary>
        /// The table name "ReagentSeries" goes to the base class, while ClassName is set to
        /// "ReagentSerie". Both strings are used as written.
        /// </summary>
        public ReagentSeriesTable(IDataProvider provider):base("ReagentSeries",provider){
            ClassName="ReagentSerie";
            SchemaName="ROTOR_DB_dbo";
            // Id is an Int64 primary key marked auto-increment, so here the metadata does record
            // the key as generated by the database. It is also flagged as a foreign key.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = System.Data.DbType.Int64,
                IsNullable = false,
                AutoIncrement = true,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // IdMethodic is a required Int64 foreign key. Every series row must reference one
            // value.
            Columns.Add(new DatabaseColumn("IdMethodic", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // Serie is a required fixed-length string with a 255-character limit.
            Columns.Add(new DatabaseColumn("Serie", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // ExpirationOn is a required DateTime with no DefaultSetting, so each row must be
            // given an expiration value.
            Columns.Add(new DatabaseColumn("ExpirationOn", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // Status is typed AnsiString with MaxLength 0. No length limit is recorded in this
            // metadata, unlike the fixed-length columns that carry 255.
            Columns.Add(new DatabaseColumn("Status", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.AnsiString,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // IdCalibrationTaskMethodic is the only nullable column in this table. Its foreign key
            // may be absent, and code reading it must allow for null.
            Columns.Add(new DatabaseColumn("IdCalibrationTaskMethodic", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // The audit columns are non-nullable with no defaults, and so follow the same rules as
            // in the other tables.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
                });
            // CalibrationTaskMethodicIsForced is a non-nullable Int16 and the only column here
            // with a DefaultSetting, whose value is 0. It is registered after the audit columns,
            // so its accessors come last.
            Columns.Add(new DatabaseColumn("CalibrationTaskMethodicIsForced", this) {
                IsPrimaryKey = false,
                DataType = System.Data.DbType.Int16,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = 0,
                IsReadOnly = false
                });
        
            
        }
        
        
        /// <summary>
        /// Fetches the registered column by the literal "Id". This literal must stay identical to
        /// the constructor's.
        /// </summary>
        public IColumn Id{
            get{
                return this.GetColumn("Id");
            }
        }
        
        public static string IdColumn{
            get{
                return @"Id";
            }
        }
        
        /// <summary>
        /// For example, Id becomes `ROTOR_DB_dbo`.`ReagentSeries`.`Id`: the schema, table and
        /// column are each backticked and joined by dots.
        /// </summary>
        public static string IdColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`Id`";
            }
        }
        
        public IColumn IdMethodic{
            get{
                return this.GetColumn("IdMethodic");
            }
        }
        
        public static string IdMethodicColumn{
            get{
                return @"IdMethodic";
            }
        }
        
        public static string IdMethodicColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`IdMethodic`";
            }
        }
        
        public IColumn Serie{
            get{
                return this.GetColumn("Serie");
            }
        }
        
        public static string SerieColumn{
            get{
                return @"Serie";
            }
        }
        
        public static string SerieColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`Serie`";
            }
        }
        
        public IColumn ExpirationOn{
            get{
                return this.GetColumn("ExpirationOn");
            }
        }
        
        public static string ExpirationOnColumn{
            get{
                return @"ExpirationOn";
            }
        }
        
        public static string ExpirationOnColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`ExpirationOn`";
            }
        }
        
        /// <summary>
        /// Returns the Status column registered above as AnsiString.
        /// </summary>
        public IColumn Status{
            get{
                return this.GetColumn("Status");
            }
        }
        
        public static string StatusColumn{
            get{
                return @"Status";
            }
        }
        
        public static string StatusColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`Status`";
            }
        }
        
        /// <summary>
        /// Exposes the nullable foreign key. The IColumn returned carries IsNullable true, which
        /// callers can check before writing null.
        /// </summary>
        public IColumn IdCalibrationTaskMethodic{
            get{
                return this.GetColumn("IdCalibrationTaskMethodic");
            }
        }
        
        public static string IdCalibrationTaskMethodicColumn{
            get{
                return @"IdCalibrationTaskMethodic";
            }
        }
        
        /// <summary>
        /// Repeats the schema and table literals set in the constructor. These must be updated
        /// together with them.
        /// </summary>
        public static string IdCalibrationTaskMethodicColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`IdCalibrationTaskMethodic`";
            }
        }
        
        public IColumn CreatedOn{
            get{
                return this.GetColumn("CreatedOn");
            }
        }
        
        public static string CreatedOnColumn{
            get{
                return @"CreatedOn";
            }
        }
        
        public static string CreatedOnColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`CreatedOn`";
            }
        }
        
        public IColumn ModifiedOn{
            get{
                return this.GetColumn("ModifiedOn");
            }
        }
        
        public static string ModifiedOnColumn{
            get{
                return @"ModifiedOn";
            }
        }
        
        public static string ModifiedOnColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`ModifiedOn`";
            }
        }
        
        public IColumn CreatedBy{
            get{
                return this.GetColumn("CreatedBy");
            }
        }
        
        public static string CreatedByColumn{
            get{
                return @"CreatedBy";
            }
        }
        
        public static string CreatedByColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`CreatedBy`";
            }
        }
        
        public IColumn ModifiedBy{
            get{
                return this.GetColumn("ModifiedBy");
            }
        }
        
        public static string ModifiedByColumn{
            get{
                return @"ModifiedBy";
            }
        }
        
        public static string ModifiedByColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`ModifiedBy`";
            }
        }
        
        /// <summary>
        /// Exposes the Int16 flag column whose DefaultSetting is 0.
        /// </summary>
        public IColumn CalibrationTaskMethodicIsForced{
            get{
                return this.GetColumn("CalibrationTaskMethodicIsForced");
            }
        }
        
        public static string CalibrationTaskMethodicIsForcedColumn{
            get{
                return @"CalibrationTaskMethodicIsForced";
            }
        }
        
        /// <summary>
        /// This is the last qualified name and follows the same schema.table.column pattern:
        /// `ROTOR_DB_dbo`.`ReagentSeries`.`CalibrationTaskMethodicIsForced`.
        /// </summary>
        public static string CalibrationTaskMethodicIsForcedColumnQualifiedName{
            get{
            return @"`ROTOR_DB_dbo`.`ReagentSeries`.`CalibrationTaskMethodicIsForced`";
            }
        }
        
    }
}
