using System;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure checks the check digit of a RUC. The number is padded left with zeros to 12
   /// digits; the last is the check digit of the first 11, weighted 4,3,2,9,8,7,6,5,4,3,2, summed,
   /// taken modulo 11 and subtracted from 11 (11 gives 0, 10 is never valid).
   /// </summary>
   public class efacreceverificardigverruc : GeneXus.Procedure.GXProcedure
   {
      private static readonly int[] Weights = {4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2} ;

      public efacreceverificardigverruc( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public bool executeUdp( long aP0_RUC )
      {
         String digits = aP0_RUC.ToString().PadLeft(12, '0');
         if ( ( aP0_RUC < 0 ) || ( digits.Length > 12 ) )
         {
            return false ;
         }
         int sum = 0;
         for ( int i = 0 ; i < 11 ; i++ )
         {
            sum += (digits[i] - '0') * Weights[i];
         }
         int check = 11 - sum % 11;
         if ( check == 11 )
         {
            check = 0;
         }
         return ( check != 10 ) && ( check == digits[11] - '0' ) ;
      }
   }
}
