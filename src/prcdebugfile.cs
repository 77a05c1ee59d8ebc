using System;
using System.IO;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure appends one line to the debug file of a program, "pgmname.log" in the working
   /// directory. Writes from validations running at once are taken one at a time.
   /// </summary>
   public class prcdebugfile : GeneXus.Procedure.GXProcedure
   {
      private static readonly Object FileLock = new Object() ;

      public prcdebugfile( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( String aP0_Pgmname ,
                           String aP1_Text )
      {
         lock ( FileLock )
         {
            File.AppendAllText(aP0_Pgmname + ".log", aP1_Text + Environment.NewLine);
         }
      }
   }
}
