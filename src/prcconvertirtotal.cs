using System;
using GeneXus.Utils;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure converts a total to pesos: it stays as it is in UYU or with no currency, and
   /// is multiplied by the exchange rate otherwise.
   /// </summary>
   public class prcconvertirtotal : GeneXus.Procedure.GXProcedure
   {
      public prcconvertirtotal( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( decimal aP0_total ,
                           String aP1_moneda ,
                           decimal aP2_tipoCambio ,
                           out decimal aP3_result )
      {
         if ( String.IsNullOrEmpty(StringUtil.RTrim( aP1_moneda)) || ( StringUtil.StrCmp(aP1_moneda, "UYU") == 0 ) )
         {
            aP3_result = aP0_total;
         }
         else
         {
            aP3_result = aP0_total*aP2_tipoCambio;
         }
      }
   }
}
