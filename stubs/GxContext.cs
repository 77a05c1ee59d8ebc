// Stand-in for the outside data-access runtime: the context that carries the connection setting
// and the data stores of one run.
using System;
using System.Collections.Generic;
using GeneXus.Data;

namespace GeneXus.Application {
   public interface IGxContext
   {
      short Gx_err { get; set; }
      IGxDataStore GetDataStore( String id ) ;
      void SetDefaultTheme( String theme ) ;
      void SetSubmitInitialConfig( IGxContext context ) ;
      void CloseConnections( ) ;
   }

   public class GxContext : IGxContext
   {
      public const String DefaultConnection = "Host=localhost;Username=postgres;Password=postgres;Database=efactura";

      /// <summary>
      /// The "Default" data store connects with the Npgsql connection string in
      /// GX_CONNECTION_DEFAULT, or with the local database that db/setup.sh makes.
      /// </summary>
      public GxContext( )
      {
         ConnectionString = Environment.GetEnvironmentVariable("GX_CONNECTION_DEFAULT") ?? DefaultConnection;
      }

      internal String ConnectionString { get; private set; }

      internal Dictionary<String, IGxDataStore> DataStores { get; } = new Dictionary<String, IGxDataStore>();

      public short Gx_err { get; set; }

      public IGxDataStore GetDataStore( String id )
      {
         return DataStores[id];
      }

      /// <summary>
      /// Themes belong to the screens of the outside runtime; a procedure has none.
      /// </summary>
      public void SetDefaultTheme( String theme )
      {
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         ConnectionString = ((GxContext)context).ConnectionString;
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in DataStores.Values )
         {
            ds.Close();
         }
      }
   }
}
