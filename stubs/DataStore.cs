// Stand-in for the runtime's data access (GeneXus.Data, GeneXus.Data.NTier), written from the
// procedures and cursor helpers in src/. SQL Server can't be had here: each data store is the
// SQLite file that the exe's config names (Connection-<store>-Datasource), read through Mono's
// Mono.Data.Sqlite, with the same file attached as dbo so that dbo.[Table] resolves.
using System;
using System.Configuration;
using System.Data;
using System.Text;
using GeneXus.Application;
using Mono.Data.Sqlite;

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      IDbConnection Connection { get; }
   }

   public class GxDataStore : IGxDataStore
   {
      private readonly string name ;
      private SqliteConnection connection ;

      public GxDataStore( string name )
      {
         this.name = name;
      }

      // Opened on first use; a file that is missing is an error, not a new empty database.
      public IDbConnection Connection
      {
         get
         {
            if ( connection == null )
            {
               string file = ConfigurationManager.AppSettings["Connection-" + name + "-Datasource"];
               if ( String.IsNullOrEmpty(file) )
               {
                  throw new ConfigurationErrorsException("No Connection-" + name + "-Datasource setting");
               }
               SqliteConnectionStringBuilder settings = new SqliteConnectionStringBuilder();
               settings.DataSource = file;
               settings.FailIfMissing = true;
               SqliteConnection opened = new SqliteConnection(settings.ConnectionString);
               opened.Open();
               using ( SqliteCommand attach = opened.CreateCommand() )
               {
                  attach.CommandText = "ATTACH DATABASE @file AS dbo";
                  attach.Parameters.AddWithValue("@file", file);
                  attach.ExecuteNonQuery();
               }
               connection = opened;
            }
            return connection;
         }
      }

      public void Close( )
      {
         if ( connection != null )
         {
            connection.Dispose();
            connection = null;
         }
      }
   }

   public class DataStoreUtil
   {
      // Registers each data store that the exe's config names.
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string key in ConfigurationManager.AppSettings.AllKeys )
         {
            if ( key.StartsWith("Connection-") && key.EndsWith("-Datasource") )
            {
               context.GetDataStore(key.Substring(11, key.Length - 22));
            }
         }
      }
   }
}

namespace GeneXus.Data.NTier
{
   public enum GXType
   {
      NVarChar
   }

   [Flags]
   public enum GxErrorMask
   {
      /// <summary>
      /// The runtime's GxErrorMask defines more flags than these two.
      /// </summary>
      GX_NOMASK = 0,
      GX_MASKLOOPLOCK = 1
   }

   public enum GxCacheFrequency
   {
      OFF
   }

   public interface IFieldGetter
   {
      short getShort( int column );
      string getVarchar( int column );
      Guid getGuid( int column );
   }

   public interface ICursor
   {
   }

   public class Cursor : ICursor
   {
      public readonly CursorDef Definition ;

      public Cursor( CursorDef definition )
      {
         Definition = definition;
      }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef definition ) : base(definition)
      {
      }
   }

   public class ParDef
   {
      public readonly string Name ;
      public readonly GXType Type ;
      public readonly int Length ;
      public readonly int Decimals ;

      public ParDef( string name , GXType type , int length , int decimals )
      {
         Name = name;
         Type = type;
         Length = length;
         Decimals = decimals;
      }
   }

   public class CursorDef
   {
      public readonly string Name ;
      public readonly string Statement ;
      public readonly Object[] Parameters ;

      /// <summary>
      /// The stub keeps only the name, the statement and the parameter definitions. Every other
      /// argument, such as the error mask, block size, cache frequency and the update flag, is
      /// dropped here. The runtime's CursorDef keeps them for its cursors to use.
      /// </summary>
      public CursorDef( string name , string statement , bool hasNested , GxErrorMask errorMask , bool hasOutputs , IDataStoreHelper parent , Object[] parameters , int blockSize , GxCacheFrequency cacheFrequency , bool hasNoPrepare , bool isForUpdate )
      {
         Name = name;
         Statement = statement;
         Parameters = parameters;
      }
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor , IFieldGetter rslt , Object[] buf );
      string getDataStoreName( );
      Object[] getDynamicStatement( int cursor , IGxContext context , Object[] dynConstraints );
   }

   public class DataStoreHelperBase
   {
      public virtual string getDataStoreName( )
      {
         return "DEFAULT";
      }

      public void AddWhere( StringBuilder whereString , string condition )
      {
         whereString.Append(whereString.Length == 0 ? " WHERE " : " and ").Append(condition);
      }

      public virtual Object[] getDynamicStatement( int cursor , IGxContext context , Object[] dynConstraints )
      {
         throw new NotSupportedException("Cursor " + cursor + " has no dynamic statement");
      }
   }

   public interface IDataStoreProvider
   {
      void dynParam( int cursor , Object[] constraints );
      void execute( int cursor );
      void execute( int cursor , Object[] parameters );
      short getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider, IFieldGetter
   {
      private const short EndOfData = 101 ;
      private readonly IGxContext context ;
      private readonly IDataStoreHelper helper ;
      private readonly Object[][] buffers ;
      private readonly ICursor[] cursors ;
      private readonly Object[][] dynConstraints ;
      private readonly IDataReader[] readers ;
      private readonly short[] status ;
      private IDataReader current ;

      public DataStoreProvider( IGxContext context , IDataStoreHelper helper , Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         dynConstraints = new Object[cursors.Length][];
         readers = new IDataReader[cursors.Length];
         status = new short[cursors.Length];
      }

      // constraints[0] holds the values that the helper builds the statement from.
      public void dynParam( int cursor , Object[] constraints )
      {
         dynConstraints[cursor] = (Object[])constraints[0];
      }

      public void execute( int cursor )
      {
         execute(cursor, new Object[0]);
      }

      public void execute( int cursor , Object[] parameters )
      {
         CursorDef def = ((Cursor)cursors[cursor]).Definition;
         string statement = def.Statement;
         short[] unbound = null;
         if ( dynConstraints[cursor] != null )
         {
            Object[] dynamicStatement = helper.getDynamicStatement(cursor, context, dynConstraints[cursor]);
            statement = (string)dynamicStatement[0];
            unbound = (short[])dynamicStatement[1];
         }
         IDbCommand command = context.GetDataStore(helper.getDataStoreName()).Connection.CreateCommand();
         command.CommandText = statement;
         for ( int i = 0 ; i < def.Parameters.Length ; i++ )
         {
            if ( unbound == null || unbound[i] != 1 )
            {
               IDbDataParameter parameter = command.CreateParameter();
               parameter.ParameterName = ((ParDef)def.Parameters[i]).Name;
               parameter.Value = parameters[i];
               command.Parameters.Add(parameter);
            }
         }
         close(cursor);
         readers[cursor] = command.ExecuteReader();
         readNext(cursor);
      }

      public short getStatus( int cursor )
      {
         return status[cursor];
      }

      public void readNext( int cursor )
      {
         if ( readers[cursor].Read() )
         {
            status[cursor] = 0;
            current = readers[cursor];
            helper.getResults(cursor, this, buffers[cursor]);
         }
         else
         {
            status[cursor] = EndOfData;
         }
      }

      public void close( int cursor )
      {
         if ( readers[cursor] != null )
         {
            readers[cursor].Dispose();
            readers[cursor] = null;
         }
      }

      // Columns are numbered from 1, as in the helpers' getResults.
      public short getShort( int column )
      {
         return Convert.ToInt16(current.GetValue(column - 1));
      }

      public string getVarchar( int column )
      {
         return Convert.ToString(current.GetValue(column - 1));
      }

      public Guid getGuid( int column )
      {
         return current.GetGuid(column - 1);
      }
   }
}

namespace GeneXus.Data.ADO
{
}

namespace GeneXus.Data.NTier.ADO
{
}
