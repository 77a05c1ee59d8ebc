/*
 * Looks up one named parameter. execute stores the name and resets the result to "". initialize
 * then builds the data-store provider over a one-element buffer, and executePrivate runs the
 * single parameterised SELECT and copies the found value out. A helper class at the bottom
 * supplies the SQL and the copy of a row into the buffer.
 */
using System;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
   /// <summary>
   /// This procedure returns the value of the parameter row with the given name, or "" when there
   /// is no such row.
   /// </summary>
   public class prcgetparm : GeneXus.Procedure.GXProcedure
   {
      public prcgetparm( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( String aP0_ParmNombre ,
                           out String aP1_ParmValor )
      {
         this.AV8ParmNombre = aP0_ParmNombre;
         this.AV9ParmValor = "" ;
         // initialize must run before executePrivate, because it creates pr_default and the buffer
         // that cursor 0 writes into.
         initialize();
         executePrivate();
         aP1_ParmValor=this.AV9ParmValor;
      }

      private void executePrivate( )
      {
         /* Using cursor P002B2 */
         pr_default.execute(0, new Object[] {AV8ParmNombre});
         // Status 101 means no row matched, so the result stays "". Otherwise only the value
         // placed in the buffer by execute is used, and no further row is read even if the name
         // repeats.
         if ( (pr_default.getStatus(0) != 101) )
         {
            AV9ParmValor = P002B2_A321ParmValor[0];
         }
         // Closing releases the cursor's rows. Each call builds a new provider in initialize, so
         // every execute starts a fresh query.
         pr_default.close(0);
      }

      public override void initialize( )
      {
         P002B2_A321ParmValor = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new prcgetparm__default(),
            new Object[][] {
                new Object[] {
               P002B2_A321ParmValor
               }
            }
         );
      }

      private String AV8ParmNombre ;
      private String AV9ParmValor ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      private String[] P002B2_A321ParmValor ;
   }

   public class prcgetparm__default : IDataStoreHelper
   {
      public String[] getCursors( )
      {
         // Cursor 0 is the only cursor. Its one parameter, $1, is the name passed to execute.
         return new String[] {
            "SELECT ParmValor FROM Parametro WHERE ParmNombre = $1"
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
