// Stand-in for the runtime's REST service base (GeneXus.Http.Service), written from
// api_serviciosparametria_services in src/; the namespaces below it are imported there and
// hold nothing that the files use.
using System;
using System.Net;
using System.ServiceModel.Web;
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Http.Service
{
   public class GxRestService
   {
      // Mono's WCF may serve every call, at once, through one service object, so the context
      // belongs to the call's thread: made on first use, and let go by Cleanup.
      [ThreadStatic]
      private static IGxContext callContext ;

      protected IGxContext context
      {
         get { return callContext ?? (callContext = new GxContext()); }
      }

      // The service's worker is the main object of its call.
      protected bool RunAsMain
      {
         get { return true; }
      }

      // No header asks for anything that this host checks.
      protected bool ProcessHeaders( string serviceName )
      {
         return true;
      }

      protected void WebException( Exception e )
      {
         WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
         GXUtil.SaveToEventLog("REST", e);
      }

      protected void Cleanup( )
      {
         context.CloseConnections();
         callContext = null;
      }
   }
}

namespace GeneXus.Http
{
}

namespace GeneXus.Http.Client
{
}

namespace GeneXus.Http.Server
{
}

namespace GeneXus.Resources
{
}

namespace GeneXus.XML
{
}
