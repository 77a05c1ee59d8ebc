/*
 * Checks a currency code against the Moneda table. execute resets the flag and initialize builds
 * the provider over one buffer. executePrivate then runs an exact-match lookup and turns "no row"
 * into an error. The matched code is copied into the buffer but never read; only the cursor status
 * decides the result.
 */
using System;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure sets the error flag when the currency code is not one of the stored
   /// currencies.
   /// </summary>
   public class prcmonedavalida : GeneXus.Procedure.GXProcedure
   {
      public prcmonedavalida( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( String aP0_MonedaCod ,
                           out bool aP1_error )
      {
         this.AV8MonedaCod = aP0_MonedaCod;
         this.AV9error = false ;
         initialize();
         executePrivate();
         aP1_error=this.AV9error;
      }

      private void executePrivate( )
      {
         /* Using cursor P002C2 */
         pr_default.execute(0, new Object[] {AV8MonedaCod});
         // Status 101 means the lookup found no row, so the code is not stored and error becomes
         // true. A found row leaves it false.
         AV9error = (pr_default.getStatus(0) == 101);
         // The cursor is closed whether or not a row was found, so a reused instance starts its
         // next execute with no rows left over.
         pr_default.close(0);
      }

      public override void initialize( )
      {
         P002C2_A322MonedaCod = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new prcmonedavalida__default(),
            new Object[][] {
                new Object[] {
               P002C2_A322MonedaCod
               }
            }
         );
      }

      private String AV8MonedaCod ;
      private bool AV9error ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      private String[] P002C2_A322MonedaCod ;
   }

   /// <summary>
   /// This helper supplies one cursor, whose single column goes into the one-element string buffer.
   /// </summary>
   public class prcmonedavalida__default : IDataStoreHelper
   {
      public String[] getCursors( )
      {
         return new String[] {
            "SELECT MonedaCod FROM Moneda WHERE MonedaCod = $1"
         } ;
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((String[]) buf[0])[0] = rslt.getString(1) ;
      }
   }
}
