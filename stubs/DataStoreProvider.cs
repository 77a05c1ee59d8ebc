// Stand-in for the outside data-access runtime: runs a procedure's cursors on PostgreSQL through
// Npgsql and hands each row to the procedure's cursor class, which fills the row buffers.
using System;
using System.Collections.Generic;
using GeneXus.Application;
using Npgsql;
using NpgsqlTypes;

namespace GeneXus.Data.NTier {
   /// <summary>
   /// What a procedure's cursor class gives: the SQL of each cursor, by cursor number, with its
   /// parameters as $1, $2, ..., and the copy of one row into that cursor's buffers.
   /// </summary>
   public interface IDataStoreHelper
   {
      String[] getCursors( ) ;
      void getResults( int cursor, IFieldGetter rslt, Object[] buf ) ;
   }

   /// <summary>
   /// One row. Columns count from 1; a NULL column reads as 0, "" or DateTime.MinValue.
   /// </summary>
   public interface IFieldGetter
   {
      bool wasNull( int id ) ;
      short getShort( int id ) ;
      int getInt( int id ) ;
      long getLong( int id ) ;
      decimal getDecimal( int id ) ;
      String getString( int id ) ;
      DateTime getDate( int id ) ;
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor, Object[] parms ) ;
      short getStatus( int cursor ) ;
      void readNext( int cursor ) ;
      void close( int cursor ) ;
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private const short EndOfCursor = 101 ;
      private readonly IGxContext context ;
      private readonly IDataStoreHelper helper ;
      private readonly String[] sql ;
      private readonly Object[][] buffers ;
      private readonly List<Object[]>[] rows ;
      private readonly int[] position ;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         sql = helper.getCursors();
         this.buffers = buffers;
         rows = new List<Object[]>[buffers.Length];
         position = new int[buffers.Length];
      }

      /// <summary>
      /// Reads all the cursor's rows at once and closes the reader, so that other cursors can
      /// run on the same connection while this one is walked; then fills the buffers with the
      /// first row.
      /// </summary>
      public void execute( int cursor, Object[] parms )
      {
         using NpgsqlCommand cmd = new NpgsqlCommand(sql[cursor], context.GetDataStore("Default").Connection);
         foreach ( Object parm in parms )
         {
            NpgsqlParameter p = new NpgsqlParameter { Value = parm ?? DBNull.Value };
            if ( parm is DateTime )
            {
               p.NpgsqlDbType = NpgsqlDbType.Date;
            }
            cmd.Parameters.Add(p);
         }
         List<Object[]> read = new List<Object[]>();
         using ( NpgsqlDataReader reader = cmd.ExecuteReader() )
         {
            while ( reader.Read() )
            {
               Object[] values = new Object[reader.FieldCount];
               reader.GetValues(values);
               read.Add(values);
            }
         }
         rows[cursor] = read;
         position[cursor] = -1;
         readNext(cursor);
      }

      public short getStatus( int cursor )
      {
         return ( rows[cursor] != null && position[cursor] < rows[cursor].Count ) ? (short)0 : EndOfCursor ;
      }

      public void readNext( int cursor )
      {
         position[cursor]++;
         if ( getStatus(cursor) != EndOfCursor )
         {
            helper.getResults(cursor, new FieldGetter(rows[cursor][position[cursor]]), buffers[cursor]);
         }
      }

      public void close( int cursor )
      {
         rows[cursor] = null;
      }

      private class FieldGetter : IFieldGetter
      {
         private readonly Object[] values ;

         public FieldGetter( Object[] values )
         {
            this.values = values;
         }

         public bool wasNull( int id ) => values[id - 1] is DBNull ;
         public short getShort( int id ) => wasNull(id) ? (short)0 : Convert.ToInt16(values[id - 1]) ;
         public int getInt( int id ) => wasNull(id) ? 0 : Convert.ToInt32(values[id - 1]) ;
         public long getLong( int id ) => wasNull(id) ? 0 : Convert.ToInt64(values[id - 1]) ;
         public decimal getDecimal( int id ) => wasNull(id) ? 0 : Convert.ToDecimal(values[id - 1]) ;
         public String getString( int id ) => wasNull(id) ? "" : Convert.ToString(values[id - 1]) ;
         public DateTime getDate( int id ) => wasNull(id) ? DateTime.MinValue : ((DateOnly)values[id - 1]).ToDateTime(TimeOnly.MinValue) ;
      }
   }
}
