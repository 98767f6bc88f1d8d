// Stand-in for the runtime's procedure base class (GeneXus.Procedure), written from the
// procedures in src/ that derive from it.
using System.Globalization;
using System.Threading;
using GeneXus.Application;

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      protected IGxContext context ;

      public bool IsMain { get; set; }

      public bool IsApiObject { get; set; }

      public abstract void cleanup( );

      public abstract void initialize( );

      // A procedure inside this host has no application of its own to end.
      protected void ExitApp( )
      {
      }

      // The pool thread runs the callback with the culture of the thread that submitted it.
      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
         return state =>
         {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            callback(state);
         };
      }
   }
}
