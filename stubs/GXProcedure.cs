// Stand-in for the outside data-access runtime: the base class of the procedures, with only the
// members that they use.
using GeneXus.Application;

namespace GeneXus.Procedure {
   public class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;

      public virtual void initialize( )
      {
      }

      /// <summary>
      /// A procedure holds nothing here beyond its context's connections, which cleanup() closes.
      /// </summary>
      protected void exitApplication( )
      {
      }
   }
}
