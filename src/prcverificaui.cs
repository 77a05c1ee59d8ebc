/*
 * Decides whether a peso total exceeds a limit given in indexed units. It reads the TOPEUI
 * parameter through prcgetparm and parses it with '.' as the decimal point. It then fetches the
 * latest UI quote not after the date and compares the total with limit times quote. The comparison
 * is strict, and a missing quote leaves the answer false.
 */
using System;
using GeneXus.Utils;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure tells whether a total in pesos is above the TOPEUI parameter, in indexed units
   /// (UI) at the newest UI quote dated on or before the given date. With no such quote it is not.
   /// </summary>
   public class prcverificaui : GeneXus.Procedure.GXProcedure
   {
      public prcverificaui( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_Fecha ,
                           decimal aP1_total ,
                           out bool aP2_supero )
      {
         this.AV8Fecha = aP0_Fecha;
         this.AV9total = aP1_total;
         this.AV10supero = false ;
         initialize();
         executePrivate();
         aP2_supero=this.AV10supero;
      }

      private void executePrivate( )
      {
         new prcgetparm(context ).execute( "TOPEUI", out  GXt_char1) ;
         // The parameter comes back as text from prcgetparm and is read with '.' as the decimal
         // point. For example, "5000" gives a limit of 5000 UI.
         AV11topeUI = NumberUtil.Val( GXt_char1, ".");
         /* Using cursor P002D2 */
         pr_default.execute(0, new Object[] {AV8Fecha});
         // Status 101 means no quote is dated on or before the date. In that case supero stays
         // false however large the total is.
         if ( (pr_default.getStatus(0) != 101) )
         {
            // With TOPEUI 5000 and a quote of 6.50, the limit is 32500 pesos: a total of 32500.01
            // is above it, and 32500 is not.
            AV10supero = ( AV9total > AV11topeUI * P002D2_A324CotUIValor[0] );
         }
         pr_default.close(0);
      }

      public override void initialize( )
      {
         P002D2_A324CotUIValor = new decimal[1] ;
         pr_default = new DataStoreProvider(context, new prcverificaui__default(),
            new Object[][] {
                new Object[] {
               P002D2_A324CotUIValor
               }
            }
         );
      }

      private DateTime AV8Fecha ;
      private decimal AV9total ;
      private bool AV10supero ;
      private decimal AV11topeUI ;
      private String GXt_char1 ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      private decimal[] P002D2_A324CotUIValor ;
   }

   public class prcverificaui__default : IDataStoreHelper
   {
      public String[] getCursors( )
      {
         // The date comparison is inclusive, so a quote dated exactly on the given day counts. The
         // descending order with LIMIT 1 picks the newest such quote.
         return new String[] {
            "SELECT CotUIValor FROM CotizacionUI WHERE CotUIFecha <= $1 ORDER BY CotUIFecha DESC LIMIT 1"
         } ;
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((decimal[]) buf[0])[0] = rslt.getDecimal(1) ;
      }
   }
}
