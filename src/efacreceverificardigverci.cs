using System;
using System.Linq;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure checks the check digit of a cédula. Only its digits count; the last is the
   /// check digit of the others, padded left with zeros to 7, weighted 2,9,8,7,6,3,4 and summed:
   /// it is (10 - sum mod 10) mod 10. No digits, or more than 8, is not valid.
   /// </summary>
   public class efacreceverificardigverci : GeneXus.Procedure.GXProcedure
   {
      private static readonly int[] Weights = {2, 9, 8, 7, 6, 3, 4} ;

      public efacreceverificardigverci( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public bool executeUdp( String aP0_CI )
      {
         String digits = new String(( aP0_CI ?? "" ).Where(char.IsAsciiDigit).ToArray());
         if ( ( digits.Length == 0 ) || ( digits.Length > 8 ) )
         {
            return false ;
         }
         String number = digits.Substring(0, digits.Length - 1).PadLeft(7, '0');
         int sum = 0;
         for ( int i = 0 ; i < 7 ; i++ )
         {
            sum += (number[i] - '0') * Weights[i];
         }
         return ( (10 - sum % 10) % 10 ) == digits[digits.Length - 1] - '0' ;
      }
   }
}
