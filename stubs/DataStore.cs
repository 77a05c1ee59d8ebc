// Stand-in for the outside data-access runtime: the "Default" data store, one PostgreSQL
// connection opened through Npgsql when a cursor first needs it.
using System;
using GeneXus.Application;
using Npgsql;

namespace GeneXus.Data {
   public interface IGxDataStore
   {
      NpgsqlConnection Connection { get; }
      void Close( ) ;
   }

   public class GxDataStore : IGxDataStore
   {
      private readonly GxContext context ;
      private NpgsqlConnection connection ;

      public GxDataStore( GxContext context )
      {
         this.context = context;
      }

      public NpgsqlConnection Connection
      {
         get {
            if ( connection == null )
            {
               connection = new NpgsqlConnection(context.ConnectionString);
               connection.Open();
            }
            return connection ;
         }
      }

      public void Close( )
      {
         connection?.Dispose();
         connection = null;
      }
   }
}

namespace GeneXus.Data.NTier {
   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         GxContext gxContext = (GxContext)context;
         gxContext.DataStores["Default"] = new GxDataStore(gxContext);
      }
   }
}
